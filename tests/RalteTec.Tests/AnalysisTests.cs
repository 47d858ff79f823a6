using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using RalteTec.Analysis.SpatialAnalysis;
using RalteTec.Analysis.StatAnalysis;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Geometry;
using Xunit;
using Record = RalteTec.GeoObjects.Att.Record;

namespace RalteTec.Tests
{
    public class AnalysisTests
    {
        const BindingFlags Internal = BindingFlags.Static | BindingFlags.NonPublic;
        static readonly Type Module1 = typeof(OverlayOption).Assembly.GetType("Module1");

        /// <summary>Runs one of Module1's option resets on a block of 0xFF bytes and gives the block back.</summary>
        static byte[] Reset(string function, int size)
        {
            byte[] bytes = Enumerable.Repeat((byte)0xFF, size).ToArray();
            IntPtr block = Marshal.AllocHGlobal(size);
            Marshal.Copy(bytes, 0, block, size);
            Module1.GetMethod(function, Internal).Invoke(null, new object[] { block });
            Marshal.Copy(block, bytes, 0, size);
            Marshal.FreeHGlobal(block);
            return bytes;
        }

        [Fact]
        public void ATopologyRegistersItsCallbackAndGivesNoRegionsWhenTheKernelBuildsNone()
        {
            FieldInfo preCallBack = Module1.GetField("g_PreCallBack", Internal);
            preCallBack.SetValue(null, 0);
            using (var topo = new TopoSFCls())
            {
                Assert.NotEqual(0, (int)preCallBack.GetValue(null));
                Assert.False(topo.ConstructTopo());
                Assert.Equal(0, topo.Rebuild(null, out ObjectIDs rebuilt));
                Assert.Null(rebuilt);
                Assert.Null(topo.GetArcAtt(1));
                Assert.NotNull(topo.GetRegArcIDs(1));
                Assert.Null(topo.GetRegArcIDs(0));

                topo.Close();
                Assert.Null(topo.GetRegArcIDs(1));
            }
        }

        [Fact]
        public void TopologyCallsWithAMissingArgumentAreRefusedBeforeTheKernel()
        {
            using (var topo = new TopoSFCls())
            using (var sfcls = new SFeatureCls((DataBase)null))
            {
                Assert.False(topo.UpdateArcAtt(1, null));
                Assert.False(topo.UpdateNodeFields(null));
                Assert.Equal(0, topo.QueryArc(null));
                Assert.Equal(0, topo.QueryNode(null));
                Assert.Equal(0, topo.AutoMakeRegion(sfcls, new Dot(1, 2), null));
                Assert.False(topo.LinArc2Reg(null));
            }
        }

        [Fact]
        public void LinkingLinesNeedsItsClassesAndIdsAndFailsWhenTheKernelLinksNothing()
        {
            using (var op = new TopoOperation())
            using (var sfcls = new SFeatureCls((DataBase)null))
            using (var dest = new SFeatureCls((DataBase)null))
            {
                var ids = new ObjectIDs();
                Assert.False(op.LinkLines(sfcls, ids, null, 0.5, LinkLinesunionflag.MultiLine));
                Assert.False(op.LinkLines(sfcls, null, dest, 0.5, LinkLinesunionflag.MultiLine));
                Assert.False(op.LinkLines(sfcls, "CODE", null, dest, 0.5, true, LinkLinesunionflag.anyLine));
                Assert.False(op.QuickLinkLines(sfcls, "CODE", ids, null, 0.5, true, LinkLinesunionflag.notUnion));
                Assert.False(op.Coordinate(sfcls, null, 0.5));
            }
        }

        [Fact]
        public void ATopologyOperationItemKeepsItsFieldsAtTheirOffsetsAndClonesThem()
        {
            using (var item = new TopoOptionItem { Oid = 1234567890123L, OpType = 3, EntiyType = -2 })
            using (TopoOptionItem clone = item.Clone())
            {
                Assert.Equal(1234567890123L, Marshal.ReadInt64(item.Handle, 8));
                Assert.Equal(3, Marshal.ReadInt16(item.Handle, 16));
                Assert.Equal(-2, Marshal.ReadInt16(item.Handle, 18));
                Assert.Null(item.Sfcls);

                item.Oid = 5;
                Assert.Equal((1234567890123L, (short)3, (short)-2), (clone.Oid, clone.OpType, clone.EntiyType));
            }
        }

        [Fact]
        public void OverlayOptionsAreKeptByteByByteAndTheOverlayParameterDefaultsAreSet()
        {
            using (var option = new OverlayOption())
            {
                Assert.False(option.CleanNode || option.ValidReg || option.LabelPnt);
                option.ValidReg = true;
                option.AttOptType = OverlayAttOptType.MultiFeature;
                option.InfoOptType = OverlayInfoOptType.UserBInfo;
                option.OverlayType = OverlayType.Ovly_SymDiff;

                var bytes = new byte[5];
                Marshal.Copy(option.Handle, bytes, 0, 5);
                Assert.Equal(new byte[] { 0, 1, 0, 2, 2 }, bytes);
                Assert.Equal(OverlayAttOptType.MultiFeature, option.AttOptType);
                Assert.Equal(OverlayInfoOptType.UserBInfo, option.InfoOptType);
                Assert.Equal(OverlayType.Ovly_SymDiff, option.OverlayType);
            }

            byte[] p = Reset("InitOverlayParameter", 24);
            Assert.Equal(1, p[0]);
            Assert.Equal(0.0001, BitConverter.ToDouble(p, 8));
            Assert.Equal(new byte[] { 0, 0, 0, 1, 1 }, p.Skip(16).Take(5));
        }

        [Fact]
        public void BufferOptionsResetToZeroWithBothRadiiUnset()
        {
            byte[] b = Reset("ResetBufferOption", 56);
            Assert.Equal(new byte[] { 0, 0 }, b.Take(2));
            Assert.Equal(0.0, BitConverter.ToDouble(b, 8));
            Assert.Equal(0, b[16]);
            Assert.Equal(-1.0, BitConverter.ToDouble(b, 40));
            Assert.Equal(-1.0, BitConverter.ToDouble(b, 48));

            byte[] ring = Reset("ResetRingBufferOption", 8);
            Assert.Equal(0, ring[0]);
            Assert.Equal(0, BitConverter.ToInt32(ring, 4));
        }

        [Fact]
        public void AStatisticsTableKeepsSubTablesFieldsAndRecordsUntilCleared()
        {
            using (var table = new StatTable())
            using (var ocls = new ObjectCls((DataBase)null))
            {
                Assert.Equal(1, table.AppendSubTable("classes"));
                Assert.Equal(1, table.AppendFieldToSubTalbe(0, "AREA"));
                Assert.Equal(0, table.AppendFieldToSubTalbe(1, "AREA"));
                Assert.True(table.SetCellValue(0, 0, 2, 1.5));
                Assert.True(table.AppendRecordToTable(new Record()));
                Assert.False(table.AppendRecordToTable(null));
                Assert.Equal(1, table.RecordCount);
                Assert.False(table.Clear(null));
                Assert.Equal(1, table.TableCount);
                Assert.True(table.Clear("classes"));
                Assert.Equal((0, 0), (table.TableCount, table.RecordCount));
                Assert.False(table.SetOCls(ocls, null));
                Assert.False(table.SetOCls(null, new Fields()));
            }
        }

        [Fact]
        public void StatisticsWithoutAKernelResultOrWithMissingArgumentsGiveFalse()
        {
            using (var stat = new AttributeStat())
            {
                stat.StatSet = null;
                Assert.False(stat.BuildClassInfo());
                Assert.False(stat.Statistic());
            }
            using (var analysis = new StatAnalysis())
            using (var sfcls = new SFeatureCls((DataBase)null))
            {
                Assert.False(analysis.SaveAsCls(sfcls, sfcls, sfcls, null));
            }
            using (var sub = new StatSubTable())
            {
                Assert.Equal(("", 0), (sub.Name, sub.FieldCount));
                Assert.False(sub.GetField(-1, out string name, out var values));
                Assert.Null(name);
                Assert.Null(values);
            }
        }

        [Fact]
        public void AClassInfoKeepsEachKindOfSectionAtItsOwnOffsets()
        {
            using (var info = new ClassInfo(StatClassMode.Class_Sect))
            {
                Assert.True(info.SetSectInfo(1.5, 9.25, true, false));
                Assert.True(info.GetSectInfo(out double ds, out double de, out bool cs, out bool ce));
                Assert.Equal((1.5, 9.25, true, false), (ds, de, cs, ce));

                Assert.True(info.SetSectInfo(-7, 40, false, true));
                Assert.True(info.GetSectInfo(out int i0, out int i1, out cs, out ce));
                Assert.Equal((-7, 40, false, true), (i0, i1, cs, ce));
                Assert.Equal(2, Marshal.ReadByte(info.Handle));
            }
        }

        [Fact]
        public void AClassInfoRefusesDateModesCoarserThanADayAndCutsLongTextTo511Characters()
        {
            using (var info = new ClassInfo(StatClassMode.Class_Sect))
            {
                var s = new DateTime(2020, 3, 15, 9, 30, 0);
                var e = new DateTime(2021, 12, 31, 23, 59, 58);
                Assert.False(info.SetSectInfo(s, e, true, true, DateStatClassMode.Class_YM));
                Assert.True(info.SetSectInfo(s, e, true, false, DateStatClassMode.Class_hms));
                Assert.True(info.GetSectInfo(out DateTime gs, out DateTime ge, out bool cs, out bool ce, out DateStatClassMode mode));
                Assert.Equal((s, e, true, false, DateStatClassMode.Class_hms), (gs, ge, cs, ce, mode));
                using (ClassInfo clone = info.Clone())
                {
                    Assert.True(clone.GetSectInfo(out gs, out ge, out cs, out ce, out mode));
                    Assert.Equal(e, ge);
                }

                Assert.False(info.SetSingleValue(s, DateStatClassMode.Class_M));
                Assert.False(info.SetSingleValue((string)null));
                Assert.True(info.SetSingleValue(new string('x', 600)));
                Assert.True(info.GetSingleValue(out string text));
                Assert.Equal(new string('x', 511), text);
            }
        }

        [Fact]
        public void ASqlBlockWithoutANativeBlockRefusesAndAFailedErrorReadGivesAnEmptyText()
        {
            string text = "kept";
            using (var none = new GSQLBlock(IntPtr.Zero))
            {
                Assert.Equal(-1, none.Prepare("select 1"));
                Assert.False(none.GetErrStr(ref text));
                Assert.Equal("kept", text);
            }

            IntPtr native = Marshal.AllocHGlobal(64);
            using (var block = new GSQLBlock(native))
            {
                Assert.Equal(0, block.Prepare("select 1"));
                Assert.False(block.GetErrStr(ref text));
                Assert.Equal("", text);
            }
            Marshal.FreeHGlobal(native);
        }
    }
}
