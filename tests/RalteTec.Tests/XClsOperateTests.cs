/*
 * Every test builds a ServerFolder and starts MainForm on it. Select marks rows in listView1 or
 * listView2, Menu finds an item of menuStrip1 by its label, and Press clicks that item while a
 * Modals timer answers the windows. The class listing is turned into name/dataset/type strings by
 * Rows, and these are compared with Restarted, a second form opened on the same folder. A
 * ServerFolder must be made before Start, since the environment variable it sets is what points
 * the server at it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalteTec.GeoDataBase;
using RalteTec.GeoDataBase.Net;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Att;
using XClsOperate;
using Xunit;

namespace RalteTec.Tests
{
    /// <summary>
    /// The jobs of 011_XClsOperate, run through its main form as the start joins it: the form is shown
    /// (its Load runs), rows are selected and menu items pressed. The dialogs and message boxes the
    /// handlers open are answered by <see cref="Modals"/>. Each test runs on its own local server folder
    /// (<see cref="ServerFolder"/>), and a change a job makes is still listed after a restart.
    /// </summary>
    public class XClsOperateTests
    {
        /// <summary>
        /// Answers the modal windows that a handler opens, from a WinForms timer that ticks inside
        /// their modal loops: each dialog gets the next answer in turn (Cancel when none is left);
        /// each message box is read and closed. A window is answered once: the program makes a new
        /// dialog for each question.
        /// </summary>
        private sealed class Modals : IDisposable
        {
            /// <summary>
            /// This is the WinForms timer, since only System.Windows.Forms is imported, so its
            /// ticks run on the thread whose message loop is pumping. At 20 ms it picks up a new
            /// dialog soon after it opens.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 20 };
            private readonly Queue<Action<Form>> answers;
            /// <summary>
            /// Records when each window was answered. This stops a second answer to the same window
            /// and measures the ten seconds before a forced Cancel.
            /// </summary>
            private readonly Dictionary<Form, DateTime> answered = new Dictionary<Form, DateTime>();
            /// <summary>
            /// Holds message-box texts in the order the boxes appeared, with null where the text
            /// field is not found.
            /// </summary>
            public readonly List<string> Messages = new List<string>();

            public Modals(params Action<Form>[] answers)
            {
                this.answers = new Queue<Action<Form>>(answers);
                timer.Tick += Tick;
                timer.Start();
            }

            private void Tick(object sender, EventArgs e)
            {
                // The open forms are copied first, so that closing one while answering does not
                // disturb the loop.
                var open = new List<Form>();
                try
                {
                    foreach (Form f in Application.OpenForms)
                        open.Add(f);
                }
                catch (InvalidOperationException)
                {
                    return; // another test's thread opened or closed a form; look again next tick
                }
                foreach (Form f in open)
                {
                    // Only this thread's modal windows: other tests may show forms at the same time.
                    if (f.InvokeRequired || !f.Visible || !f.Modal)
                        continue;
                    if (answered.TryGetValue(f, out DateTime when))
                    {
                        // An answer that left its window open would hang the run: cancel it.
                        if (DateTime.Now - when > TimeSpan.FromSeconds(10))
                            f.DialogResult = DialogResult.Cancel;
                        continue;
                    }
                    answered[f] = DateTime.Now;
                    // The message box is recognised by its type name, not by a type reference.
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // Mono's message box draws its text itself and keeps it in this field.
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Messages.Add(text == null ? null : (string)text.GetValue(f));
                        f.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        // Dialogs take answers in the order they open, whatever their type, so the
                        // order given to Press must match the order in which the handler asks.
                        if (answers.Count > 0)
                            answers.Dequeue()(f);
                        else
                            f.DialogResult = DialogResult.Cancel;
                    }
                }
            }

            /// <summary>
            /// After Dispose no further window is answered, so Press must create Modals before the
            /// click and dispose it only after the click returns.
            /// </summary>
            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>
        /// Casts the dialog to the expected type, fills it, then sets DialogResult, which ends that
        /// dialog's modal loop.
        /// </summary>
        private static Action<Form> Answer<T>(Action<T> fill, DialogResult result = DialogResult.OK) where T : Form
        {
            return f =>
            {
                fill((T)f);
                f.DialogResult = result;
            };
        }

        /// <summary>Opens the file's folder in the file dialog, then types the path into its name box and presses Open.</summary>
        private static Action<Form> PickFile(string path)
        {
            return f =>
            {
                // The dialog starts in the folder it last used and refuses every name while that folder is gone.
                // Clicked outside the timer's tick, so that a message box it shows is answered too.
                ComboBox name = All<ComboBox>(f).First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                f.BeginInvoke((Action)(() =>
                {
                    // The first press moves the dialog into the file's folder, and the second
                    // press, with the full path, opens the file.
                    name.Text = Path.GetDirectoryName(path);
                    f.AcceptButton.PerformClick();
                    name.Text = path;
                    f.AcceptButton.PerformClick();
                }));
            };
        }

        /// <summary>
        /// Depth-first search that lists a parent before its children, following each Controls
        /// order; NewClass and the tests rely on index 0 and 1 of this list.
        /// </summary>
        private static List<T> All<T>(Control parent) where T : Control
        {
            var found = new List<T>();
            foreach (Control c in parent.Controls)
            {
                if (c is T t)
                    found.Add(t);
                found.AddRange(All<T>(c));
            }
            return found;
        }

        /// <summary>
        /// A temporary local server folder, named by RALTETEC_SERVER_DIR while the test runs: the empty database
        /// "other" and the database "gdb" with the feature dataset "路网" holding the line class "roads" and the
        /// network class "links", and at the root the point class "pts", the object class "owners" (one field,
        /// "mpLayer") and the annotation class "notes".
        /// </summary>
        private sealed class ServerFolder : IDisposable
        {
            /// <summary>
            /// A fresh GUID name keeps concurrently running tests out of each other's folders.
            /// </summary>
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "xclsoperate-" + Guid.NewGuid().ToString("N"));
            /// <summary>
            /// This is the id CreateFds returns for the dataset, and the Move tests pass it as the
            /// target.
            /// </summary>
            public readonly int Fds;

            public ServerFolder()
            {
                Directory.CreateDirectory(Dir);
                // Each empty .hdf file in the folder becomes a database that the start lists: gdb
                // and other.
                File.WriteAllText(Path.Combine(Dir, "gdb.hdf"), "");
                File.WriteAllText(Path.Combine(Dir, "other.hdf"), "");
                // Set before Open, since the local server connection is pointed at the folder
                // through this variable.
                Environment.SetEnvironmentVariable("RALTETEC_SERVER_DIR", Dir);
                DataBase gdb = Open();
                Fds = gdb.CreateFds("路网", 0);
                new SFeatureCls(gdb).Create("roads", GeomType.Lin, Fds, 0);
                new NetCls(gdb).Create("links", 0.0001, false, Fds, null, null, null);
                new SFeatureCls(gdb).Create("pts", GeomType.Pnt);
                var fields = new Fields();
                fields.AppendField(new Field { FieldName = "mpLayer", FieldType = FieldType.FldShort });
                new ObjectCls(gdb).Create("owners", 0, 0, fields);
                new AnnotationCls(gdb).Create("notes", AnnType.Text, 0, 0, null);
            }

            public DataBase Open()
            {
                // A new Server connects on each call, with an empty user and password.
                var server = new Server();
                server.Connect("RalteTecLocal", "", "");
                return server.OpenGDB("gdb");
            }

            public void Dispose()
            {
                // Clears the variable first, then deletes the folder recursively with everything
                // the test created.
                Environment.SetEnvironmentVariable("RALTETEC_SERVER_DIR", null);
                Directory.Delete(Dir, true);
            }
        }

        /// <summary>Shows the main form and selects the database gdb, unless none is given.</summary>
        private static MainForm Start(string gdb = "gdb")
        {
            var form = new MainForm();
            // Show runs Load, which lists the databases. Selecting gdb afterwards is what fills
            // listView2 with its classes.
            form.Show();
            if (gdb != null)
                Select(View(form, "listView1"), gdb);
            return form;
        }

        private static ListView View(MainForm form, string name)
        {
            // Searches all nested controls; Single fails if the name is missing or repeated.
            return (ListView)form.Controls.Find(name, true).Single();
        }

        /// <summary>Selects the row whose column 1 (the database or class name) is name, and no other.</summary>
        private static void Select(ListView list, string name)
        {
            // Every row is set, so any earlier selection is cleared. If no row has that name,
            // nothing stays selected.
            foreach (ListViewItem row in list.Items)
                row.Selected = row.SubItems[1].Text == name;
        }

        /// <summary>The class rows: name, dataset name and type label.</summary>
        private static List<string> Rows(MainForm form)
        {
            // Columns 1, 3 and 4 are joined with '/', so a class outside a dataset reads like
            // "pts//…" with an empty middle.
            return View(form, "listView2").Items.Cast<ListViewItem>().Select(r => r.SubItems[1].Text + "/" + r.SubItems[3].Text + "/" + r.SubItems[4].Text).ToList();
        }

        /// <summary>The class rows of gdb that a new start of the program lists.</summary>
        private static List<string> Restarted()
        {
            // A second form over the same folder lists what the first form's jobs stored; it is
            // disposed once read.
            using (MainForm form = Start())
                return Rows(form);
        }

        private static ToolStripMenuItem Menu(MainForm form, string menu, string item = null)
        {
            var strip = (MenuStrip)form.Controls.Find("menuStrip1", true).Single();
            ToolStripMenuItem top = strip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == menu);
            return item == null ? top : top.DropDownItems.OfType<ToolStripMenuItem>().Single(m => m.Text == item);
        }

        /// <summary>
        /// Modals exists before PerformClick, so its timer is running when the handler's first
        /// modal loop starts; the click returns only after the handler finishes.
        /// </summary>
        private static List<string> Press(ToolStripMenuItem item, params Action<Form>[] answers)
        {
            using (var modals = new Modals(answers))
            {
                item.PerformClick();
                return modals.Messages;
            }
        }

        /// <summary>Moves the class row name by the menu to the dataset fds of gdb as newName; the messages shown.</summary>
        private static List<string> Move(MainForm form, string menu, string name, string newName, int fds)
        {
            // The move asks two dialogs in turn: the target database and dataset first, then the
            // new name.
            Select(View(form, "listView2"), name);
            return Press(Menu(form, menu, "移动到数据集"),
                Answer<SelectFds>(d => { d.GDBName = "gdb"; d.FdsID = fds; }),
                Answer<SetCvrName>(d => d.DataName = newName));
        }

        /// <summary>Answers the new class dialog: name, dataset ("" for none) and geometry type.</summary>
        private static Action<Form> NewClass(string name, string fds, GeomType type = GeomType.Pnt)
        {
            // The geometry type goes into the first combo and the dataset into the second, by item
            // value; "" selects the blank item meaning no dataset.
            return Answer<SetXclsInfo>(d =>
            {
                d.DataName = name;
                All<ComboBox>(d)[0].SelectedItem = type;
                All<ComboBox>(d)[1].SelectedItem = fds;
            });
        }

        [Fact]
        public void TheStartListsTheServersDatabasesAndAJobWithoutOneAsksForIt()
        {
            using (new ServerFolder())
            using (MainForm form = Start(null))
            {
                // Each database row shows its number as text and its name in column 1.
                Assert.Equal(new[] { "1 gdb", "2 other" }, View(form, "listView1").Items.Cast<ListViewItem>().Select(r => r.Text + " " + r.SubItems[1].Text));
                // No database is selected, so the create job stops at a message asking for one.
                Assert.Equal(new[] { "请选择数据库" }, Press(Menu(form, "简单要素类", "创建")));
            }
        }

        [Fact]
        public void SelectingADatabaseListsItsClassesByTypeAndAClassEnablesTheMenuOfItsType()
        {
            using (new ServerFolder())
            using (MainForm form = Start())
            using (var cls = new SFeatureCls((DataBase)null))
            {
                // The rows are grouped by kind: simple feature classes, object, annotation,
                // network, then the feature dataset. They do not follow creation order, since
                // links was made before pts.
                Assert.Equal(new[] { "roads/路网/线简单要素类", "pts//点简单要素类", "owners//对象类", "notes//注记类", "links/路网/网络类", "路网//要素数据集" }, Rows(form));
                Assert.Equal("数据损坏", form.GTypeName(cls));

                Select(View(form, "listView2"), "notes");
                Assert.True(Menu(form, "注记类").Enabled);
                Assert.False(Menu(form, "简单要素类").Enabled);
                Assert.False(Menu(form, "网络类").Enabled);

                Select(View(form, "listView2"), "roads");
                // A line class enables the network menu as well as its own, and leaves the menus
                // of the other kinds disabled.
                Assert.True(Menu(form, "简单要素类").Enabled);
                Assert.True(Menu(form, "网络类").Enabled);
                Assert.False(Menu(form, "注记类").Enabled);
                Assert.False(Menu(form, "对象类").Enabled);
                Assert.False(Menu(form, "要素数据集").Enabled);
            }
        }

        [Fact]
        public void CreatingASimpleFeatureClassListsItWithItsGeometryTypeInItsDataset()
        {
            using (new ServerFolder())
            using (MainForm form = Start())
            {
                SetXclsInfo asked = null;
                // The answer keeps the dialog so its title can be checked once Press returns.
                List<string> messages = Press(Menu(form, "简单要素类", "创建"),
                    f => { asked = (SetXclsInfo)f; NewClass("rivers", "路网", GeomType.Lin)(f); });

                Assert.Equal("创建简单要素类", asked.Text);
                Assert.Equal(new[] { "创建成功" }, messages);
                Assert.Contains("rivers/路网/线简单要素类", Rows(form));
                // The whole listing after a restart matches the current one, so the change was
                // stored in the database.
                Assert.Equal(Rows(form), Restarted());
            }
        }

        [Fact]
        public void DeletingASimpleFeatureClassRemovesItsRow()
        {
            using (new ServerFolder())
            using (MainForm form = Start())
            {
                Select(View(form, "listView2"), "pts");

                Assert.Equal(new[] { "删除成功" }, Press(Menu(form, "简单要素类", "删除")));
                Assert.DoesNotContain("pts//点简单要素类", Rows(form));
                Assert.Equal(Rows(form), Restarted());
            }
        }

        [Fact]
        public void ImportingAPointFileEndsOnNoClassImportedAndKeepsTheEmptyClassItMade()
        {
            using (var folder = new ServerFolder())
            using (MainForm form = Start())
            {
                // The file is empty, so no class is imported. The answers pick the file and then
                // name the class.
                string file = Path.Combine(folder.Dir, "wells.wt");
                File.WriteAllText(file, "");
                List<string> messages = Press(Menu(form, "简单要素类", "导入"),
                    PickFile(file),
                    Answer<SetCvrName>(d => d.DataName = "wells"));

                Assert.Equal(new[] { "一共成功导入了0个简单要素类" }, messages);
                // The point class made for the import is still there after a restart, even though
                // the message counts no import.
                Assert.Contains("wells//点简单要素类", Restarted());
            }
        }

        [Fact]
        public void MovingASimpleFeatureClassToADatasetReplacesItByTheNewlyNamedClassThere()
        {
            using (var folder = new ServerFolder())
            using (MainForm form = Start())
            {
                // The class leaves the root and appears in the dataset under its new name.
                Assert.Equal(new[] { "数据迁移成功" }, Move(form, "简单要素类", "pts", "wells", folder.Fds));
                Assert.Contains("wells/路网/点简单要素类", Rows(form));
                Assert.DoesNotContain("pts//点简单要素类", Rows(form));
                Assert.Equal(Rows(form), Restarted());
            }
        }

        [Fact]
        public void CreatingAnObjectClassAsksNoGeometryTypeAndListsIt()
        {
            using (new ServerFolder())
            using (MainForm form = Start())
            {
                SetXclsInfo asked = null;
                List<string> messages = Press(Menu(form, "对象类", "创建"),
                    f => { asked = (SetXclsInfo)f; NewClass("parcels", "")(f); });

                // The geometry combo of the new-class dialog is disabled for an object class.
                Assert.False(All<ComboBox>(asked)[0].Enabled);
                Assert.Equal(new[] { "创建成功" }, messages);
                Assert.Contains("parcels//对象类", Rows(form));
                Assert.Equal(Rows(form), Restarted());
            }
        }

        [Fact]
        public void DeletingAnObjectClassRemovesItsRow()
        {
            using (new ServerFolder())
            using (MainForm form = Start())
            {
                Select(View(form, "listView2"), "owners");

                Assert.Equal(new[] { "删除成功" }, Press(Menu(form, "对象类", "删除")));
                Assert.DoesNotContain("owners//对象类", Rows(form));
                Assert.Equal(Rows(form), Restarted());
            }
        }

        [Fact]
        public void MovingAnObjectClassToADatasetCopiesItThereWithItsFields()
        {
            using (var folder = new ServerFolder())
            using (MainForm form = Start())
            {
                Assert.Equal(new[] { "数据迁移成功" }, Move(form, "对象类", "owners", "owners2", folder.Fds));
                Assert.Contains("owners2/路网/对象类", Rows(form));
                Assert.Equal(Rows(form), Restarted());
                // A new connection reads the copy from storage: the copied class has the field
                // that owners had.
                var moved = new ObjectCls(folder.Open());
                Assert.True(moved.Open("owners2", 0));
                Assert.Equal("mpLayer", moved.Fields[0].FieldName);
                // Closing leaves the class able to be opened again on the same object.
                moved.Close();
                Assert.True(moved.Open("owners2", 0));
            }
        }

        [Fact]
        public void CreatingAnAnnotationClassListsItInItsDataset()
        {
            using (new ServerFolder())
            using (MainForm form = Start())
            {
                Assert.Equal(new[] { "创建成功" }, Press(Menu(form, "注记类", "创建"), NewClass("labels", "路网")));
                Assert.Contains("labels/路网/注记类", Rows(form));
                Assert.Equal(Rows(form), Restarted());
            }
        }

        [Fact]
        public void DeletingAnAnnotationClassRemovesItsRow()
        {
            using (new ServerFolder())
            using (MainForm form = Start())
            {
                Select(View(form, "listView2"), "notes");

                Assert.Equal(new[] { "删除成功" }, Press(Menu(form, "注记类", "删除")));
                Assert.DoesNotContain("notes//注记类", Rows(form));
                Assert.Equal(Rows(form), Restarted());
            }
        }

        [Fact]
        public void MovingAnAnnotationClassToADatasetReplacesItByTheNewlyNamedClassThere()
        {
            using (var folder = new ServerFolder())
            using (MainForm form = Start())
            {
                Assert.Equal(new[] { "数据迁移成功" }, Move(form, "注记类", "notes", "labels", folder.Fds));
                Assert.Contains("labels/路网/注记类", Rows(form));
                Assert.DoesNotContain("notes//注记类", Rows(form));
                Assert.Equal(Rows(form), Restarted());
            }
        }

        [Fact]
        public void CreatingANetworkClassFromALineClassPutsItInTheLineClassesDataset()
        {
            using (new ServerFolder())
            using (MainForm form = Start())
            {
                Select(View(form, "listView2"), "roads");

                Assert.Equal(new[] { "网络类创建成功" }, Press(Menu(form, "网络类", "创建")));
                // The new network takes a generated name starting with "NetTemp" and sits in the
                // roads dataset; exactly one such row appears.
                Assert.Single(Rows(form), r => r.StartsWith("NetTemp") && r.EndsWith("/路网/网络类"));
                Assert.Equal(Rows(form), Restarted());
            }
        }

        [Fact]
        public void ANetworkIsBuiltOnlyFromALineClassInsideAFeatureDataset()
        {
            using (new ServerFolder())
            using (MainForm form = Start())
            {
                Select(View(form, "listView2"), "pts");

                // pts lies at the root, outside any dataset, so the network job refuses it.
                Assert.Equal(new[] { "请重新选择构网的简单要素类，必须存在要素数据集中" }, Press(Menu(form, "网络类", "创建")));
            }
        }

        [Fact]
        public void DeletingANetworkClassRemovesItsRow()
        {
            using (new ServerFolder())
            using (MainForm form = Start())
            {
                Select(View(form, "listView2"), "links");

                Assert.Equal(new[] { "所选网络类删除成功" }, Press(Menu(form, "网络类", "删除")));
                Assert.DoesNotContain("links/路网/网络类", Rows(form));
                Assert.Equal(Rows(form), Restarted());
            }
        }

        [Fact]
        public void CreatingAFeatureDatasetAsksOnlyItsNameAndListsIt()
        {
            using (new ServerFolder())
            using (MainForm form = Start())
            {
                SetXclsInfo asked = null;
                List<string> messages = Press(Menu(form, "要素数据集", "创建"),
                    Answer<SetXclsInfo>(d => { asked = d; d.DataName = "水系"; }));

                Assert.Equal("创建要素数据集", asked.Text);
                // For a dataset the dataset combo offers only the blank item.
                Assert.Equal(new object[] { "" }, All<ComboBox>(asked)[1].Items.Cast<object>());
                Assert.Equal(new[] { "要素数据集创建成功" }, messages);
                Assert.Contains("水系//要素数据集", Rows(form));
                Assert.Equal(Rows(form), Restarted());
            }
        }

        [Fact]
        public void DeletingAFeatureDatasetRemovesItWithItsClasses()
        {
            using (new ServerFolder())
            using (MainForm form = Start())
            {
                Select(View(form, "listView2"), "路网");

                Assert.Equal(new[] { "删除成功" }, Press(Menu(form, "要素数据集", "删除")));
                // Deleting 路网 removes roads and links with it, leaving only the three root classes
                // after a restart.
                Assert.Equal(new[] { "pts//点简单要素类", "owners//对象类", "notes//注记类" }, Restarted());
            }
        }

        [Fact]
        public void DeletingAFeatureDatasetAsksForOne()
        {
            using (new ServerFolder())
            using (MainForm form = Start())
            {
                // Nothing is selected in listView2, so the delete job asks for a dataset.
                Assert.Equal(new[] { "请选择一个要素数据集" }, Press(Menu(form, "要素数据集", "删除")));
            }
        }
    }
}
