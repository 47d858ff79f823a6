using System;
using System.Runtime.InteropServices;
using RalteTec.GeoMap;
using RalteTec.GeoMap.EditUtility;
using RalteTec.GeoObjects.Geometry;
using Xunit;
using MapColor = RalteTec.GeoMap.Color;

namespace RalteTec.Tests
{
    public class GeoMapTests
    {
        /// <summary>Zeroed memory standing for a native object the kernel would own (a layer, a view's transformation).</summary>
        private static IntPtr KernelObject(int size = 256)
        {
            IntPtr p = Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++) Marshal.WriteByte(p, i, 0);
            return p;
        }

        [Fact]
        public void ANewDocumentHasAnEmptyMapListAndOpensNoFile()
        {
            var doc = new Document();
            Maps maps = doc.GetMaps();

            Assert.Equal(0, maps.Count);
            Assert.Null(maps.GetMap(0));
            Assert.Equal(0, doc.Open(""));
            Assert.Equal(0, doc.Open("city.mapx"));
            Assert.False(doc.SaveAs(null));
            Assert.Equal(string.Empty, doc.GetFilePath());
            Assert.Null(doc.GetLayout());
        }

        [Fact]
        public void AMapKeepsItsNameRangeAndScalesAndRefusesNegativeOrOutOfRangeValues()
        {
            var map = new Map { Name = "city", Description = "roads", MinScale = 1000, MaxScale = 50000, FixedScalesCount = 2 };
            map.SetEntireRange(new Rect(0, 0, 100, 50));
            map.set_FixedScale(1, 25000);

            map.Name = "";
            map.Description = "";
            map.MinScale = -1;
            map.SetEntireRange(null);
            map.set_FixedScale(2, 5000);
            map.set_FixedScale(0, -5);

            Assert.Equal("city", map.Name);
            Assert.Equal(string.Empty, map.Description);
            Assert.Equal(1000, map.MinScale);
            Assert.Equal(50000, map.MaxScale);
            Assert.Equal(100, map.Range.XMax);
            Assert.Equal(2, map.FixedScalesCount);
            Assert.Equal(25000, map.get_FixedScale(1));
            Assert.Equal(0, map.get_FixedScale(0));
            Assert.Equal(0, map.get_FixedScale(2));
        }

        [Fact]
        public void LayersAppendedToAMapAreFoundByNameMovedAndRemoved()
        {
            var map = new Map();
            foreach (string name in new[] { "roads", "rivers", "towns" })
            {
                Assert.Equal(map.LayerCount, map.Append(new VectorLayer(KernelObject(), null) { Name = name, State = LayerState.Editable }));
            }

            Assert.Equal(3, map.LayerCount);
            Assert.Equal(1, map.IndexOf("rivers"));
            Assert.True(map.MoveToTop(2));
            Assert.Equal("towns", map[0].Name);
            Assert.True(map.Move(0, 2));
            Assert.True(map.Move(1, 1));
            Assert.Equal(2, map.IndexOf("towns"));
            Assert.True(map.Remove(0));
            Assert.Equal("rivers", map[0].Name);
            Assert.Equal(LayerState.Editable, map[0].State);
            Assert.Equal(2, map.LayerCount);
        }

        [Fact]
        public void AMapRefusesMissingLayersAndIndexesOutsideItsList()
        {
            var map = new Map();
            map.Append(new VectorLayer(KernelObject(), null) { Name = "roads" });

            Assert.Equal(-1, map.Append(null));
            Assert.Equal(-1, map.Append(new VectorLayer(IntPtr.Zero, null)));
            Assert.Null(map[-1]);
            Assert.Null(map[1]);
            Assert.False(map.Remove(1));
            Assert.False(map.Move(0, 1));
            Assert.Equal(-1, map.IndexOf(""));
            Assert.Equal(-1, map.IndexOf("rivers"));
        }

        [Fact]
        public void ATransformationWithoutAKernelResultLeavesTheCallersValues()
        {
            var trans = new Transformation(KernelObject());
            double lx = 7, ly = 8;
            trans.WpToLp(1, 2, ref lx, ref ly);

            Assert.Equal(7, lx);
            Assert.Equal(8, ly);
            Assert.NotNull(trans.GetDispParam().OriPos);
            Assert.Null(trans.GetSourceSRef());
            Assert.False(trans.SetSRSIndex(null, null));

            var detached = new Transformation(IntPtr.Zero);
            Assert.Null(detached.GetDispParam());
            Assert.False(detached.IsProjTrans);
            Assert.Null(new Display(KernelObject()).GetProperty(null));
            Assert.False(new Map().DrawTheme(null));
            Assert.False(new Map().DrawTheme(new Display(KernelObject())));
        }

        [Fact]
        public void AThemeListTellsAMissingListFromAnEmptyOneAndLabelsKeepTheirSettings()
        {
            Assert.Equal(-1, new Themes(IntPtr.Zero).Count);
            var themes = new Themes(KernelObject());
            Assert.Equal(0, themes.Count);
            Assert.Null(themes.GetTheme(0));
            Assert.False(themes.Remove(0));
            Assert.False(themes.Clear());

            var label = new SimpleLabel { XOffset = 4, DisplayLeaderLine = true };
            label.XOffset = -1;
            label.LeaderLinInfo.LinStyID = 9;

            Assert.Equal(4, label.XOffset);
            Assert.True(label.DisplayLeaderLine);
            Assert.Equal(0, label.LeaderLinInfo.LinStyID);
            Assert.Equal(LabelType.SimpleLabel, label.Type);
            Assert.Equal(LabelType.UniqueLabel, new UniqueLabel().Type);
        }

        [Fact]
        public void SymbolsKeepTheirKindAndCodeThroughACloneAndColoursUnpackTheirRgb()
        {
            var symbol = new TrueTypeSymbol(SymbolGeomType.GeomPnt) { Code = 0x10041 };
            TrueTypeSymbol copy = symbol.Clone();
            Assert.Equal(0x41u, copy.Code);
            Assert.Equal(SymbolGeomType.GeomPnt, copy.GeomType);
            symbol.Dispose();
            Assert.Equal(SymbolGeomType.Unknown, symbol.GeomType);

            Assert.False(VectorSymbol.SymbolToXcls(null, new Rect(), null, null, null, out long[] lin, out long[] reg, out long[] ann));
            Assert.Null(lin);
            Assert.False(VectorSymbol.SymbolToXcls(new VectorSymbol(SymbolGeomType.GeomReg), new Rect(0, 0, 1, 1), null, null, null, out lin, out reg, out ann));
            Assert.Empty(lin);

            var colour = new MapColor { Name = "sea" };
            colour.SetColor(System.Drawing.Color.FromArgb(100, 0x40, 0x80, 0xFF));
            System.Drawing.Color back = colour.Clone().GetColor();
            Assert.Equal(System.Drawing.Color.FromArgb(0x40, 0x80, 0xFF), back);
            Assert.Equal("sea", colour.Name);
        }

        [Fact]
        public void ALayoutOutputsNothingTheKernelDidNotDrawAndRefusesMissingArguments()
        {
            var layout = new Layout(KernelObject(), null);
            Assert.False(layout.OutputToStream(100, 100, ImgType.PNG, false, 0, false, out byte[] buf));
            Assert.Null(buf);
            Assert.False(layout.OutputToEPSFile(null, 10, 10, false));
            Assert.False(layout.RectSelect(null, true, null));
            Assert.Null(layout.PntSelect(null, 1, true, null));
            Assert.Equal(0, layout.Count);

            var detached = new Layout(IntPtr.Zero, null);
            Assert.False(detached.Remove(0));
            Assert.Null(detached.SelectSet);
        }

        [Fact]
        public void TheEditEnvironmentKeepsTheViewParametersItIsGiven()
        {
            var env = new GisEnvironment();
            var view = new ViewDefParam { rambleStep = 5, zoomScale = 1.5, ramble = true, Resource = new string('r', 80) };
            Assert.True(env.SetViewParam(view));

            var read = new ViewDefParam();
            Assert.True(env.GetViewParam(ref read));
            Assert.Equal(5, read.rambleStep);
            Assert.Equal(1.5, read.zoomScale);
            Assert.True(read.ramble);
            Assert.Equal(63, read.Resource.Length);

            Assert.False(env.SetViewParam(null));
            Assert.False(env.SaveToFile(""));
            Assert.Equal(-1, GisMath.DeleteRepCoordinate(null));
            Assert.Null(GisMath.GetSymmetryDot(new Dot(1, 1), new Dot(0, 0)));
            Rect frc = new Rect(1, 1, 2, 2);
            Assert.Equal(0, GisMath.StringRange(0, 0, 5, 5, null, "font", 0, 0, 0, ref frc));
            Assert.Equal(2, frc.XMax);
        }

        [Fact]
        public void ATileCacheHeadKeepsTwentyOneLevelsApartAndCutsItsTexts()
        {
            var head = new GeoGTileHeadInfo { TileWidth = 256, Title = new string('t', 200) };
            head[2].Scale = 0.5;
            head[2].TileLogicRect = new Rect(1, 2, 3, 4);

            Assert.Equal(0.5, head[2].Scale);
            Assert.Equal(0, head[3].Scale);
            Assert.Equal(3, head[2].TileLogicRect.XMax);
            Assert.Null(head[21]);
            Assert.Null(head[-1]);
            Assert.Equal(127, head.Title.Length);

            var disp = new GeoGCachDisplayInfo { DisplayHit = DisplayHint.Normal, SzReserve = "background" };
            disp.SzReserve = "bg";
            Assert.Equal(DisplayHint.Normal, disp.DisplayHit);
            Assert.Equal("bg", disp.SzReserve);
            Assert.Equal(DisplayHint.Antialiasing, new GeoGCachDisplayInfo().DisplayHit);

            var hdf = new GeoTileHDF();
            Assert.Equal(-1, hdf.SaveImg(0, 0, 0, null));
            Assert.Equal(0, hdf.GetTileHeadInfo(out GeoGTileHeadInfo read));
            Assert.NotNull(read);
            Assert.Equal(0, new GeoGTileCache().CacheTile(new Map(), hdf, disp));
        }
    }
}
