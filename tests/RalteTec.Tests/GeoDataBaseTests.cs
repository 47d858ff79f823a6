/*
 * Exercises the geodatabase record and class types with xUnit facts that each build their own
 * objects in memory and check what comes back. Most facts either round-trip a record through Save
 * and Load or overfill a fixed-width text field. They then read values back to show where text is
 * cut and that neighbouring fields keep their values. The remaining facts check how the database,
 * map set and route location answer empty, null or disposed input. No fact shares state with
 * another.
 */
using System;
using System.Collections.Generic;
using RalteTec.GeoDataBase;
using RalteTec.GeoDataBase.GeoRaster;
using RalteTec.GeoDataBase.Net;
using Xunit;

namespace RalteTec.Tests
{
    public class GeoDataBaseTests
    {
        [Fact]
        public void ADatabaseHandsOutTheClassAndInfoOfEachTypeAndNoneOfTheUnknownOnes()
        {
            // A bare DataBase that has never been opened is enough for these factory calls.
            // GetXClass and GetXclsInfo pick the returned type from the XClsType alone.
            var gdb = new DataBase();

            Assert.IsType<SFeatureCls>(gdb.GetXClass(XClsType.SFCls));
            Assert.IsType<AnnotationCls>(gdb.GetXClass(XClsType.ACls));
            Assert.IsType<ObjectCls>(gdb.GetXClass(XClsType.OCls));
            Assert.IsType<NetCls>(gdb.GetXClass(XClsType.GNet));
            // Fds has no class object, so GetXClass answers null rather than throwing; TIN does
            // the same for GetXclsInfo below.
            Assert.Null(gdb.GetXClass(XClsType.Fds));
            Assert.IsType<AClsInfo>(gdb.GetXclsInfo(XClsType.ACls, 3));
            // The 3D simple-feature type gets the same SFClsInfo as the plain one.
            Assert.IsType<SFClsInfo>(gdb.GetXclsInfo(XClsType.SFCls3D, 3));
            Assert.Null(gdb.GetXclsInfo(XClsType.TIN, 3));
            // A class with an empty name is reported with 0, as not existing.
            Assert.Equal(0, gdb.XClsIsExist(XClsType.SFCls, ""));
            Assert.Null(DataBase.OpenByURL(""));
            Assert.False(DataBase.BatUpdateAtt(null, new UpdateBuff()));
        }

        [Fact]
        public void AnAnnotationClassRecordCutsItsTextsAndPacksItsTimeThroughSaveAndLoad()
        {
            var info = new AClsInfo { Name = "notes", Owner = new string('o', 40), DsID = 3 };
            // The negative ID does not replace the 3 given above, as the loaded copy's DsID
            // confirms.
            info.DsID = -1;
            info.CreateTime = new DateTime(2020, 7, 15, 13, 45, 30);

            byte[] saved = info.Save();
            var copy = new AClsInfo();

            Assert.True(copy.Load(saved));
            Assert.Equal("notes", copy.Name);
            // The 40-character owner comes back as 29 characters after the round trip.
            Assert.Equal(29, copy.Owner.Length);
            Assert.Equal(3, copy.DsID);
            // The creation time is packed from byte 464. The year is a 16-bit value, then a 16-bit
            // word holds the month in the low four bits, the day from bit 4 and the hour from bit
            // 10, then the minute is one byte at 468. Worked: 7 | 15 << 4 | 13 << 10 = 7 + 240 +
            // 13312 = 13559.
            Assert.Equal(2020, BitConverter.ToInt16(saved, 464));
            Assert.Equal(7 | 15 << 4 | 13 << 10, BitConverter.ToUInt16(saved, 466));
            Assert.Equal(45, saved[468]);
            // An empty buffer is refused, so Load answers false instead of reading past its end.
            Assert.False(copy.Load(new byte[0]));
        }

        [Fact]
        public void AResourceAllocationResultKeepsItsCentreAndElementsThroughClone()
        {
            var centre = new ResCenterInfo { NodeID = 7, Capacity = 100, AllocType = ResAllocType.AllocSource };
            var node = new ResElemInfo { Type = ElemType.NodeElem, ElemID = 3 };
            var edge = new ResElemInfo { Type = ElemType.EgdeElem, ElemID = 4, AllocDirect = DirectType.DirectUp };
            var info = new AllocInfo();
            info.SetCenterInfo(centre);
            info.SetElemInfoList(new List<ResElemInfo> { node, edge });

            // The clone keeps both elements in their order, with type, ID and direction as set.
            List<ResElemInfo> elems = info.Clone().GetElemInfoList();

            Assert.Equal(2, elems.Count);
            Assert.Equal(ElemType.NodeElem, elems[0].Type);
            Assert.Equal(3, elems[0].ElemID);
            Assert.Equal(4, elems[1].ElemID);
            Assert.Equal(DirectType.DirectUp, elems[1].AllocDirect);
            // The centre's NodeID leads the saved buffer as a 32-bit value at offset 0.
            Assert.Equal(7, BitConverter.ToInt32(info.Save(), 0));
            // Load answers false for a zeroed 79-byte buffer.
            Assert.False(new AllocInfo().Load(new byte[79]));
        }

        [Fact]
        public void ANetWeightKeepsItsNameAndTypesThroughSaveAndLoad()
        {
            var weight = new NetWeight { WgtName = "length", DataType = WgtDataType.WgtDouble, WgtType = WgtType.Ratio, NetClsID = 9 };
            var copy = new NetWeight();

            Assert.True(copy.Load(weight.Save()));
            Assert.Equal("length", copy.WgtName);
            Assert.Equal(WgtDataType.WgtDouble, copy.DataType);
            Assert.Equal(WgtType.Ratio, copy.WgtType);
            Assert.Equal(9, copy.NetClsID);
            // Load answers false for a zeroed 138-byte buffer.
            Assert.False(copy.Load(new byte[138]));
        }

        [Fact]
        public void ADatasetRecordKeepsItsOwnerAndSpatialReferenceWhenGivenAnOverlongName()
        {
            var info = new FDsInfo { Owner = "admin", SrID = 7 };

            // The 160 characters overfill Name, which keeps 127. Owner and SrID, set earlier, are
            // unchanged.
            info.Name = new string('n', 160);

            Assert.Equal(new string('n', 127), info.Name);
            Assert.Equal("admin", info.Owner);
            Assert.Equal(7, info.SrID);
        }

        [Fact]
        public void AStandardNameRecordReadsAnOverlongElementNameBackWithoutTheLanguageSegment()
        {
            var seg = new StandardLangeSeg { LangeSeg = "en" };

            // The 70 characters come back as 64, and LangeSeg still reads "en", so the overflow
            // does not run into the language segment.
            seg.ElemName = new string('e', 70);

            Assert.Equal(new string('e', 64), seg.ElemName);
            Assert.Equal("en", seg.LangeSeg);
        }

        [Fact]
        public void ADrawingClassRecordCutsOverlongAliasModelAndSubtypeFieldNamesToTheirFields()
        {
            // Each field has its own width: the alias keeps 127 characters, the model name 63 and
            // the subtype field 31.
            var info = new CADClsInfo { SubTypeField = new string('s', 40) };
            info.ModelName = new string('m', 70);
            info.AliasName = new string('a', 140);

            Assert.Equal(new string('a', 127), info.AliasName);
            Assert.Equal(new string('m', 63), info.ModelName);
            Assert.Equal(new string('s', 31), info.SubTypeField);
        }

        [Fact]
        public void FixedTextFieldsEndWhereTheFieldEndsAndAShorterValueLeavesNoOldTail()
        {
            // A 64-character name loses one character and reads back as 63.
            var grade = new AddrBaseGrade { Name = new string('g', 64) };
            var engine = new GCDEngine { Name = new string('n', 130), Owner = new string('o', 30), RefTbID = 7, Cross = new string('c', 64) };
            var res = new EvtSrcResInf { RIDName = "rid", OclsName = new string('e', 25) };
            var aoi = new AOIPloygon { AoiName = "abcd", AttDes = "abcd", Reserved = "abcd" };
            // Widths differ by record. SubTypeField keeps 21 characters in SFClsInfo but 19 in
            // OClsInfo, and OclsName keeps 19.
            var sfcls = new SFClsInfo { AliasName = new string('a', 140), SubTypeField = new string('s', 30) };
            var ocls = new OClsInfo { AliasName = new string('a', 140), SubTypeField = new string('s', 30) };
            // A shorter value written over "abcd" reads back as "ab", so no "cd" tail is left
            // behind.
            aoi.AoiName = "ab";
            aoi.AttDes = "ab";
            // A single non-ASCII character also reads back unchanged.
            aoi.Reserved = "\u00e9";

            Assert.Equal(new string('g', 63), grade.Name);
            Assert.Equal(new string('n', 127), engine.Name);
            Assert.Equal(new string('o', 29), engine.Owner);
            Assert.Equal(new string('c', 63), engine.Cross);
            Assert.Equal(new string('e', 19), res.OclsName);
            Assert.Equal("ab", aoi.AoiName);
            Assert.Equal("ab", aoi.AttDes);
            Assert.Equal("\u00e9", aoi.Reserved);
            Assert.Equal(new string('a', 127), sfcls.AliasName);
            Assert.Equal(new string('s', 21), sfcls.SubTypeField);
            Assert.Equal(new string('a', 127), ocls.AliasName);
            Assert.Equal(new string('s', 19), ocls.SubTypeField);
        }

        [Fact]
        public void AnEventSourceResourceKeepsItsClassNameWhenGivenNull()
        {
            var res = new EvtSrcResInf { OclsName = "roads" };

            // The setter ignores null, so the earlier name stays.
            res.OclsName = null;

            Assert.Equal("roads", res.OclsName);
        }

        [Fact]
        public void AMapSetReportsASheetUpdateThatTheKernelRefuses()
        {
            // UpdateFrmData answers false for sheet 1 with one URL, and the using block still
            // disposes the map set.
            using (var mapSet = new MapSet())
                Assert.False(mapSet.UpdateFrmData(1, new List<string> { "url" }));
        }

        [Fact]
        public void ARouteMeasureLocationIgnoresATypeSetAfterDispose()
        {
            var loc = new RouteMeasureLoc();
            // Because the object is disposed first, the Type set below is ignored and Type still
            // reads MValPnt.
            loc.Dispose();

            loc.Type = RouteType.MValLin;

            Assert.Equal(RouteType.MValPnt, loc.Type);
        }
    }
}
