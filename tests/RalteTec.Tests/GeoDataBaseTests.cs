using System;
using System.Collections.Generic;
using RalteTec.GeoDataBase;
using RalteTec.GeoDataBase.Config;
using RalteTec.GeoDataBase.Convert;
using RalteTec.GeoDataBase.Net;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Geometry;
using Xunit;
using Record = RalteTec.GeoObjects.Att.Record;

namespace RalteTec.Tests
{
    public class GeoDataBaseTests
    {
        [Fact]
        public void AServerThatCannotConnectOpensNoDatabase()
        {
            var server = new Server();

            Assert.False(server.Connect("", "sa", "pw"));
            Assert.False(server.Connect("RalteTecLocal", "sa", "pw"));
            Assert.False(server.HasConnect);
            Assert.Null(server.OpenGDB(0));
            Assert.Null(server.OpenGDB(1));
            Assert.Equal(0, server.GetDBID(""));
            Assert.Null(server.GetDBName(1));
            Assert.Null(server.GetGDBSysInfo("sample"));
            Assert.Equal(0, server.AttachGDB(null, "a.hdf", "a.log"));
            Assert.False(server.DeleteGDB(0));
        }

        [Fact]
        public void ADatabaseHandsOutTheClassAndInfoOfEachTypeAndNoneOfTheUnknownOnes()
        {
            var gdb = new DataBase();

            Assert.IsType<SFeatureCls>(gdb.GetXClass(XClsType.SFCls));
            Assert.IsType<AnnotationCls>(gdb.GetXClass(XClsType.ACls));
            Assert.IsType<ObjectCls>(gdb.GetXClass(XClsType.OCls));
            Assert.IsType<NetCls>(gdb.GetXClass(XClsType.GNet));
            Assert.Null(gdb.GetXClass(XClsType.Fds));
            Assert.IsType<AClsInfo>(gdb.GetXclsInfo(XClsType.ACls, 3));
            Assert.IsType<SFClsInfo>(gdb.GetXclsInfo(XClsType.SFCls3D, 3));
            Assert.Null(gdb.GetXclsInfo(XClsType.TIN, 3));
            Assert.False(gdb.Close());
            Assert.Equal(0, gdb.XClsIsExist(XClsType.SFCls, ""));
            Assert.Null(DataBase.OpenByURL(""));
            Assert.Null(DataBase.OpenByURL("GDBP://RalteTecLocal/sample"));
            Assert.False(DataBase.BatUpdateAtt(null, new UpdateBuff()));
        }

        [Fact]
        public void FeatureAndObjectClassesOfAnUnopenedDatabaseOpenNothingAndKeepNothing()
        {
            var gdb = new DataBase();
            var sfcls = new SFeatureCls(gdb);
            var ocls = new ObjectCls(gdb);

            Assert.False(sfcls.Open("roads", 1));
            Assert.False(sfcls.Open(0, 1));
            Assert.Equal(0L, sfcls.Append(null, new Record(), null));
            Assert.Equal(0L, sfcls.Append(new GeoPoint(), new Record(), null));
            Assert.Null(sfcls.Range);
            Assert.Null(sfcls.GetGeometry(1));
            Assert.False(sfcls.Get(0, out IGeometry geom, out Record rcd, out var info));
            Assert.Null(geom);
            Assert.False(sfcls.CreateAttIndex("ix", new List<string>(), AttIndexType.Unique, false, false, 0, out string error));
            Assert.Null(error);
            Assert.False(ocls.Open("owners", 1));
            Assert.Equal(0L, ocls.Append(new GeoPoint(), null, null));
            Assert.False(ObjectCls.Remove(gdb, 2.5));
            Assert.False(ObjectCls.Remove(gdb, "owners"));
        }

        [Fact]
        public void AnAnnotationClassRecordCutsItsTextsAndPacksItsTimeThroughSaveAndLoad()
        {
            var info = new AClsInfo { Name = "notes", Owner = new string('o', 40), DsID = 3 };
            info.DsID = -1;
            info.CreateTime = new DateTime(2020, 7, 15, 13, 45, 30);

            byte[] saved = info.Save();
            var copy = new AClsInfo();

            Assert.True(copy.Load(saved));
            Assert.Equal("notes", copy.Name);
            Assert.Equal(29, copy.Owner.Length);
            Assert.Equal(3, copy.DsID);
            Assert.Equal(2020, BitConverter.ToInt16(saved, 464));
            Assert.Equal(7 | 15 << 4 | 13 << 10, BitConverter.ToUInt16(saved, 466));
            Assert.Equal(45, saved[468]);
            Assert.False(copy.Load(new byte[0]));
        }

        [Fact]
        public void AQueryKeepsItsFilterOrderAndRectangle()
        {
            var def = new QueryDef { Filter = "ID>10", OrderField = "NAME", WithSpatial = true, IsAsc = true };
            Assert.True(def.IsAsc);
            def.IsAsc = false;

            Assert.True(def.SetRect(new Rect(1, 2, 30, 40), SpaQueryMode.Intersect));
            Rect rc = def.GetRect(out SpaQueryMode mode);

            Assert.Equal("ID>10", def.Filter);
            Assert.Equal("NAME", def.OrderField);
            Assert.False(def.IsAsc);
            Assert.True(def.WithSpatial);
            Assert.Equal(SpaQueryMode.Intersect, mode);
            Assert.Equal(30, rc.XMax);
            Assert.Equal(40, rc.YMax);
            Assert.False(def.SetRect(null, SpaQueryMode.Contain));
        }

        [Fact]
        public void AnUpdateBufferKeepsTheFieldIndexesItWasOpenedWithUntilClosed()
        {
            var fields = new Fields();
            fields.AppendField(new Field { FieldName = "CODE", FieldType = FieldType.FldLong, FieldLength = 4 });
            var buff = new UpdateBuff();

            Assert.True(buff.Open(fields, new short[] { 2, 0 }));
            Assert.Equal(2, buff.FldCount);
            Assert.Equal(0, buff.GetFldIdx(1));
            Assert.Equal(-1, buff.GetFldIdx(2));
            Assert.Equal(1, buff.Fields.Count);
            Assert.True(buff.Close());
            Assert.False(buff.Close());
            Assert.False(buff.Reset());
            Assert.Equal(0, buff.FldCount);
        }

        [Fact]
        public void AServiceEntryCutsItsNameAndIsClonedWhole()
        {
            var svc = new SvcInfo { Name = new string('s', 40), Type = ConnectType.DBKbx, Port = 5432 };
            svc.Port = -1;
            svc.PtcType = -1;

            SvcInfo copy = svc.Clone();

            Assert.Equal(31, copy.Name.Length);
            Assert.Equal(ConnectType.DBKbx, copy.Type);
            Assert.Equal(5432, copy.Port);
            svc.Type = ConnectType.Custom;
            Assert.Equal(ConnectType.Custom, svc.Type);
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

            List<ResElemInfo> elems = info.Clone().GetElemInfoList();

            Assert.Equal(2, elems.Count);
            Assert.Equal(ElemType.NodeElem, elems[0].Type);
            Assert.Equal(3, elems[0].ElemID);
            Assert.Equal(4, elems[1].ElemID);
            Assert.Equal(DirectType.DirectUp, elems[1].AllocDirect);
            Assert.Equal(7, BitConverter.ToInt32(info.Save(), 0));
            Assert.False(new AllocInfo().Load(new byte[79]));
        }

        [Fact]
        public void ANetworkAnalysisWithoutANetworkOrResultRefusesToRun()
        {
            var gdb = new DataBase();
            var analyse = new NetAnalyse();
            AllocInfo none = null;

            Assert.False(analyse.FlowAnalyse(true));
            Assert.False(analyse.ClearElement(2));
            analyse.Cls = new NetCls(gdb);
            Assert.False(analyse.ResAllocAnalyse(ref none));
            var result = new AllocInfo();
            Assert.False(analyse.ResAllocAnalyse(ref result));
            Assert.Equal(0, analyse.Cls.AppendWeight("", WgtType.Ratio, WgtDataType.WgtDouble, 8));
            Assert.Equal(0, analyse.Cls.AppendWeightFld(1, 0, "LEN"));
            Assert.False(analyse.Cls.Open("pipes", 1));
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
            Assert.False(copy.Load(new byte[138]));
        }

        [Fact]
        public void AConversionKeepsItsTextParametersAndRefusesWhatItCannotOpen()
        {
            var param = new Txt27xParamStruct { str7xName = "wells", strDestPath = "GDBP://RalteTecLocal/sample", separator = ";" };
            param.sepStru = new SeparatorStru { comma = true, Character = (sbyte)';' };
            var gml = new GmlStrInfo { GmlStr = "<gml/>" };
            gml.GmlStr = null;
            var conv = new DataConvert();

            Assert.Equal("wells", param.str7xName);
            Assert.Equal("GDBP://RalteTecLocal/sample", param.strDestPath);
            Assert.Equal(";", param.separator);
            Assert.True(param.sepStru.comma);
            Assert.False(param.sepStru.tab);
            Assert.Equal((sbyte)';', param.sepStru.Character);
            Assert.Equal("<gml/>", gml.GmlStr);
            Assert.Equal(-1, conv.OpenSource((IBasCls)null));
            Assert.Equal(-1, conv.GetSourceInfo(SourceInfoType.CONVERT_MPDOPT_CONVTABLE, "not a table"));
            Assert.Null(new TableInfo().GetConvertFieldInfo(0));
        }

        [Fact]
        public void TheLicenceCheckRefuses()
        {
            Assert.Equal(0, CheckLcc.CheckFunCode(1));
            Assert.Equal(0, CheckLcc.GetCardNo());
            Assert.Equal(0u, CheckLcc.GetSubFunAny(0));
        }

        [Fact]
        public void ConfigRecordsKeepTheirTextsAndAMissingConfigReadsAsNull()
        {
            var env = new GISEnv6x { CLibraryPath = new string('c', 200), SystemPath = "sys" };
            var option = new ConfigOption { Name = "Graph_Cache", Description = "cache" };
            option.Value = "on";

            Assert.Equal(127, env.CLibraryPath.Length);
            Assert.Equal("sys", env.SystemPath);
            Assert.Equal("Graph_Cache", option.Name);
            Assert.Equal("on", option.Value);
            Assert.Equal("cache", option.Description);
            Assert.Null(EnvConfig.GisEnv);
            Assert.Null(EnvConfig.GetConfigInfo(""));
            Assert.Null(EnvConfig.GetConfigInfo(SysConfigType.Graph_Cache));
            Assert.False(SvcConfig.Exist(""));
        }
    }
}
