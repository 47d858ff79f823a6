using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects;
using XClsOperate;
using Xunit;

namespace RalteTec.Tests
{
    /// <summary>
    /// The jobs of 011_XClsOperate, run through its main form as the start joins it: the form is shown
    /// (its Load runs), rows are selected and menu items pressed. The dialogs and message boxes the
    /// handlers open are answered by <see cref="Modals"/>. The kernel is a stand-in: the server lists no
    /// database and every create, remove and convert fails, so each job ends on its failure branch.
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
            private readonly Timer timer = new Timer { Interval = 20 };
            private readonly Queue<Action<Form>> answers;
            private readonly Dictionary<Form, DateTime> answered = new Dictionary<Form, DateTime>();
            public readonly List<string> Messages = new List<string>();

            public Modals(params Action<Form>[] answers)
            {
                this.answers = new Queue<Action<Form>>(answers);
                timer.Tick += Tick;
                timer.Start();
            }

            private void Tick(object sender, EventArgs e)
            {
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
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        // Mono's message box draws its text itself and keeps it in this field.
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Messages.Add(text == null ? null : (string)text.GetValue(f));
                        f.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        if (answers.Count > 0)
                            answers.Dequeue()(f);
                        else
                            f.DialogResult = DialogResult.Cancel;
                    }
                }
            }

            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        private static Action<Form> Answer<T>(Action<T> fill, DialogResult result = DialogResult.OK) where T : Form
        {
            return f =>
            {
                fill((T)f);
                f.DialogResult = result;
            };
        }

        /// <summary>Types a path into the file dialog's name box and presses its Open button.</summary>
        private static Action<Form> PickFile(string path)
        {
            return f =>
            {
                All<ComboBox>(f).First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                f.AcceptButton.PerformClick();
            };
        }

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

        private static MainForm Start()
        {
            var form = new MainForm();
            form.Show();
            return form;
        }

        private static ListView View(MainForm form, string name)
        {
            return (ListView)form.Controls.Find(name, true).Single();
        }

        private static ToolStripMenuItem Menu(MainForm form, string menu, string item = null)
        {
            var strip = (MenuStrip)form.Controls.Find("menuStrip1", true).Single();
            ToolStripMenuItem top = strip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == menu);
            return item == null ? top : top.DropDownItems.OfType<ToolStripMenuItem>().Single(m => m.Text == item);
        }

        private static List<string> Press(ToolStripMenuItem item, params Action<Form>[] answers)
        {
            using (var modals = new Modals(answers))
            {
                item.PerformClick();
                return modals.Messages;
            }
        }

        /// <summary>
        /// Selects a database row as if the server had listed it. The stand-in server opens no
        /// database, and the listing that a selection runs reads the classes of the database it opens
        /// without a check; it is unhooked so the jobs start from a selected database.
        /// </summary>
        private static void SelectDatabase(MainForm form, string name)
        {
            ListView list = View(form, "listView1");
            list.SelectedIndexChanged -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "listView1_SelectedIndexChanged");
            ListViewItem row = list.Items.Add("1");
            row.SubItems.Add(name);
            row.Selected = true;
        }

        /// <summary>Adds and selects a class row: ID, name, dataset ID, dataset name, type label.</summary>
        private static ListViewItem SelectClass(MainForm form, string id, string name, string fdsID, string type)
        {
            ListView list = View(form, "listView2");
            ListViewItem row = list.Items.Add(id);
            row.SubItems.Add(name);
            row.SubItems.Add(fdsID);
            row.SubItems.Add(fdsID == "" ? "" : "fds" + fdsID);
            row.SubItems.Add(type);
            row.Selected = true;
            return row;
        }

        [Fact]
        public void TheStartListsTheServersDatabasesAndAJobWithoutOneAsksForIt()
        {
            using (MainForm form = Start())
            {
                Assert.Empty(View(form, "listView1").Items);
                Assert.Equal(new[] { "请选择数据库" }, Press(Menu(form, "简单要素类", "创建")));
            }
        }

        [Fact]
        public void ClassesAreTypedByGeometryAndTheirTypeEnablesItsMenu()
        {
            using (MainForm form = Start())
            using (var cls = new SFeatureCls((DataBase)null))
            {
                Assert.Equal("数据损坏", form.GTypeName(cls));

                SelectClass(form, "4", "notes", "", "注记类");
                Assert.True(Menu(form, "注记类").Enabled);
                Assert.False(Menu(form, "简单要素类").Enabled);
                Assert.False(Menu(form, "网络类").Enabled);

                View(form, "listView2").SelectedItems[0].Selected = false;
                SelectClass(form, "5", "roads", "2", "线简单要素类");
                Assert.True(Menu(form, "简单要素类").Enabled);
                Assert.True(Menu(form, "网络类").Enabled);
                Assert.False(Menu(form, "注记类").Enabled);
                Assert.False(Menu(form, "对象类").Enabled);
                Assert.False(Menu(form, "要素数据集").Enabled);
            }
        }

        [Fact]
        public void CreatingASimpleFeatureClassAsksNameTypeAndDatasetAndReportsTheFailure()
        {
            using (MainForm form = Start())
            {
                SelectDatabase(form, "gdb");
                SetXclsInfo asked = null;
                List<string> messages = Press(Menu(form, "简单要素类", "创建"),
                    Answer<SetXclsInfo>(d => { asked = d; d.DataName = "roads"; }));

                Assert.Equal("创建简单要素类", asked.Text);
                Assert.True(All<ComboBox>(asked)[0].Enabled);
                Assert.Equal(new[] { "创建失败" }, messages);
            }
        }

        [Fact]
        public void AnEmptyClassNameIsRefused()
        {
            using (MainForm form = Start())
            {
                SelectDatabase(form, "gdb");
                List<string> messages = Press(Menu(form, "简单要素类", "创建"),
                    Answer<SetXclsInfo>(d => d.DataName = ""));

                Assert.Equal(new[] { "创建失败" }, messages);
            }
        }

        [Fact]
        public void DeletingASimpleFeatureClassThatIsNotRemovedKeepsItsRow()
        {
            using (MainForm form = Start())
            {
                SelectDatabase(form, "gdb");
                SelectClass(form, "5", "roads", "", "线简单要素类");

                Assert.Equal(new[] { "删除失败" }, Press(Menu(form, "简单要素类", "删除")));
                Assert.Single(View(form, "listView2").Items);
            }
        }

        [Fact]
        public void ImportingALineFileAsksItsClassNameAndStopsWhenTheClassIsNotCreated()
        {
            string file = Path.Combine(Path.GetTempPath(), "xclsoperate-roads.wl");
            File.WriteAllText(file, "");
            try
            {
                using (MainForm form = Start())
                {
                    SelectDatabase(form, "gdb");
                    List<string> messages = Press(Menu(form, "简单要素类", "导入"),
                        PickFile(file),
                        Answer<SetCvrName>(d => d.DataName = "roads"));

                    Assert.Equal(new[] { "创建失败，重名，请重新操作" }, messages);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void MovingASimpleFeatureClassAsksDestinationAndNameAndStopsWhenItIsNotCreated()
        {
            using (MainForm form = Start())
            {
                SelectDatabase(form, "gdb");
                SelectClass(form, "5", "roads", "", "点简单要素类");
                List<string> messages = Press(Menu(form, "简单要素类", "移动到数据集"),
                    Answer<SelectFds>(d => { d.GDBName = "other"; d.FdsID = 2; }),
                    Answer<SetCvrName>(d => d.DataName = "moved"));

                Assert.Equal(new[] { "目的类创建失败" }, messages);
                Assert.Single(View(form, "listView2").Items);
            }
        }

        [Fact]
        public void CreatingAnObjectClassAsksNoGeometryTypeAndReportsTheFailure()
        {
            using (MainForm form = Start())
            {
                SelectDatabase(form, "gdb");
                SetXclsInfo asked = null;
                List<string> messages = Press(Menu(form, "对象类", "创建"),
                    Answer<SetXclsInfo>(d => { asked = d; d.DataName = "owners"; }));

                Assert.Equal("创建对象类", asked.Text);
                Assert.False(All<ComboBox>(asked)[0].Enabled);
                Assert.Equal(new[] { "创建失败" }, messages);
            }
        }

        [Fact]
        public void DeletingAnObjectClassReportsTheFailure()
        {
            using (MainForm form = Start())
            {
                SelectDatabase(form, "gdb");
                SelectClass(form, "3", "owners", "", "对象类");

                Assert.Equal(new[] { "删除失败" }, Press(Menu(form, "对象类", "删除")));
            }
        }

        [Fact]
        public void MovingAnObjectClassStopsWhenTheDestinationIsNotCreated()
        {
            using (MainForm form = Start())
            {
                SelectDatabase(form, "gdb");
                SelectClass(form, "3", "owners", "", "对象类");
                List<string> messages = Press(Menu(form, "对象类", "移动到数据集"),
                    Answer<SelectFds>(d => d.GDBName = "other"),
                    Answer<SetCvrName>(d => d.DataName = "moved"));

                Assert.Equal(new[] { "目的对象类创建失败" }, messages);
            }
        }

        [Fact]
        public void CreatingAnAnnotationClassReportsTheFailure()
        {
            using (MainForm form = Start())
            {
                SelectDatabase(form, "gdb");
                SetXclsInfo asked = null;
                List<string> messages = Press(Menu(form, "注记类", "创建"),
                    Answer<SetXclsInfo>(d => { asked = d; d.DataName = "notes"; }));

                Assert.Equal("创建注记类", asked.Text);
                Assert.Equal(new[] { "创建失败" }, messages);
            }
        }

        [Fact]
        public void DeletingAnAnnotationClassReportsTheFailure()
        {
            using (MainForm form = Start())
            {
                SelectDatabase(form, "gdb");
                SelectClass(form, "4", "notes", "", "注记类");

                Assert.Equal(new[] { "删除失败" }, Press(Menu(form, "注记类", "删除")));
            }
        }

        [Fact]
        public void MovingAnAnnotationClassStopsWhenTheDestinationIsNotCreated()
        {
            using (MainForm form = Start())
            {
                SelectDatabase(form, "gdb");
                SelectClass(form, "4", "notes", "", "注记类");
                List<string> messages = Press(Menu(form, "注记类", "移动到数据集"),
                    Answer<SelectFds>(d => d.GDBName = "other"),
                    Answer<SetCvrName>(d => d.DataName = "moved"));

                Assert.Equal(new[] { "目的类创建失败" }, messages);
            }
        }

        [Fact]
        public void ANetworkIsBuiltOnlyFromALineClassInsideAFeatureDataset()
        {
            using (MainForm form = Start())
            {
                SelectDatabase(form, "gdb");
                SelectClass(form, "5", "roads", "", "线简单要素类");

                Assert.Equal(new[] { "请重新选择构网的简单要素类，必须存在要素数据集中" }, Press(Menu(form, "网络类", "创建")));
            }
        }

        [Fact]
        public void DeletingANetworkClassReportsTheFailure()
        {
            using (MainForm form = Start())
            {
                SelectDatabase(form, "gdb");
                SelectClass(form, "6", "NetTemp1", "2", "网络类");

                Assert.Equal(new[] { "删除失败，请检查所选数据是否为网络类数据" }, Press(Menu(form, "网络类", "删除")));
            }
        }

        [Fact]
        public void CreatingAFeatureDatasetAsksOnlyItsName()
        {
            using (MainForm form = Start())
            {
                SelectDatabase(form, "gdb");
                SetXclsInfo asked = null;
                List<string> messages = Press(Menu(form, "要素数据集", "创建"),
                    Answer<SetXclsInfo>(d => asked = d, DialogResult.Cancel));

                Assert.Equal("创建要素数据集", asked.Text);
                Assert.Equal(new object[] { "" }, All<ComboBox>(asked)[1].Items.Cast<object>());
                Assert.Empty(messages);
            }
        }

        [Fact]
        public void DeletingAFeatureDatasetAsksForOne()
        {
            using (MainForm form = Start())
            {
                Assert.Equal(new[] { "请选择一个要素数据集" }, Press(Menu(form, "要素数据集", "删除")));
            }
        }

        [Fact]
        public void SetXclsInfoHandsBackNameGeometryTypeAndDataset()
        {
            using (var dialog = new SetXclsInfo { ListFds = new List<string> { "fdsA", "fdsB" }, temp = true })
            using (new Modals(Answer<SetXclsInfo>(d =>
            {
                d.DataName = "roads";
                All<ComboBox>(d)[0].SelectedItem = GeomType.Lin;
                All<ComboBox>(d)[1].SelectedItem = "fdsB";
            })))
            {
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                Assert.Equal("roads", dialog.DataName);
                Assert.Equal(GeomType.Lin, dialog.GType);
                Assert.Equal("fdsB", dialog.FdsName);
            }
        }

        [Fact]
        public void SetCvrNameHandsBackTheNameOrIsCancelled()
        {
            using (var named = new SetCvrName())
            using (var cancelled = new SetCvrName())
            using (new Modals(Answer<SetCvrName>(d => d.DataName = "moved"), f => f.CancelButton.PerformClick()))
            {
                Assert.Equal(DialogResult.OK, named.ShowDialog());
                Assert.Equal("moved", named.DataName);
                Assert.Equal(DialogResult.Cancel, cancelled.ShowDialog());
            }
        }

        [Fact]
        public void SelectFdsHandsBackDatabaseAndDatasetID()
        {
            using (var dialog = new SelectFds())
            using (new Modals(f => f.AcceptButton.PerformClick()))
            {
                dialog.GDBName = "other";
                dialog.FdsID = 7;

                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                Assert.Equal("other", dialog.GDBName);
                Assert.Equal(7, dialog.FdsID);
            }
        }
    }
}
