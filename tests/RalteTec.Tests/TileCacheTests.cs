/*
 * Reaches the private controls and fields of TileCache's MainForm and TilevView through
 * reflection. Load is raised so that the level grid fills, and a Map is placed into the private
 * map field before InitTxtBox and InitLayersList copy its range. InitTileHeadInfo and CalCacheGrid
 * are then run on a GeoGTileHeadInfo, and the tile view is opened once with no path and once with
 * a path that does not exist.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalteTec.GeoMap;
using RalteTec.GeoObjects.Geometry;
using TileCache;
using Xunit;

namespace RalteTec.Tests
{
    // The jobs of 010_TileCache's MainForm and TilevView. Paths that end in a MessageBox or a file dialog
    // (which block under xvfb) are run around: their handlers' own computations are run instead.
    public class TileCacheTests
    {
        /// <summary>
        /// Fields are looked up on the object's own runtime type, so a private field declared on a
        /// base class would not be found.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Private).GetValue(o);
        private static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Private).Invoke(o, args);
        /// <summary>
        /// Calls a handler the way a Click event would, with the form as sender and empty
        /// arguments.
        /// </summary>
        private static void Click(object form, string handler) => Call(form, handler, form, EventArgs.Empty);
        /// <summary>
        /// OnLoad is protected on Form, and NonPublic finds it; invoking it fires the Load handlers
        /// without showing the form.
        /// </summary>
        private static void RaiseLoad(Form form) => typeof(Form).GetMethod("OnLoad", Private).Invoke(form, new object[] { EventArgs.Empty });
        /// <summary>
        /// Leaves out the placeholder row that a grid allowing user additions keeps at its end.
        /// </summary>
        private static DataGridViewRow[] Rows(DataGridView grid) => grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToArray();

        private static MainForm LoadedForm()
        {
            var form = new MainForm();
            RaiseLoad(form);
            return form;
        }

        private static Map MapOf(double xmin, double ymin, double xmax, double ymax)
        {
            var map = new Map();
            // Only the entire range is set; the map has no layers.
            map.SetEntireRange(new Rect { XMin = xmin, YMin = ymin, XMax = xmax, YMax = ymax });
            return map;
        }

        [Fact]
        public void LoadFillsTheLevelGridFromTheLevelRangeHalvingTheScale()
        {
            var form = LoadedForm();
            var rows = Rows(Field<DataGridView>(form, "DataGridLevelScale"));
            var begin = Field<ComboBox>(form, "CbxBeginLevel");

            // There are 14 levels, labelled like the begin-level combo's items. Each row halves
            // the scale, so row 13 holds 52000000 / 2^13 = 52000000 / 8192.
            Assert.Equal(14, rows.Length);
            Assert.Equal(begin.Items.Cast<object>().Select(o => o.ToString()), rows.Select(r => r.Cells[0].Value));
            Assert.Equal("52000000", rows[0].Cells[1].Value);
            Assert.Equal((52000000 / 8192.0).ToString(), rows[13].Cells[1].Value);
            double scale = 1.0;
            // Level 14 maps to row 13 and gives 6347.65625. Level 15 has no row, so the scale
            // keeps the 1.0 passed in.
            form.GetScaleFromLevel(14, ref scale);
            Assert.Equal(6347.65625, scale);
            scale = 1.0;
            form.GetScaleFromLevel(15, ref scale);
            Assert.Equal(1.0, scale);
        }

        [Fact]
        public void DeleteRowRemovesTheLastLevelUntilNoneIsLeft()
        {
            var form = LoadedForm();
            var grid = Field<DataGridView>(form, "DataGridLevelScale");

            // Each click removes the last row; after one click, row 14 is gone and 13 is the last
            // label.
            Click(form, "BtnDeleteRow_Click");
            Assert.Equal(13, Rows(grid).Length);
            Assert.Equal("13", Rows(grid).Last().Cells[0].Value);
            // Twenty clicks exceed the rows left, and the clicks made on an already empty grid
            // change nothing.
            for (int i = 0; i < 20; i++) Click(form, "BtnDeleteRow_Click");
            Assert.Empty(Rows(grid));
        }

        [Fact]
        public void WithNoMapOpenTheRangeLayersAndOriginStayAsTyped()
        {
            var form = LoadedForm();
            // With map still null, neither Init call nor the checkbox touches the typed origin,
            // and the range boxes stay empty.
            Field<TextBox>(form, "TxtOriginX").Text = "7";
            form.InitTxtBox();
            form.InitLayersList();
            Field<CheckBox>(form, "Cbox_isMapOrig").Checked = true;

            Assert.Null(Field<Map>(form, "map"));
            Assert.Equal("7", Field<TextBox>(form, "TxtOriginX").Text);
            Assert.Equal("", Field<TextBox>(form, "TxtXmax").Text);
            Assert.Empty(Rows(Field<DataGridView>(form, "DataGridLayerLevels")));
        }

        [Fact]
        public void AnOpenMapFillsRangeAndOriginAndTheOriginCanBeTyped()
        {
            var form = LoadedForm();
            // The map's range is 100, 200, 500, 800. The origin is filled from its top-left
            // corner, giving X = 100 (XMin) and Y = 800 (YMax).
            form.GetType().GetField("map", Private).SetValue(form, MapOf(100, 200, 500, 800));
            form.InitTxtBox();
            form.InitLayersList();

            Assert.Equal(new[] { "100", "800", "500", "100", "800", "200" },
                new[] { "TxtOriginX", "TxtOriginY", "TxtXmax", "TxtXmin", "TxtYmax", "TxtYmin" }.Select(n => Field<TextBox>(form, n).Text));
            Assert.Empty(Rows(Field<DataGridView>(form, "DataGridLayerLevels")));   // the new map has no layers

            Field<TextBox>(form, "TxtOriginX").Text = "7";
            Field<CheckBox>(form, "Cbox_isMapOrig").Checked = true;   // the map's top-left corner again
            Assert.Equal("100", Field<TextBox>(form, "TxtOriginX").Text);
            Field<TextBox>(form, "TxtOriginX").Text = "7";
            Field<CheckBox>(form, "Cbox_isMapOrig").Checked = false;  // a typed origin is kept
            Assert.Equal("7", Field<TextBox>(form, "TxtOriginX").Text);
        }

        [Fact]
        public void TheCacheHeadTakesTheChosenTileSizeImageTypeRangeAndLevelGrid()
        {
            var form = LoadedForm();
            form.GetType().GetField("map", Private).SetValue(form, MapOf(150, 350, 420, 800));
            form.InitTxtBox();
            // The typed origin (0, 1000) is used in place of the map corner that InitTxtBox filled
            // in.
            Field<TextBox>(form, "TxtOriginX").Text = "0";
            Field<TextBox>(form, "TxtOriginY").Text = "1000";
            Field<ComboBox>(form, "CbxTileSize").Text = "256";
            var head = new GeoGTileHeadInfo();

            Call(form, "InitTileHeadInfo", head);
            // These are tile size 256 by 256, type 3 for the default image type, group size 1024
            // and compression 96. The range comes from the map boxes and the origin from the typed
            // text.
            Assert.Equal(new[] { 256, 256, 3, 1024, 96 }, new[] { head.TileWidth, head.TileHeight, head.TileType, head.GroupSize, head.JpgCompactRate });
            Assert.Equal(new[] { 150.0, 350, 420, 800, 0, 1000 }, new[] { head.XMin, head.YMin, head.XMax, head.YMax, head.OriginX, head.OriginY });
            Field<ComboBox>(form, "CbxImgType").SelectedIndex = 0;   // GIF
            Call(form, "InitTileHeadInfo", head);
            Assert.Equal(1, head.TileType);

            // The expected grid is the range widened to whole 100-unit steps from the origin: 150
            // goes to 100, 350 to 300 and 420 to 500, while 800 stays 800. The rows are the
            // 100-high bands below Y 1000: (1000 - 800) / 100 = 2 for the first and (1000 - 400) /
            // 100 = 6 for the last.
            Assert.Equal(1, form.CalCacheGrid(head, 100, 100, out int lStart, out int lEnd, out Rect grid));
            Assert.Equal(new[] { 100.0, 300, 500, 800 }, new[] { grid.XMin, grid.YMin, grid.XMax, grid.YMax });
            Assert.Equal(2, lStart);
            Assert.Equal(6, lEnd);
            // Values within a small distance of a whole number come out as that number, whichever
            // way the flag points.
            Assert.Equal(2, form.ToLong(2.0004, true));
            Assert.Equal(3, form.ToLong(2.9996, false));

            // each level of the head keeps what CacheTile writes into it; only levels 0-20 exist
            head[14].BeginRow = lStart;
            head[14].EndRow = lEnd;
            head[14].TileLogicRect = grid;
            Assert.Equal(new[] { 2, 6 }, new[] { head[14].BeginRow, head[14].EndRow });
            Assert.Equal(800, head[14].TileLogicRect.YMax);
            Assert.Null(head[21]);
        }

        [Fact]
        public void TheTileViewOpensTheCacheAtTheAddressOrSaysWhyNot()
        {
            // A TilevView with an empty path reports the missing path on its label after Load and
            // lists no levels.
            var none = new TilevView("");
            RaiseLoad(none);
            Assert.Equal("未设置瓦片路径", none.Controls.Find("LblInfo", true)[0].Text);
            Assert.Equal(0, ((DataGridView)none.Controls.Find("DataGridLevels", true)[0]).Rows.Count);

            var form = LoadedForm();
            Field<TextBox>(form, "TxtTileUrl").Text = "/nonexistent/tiles.HDF";
            // The handler opens a new TilevView, which is found among the open forms apart from
            // the one made above. Its label names the path it could not open, and its level grid
            // stays empty.
            Click(form, "BtnTileView_Click");
            var view = Application.OpenForms.OfType<TilevView>().Single(v => v != none);
            Assert.Equal("无法打开瓦片文件：/nonexistent/tiles.HDF", view.Controls.Find("LblInfo", true)[0].Text);
            Assert.Equal(0, ((DataGridView)view.Controls.Find("DataGridLevels", true)[0]).Rows.Count);
            view.Close();
            none.Dispose();
        }
    }
}
