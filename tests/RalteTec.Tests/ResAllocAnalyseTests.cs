using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalteTec.GeoDataBase;
using RalteTec.GeoDataBase.Net;
using RalteTec.GeoMap;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GISControl;
using ResAllocAnalyse;
using Xunit;
using MainForm = ResAllocAnalyse.MainForm;

namespace RalteTec.Tests
{
    /// <summary>
    /// The jobs of 009_ResAllocAnalyse through its main form as the start shows it. The kernel is a
    /// stand-in: the server lists no database, no network class opens, no node is near a click and the
    /// allocation fails, so each job ends on its failure branch; the form's own bookkeeping is asserted.
    /// </summary>
    public class ResAllocAnalyseTests
    {
        /// <summary>Answers the dialogs a handler opens from a timer ticking in their modal loop; reads and closes message boxes.</summary>
        private sealed class Modals : IDisposable
        {
            private readonly Timer timer = new Timer { Interval = 20 };
            private readonly Queue<Action<Form>> answers;
            private readonly HashSet<Form> answered = new HashSet<Form>();
            public readonly List<string> Messages = new List<string>();

            public Modals(params Action<Form>[] answers)
            {
                this.answers = new Queue<Action<Form>>(answers);
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!f.Visible || !f.Modal || !answered.Add(f))
                            continue;
                        if (f.GetType().Name == "MessageBoxForm")
                            Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f));
                        if (f.GetType().Name != "MessageBoxForm" && this.answers.Count > 0)
                            this.answers.Dequeue()(f);
                        else
                            f.DialogResult = f.GetType().Name == "MessageBoxForm" ? DialogResult.OK : DialogResult.Cancel;
                    }
                };
                timer.Start();
            }

            public void Dispose() => timer.Dispose();
        }

        private const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;
        private static T Field<T>(MainForm form, string name) => (T)typeof(MainForm).GetField(name, Own).GetValue(form);
        private static void SetField(MainForm form, string name, object value) => typeof(MainForm).GetField(name, Own).SetValue(form, value);

        private static List<string> Click(MainForm form, string button)
        {
            using (var modals = new Modals())
            {
                Field<Button>(form, button).PerformClick();
                return modals.Messages;
            }
        }

        private static MainForm Start()
        {
            var form = new MainForm();
            form.Show();
            return form;
        }

        /// <summary>A database and a class name chosen as a listing would give them; the stand-in server opens no database, so the listing a database choice runs is unhooked.</summary>
        private static void Choose(MainForm form)
        {
            var gdbs = Field<ComboBox>(form, "CmbOpenGDB");
            gdbs.SelectedIndexChanged -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "CmbOpenGDB_SelectedIndexChanged");
            gdbs.Items.Add("gdb");
            gdbs.SelectedIndex = 0;
            SetField(form, "GDB", new DataBase());
            var nets = Field<ComboBox>(form, "CmbOpenNet");
            nets.Items.Add("roads");
            nets.SelectedIndex = 0;
        }

        [Fact]
        public void TheStartListsTheServersDatabasesAndOpensNoNetworkClassTheKernelRefuses()
        {
            using (MainForm form = Start())
            {
                Assert.Empty(Field<ComboBox>(form, "CmbOpenGDB").Items);
                Assert.NotNull(Field<MapControl>(form, "mapControl"));
                SetField(form, "GDB", new DataBase());
                form.xsfcls(XClsType.GNet, 0);
                Assert.Empty(Field<ComboBox>(form, "CmbOpenNet").Items);
                // The chosen class opens as a network class; the stand-in opens nothing, so no map is made.
                Choose(form);
                Assert.NotNull(Field<NetCls>(form, "netCls"));
                Assert.Null(Field<Map>(form, "map"));
            }
        }

        [Fact]
        public void ANetworkClassLayerHasItsOwnNativeLayerThatAMapTakes()
        {
            using (var layer = new NetClsLayer())
            using (var map = new Map())
            {
                Assert.True(layer.AttachData(new NetCls(new DataBase())));
                Assert.False(layer.AttachData(null));
                Assert.Equal(0, map.Append(layer));
                layer.State = LayerState.Visible;
                Assert.Equal(LayerState.Visible, layer.State);
            }
        }

        [Fact]
        public void CentresAreAskedForAndKeptInStepWithTheListView()
        {
            using (MainForm form = Start())
            {
                // Centres are picked once a class is chosen; a click far from any node adds nothing and asks nothing.
                Choose(form);
                Click(form, "BtnSelElem");
                Assert.True(Field<bool>(form, "flag"));
                typeof(MainForm).GetMethod("mapControl_MouseDown", Own).Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
                ListView rows = Field<ListView>(form, "listView1");
                Assert.Empty(rows.Items);

                // Three centres as a click on node i leaves them: a row, an element and the node's dot.
                var elems = Field<List<NetElement>>(form, "lstElement");
                var dots = Field<Dots>(form, "ElemDots");
                string proposed = null;
                using (new Modals(f => { var d = (SetCenter)f; proposed = d.CenterName; d.DialogResult = DialogResult.Cancel; }))
                    Assert.False(form.SetElemInfo());
                Assert.Equal("Add_0", proposed);
                for (int i = 1; i <= 3; i++)
                {
                    using (new Modals(f => { var d = (SetCenter)f; d.CenterName = "C" + i; d.Capacity = 100 * i; d.Limit = 50; d.Delay = 5; d.DialogResult = DialogResult.OK; }))
                        Assert.True(form.SetElemInfo());
                    elems.Add(new NetElement { Type = ElemType.NodeElem, ElemID = i });
                    dots.Append(new Dot(i, i));
                }
                Assert.Equal(new[] { "C2", "200", "50", "5" }, rows.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

                rows.Items[1].Selected = true;
                Click(form, "BtnDelElem");
                Assert.Equal(new[] { "C1", "C3" }, rows.Items.Cast<ListViewItem>().Select(r => r.Text));
                Assert.Equal(new[] { 1, 3 }, elems.Select(e => e.ElemID));
                Assert.Equal(new[] { 1.0, 3.0 }, Enumerable.Range(0, dots.Count).Select(i => dots.GetItem(i).X));

                // With results present, deleting takes the centre's area and length off the totals.
                Field<List<double>>(form, "PolyAreasArray").AddRange(new[] { 10.0, 20.0 });
                Field<List<double>>(form, "PolyLengthArray").AddRange(new[] { 1.0, 2.0 });
                Field<GeoPolygons>(form, "Polys").Append(new GeoPolygon());
                Field<GeoPolygons>(form, "Polys").Append(new GeoPolygon());
                Field<TextBox>(form, "TxtAllArea").Text = "30";
                Field<TextBox>(form, "TxtAllLen").Text = "3";
                rows.Items[1].Selected = true;
                Assert.Equal("20", Field<TextBox>(form, "TxtArea").Text);
                Click(form, "BtnDelElem");
                Assert.Equal("10", Field<TextBox>(form, "TxtAllArea").Text);
                Assert.Equal("1", Field<TextBox>(form, "TxtAllLen").Text);
                Assert.Equal(new[] { 1 }, elems.Select(e => e.ElemID));

                Click(form, "BtnClearElem");
                Assert.Empty(rows.Items);
                Assert.Empty(elems);
                Assert.Equal(0, dots.Count);
                Assert.Equal(0, Field<GeoPolygons>(form, "Polys").Count);
                Assert.Equal("0.000", Field<TextBox>(form, "TxtAllArea").Text);
            }
        }

        [Fact]
        public void TheAnalysisRefusesAnEmptySelectionWithItsMessageAndTotalsOnlyWhatSucceeds()
        {
            using (MainForm form = Start())
            {
                Assert.Equal(new[] { "请选择数据库和网络类" }, Click(form, "BtnNetAnlyse"));

                Choose(form);
                Assert.Equal(new[] { "请先设置中心点" }, Click(form, "BtnNetAnlyse"));

                // One centre; the stand-in allocation fails for either direction, so the totals stay 0.
                Field<ListView>(form, "listView1").Items.Add(new ListViewItem(new[] { "C1", "300", "300", "300" }));
                Field<List<NetElement>>(form, "lstElement").Add(new NetElement { Type = ElemType.NodeElem, ElemID = 1 });
                foreach (string direction in new[] { "RBtnAllocSource", "RBtnAllocSink" })
                {
                    Field<RadioButton>(form, direction).Checked = true;
                    Assert.Empty(Click(form, "BtnNetAnlyse"));
                    Assert.Equal("0", Field<TextBox>(form, "TxtAllArea").Text);
                    Assert.Equal("0", Field<TextBox>(form, "TxtAllLen").Text);
                    Assert.Equal(0, Field<GeoPolygons>(form, "Polys").Count);
                }
            }
        }

        [Fact]
        public void TheHullOfTheResultsDotsIsAClosedCounterClockwiseRingWithoutTheInnerDots()
        {
            var dots = new Dots();
            foreach (var p in new[] { (2.0, 2.0), (4.0, 0.0), (0.0, 4.0), (1.0, 3.0), (0.0, 0.0), (4.0, 4.0), (3.0, 1.0), (4.0, 0.0), (2.0, 0.0), (0.0, 2.0) })
                dots.Append(new Dot(p.Item1, p.Item2));
            Dot[] ring = new Melkman(dots).GetMinPolyDots();

            var xy = ring.Select(d => (d.X, d.Y)).ToList();
            Assert.Equal(xy[0], xy[xy.Count - 1]);
            Assert.Equal(new[] { (0.0, 0.0), (0.0, 4.0), (4.0, 0.0), (4.0, 4.0) }, xy.Skip(1).OrderBy(p => p).ToArray());
            double twiceArea = 0;
            for (int i = 0; i + 1 < ring.Length; i++)
                twiceArea += ring[i].X * ring[i + 1].Y - ring[i + 1].X * ring[i].Y;
            Assert.Equal(32.0, twiceArea);

            var two = new Dots();
            two.Append(new Dot(1, 1));
            two.Append(new Dot(1, 1));
            two.Append(new Dot(0, 5));
            Assert.Equal(new[] { (0.0, 5.0), (1.0, 1.0) }, new Melkman(two).GetMinPolyDots().Select(d => (d.X, d.Y)));
        }
    }
}
