/*
 * Drives the resource-allocation main form through reflection on its private fields and handlers,
 * over databases made in a temporary server folder. ServerDir creates empty .hdf files, points
 * RALTETEC_SERVER_DIR at the folder and can add a network class on a line class of its own. Its
 * Dispose restores the variable and deletes the folder. Start shows the form so that its Load
 * fills the database list, and Choose sets the combo selections whose handlers act on the choice.
 * Click presses a button while Modals answers any dialogs that open and gathers message-box texts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalteTec.GeoDataBase;
using RalteTec.GeoDataBase.Net;
using RalteTec.GeoMap;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GISControl;
using ResAllocAnalyse;
using Xunit;
using MainForm = ResAllocAnalyse.MainForm;

namespace RalteTec.Tests
{
    /// <summary>
    /// The jobs of 009_ResAllocAnalyse through its main form as the start shows it, on databases made in
    /// a server folder of the test's own. The network topology and analysis are the kernel's stand-in:
    /// no node is near a click and the allocation fails, so those jobs end on their failure branch and
    /// the form's own bookkeeping is asserted.
    /// </summary>
    public class ResAllocAnalyseTests
    {
        /// <summary>Answers the dialogs a handler opens from a timer ticking in their modal loop; reads and closes message boxes.</summary>
        private sealed class Modals : IDisposable
        {
            /// <summary>
            /// At 20 ms the timer ticks inside any modal loop a click starts, because that loop
            /// keeps pumping messages on the test thread.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 20 };
            /// <summary>
            /// Answers are used in order, one for each dialog that is not a message box.
            /// </summary>
            private readonly Queue<Action<Form>> answers;
            /// <summary>
            /// Add returns false for a form already seen, so each dialog is answered once even if
            /// it is still open at the next tick.
            /// </summary>
            private readonly HashSet<Form> answered = new HashSet<Form>();
            public readonly List<string> Messages = new List<string>();

            public Modals(params Action<Form>[] answers)
            {
                this.answers = new Queue<Action<Form>>(answers);
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot, because setting DialogResult closes a form and
                    // changes OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!f.Visible || !f.Modal || !answered.Add(f))
                            continue;
                        // The text is read from the form's private msgbox_text field, and null is
                        // recorded if that field is absent.
                        if (f.GetType().Name == "MessageBoxForm")
                            Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f));
                        // A dialog takes the next queued answer if one is left. Message boxes get
                        // OK, and any other dialog gets Cancel.
                        if (f.GetType().Name != "MessageBoxForm" && this.answers.Count > 0)
                            this.answers.Dequeue()(f);
                        else
                            f.DialogResult = f.GetType().Name == "MessageBoxForm" ? DialogResult.OK : DialogResult.Cancel;
                    }
                };
                timer.Start();
            }

            /// <summary>
            /// Disposing the timer stops any further ticks.
            /// </summary>
            public void Dispose() => timer.Dispose();
        }

        private const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;
        private static T Field<T>(MainForm form, string name) => (T)typeof(MainForm).GetField(name, Own).GetValue(form);

        /// <summary>
        /// PerformClick runs the handler synchronously, so by the time it returns every dialog it
        /// opened has been answered and its messages collected.
        /// </summary>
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
            // Showing the form raises its Load, which fills the combo boxes.
            form.Show();
            return form;
        }

        /// <summary>A server folder of the test's own, named by RALTETEC_SERVER_DIR while it lives, with an empty database NAME.hdf for each name.</summary>
        private sealed class ServerDir : IDisposable
        {
            private readonly string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            /// <summary>
            /// The previous value is kept so that Dispose can restore it.
            /// </summary>
            private readonly string before = Environment.GetEnvironmentVariable("RALTETEC_SERVER_DIR");

            public ServerDir(params string[] gdbs)
            {
                Directory.CreateDirectory(path);
                foreach (string gdb in gdbs)
                    File.WriteAllBytes(Path.Combine(path, gdb + ".hdf"), new byte[0]);
                // The variable is set only after the files exist, so a form started later finds
                // them.
                Environment.SetEnvironmentVariable("RALTETEC_SERVER_DIR", path);
            }

            /// <summary>A network class built, as 011 builds it, on a line class of its own in a new dataset fds (at the root for null).</summary>
            public ServerDir AddNet(string gdbName, string fds, string net)
            {
                var svr = new Server();
                // Connects to the local server with an empty user name and password.
                Assert.True(svr.Connect("RalteTecLocal", "", ""));
                DataBase gdb = svr.OpenGDB(gdbName);
                // A null dataset name puts the classes at the root, with ID 0; otherwise a new
                // dataset is created and its ID used.
                int dsID = fds == null ? 0 : gdb.CreateFds(fds, 0);
                int lineID = new SFeatureCls(gdb).Create(net + "_lin", GeomType.Lin, dsID, 0);
                // The network is built on the single line class just made, as a non-complex
                // feature.
                var features = new List<NetFeature> { new NetFeature { FClsID = lineID, AsComplex = ComplexType.NONE } };
                // Create returns a positive class ID on success; the two weight lists are empty.
                Assert.True(new NetCls(gdb).Create(net, 0.0001, false, dsID, features, new List<NetWeight>(), new List<NetWeightFld>()) > 0);
                gdb.Close();
                return this;
            }

            public void Dispose()
            {
                Environment.SetEnvironmentVariable("RALTETEC_SERVER_DIR", before);
                // Deletes the folder and everything in it, database files included.
                Directory.Delete(path, true);
            }
        }

        /// <summary>
        /// Builds a database "city" with the network "roads" in the dataset "north".
        /// </summary>
        private static ServerDir CityWithRoads() => new ServerDir("city").AddNet("city", "north", "roads");

        /// <summary>Chooses a database, then a network class (none for null), in the combo boxes the start filled.</summary>
        private static void Choose(MainForm form, string gdb, string net)
        {
            // Setting SelectedItem raises the form's selection-change handler, which does the
            // form's work for that choice.
            Field<ComboBox>(form, "CmbOpenGDB").SelectedItem = gdb;
            if (net != null)
                Field<ComboBox>(form, "CmbOpenNet").SelectedItem = net;
        }

        [Fact]
        public void TheStartListsTheServersDatabases()
        {
            using (new ServerDir("roads", "rivers"))
            using (MainForm form = Start())
                Assert.Equal(new[] { "rivers", "roads" }, Field<ComboBox>(form, "CmbOpenGDB").Items.Cast<string>().OrderBy(n => n));
        }

        [Fact]
        public void ChoosingADatabaseListsItsNetworkClassesInItsDatasetsAndAtItsRoot()
        {
            using (new ServerDir("city", "empty").AddNet("city", "north", "roads").AddNet("city", "south", "rails").AddNet("city", null, "paths"))
            using (MainForm form = Start())
            {
                var nets = Field<ComboBox>(form, "CmbOpenNet");
                Choose(form, "city", null);
                // Networks from both datasets and the root are listed, and none is selected yet.
                Assert.Equal(new[] { "paths", "rails", "roads" }, nets.Items.Cast<string>().OrderBy(n => n));
                Assert.Equal(-1, nets.SelectedIndex);
                Choose(form, "empty", null);
                // Choosing a database with no networks clears the list.
                Assert.Empty(nets.Items);
            }
        }

        [Fact]
        public void ChoosingANetworkClassOpensItAndPutsItsLayerOnTheMap()
        {
            using (CityWithRoads())
            using (MainForm form = Start())
            {
                Choose(form, "city", "roads");
                Assert.True(Field<NetCls>(form, "netCls").HasOpen());
                Map map = Field<Map>(form, "map");
                // The form's map is the one the map control shows, and the chosen network adds one
                // visible layer to it.
                Assert.Equal(map.Handle, Field<MapControl>(form, "mapControl").ActiveMap.Handle);
                Assert.Equal(1, map.LayerCount);
                Assert.Equal(LayerState.Visible, map[0].State);
            }
        }

        [Fact]
        public void CentresAreAskedForAndKeptInStepWithTheListView()
        {
            using (CityWithRoads())
            using (MainForm form = Start())
            {
                // Centres are picked once a class is chosen; a click far from any node adds nothing and asks nothing.
                Choose(form, "city", "roads");
                Click(form, "BtnSelElem");
                // The select button turns on picking mode, which the flag field records.
                Assert.True(Field<bool>(form, "flag"));
                // The handler is invoked directly with a null sender; the click hits no node, so
                // no row is added and no dialog opens.
                typeof(MainForm).GetMethod("mapControl_MouseDown", Own).Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
                ListView rows = Field<ListView>(form, "listView1");
                Assert.Empty(rows.Items);

                // Three centres as a click on node i leaves them: a row, an element and the node's dot.
                var elems = Field<List<NetElement>>(form, "lstElement");
                var dots = Field<Dots>(form, "ElemDots");
                string proposed = null;
                // SetElemInfo proposes the name Add_0 for the first centre; Cancel makes it answer
                // false without adding a row.
                using (new Modals(f => { var d = (SetCenter)f; proposed = d.CenterName; d.DialogResult = DialogResult.Cancel; }))
                    Assert.False(form.SetElemInfo());
                Assert.Equal("Add_0", proposed);
                for (int i = 1; i <= 3; i++)
                {
                    using (new Modals(f => { var d = (SetCenter)f; d.CenterName = "C" + i; d.Capacity = 100 * i; d.Limit = 50; d.Delay = 5; d.DialogResult = DialogResult.OK; }))
                        Assert.True(form.SetElemInfo());
                    // The test adds the element and dot itself, as a click on node i would, so the
                    // three lists stay the same length.
                    elems.Add(new NetElement { Type = ElemType.NodeElem, ElemID = i });
                    dots.Append(new Dot(i, i));
                }
                // Row 1 holds C2, capacity 100 × 2 = 200, limit 50 and delay 5.
                Assert.Equal(new[] { "C2", "200", "50", "5" }, rows.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

                rows.Items[1].Selected = true;
                // Deleting the selected row removes the same index from the rows, the elements and
                // the dots, leaving C1 and C3.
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
                // Selecting row 1, now C3, shows its area of 20 from PolyAreasArray.
                Assert.Equal("20", Field<TextBox>(form, "TxtArea").Text);
                Click(form, "BtnDelElem");
                // The totals drop by that centre's values: 30 - 20 = 10 and 3 - 2 = 1.
                Assert.Equal("10", Field<TextBox>(form, "TxtAllArea").Text);
                Assert.Equal("1", Field<TextBox>(form, "TxtAllLen").Text);
                Assert.Equal(new[] { 1 }, elems.Select(e => e.ElemID));

                Click(form, "BtnClearElem");
                Assert.Empty(rows.Items);
                Assert.Empty(elems);
                Assert.Equal(0, dots.Count);
                Assert.Equal(0, Field<GeoPolygons>(form, "Polys").Count);
                // After clearing, the area total is written with three decimals.
                Assert.Equal("0.000", Field<TextBox>(form, "TxtAllArea").Text);
            }
        }

        [Fact]
        public void TheAnalysisRefusesAnEmptySelectionWithItsMessageAndTotalsOnlyWhatSucceeds()
        {
            using (CityWithRoads())
            using (MainForm form = Start())
            {
                // With no database or network chosen, the analysis shows its first message; once
                // they are chosen but no centre exists, it shows the second.
                Assert.Equal(new[] { "请选择数据库和网络类" }, Click(form, "BtnNetAnlyse"));

                Choose(form, "city", "roads");
                Assert.Equal(new[] { "请先设置中心点" }, Click(form, "BtnNetAnlyse"));

                // One centre; the stand-in allocation fails for either direction, so the totals stay 0 and its polygon is empty.
                Field<ListView>(form, "listView1").Items.Add(new ListViewItem(new[] { "C1", "300", "300", "300" }));
                Field<List<NetElement>>(form, "lstElement").Add(new NetElement { Type = ElemType.NodeElem, ElemID = 1 });
                foreach (string direction in new[] { "RBtnAllocSource", "RBtnAllocSink" })
                {
                    Field<RadioButton>(form, direction).Checked = true;
                    // The run shows no message, and because the allocation fails for the centre
                    // the totals read 0.
                    Assert.Empty(Click(form, "BtnNetAnlyse"));
                    Assert.Equal("0", Field<TextBox>(form, "TxtAllArea").Text);
                    Assert.Equal("0", Field<TextBox>(form, "TxtAllLen").Text);
                    // There is one polygon per centre even when it is empty, and the list is
                    // rebuilt on each run, so the count stays 1 for the second direction.
                    Assert.Equal(1, Field<GeoPolygons>(form, "Polys").Count);
                }
            }
        }

        [Fact]
        public void TheHullOfTheResultsDotsIsAClosedCounterClockwiseRingWithoutTheInnerDots()
        {
            var dots = new Dots();
            // Ten dots go in: the four corners of a 4 × 4 square, a repeat of (4, 0), the edge
            // points (2, 0) and (0, 2), and the inner points (2, 2), (1, 3) and (3, 1).
            foreach (var p in new[] { (2.0, 2.0), (4.0, 0.0), (0.0, 4.0), (1.0, 3.0), (0.0, 0.0), (4.0, 4.0), (3.0, 1.0), (4.0, 0.0), (2.0, 0.0), (0.0, 2.0) })
                dots.Append(new Dot(p.Item1, p.Item2));
            Dot[] ring = new Melkman(dots).GetMinPolyDots();

            var xy = ring.Select(d => (d.X, d.Y)).ToList();
            // The ring is closed because it ends on its first dot.
            Assert.Equal(xy[0], xy[xy.Count - 1]);
            // Past the first entry, each corner appears once and no edge or inner dot is kept.
            Assert.Equal(new[] { (0.0, 0.0), (0.0, 4.0), (4.0, 0.0), (4.0, 4.0) }, xy.Skip(1).OrderBy(p => p).ToArray());
            double twiceArea = 0;
            // Shoelace sum over consecutive pairs; the closing edge is included because the last
            // dot repeats the first.
            for (int i = 0; i + 1 < ring.Length; i++)
                twiceArea += ring[i].X * ring[i + 1].Y - ring[i + 1].X * ring[i].Y;
            // 32 is twice the square's area of 16, and the positive sign means the ring runs
            // counterclockwise.
            Assert.Equal(32.0, twiceArea);

            var two = new Dots();
            two.Append(new Dot(1, 1));
            two.Append(new Dot(1, 1));
            two.Append(new Dot(0, 5));
            // With (1, 1) repeated and (0, 5), only two distinct dots remain. The result is just
            // those two, starting from (0, 5), with no closing repeat.
            Assert.Equal(new[] { (0.0, 5.0), (1.0, 1.0) }, new Melkman(two).GetMinPolyDots().Select(d => (d.X, d.Y)));
        }
    }
}
