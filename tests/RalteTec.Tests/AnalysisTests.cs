/*
 * Checks that the spatial and statistical analysis wrappers turn away a missing or out-of-range
 * argument with false, 0 or -1, and that ClassInfo and GSQLBlock keep and return their values as
 * the tests expect.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.Analysis.SpatialAnalysis;
using RalteTec.Analysis.StatAnalysis;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects.Geometry;
using Xunit;

namespace RalteTec.Tests
{
    public class AnalysisTests
    {
        [Fact]
        public void TopologyCallsWithAMissingArgumentAreRefusedBeforeTheKernel()
        {
            // Both wrappers are disposed by their using blocks even though every call below is
            // refused.
            using (var topo = new TopoSFCls())
            using (var sfcls = new SFeatureCls((DataBase)null))
            {
                Assert.False(topo.UpdateArcAtt(1, null));
                Assert.False(topo.UpdateNodeFields(null));
                Assert.Equal(0, topo.QueryArc(null));
                Assert.Equal(0, topo.QueryNode(null));
                // The class and the dot are given and only the last argument is null, so that null
                // alone causes the 0.
                Assert.Equal(0, topo.AutoMakeRegion(sfcls, new Dot(1, 2), null));
                Assert.False(topo.LinArc2Reg(null));
            }
        }

        [Fact]
        public void LinkingLinesNeedsItsClassesAndIds()
        {
            using (var op = new TopoOperation())
            using (var sfcls = new SFeatureCls((DataBase)null))
            using (var dest = new SFeatureCls((DataBase)null))
            {
                var ids = new ObjectIDs();
                // Only the second argument is null here. In the next call only the fourth argument
                // is null while an empty ObjectIDs is passed.
                Assert.False(op.LinkLines(sfcls, null, dest, 0.5, LinkLinesunionflag.MultiLine));
                Assert.False(op.QuickLinkLines(sfcls, "CODE", ids, null, 0.5, true, LinkLinesunionflag.notUnion));
                Assert.False(op.Coordinate(sfcls, null, 0.5));
            }
        }

        [Fact]
        public void AClassInfoRefusesDateModesCoarserThanADayAndCutsLongTextTo511Characters()
        {
            using (var info = new ClassInfo(StatClassMode.Class_Sect))
            {
                var s = new DateTime(2020, 3, 15, 9, 30, 0);
                var e = new DateTime(2021, 12, 31, 23, 59, 58);
                // Class_YM groups by year and month, which is coarser than a day, so the call
                // fails. Class_hms on the next line is finer and is accepted.
                Assert.False(info.SetSectInfo(s, e, true, true, DateStatClassMode.Class_YM));
                Assert.True(info.SetSectInfo(s, e, true, false, DateStatClassMode.Class_hms));
                Assert.True(info.GetSectInfo(out DateTime gs, out DateTime ge, out bool cs, out bool ce, out DateStatClassMode mode));
                // Comparing two tuples checks all five read-back values in one assertion.
                Assert.Equal((s, e, true, false, DateStatClassMode.Class_hms), (gs, ge, cs, ce, mode));
                // The clone carries the section info that was set, and its end date is read back
                // to show this.
                using (ClassInfo clone = info.Clone())
                {
                    Assert.True(clone.GetSectInfo(out gs, out ge, out cs, out ce, out mode));
                    Assert.Equal(e, ge);
                }

                // A month mode is refused for a single value too, not only for a section.
                Assert.False(info.SetSingleValue(s, DateStatClassMode.Class_M));
                Assert.False(info.SetSingleValue((string)null));
                // A 600-character text is accepted but comes back as its first 511 characters.
                Assert.True(info.SetSingleValue(new string('x', 600)));
                Assert.True(info.GetSingleValue(out string text));
                Assert.Equal(new string('x', 511), text);
            }
        }

        [Fact]
        public void ASqlBlockWithoutANativeBlockRefusesAndAFailedErrorReadGivesAnEmptyText()
        {
            string text = "kept";
            // IntPtr.Zero stands for no native block: Prepare gives -1 and GetErrStr fails without
            // touching the ref text.
            using (var none = new GSQLBlock(IntPtr.Zero))
            {
                Assert.Equal(-1, none.Prepare("select 1"));
                Assert.False(none.GetErrStr(ref text));
                Assert.Equal("kept", text);
            }

            // Unmanaged memory from AllocHGlobal is not initialised. It serves here only as a
            // non-zero native block pointer.
            IntPtr native = Marshal.AllocHGlobal(64);
            using (var block = new GSQLBlock(native))
            {
                // The result is ignored. Once the read has a real pointer but fails, the text is
                // set to empty instead of being kept.
                block.GetErrStr(ref text);
                Assert.Equal("", text);
            }
            // The memory is freed only after the using block has disposed the wrapper that points
            // at it.
            Marshal.FreeHGlobal(native);
        }
    }
}
