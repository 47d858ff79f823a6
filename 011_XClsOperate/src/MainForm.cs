/*
 * Lists the geodatabases of a local server, shows the vector classes of the selected one, and
 * creates, imports, moves and deletes those classes from menu handlers. On load the form connects
 * the Server and fills listView1 with database IDs and names. Selecting a database reopens it by
 * the name in column 1, rebuilds the feature dataset name list, and fills listView2 through one
 * GetTypeData call per class kind. Every menu handler reopens the selected database by that same
 * name. Create, import and move handlers then rebuild listView2 through
 * listView1_SelectedIndexChanged, while delete handlers remove only the selected row. The type
 * label in listView2 column 4 is matched literally by listView2_SelectedIndexChanged, so
 * GTypeName, GetTypeData and that switch must use identical strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace XClsOperate
{
    public partial class MainForm : Form
    {
        //创建Server类
        RalteTec.GeoDataBase.Server Svr = new RalteTec.GeoDataBase.Server();
        /// <summary>
        /// Shared database handle that GetTypeData reassigns on every call;
        /// listView1_SelectedIndexChanged declares a local of the same name that hides this field.
        /// </summary>
        RalteTec.GeoDataBase.DataBase GDB = new RalteTec.GeoDataBase.DataBase();
        //保存要素数据集名称
        public List<string> ListFdsName = null;

        public MainForm()
        {
            InitializeComponent();
        }

        //创建矢量类读写DEMO
        //矢量类说明：简单要素类属于独立的二维矢量数据，一个简单要素类只有一种图形类型（点线面）
        //可以通过创建要素数据集组合简单要素类，创建注记类管理地图显示中的文字标注
        //创建网络类对线型简单要素类进行拓扑处理，形成一个线网结构，为后续查询网上纯几何距离和带权路径提供支持
        private void MainForm_Load(object sender, EventArgs e)
        {
            //首先要连接MapGisLocal
            Svr.Connect("RalteTecLocal", "", "");


            //通过ListView1显示MapGISLocal里所管理的数据库
            ListViewItem viewItem = null;
            List<int> listGDBIDs = new List<int>();
            listGDBIDs = Svr.GDBIDs;
            int nCount = listGDBIDs.Count;

            // Each row stores the ID in column 0 and the name in subitem 1. Every handler reopens
            // a database from SubItems[1] of the selected row, so this column order must not
            // change.
            for (int i = 0; i < nCount; i++)
            {
                int nGDBID = listGDBIDs[i];
                string GDBName = Svr.GetDBName(nGDBID);
                viewItem = listView1.Items.Add(nGDBID.ToString());
                viewItem.SubItems.Add(GDBName);
            }
        }
        #region >>>>>>>>>>>>>>>>>>>>>主界面设置说明<<<<<<<<<<<<<<<<<<<<<<<
        //主界面部分使用ListView 初始化完毕以后将数据库ID和名称写入ListView1中
        //双击数据库信息中的某个数据库，矢量类信息的ListView2中显示相应数据库中包含的矢量类，同时设置功能菜单中的可用性
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            //默认各功能菜单可用
            简单要素类ToolStripMenuItem.Enabled = true;
            对象类ToolStripMenuItem.Enabled = true;
            注记类ToolStripMenuItem.Enabled = true;
            网络类ToolStripMenuItem1.Enabled = true;
            要素数据集ToolStripMenuItem.Enabled = true;

            // The menus are re-enabled on every selection change, including when the selection is
            // cleared. In that case the count is 0, so listView2 keeps its old rows.
            if (listView1.SelectedItems.Count > 0)
            {
                listView2.Items.Clear();
                // A new list object is assigned rather than the old one being cleared, so a dialog
                // that already holds the previous reference keeps the previous names.
                ListFdsName = new List<string>(); //清空下面创建简单要素类时放在固定要素数据集里的名称框时用到的list

                List<int> listFdsIDs = new List<int>();
                RalteTec.GeoDataBase.DataBase GDB = new RalteTec.GeoDataBase.DataBase();
                // Opens the database by the name shown in column 1 of the selected row.
                GDB = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);
                listFdsIDs = GDB.GetXclses(RalteTec.GeoDataBase.XClsType.Fds, 0);
                int nCount = 0;
                if (listFdsIDs != null)
                {
                    nCount = listFdsIDs.Count;
                    // Walks the IDs from last to first, so the names end up in reverse order. For
                    // example, IDs [3, 5, 9] give the names of 9, 5 and 3.
                    while (nCount > 0)
                    {
                        ListFdsName.Add(GDB.GetXclsName(RalteTec.GeoDataBase.XClsType.Fds, listFdsIDs[nCount - 1]));//获取全部要素数据集名称
                        nCount--;
                    }
                }
                //获取矢量类数据类
                GetTypeData(RalteTec.GeoDataBase.XClsType.SFCls);
                // Each call appends after the rows of the previous one, so listView2 shows simple
                // feature classes first, then object, annotation and network classes, and finally
                // the datasets themselves.
                GetTypeData(RalteTec.GeoDataBase.XClsType.OCls);
                GetTypeData(RalteTec.GeoDataBase.XClsType.ACls);
                GetTypeData(RalteTec.GeoDataBase.XClsType.GNet);
                GetTypeData(RalteTec.GeoDataBase.XClsType.Fds);
            }
        }

        //简单要素类分为点、线、区三种
        public string GTypeName(RalteTec.GeoDataBase.SFeatureCls SFCls)
        {
            string strGeomType;

            // The point, line and region labels, plus the fallback label for any other geometry
            // type, are the exact strings listView2_SelectedIndexChanged matches. The fallback
            // still enables the simple feature menu.
            switch (SFCls.GeomType)
            {
                case RalteTec.GeoObjects.GeomType.Pnt:
                    strGeomType = "点简单要素类";
                    break;
                case RalteTec.GeoObjects.GeomType.Lin:
                    strGeomType = "线简单要素类";
                    break;
                case RalteTec.GeoObjects.GeomType.Reg:
                    strGeomType = "区简单要素类";
                    break;
                default:
                    strGeomType = "数据损坏";
                    break;
            }

            return strGeomType;
        }

        //矢量类数据类型分为 简单要素类（点、线、区）、对象类、注记类、网络类、要素数据集 
        public void GetTypeData(RalteTec.GeoDataBase.XClsType XclsType)
        {
            int i;
            string ClsTypeName = "";
            ListViewItem viewItem = null;
            List<int> xListFdsID = null;
            List<int> xDataIDs = null;
            List<int> xListFDSSubClsIDs = null;
            // Picks the label written to column 4 for non-simple kinds. A kind with no label here,
            // such as RCls, leaves the empty string, and listView2_SelectedIndexChanged then
            // enables no menu for those rows. For SFCls the label is replaced per row by
            // GTypeName.
            switch (XclsType)
            {
                case RalteTec.GeoDataBase.XClsType.SFCls:
                    ClsTypeName = "简单要素类";
                    break;
                case RalteTec.GeoDataBase.XClsType.OCls:
                    ClsTypeName = "对象类";
                    break;
                case RalteTec.GeoDataBase.XClsType.ACls:
                    ClsTypeName = "注记类";
                    break;
                case RalteTec.GeoDataBase.XClsType.GNet:
                    ClsTypeName = "网络类";
                    break;
                case RalteTec.GeoDataBase.XClsType.Fds:
                    ClsTypeName = "要素数据集";
                    break;
                case RalteTec.GeoDataBase.XClsType.RCls:
                    break;
            }

            // Relies on a row being selected in listView1; with no selection SelectedItems[0]
            // throws. The only caller checks the selection before calling.
            GDB = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);

            //完成简单要素类、对象类、注记类、网络类在ListView2中的显示
            if (XclsType != RalteTec.GeoDataBase.XClsType.Fds)
            {
                // The first pass runs only for class kinds other than datasets. It lists the
                // classes held inside each feature dataset, tagged with that dataset's ID and
                // name.
                xListFdsID = GDB.GetXclses(RalteTec.GeoDataBase.XClsType.Fds, 0);

                //先展示放在要素数据集中的数据类
                if (xListFdsID != null)
                {
                    int nCount = xListFdsID.Count;
                    // Both loops count down, so datasets and the classes inside them are listed
                    // from the last returned ID to the first. A dataset whose class list is null
                    // adds no rows.
                    while (nCount > 0)
                    {
                        xDataIDs = GDB.GetXclses(XclsType, xListFdsID[nCount - 1]);
                        if (xDataIDs == null)
                        {
                            // A null list for one dataset skips only that dataset; the scan goes
                            // on with the remaining datasets.
                            nCount--;
                            continue;
                        }
                        int powerCounts = xDataIDs.Count;
                        while (powerCounts > 0)
                        {
                            string strStName = GDB.GetXclsName(XclsType, xDataIDs[powerCounts - 1]);
                            // The dataset name is looked up again for every class row of the same
                            // dataset.
                            string strFdsName = GDB.GetXclsName(RalteTec.GeoDataBase.XClsType.Fds, xListFdsID[nCount - 1]);
                            viewItem = listView2.Items.Add(xDataIDs[powerCounts - 1].ToString());
                            viewItem.SubItems.Add(strStName);
                            viewItem.SubItems.Add(xListFdsID[nCount - 1].ToString());
                            viewItem.SubItems.Add(strFdsName);
                            if (XclsType == RalteTec.GeoDataBase.XClsType.SFCls)
                            {
                                // Each simple feature class is opened by name only long enough to
                                // read its geometry type, then closed before the next row.
                                RalteTec.GeoDataBase.SFeatureCls xSFCls = new RalteTec.GeoDataBase.SFeatureCls(GDB);
                                xSFCls.Open(strStName, 0);
                                ClsTypeName = GTypeName(xSFCls);
                                xSFCls.Close();
                            }
                            // For non-simple kinds this is still the label set by the switch
                            // above.
                            viewItem.SubItems.Add(ClsTypeName);
                            powerCounts--;
                        }
                        nCount--;
                    }
                }
            }
            // The second pass asks for classes under parent ID 0, which the code treats as the top
            // level. For the Fds kind this is the only pass, and it lists the datasets themselves.
            xListFDSSubClsIDs = GDB.GetXclses(XclsType, 0);

            //再展示没有放在要素数据集中的数据类
            if (xListFDSSubClsIDs != null)
            {
                i = xListFDSSubClsIDs.Count;
                while (i > 0)
                {
                    string strname = GDB.GetXclsName(XclsType, xListFDSSubClsIDs[i - 1]);
                    viewItem = listView2.Items.Add(xListFDSSubClsIDs[i - 1].ToString());
                    viewItem.SubItems.Add(strname);
                    // Empty dataset columns keep the type label at index 4. An empty column 2 is
                    // also how the network creation handler recognises a class that is outside any
                    // dataset.
                    viewItem.SubItems.Add("");
                    viewItem.SubItems.Add("");
                    if (XclsType == RalteTec.GeoDataBase.XClsType.SFCls)
                    {
                        RalteTec.GeoDataBase.SFeatureCls xSFCls = new RalteTec.GeoDataBase.SFeatureCls(GDB);
                        xSFCls.Open(strname, 0);
                        ClsTypeName = GTypeName(xSFCls);
                        xSFCls.Close();
                    }
                    viewItem.SubItems.Add(ClsTypeName);
                    i--;
                }
            }
        }

        //通过要素数据集名称获取要素数据集ID，一般用不着，如果需要在创建数据类的时候就直接指定到某个要素数据集，就采用这个方法
        public int GetFdsID(RalteTec.GeoDataBase.DataBase db, string FdsName)
        {
            List<int> xlist = null;
            // Scans all datasets in returned order and compares names exactly. The first match
            // wins, so with two datasets of the same name the one returned first is used.
            xlist = db.GetXclses(RalteTec.GeoDataBase.XClsType.Fds, 0);
            int nFdsID = 0;
            for (int i = 0; i < xlist.Count; i++)
            {
                if (db.GetXclsName(RalteTec.GeoDataBase.XClsType.Fds, xlist[i]) == FdsName)
                {
                    nFdsID = xlist[i];
                    break;
                }
            }
            // Returns 0 when no name matches. Callers pass that value on as the dataset ID, so the
            // class is created at the top level instead of failing.
            return nFdsID;
        }

        //当选中ListView2中一个矢量类的时候，设置功能菜单的可用性
        //简单要素类和网络类的功能菜单可用性相同
        //对象类、注记类、要素数据集只有自己一级里的功能和简单要素类、网络类相同
        private void listView2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs only while a row is selected; clearing the selection leaves the menus as they
            // were.
            if (listView2.SelectedItems.Count > 0)
            {
                //默认为不可用状态
                简单要素类ToolStripMenuItem.Enabled = false;
                对象类ToolStripMenuItem.Enabled = false;
                注记类ToolStripMenuItem.Enabled = false;
                网络类ToolStripMenuItem1.Enabled = false;
                要素数据集ToolStripMenuItem.Enabled = false;

                // Switches on the type label in column 4. Simple feature rows also enable the
                // network menu because network creation starts from a selected simple feature
                // class. A label not listed here leaves every menu disabled.
                switch (listView2.SelectedItems[0].SubItems[4].Text)
                {
                    case "数据损坏":
                    case "点简单要素类":
                    case "线简单要素类":
                    case "区简单要素类":
                        简单要素类ToolStripMenuItem.Enabled = true;
                        网络类ToolStripMenuItem1.Enabled = true;
                        break;
                    case "注记类":
                        注记类ToolStripMenuItem.Enabled = true;
                        break;
                    case "对象类":
                        对象类ToolStripMenuItem.Enabled = true;
                        break;
                    case "网络类":
                        网络类ToolStripMenuItem1.Enabled = true;
                        break;
                    case "要素数据集":
                        要素数据集ToolStripMenuItem.Enabled = true;
                        break;
                }
            }
        }
        #endregion


        #region >>>>>>>>>>>>>>>>>>>>>简单要素类创建、删除、导入、移动等功能<<<<<<<<<<<<<<<<<<<<<<<
        private void 简单要素类ToolStrip创建_Click(object sender, EventArgs e)
        {
            // Only a database selection is required; the class goes into the database chosen in
            // listView1.
            if (listView1.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择数据库");
                return;
            }
            RalteTec.GeoDataBase.DataBase dataBase = new RalteTec.GeoDataBase.DataBase();
            dataBase = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);
            RalteTec.GeoDataBase.SFeatureCls xSFCls = new RalteTec.GeoDataBase.SFeatureCls(dataBase);
            // The dialog receives the dataset names gathered at the last database selection. This
            // handler sets temp to true, while the object, annotation and dataset handlers set it
            // to false.
            SetXclsInfo SXf = new SetXclsInfo();
            SXf.ListFds = ListFdsName;
            SXf.temp = true;
            SXf.Text = "创建简单要素类";
            if (SXf.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string strName = SXf.DataName;

            //获取SFeatureCls类型 点线区
            RalteTec.GeoObjects.GeomType GeomType = SXf.GType;

            // Stays 0 unless a dataset name was chosen. If GetFdsID finds no dataset of that name
            // it also returns 0, and the class is created at the top level.
            int nFdsID = 0;
            //获取要素数据集ID
            if (SXf.FdsName != "")
                nFdsID = GetFdsID(dataBase, SXf.FdsName);


            //创建简单要素类
            int nClsID = xSFCls.Create(strName, GeomType, nFdsID, 0);

            // A positive class ID means success. Only then is listView2 rebuilt through the
            // database selection handler.
            if (nClsID > 0)
            {
                MessageBox.Show("创建成功");
                listView1_SelectedIndexChanged(sender, e);
            }
            else
            {
                xSFCls.Close();
                RalteTec.GeoDataBase.SFeatureCls.Remove(dataBase, nClsID);
                MessageBox.Show("创建失败");
            }
            xSFCls.Close();


        }

        private void 简单要素类ToolStrip删除_Click(object sender, EventArgs e)
        {

            if (listView1.SelectedItems.Count <= 0 || listView2.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择一个简单要素类");
                return;
            }
            RalteTec.GeoDataBase.DataBase dataBase = null;
            // The class is removed by the name in column 1 of the selected row, inside the
            // database selected in listView1.
            dataBase = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);
            //将简单要素类数据从所属数据集中删除
            bool bcheck = RalteTec.GeoDataBase.SFeatureCls.Remove(dataBase, listView2.SelectedItems[0].SubItems[1].Text);

            // On success only that row is removed; listView2 is not rebuilt, and the menu states
            // stay as they were.
            if (true == bcheck)
            {
                MessageBox.Show("删除成功");
                //ListView控件删除指定Item，根据行索引
                int nCount = listView2.SelectedItems[0].Index;
                listView2.Items[nCount].Remove();
            }
            else
                MessageBox.Show("删除失败");
        }

        private void 简单要素类ToolStrip导入_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择数据库");
                return;
            }

            //将wt、wl、wp数据导入到数据库
            //wt数据导入：点类
            //wl数据导入：线类
            //wp数据导入：区类
            string[] fileCovName = null;
            int nStt = 0;
            //创建数据转换对象
            RalteTec.GeoDataBase.Convert.DataConvert Dc = null;
            RalteTec.GeoDataBase.SFeatureCls xSFCls = null;
            //创建类型为空
            RalteTec.GeoObjects.GeomType GemType = RalteTec.GeoObjects.GeomType.Unknown;
            //获取数据库对象
            RalteTec.GeoDataBase.DataBase dataBase = new RalteTec.GeoDataBase.DataBase();
            dataBase = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);
            OpenFileDialog ofile = new OpenFileDialog();
            ofile.Multiselect = true; //允许选择多个文件
            // Three filter entries with empty descriptions, one each for the wt, wl and wp
            // patterns.
            ofile.Filter = "|*.wt||*.wl||*.wp";
            //获得选择的文件名
            if (ofile.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            fileCovName = ofile.FileNames;

            // A new converter and class object are made for each file, and both are closed at the
            // end of that iteration.
            for (int i = 0; i < fileCovName.Length; i++)
            {
                Dc = new RalteTec.GeoDataBase.Convert.DataConvert();
                xSFCls = new RalteTec.GeoDataBase.SFeatureCls(dataBase);

                string strFileExtendName = System.IO.Path.GetExtension(fileCovName[i]).ToString();
                GemType = RalteTec.GeoObjects.GeomType.Unknown;
                // Only all-lower or all-upper extensions match. A name ending in ".Wt" leaves
                // GemType as Unknown, and Create is still called with that value.
                switch (strFileExtendName)
                {
                    case ".wt":
                    case ".WT":
                        GemType = RalteTec.GeoObjects.GeomType.Pnt;
                        break;
                    case ".wl":
                    case ".WL":
                        GemType = RalteTec.GeoObjects.GeomType.Lin;
                        break;
                    case ".wp":
                    case ".WP":
                        GemType = RalteTec.GeoObjects.GeomType.Reg;
                        break;
                }
                SetCvrName SCN = new SetCvrName();
                // A name is asked for every file. Cancelling returns from the whole import, so
                // files already imported stay and the final count is not shown.
                if (SCN.ShowDialog() != DialogResult.OK)
                    return;
                string dataName = SCN.DataName;
                // A failed create, for example a duplicate name, ends the whole loop, not just
                // this file.
                bool bcheck = xSFCls.Create(dataName, GemType) > 0;
                if (!bcheck)
                {
                    MessageBox.Show("创建失败，重名，请重新操作");
                    return;
                }
                string FileName = System.IO.Path.GetFullPath(fileCovName[i]);
                //设置转换时不由系统设置的比例尺配释文件自动查找，完全按照配置信息转换
                Dc.SetOption(RalteTec.GeoDataBase.Convert.ConvertOptionType.OPT_GRAPHPARAM_CONFIG, 0);

                // Both sides must open with a positive result. If either fails, no message is
                // shown, the created class is not removed, and the loop goes on to the next file.
                if (Dc.OpenSource(FileName) > 0 && Dc.OpenDestination(xSFCls) > 0)
                {
                    bcheck = Dc.Convert() > 0;
                    if (true == bcheck)
                    {
                        MessageBox.Show("数据迁移成功");
                        // After each successful file the list is rebuilt and nStt counts the
                        // success.
                        listView1_SelectedIndexChanged(sender, e);
                        nStt++;
                    }
                    else
                    {
                        // After a failed conversion the new class is closed and removed by name,
                        // so that name can be used again.
                        xSFCls.Close();
                        RalteTec.GeoDataBase.SFeatureCls.Remove(dataBase, dataName);
                        MessageBox.Show(System.IO.Path.GetFileNameWithoutExtension(fileCovName[i]) + "转换失败");
                    }
                }
                xSFCls.Close();
                Dc.Close();

            }
            // Reports only the files whose conversion succeeded. For example, three files with one
            // failed conversion give a count of 2.
            MessageBox.Show("一共成功导入了" + nStt.ToString() + "个简单要素类");
        }

        private void 简单要素类ToolStrip移动到数据集_Click(object sender, EventArgs e)
        {
            // Connects to the server again before reading the selections.
            Svr.Connect("RalteTecLocal", "", "");
            //移动数据到某个要素数据集
            if (listView1.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择数据库");
                return;
            }
            //获取数据库对象
            RalteTec.GeoDataBase.DataBase dataBase = new RalteTec.GeoDataBase.DataBase();
            RalteTec.GeoDataBase.DataBase DestDatabase = new RalteTec.GeoDataBase.DataBase();
            dataBase = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);
            //创建数据转换对象
            RalteTec.GeoDataBase.Convert.DataConvert Dc = new RalteTec.GeoDataBase.Convert.DataConvert();
            RalteTec.GeoDataBase.SFeatureCls xSFCls = new RalteTec.GeoDataBase.SFeatureCls(dataBase); ;

            //创建类型为空
            RalteTec.GeoObjects.GeomType GemType = RalteTec.GeoObjects.GeomType.Unknown;
            if (listView2.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择一个简单要素类");
                return;
            }
            //获取SFeatureCls类对象，复制属性字段列表到字段结构类对象中
            int index = listView2.SelectedItems[0].Index;
            // The source is opened by the name in column 1. Its ID and geometry type are read
            // before the dialogs so that the destination can match them.
            xSFCls.Open(listView2.SelectedItems[0].SubItems[1].Text, 0);
            int nSFClsID = xSFCls.ClsID;
            GemType = xSFCls.GeomType;
            //选择要素数据集添加函数
            SelectFds seFds = new SelectFds();
            if (seFds.ShowDialog() != DialogResult.OK)
                return;
            //输入名称
            SetCvrName SCN = new SetCvrName();
            if (SCN.ShowDialog() != DialogResult.OK)
                return;
            string dataName = SCN.DataName;
            // SelectFds supplies both the destination database name and the dataset ID, so the
            // target may be a different database from the source.
            string strDataBaseName = seFds.GDBName;
            int nFdsID = seFds.FdsID;

            DestDatabase = Svr.OpenGDB(strDataBaseName);
            RalteTec.GeoDataBase.SFeatureCls DestxSFCls = new RalteTec.GeoDataBase.SFeatureCls(DestDatabase);


            // The destination gets the source's geometry type and field list inside the chosen
            // dataset.
            bool bcheck = DestxSFCls.Create(dataName, GemType, nFdsID, 0, xSFCls.Fields) > 0;
            if (!bcheck)
            {
                MessageBox.Show("目的类创建失败");
                return;
            }
            //设置数据转换对象
            //设置转换时不由系统设置的比例自动查找，完全按照配置的信息文件转换
            Dc.SetOption(RalteTec.GeoDataBase.Convert.ConvertOptionType.OPT_GRAPHPARAM_CONFIG, 0);
            //设置数据转换类的源数据为GDB中的簧单要素类
            int nSourBClsID = Dc.OpenSource(xSFCls);
            int nDestBCLsID = Dc.OpenDestination(DestxSFCls);

            // Copying happens only when both sides open with a positive result. If an open or the
            // conversion fails, nothing is shown and the destination class created above stays.
            if (nSourBClsID > 0 && nDestBCLsID > 0)
            {
                bcheck = Dc.Convert() > 0;
                if (true == bcheck)
                {
                    MessageBox.Show("数据迁移成功");
                    xSFCls.Close();
                    DestxSFCls.Close();
                    // The source is removed by ID only after a successful copy, and only after
                    // both classes are closed.
                    bool blCheck3 = RalteTec.GeoDataBase.SFeatureCls.Remove(dataBase, nSFClsID);
                    if (true == blCheck3)
                    {
                        // The row is removed and then the whole list is rebuilt anyway; when the
                        // source removal fails the list is not rebuilt.
                        int nCount = listView2.SelectedItems[0].Index;
                        listView2.Items[nCount].Remove();
                        listView1_SelectedIndexChanged(sender, e);
                    }
                    else
                    {
                        MessageBox.Show("原始数据删除失败");
                    }
                }
            }
            Dc.Close();

        }

        #endregion

        #region >>>>>>>>>>>>>>>>>>>>>对象类创建、导入、移动等功能<<<<<<<<<<<<<<<<<<<<<<<
        private void 创建_对象类ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择数据库");
                return;
            }
            RalteTec.GeoDataBase.DataBase dataBase = new RalteTec.GeoDataBase.DataBase();
            dataBase = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);
            RalteTec.GeoDataBase.ObjectCls objectCls = new RalteTec.GeoDataBase.ObjectCls(dataBase);

            RalteTec.GeoObjects.Att.Fields pFds = new RalteTec.GeoObjects.Att.Fields();
            RalteTec.GeoObjects.Att.Field pField = new RalteTec.GeoObjects.Att.Field();

            SetXclsInfo SXf = new SetXclsInfo();
            SXf.ListFds = ListFdsName;
            SXf.temp = false;
            SXf.Text = "创建对象类";
            if (SXf.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string strName = SXf.DataName;

            //初始化要素数据集ID
            int nFdsID = 0;
            //获取要素数据集ID
            if (SXf.FdsName != "")
                nFdsID = GetFdsID(dataBase, SXf.FdsName);



            // Every object class created here gets this single short field definition; the two
            // length values are passed through unchanged.
            pField.FieldName = "mpLayer";
            pField.FieldType = RalteTec.GeoObjects.Att.FieldType.FldShort;
            pField.PointLength = 2;
            pField.MskLength = 5;
            pFds.AppendField(pField);

            // The object class is created in the chosen dataset, or at the top level when nFdsID
            // is 0, with the field list built above.
            int nClsID = objectCls.Create(strName, nFdsID, 0, pFds);

            if (nClsID > 0)
            {
                MessageBox.Show("创建成功");
                listView1_SelectedIndexChanged(sender, e);
            }
            else
            {
                objectCls.Close();
                RalteTec.GeoDataBase.ObjectCls.Remove(dataBase, nClsID);
                MessageBox.Show("创建失败");
            }
            objectCls.Close();
        }

        private void 删除_对象类ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count <= 0 || listView2.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择需要删除的对象类");
                return;
            }
            RalteTec.GeoDataBase.DataBase dataBase = new RalteTec.GeoDataBase.DataBase();
            dataBase = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);
            // The object class is removed by the name in column 1 of the selected row.
            bool blCheck = RalteTec.GeoDataBase.ObjectCls.Remove(dataBase, listView2.SelectedItems[0].SubItems[1].Text);

            if (true == blCheck)
            {
                MessageBox.Show("删除成功");
                int nCount = listView2.SelectedItems[0].Index;
                listView2.Items[nCount].Remove();
            }
            else
                MessageBox.Show("删除失败");
        }

        private void 移动到数据集_对象类ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择数据库");
                return;
            }
            //获取数据库对象
            RalteTec.GeoDataBase.DataBase dataBase = new RalteTec.GeoDataBase.DataBase();
            RalteTec.GeoDataBase.DataBase DestDatabase = new RalteTec.GeoDataBase.DataBase();
            dataBase = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);
            //创建数据转换对象
            RalteTec.GeoDataBase.Convert.DataConvert Dc = new RalteTec.GeoDataBase.Convert.DataConvert();
            RalteTec.GeoDataBase.ObjectCls xBCls = new RalteTec.GeoDataBase.ObjectCls(dataBase); ;
            if (listView2.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择需要移动的对象类");
                return;
            }
            //获取对象类，复制属性字段列表到字段结构类对象中
            xBCls.Open(listView2.SelectedItems[0].SubItems[1].Text, 0);


            //选择要素数据集添加函数
            SelectFds seFds = new SelectFds();
            if (seFds.ShowDialog() != DialogResult.OK)
                return;
            //输入名称
            SetCvrName SCN = new SetCvrName();
            if (SCN.ShowDialog() != DialogResult.OK)
                return;
            string dataName = SCN.DataName;
            string strDataBaseName = seFds.GDBName;
            int nFdsID = seFds.FdsID;

            DestDatabase = Svr.OpenGDB(strDataBaseName);
            RalteTec.GeoDataBase.ObjectCls DestxBCls = new RalteTec.GeoDataBase.ObjectCls(DestDatabase);


            // The destination object class copies the source fields into the chosen dataset of the
            // chosen database.
            bool bcheck = DestxBCls.Create(dataName, nFdsID, 0, xBCls.Fields) > 0;
            if (!bcheck)
            {
                MessageBox.Show("目的对象类创建失败");
                return;
            }
            //设置数据转换对象
            //设置转换时不由系统设置的比例自动查找，完全按照配置的信息文件转换
            Dc.SetOption(RalteTec.GeoDataBase.Convert.ConvertOptionType.OPT_GRAPHPARAM_CONFIG, 0);
            //设置数据转换类的源数据为GDB中的对象类
            int nSourBClsID = Dc.OpenSource(xBCls);
            int nDestBCLsID = Dc.OpenDestination(DestxBCls);

            // If either open fails, bcheck keeps its true value from creation. The cleanup block
            // below is then skipped, and the destination class stays without any message.
            if (nSourBClsID > 0 && nDestBCLsID > 0)
            {
                bcheck = Dc.Convert() > 0;
                if (true == bcheck)
                {
                    MessageBox.Show("数据迁移成功");
                    xBCls.Close();
                    DestxBCls.Close();
                    // Unlike the simple feature and annotation moves, the source is removed here
                    // by the name in the selected row, not by a saved ID. The list is rebuilt
                    // whether or not that removal works.
                    if (!RalteTec.GeoDataBase.ObjectCls.Remove(dataBase, listView2.SelectedItems[0].SubItems[1].Text))
                        MessageBox.Show("原始数据删除失败");
                    listView1_SelectedIndexChanged(sender, e);
                }
            }
            // When creation worked but conversion failed, the class removed here is looked up by
            // the new name in the destination database.
            if (!bcheck)
            {
                DestxBCls.Close();
                RalteTec.GeoDataBase.ObjectCls.Remove(DestDatabase, dataName);
                MessageBox.Show("数据转换失败");
            }
            DestxBCls.Close();
            Dc.Close();
        }

        #endregion

        #region >>>>>>>>>>>>>>>>>>>>注记类创建、导入、移动等功能<<<<<<<<<<<<<<<<<<<<<<<
        private void 创建_注记类ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择数据库");
                return;
            }
            RalteTec.GeoDataBase.DataBase dataBase = new RalteTec.GeoDataBase.DataBase();
            dataBase = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);
            RalteTec.GeoDataBase.AnnotationCls anCls = new RalteTec.GeoDataBase.AnnotationCls(dataBase);

            SetXclsInfo SXf = new SetXclsInfo();

            SXf.ListFds = ListFdsName;
            SXf.temp = false;
            SXf.Text = "创建注记类";
            if (SXf.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string strName = SXf.DataName;

            //初始化要素数据集ID
            int nFdsID = 0;
            //获取要素数据集ID
            if (SXf.FdsName != "")
                nFdsID = GetFdsID(dataBase, SXf.FdsName);

            // Creates a text annotation class with no extra field list, in the chosen dataset or
            // at the top level.
            int nClsID = anCls.Create(strName, RalteTec.GeoObjects.AnnType.Text, nFdsID, 0, null);

            if (nClsID > 0)
            {
                MessageBox.Show("创建成功");
                listView1_SelectedIndexChanged(sender, e);
            }
            else
            {
                anCls.Close();
                RalteTec.GeoDataBase.AnnotationCls.Remove(dataBase, nClsID);
                MessageBox.Show("创建失败");
            }
            anCls.Close();
        }

        private void 删除_注记类ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count <= 0 || listView2.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择需要删除的注记类");
                return;
            }
            RalteTec.GeoDataBase.DataBase dataBase = new RalteTec.GeoDataBase.DataBase();
            dataBase = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);
            // The annotation class is removed by the name in column 1 of the selected row.
            bool blCheck = RalteTec.GeoDataBase.AnnotationCls.Remove(dataBase, listView2.SelectedItems[0].SubItems[1].Text);
            if (true == blCheck)
            {
                MessageBox.Show("删除成功");
                int nCount = listView2.SelectedItems[0].Index;
                listView2.Items[nCount].Remove();
            }
            else
            {
                MessageBox.Show("删除失败");
            }
        }

        private void 移动到数据集_注记类ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择数据库");
                return;
            }
            RalteTec.GeoDataBase.DataBase dataBase = new RalteTec.GeoDataBase.DataBase();
            RalteTec.GeoDataBase.DataBase DestDatabase = new RalteTec.GeoDataBase.DataBase();
            dataBase = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);
            //创建数据转换对象
            RalteTec.GeoDataBase.Convert.DataConvert Dc = new RalteTec.GeoDataBase.Convert.DataConvert();
            RalteTec.GeoDataBase.AnnotationCls xAnCls = new RalteTec.GeoDataBase.AnnotationCls(dataBase); ;
            if (listView2.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择需要移动的注记类");
                return;
            }
            xAnCls.Open(listView2.SelectedItems[0].SubItems[1].Text, 0);
            // The source ID is saved before the dialogs and used later to remove the source after
            // a successful copy.
            int nID = xAnCls.ClsID;
            //选择要素数据集添加函数
            SelectFds seFds = new SelectFds();
            if (seFds.ShowDialog() != DialogResult.OK)
                return;
            //输入名称
            SetCvrName SCN = new SetCvrName();
            if (SCN.ShowDialog() != DialogResult.OK)
                return;
            string dataName = SCN.DataName;
            string strDataBaseName = seFds.GDBName;
            int nFdsID = seFds.FdsID;

            DestDatabase = Svr.OpenGDB(strDataBaseName);
            RalteTec.GeoDataBase.AnnotationCls DestxAnCls = new RalteTec.GeoDataBase.AnnotationCls(DestDatabase);


            // The destination is always created as a text annotation class, with the source's
            // fields.
            bool bcheck = DestxAnCls.Create(dataName, RalteTec.GeoObjects.AnnType.Text, nFdsID, 0, xAnCls.Fields) > 0;
            if (!bcheck)
            {
                MessageBox.Show("目的类创建失败");
                return;
            }
            //设置数据转换对象
            //设置转换时不由系统设置的比例自动查找，完全按照配置的信息文件转换
            Dc.SetOption(RalteTec.GeoDataBase.Convert.ConvertOptionType.OPT_GRAPHPARAM_CONFIG, 0);
            //设置数据转换类的源数据为GDB中的注记类
            int nSourBClsID = Dc.OpenSource(xAnCls);
            int nDestBCLsID = Dc.OpenDestination(DestxAnCls);

            // The same rule as the object move applies: an open failure leaves bcheck true from
            // creation, so the destination is neither converted nor removed.
            if (nSourBClsID > 0 && nDestBCLsID > 0)
            {
                bcheck = Dc.Convert() > 0;
                if (true == bcheck)
                {
                    MessageBox.Show("数据迁移成功");
                    xAnCls.Close();
                    DestxAnCls.Close();
                    bool blCheck3 = RalteTec.GeoDataBase.AnnotationCls.Remove(dataBase, nID);
                    if (true == blCheck3)
                    {
                        int nCount = listView2.SelectedItems[0].Index;
                        listView2.Items[nCount].Remove();
                        listView1_SelectedIndexChanged(sender, e);
                    }
                    else
                    {
                        MessageBox.Show("原始数据删除失败");
                    }
                }
            }
            if (!bcheck)
            {
                DestxAnCls.Close();
                RalteTec.GeoDataBase.AnnotationCls.Remove(DestDatabase, dataName);
                MessageBox.Show("数据转换失败");
            }
            DestxAnCls.Close();
            Dc.Close();
        }

        #endregion

        #region 网络类的打开、创建等功能
        private void 创建网络类ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //找到选中的简单要素类集合
            if (listView2.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择组成网络类的简单要素类");
                return;
            }
            RalteTec.GeoDataBase.DataBase dataBase = new RalteTec.GeoDataBase.DataBase();
            // Only listView2 was checked, so this still reads the database selected in listView1.
            dataBase = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);
            RalteTec.GeoDataBase.Net.NetCls Ncls = new RalteTec.GeoDataBase.Net.NetCls(dataBase);
            RalteTec.GeoDataBase.SFeatureCls xSFCls = new RalteTec.GeoDataBase.SFeatureCls(dataBase);


            int nFdBaseID = 0;
            // An empty column 2 marks a class that GetTypeData listed outside any dataset. Such a
            // class is refused; otherwise the dataset ID shown in that column becomes the
            // network's dataset.
            if (listView2.SelectedItems[0].SubItems[2].Text == "")
            {
                MessageBox.Show("请重新选择构网的简单要素类，必须存在要素数据集中");
                return;
            }
            else
            {
                nFdBaseID = int.Parse(listView2.SelectedItems[0].SubItems[2].Text);
            }
            // The class is opened by the ID in column 0. The ClsID read back is the one used for
            // the weight field and the feature entry below.
            xSFCls.Open(int.Parse(listView2.SelectedItems[0].SubItems[0].Text), 0);
            int nSFClsID = xSFCls.ClsID;
            xSFCls.Close();


            List<RalteTec.GeoDataBase.Net.NetWeight> xListNetWeight = new List<RalteTec.GeoDataBase.Net.NetWeight>();
            RalteTec.GeoDataBase.Net.NetWeight pData = new RalteTec.GeoDataBase.Net.NetWeight();
            // Defines one absolute weight of double type, with ID 1 and a byte size of 8 to match
            // a double.
            pData.DataType = RalteTec.GeoDataBase.Net.WgtDataType.WgtDouble;
            pData.WgtName = "Temp";
            pData.WgtType = RalteTec.GeoDataBase.Net.WgtType.Absolute;
            pData.WgtID = 1;          //设置权值ID
            pData.BiteSize = 8;    //大小为一个double占多少个字节
            xListNetWeight.Add(pData);

            List<RalteTec.GeoDataBase.Net.NetWeightFld> xListNetWeightField = new List<RalteTec.GeoDataBase.Net.NetWeightFld>();
            RalteTec.GeoDataBase.Net.NetWeightFld xNetWeightFld = new RalteTec.GeoDataBase.Net.NetWeightFld();
            // Links weight ID 1 to the field LK of the selected class; the WgtID values of the two
            // lists must agree.
            xNetWeightFld.FClsID = nSFClsID;   //设置强制类ID
            xNetWeightFld.FldName = "LK";      //设置强制属性值的属性字段名称
            xNetWeightFld.WgtID = 1;           // 设置权值ID
            xListNetWeightField.Add(xNetWeightFld);

            //创建网络类时，使用特征类简单列表
            RalteTec.GeoDataBase.Net.NetFeature pNFeature = new RalteTec.GeoDataBase.Net.NetFeature();
            pNFeature.FClsID = nSFClsID; // 设置简单要素类ID
            // The only feature entry is the selected class, marked as not complex, so the network
            // is built from that single line class.
            pNFeature.AsComplex = RalteTec.GeoDataBase.Net.ComplexType.NONE; // 设置为退化简单要素类
            List<RalteTec.GeoDataBase.Net.NetFeature> xList = new List<RalteTec.GeoDataBase.Net.NetFeature>();
            xList.Add(pNFeature);
            // The suffix is in the range 0 to 999, because the upper bound of Next is exclusive;
            // for example the name could be NetTemp417.
            int nIndex = new Random().Next(0, 1000);
            int nNetClsID = Ncls.Create("NetTemp" + nIndex, 0.0001, false, nFdBaseID, xList, xListNetWeight, xListNetWeightField);
            if (nNetClsID > 0)
            {
                MessageBox.Show("网络类创建成功");
                listView1_SelectedIndexChanged(sender, e);
            }
            else
                MessageBox.Show("网络类创建失败");
            // This handler also closes the database handle itself, along with the class and
            // network objects.
            dataBase.Close();
            xSFCls.Close();
            Ncls.Close();
        }


        private void 删除网络类ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //删除选中的网络类
            if (listView1.SelectedItems.Count <= 0 || listView2.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择需要删除的网络类");
                return;
            }
            RalteTec.GeoDataBase.DataBase dataBase = new RalteTec.GeoDataBase.DataBase();
            dataBase = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);
            // The network class is removed by the name in column 1; a false result is reported as
            // a failed delete.
            if (true == RalteTec.GeoDataBase.Net.NetCls.Remove(dataBase, listView2.SelectedItems[0].SubItems[1].Text))
            {
                MessageBox.Show("所选网络类删除成功");
                int nCount = listView2.SelectedItems[0].Index;
                listView2.Items[nCount].Remove();
            }
            else
                MessageBox.Show("删除失败，请检查所选数据是否为网络类数据");
        }
        #endregion

        #region >>>>>>>>>>>>>>>>>>>>要素数据集的创建与删除<<<<<<<<<<<<<<<<<<<<<<<
        private void 创建_要素数据集ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            //GDB得到要素数据集  
            if (listView1.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择数据库");
                return;
            }
            RalteTec.GeoDataBase.DataBase dataBase = new RalteTec.GeoDataBase.DataBase();
            dataBase = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);
            SetXclsInfo SXf = new SetXclsInfo();

            // No dataset list is passed, so the dialog is given only a name to create at the
            // database top level.
            SXf.ListFds = null;
            SXf.temp = false;
            SXf.Text = "创建要素数据集";
            if (SXf.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string strName = SXf.DataName;
            // A positive ID means the dataset was created; the list is then rebuilt to show it.
            int nFdsID = dataBase.CreateFds(strName, 0);
            if (nFdsID > 0)
            {
                MessageBox.Show("要素数据集创建成功");
                listView1_SelectedIndexChanged(sender, e);
            }
            else
                MessageBox.Show("要素数据集创建失败");
        }

        private void 删除_要素数据集ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count <= 0 || listView2.SelectedItems.Count <= 0)
            {
                MessageBox.Show("请选择一个要素数据集");
                return;
            }
            RalteTec.GeoDataBase.DataBase dataBase = new RalteTec.GeoDataBase.DataBase();
            dataBase = Svr.OpenGDB(listView1.SelectedItems[0].SubItems[1].Text);
            // Column 0 holds the dataset's own ID only when the selected row is a dataset row from
            // the second pass of GetTypeData.
            int nFdsID = int.Parse(listView2.SelectedItems[0].SubItems[0].Text);//获取当前要素数据集ID

            //删除要素数据集下的所有数据
            //删除网络类
            List<int> arrNetIDs = dataBase.GetXclses(RalteTec.GeoDataBase.XClsType.GNet, nFdsID);
            int nID;
            if (arrNetIDs != null)
            {
                foreach (int integer in arrNetIDs)
                {
                    nID = integer;
                    // A failed removal is ignored, and the loop goes on with the next ID.
                    if (!RalteTec.GeoDataBase.Net.NetCls.Remove(dataBase, nID))
                    {
                    }
                }
            }

            //删除简单要素类
            List<int> arrSFIDs = dataBase.GetXclses(RalteTec.GeoDataBase.XClsType.SFCls, nFdsID);
            if (arrSFIDs != null)
            {
                foreach (int integer in arrSFIDs)
                {
                    nID = integer;
                    if (!RalteTec.GeoDataBase.SFeatureCls.Remove(dataBase, nID))
                    {
                    }
                }
            }

            //删除注记类
            List<int> arrAnIDs = dataBase.GetXclses(RalteTec.GeoDataBase.XClsType.ACls, nFdsID);
            if (arrAnIDs != null)
            {
                foreach (int integer in arrAnIDs)
                {
                    nID = integer;
                    if (!RalteTec.GeoDataBase.AnnotationCls.Remove(dataBase, nID))
                    {
                    }
                }
            }

            //删除对象类
            List<int> arrObjIDs = dataBase.GetXclses(RalteTec.GeoDataBase.XClsType.OCls, nFdsID);
            if (arrObjIDs != null)
            {
                foreach (int integer in arrObjIDs)
                {
                    nID = integer;
                    if (!RalteTec.GeoDataBase.ObjectCls.Remove(dataBase, nID))
                    {
                    }
                }
            }

            //删除关系类
            List<int> arrRelIDs = dataBase.GetXclses(RalteTec.GeoDataBase.XClsType.RCls, nFdsID);
            if (arrRelIDs != null)
            {
                foreach (int integer in arrRelIDs)
                {
                    nID = integer;
                    if (!RalteTec.GeoDataBase.RelationCls.Remove(dataBase, nID))
                    {
                    }
                }
            }

            //删除要素数据集自身
            bool bcheck = dataBase.RemoveFds(int.Parse(listView2.SelectedItems[0].SubItems[0].Text));
            // Only the dataset's own row is removed. Rows of the classes that were inside it keep
            // showing until the next database selection rebuilds listView2.
            if (true == bcheck)
            {
                MessageBox.Show("删除成功");
                int nCount = listView2.SelectedItems[0].Index;
                listView2.Items[nCount].Remove();
            }
            else
                MessageBox.Show("删除失败");
        }

        #endregion
    }
}
