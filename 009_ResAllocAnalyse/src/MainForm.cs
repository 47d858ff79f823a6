/*
 * Runs a resource-allocation analysis on a network class. The user picks a database and a network
 * class from the local server, clicks nodes on the map to add centers with capacity, limit and
 * delay, then runs one allocation per center. Centers live in parallel lists that share one index:
 * the list view rows, lstElement and ElemDots, and after analysis also Polys, PolyAreasArray and
 * PolyLengthArray. Each allocation's nodes and edges become points wrapped in a convex hull
 * polygon, whose area and perimeter are recorded. Markers and polygons are drawn straight onto the
 * display, so a PostRefresh handler draws them again after every map refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RalteTec.GeoDataBase;
using RalteTec.GeoMap;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Info;
using RalteTec.GISControl;
using RalteTec.GeoDataBase.Net;

namespace ResAllocAnalyse
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Server connection made once in Form1_Load; every later database lookup goes through it.
        /// </summary>
        private Server Svr = null;
        /// <summary>
        /// Database opened from CmbOpenGDB; CmbOpenNet lists its network classes and netCls is
        /// opened against it.
        /// </summary>
        private DataBase GDB = null;

        private MapControl mapControl=null;
        private Map map=null;
        private NetAnalyse netAnalyse = null;
        /// <summary>
        /// Network class opened from CmbOpenNet; it is used for nearest-node lookup, for node and
        /// edge positions, and as the analyser's class.
        /// </summary>
        private NetCls netCls = null;
        /// <summary>
        /// Chosen center nodes, in the same order as the list view rows and ElemDots, so the
        /// capacity, limit and delay in row i belong to lstElement[i].
        /// </summary>
        private List<NetElement> lstElement = new List<NetElement>();
        /// <summary>
        /// Positions of the chosen center nodes, drawn again as point symbols after each refresh.
        /// </summary>
        private Dots ElemDots = new Dots();
        /// <summary>
        /// One polygon per analysed center, with an empty polygon where the analysis failed, so its
        /// index still matches the list view rows.
        /// </summary>
        private GeoPolygons Polys = new GeoPolygons();
        /// <summary>
        /// Filled only during analysis, one entry per analysed center, zero where the allocation
        /// failed; read by index alongside the list view rows.
        /// </summary>
        private List<double> PolyAreasArray = new List<double>();
        /// <summary>
        /// Perimeter of each center's polygon, filled in step with PolyAreasArray.
        /// </summary>
        private List<double> PolyLengthArray = new List<double>();
        /// <summary>
        /// Set by BtnSelElem and cleared by delete, clear and a successful analysis; map clicks add
        /// centers only while it is true.
        /// </summary>
        private Boolean flag = false;
        private Display disp = null;
        /// <summary>
        /// Symbol style shared by every center marker, both when first drawn and when drawn again
        /// after a refresh.
        /// </summary>
        private PntInfo pntInfo = null;

        public MainForm()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Connects with an empty user and password, then fills CmbOpenGDB with the name of
            // each database ID the server reports.
            Svr = new RalteTec.GeoDataBase.Server();
            List<Int32> lstID = null;
            Svr.Connect("RalteTecLocal", "", "");

            lstID = Svr.GDBIDs;
            Int32 nn = lstID.Count;
            for (Int32 i = 0; i < nn; i++)
            {
                Int32 Id = lstID[i];
                String name = Svr.GetDBName(Id);
                CmbOpenGDB.Items.Add(name);
            }
            //打开map,display
            mapControl = new MapControl();
            // The map control is built here rather than in the designer and fills the right panel
            // of the split container.
            mapControl.Dock = DockStyle.Fill;
            mapControl.BackColor = System.Drawing.Color.White;
            splitContainer1.Panel2.Controls.Add(mapControl);
            disp = mapControl.Display;
            disp.FixedPntPenWidth = true;
            disp.FixedPntSize = true;

            pntInfo = new PntInfo();
            Int32[] outClr = new Int32[] { 6, 0, 0 };
            float[] outPenW = new float[] { 3.0f, 1, 1 };
            pntInfo.LibID = 0;/*库ID为0表示非图库方式存储，该库ID在符号编辑软件中为Symlib的ID增1*/
            pntInfo.SymID = 34;
            pntInfo.Width = 6;
            pntInfo.Height = 6;
            pntInfo.OutClr = outClr;
            pntInfo.OutPenW = outPenW;
            //每一次refresh后重新画图
            mapControl.MouseDown += new MouseEventHandler(mapControl_MouseDown);
            // Anything drawn directly on the display is lost when the map refreshes, so this
            // handler draws the markers and polygons again afterwards.
            mapControl.PostRefresh += new MapControl.PostRefreshEventHandle(mapControl_PostRefresh);
        }

        void mapControl_PostRefresh(object sender, EventArgs e)
        {
            preDisplay(ElemDots, Polys, disp);
        }

        

        private void CmbOpenGDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<int> lstID = null;
            if (null == CmbOpenGDB.Text)
                return;
            // Clears the old class names before opening the chosen database, then lists the
            // network classes in each feature dataset, followed by those returned for dataset ID
            // 0.
            CmbOpenNet.Items.Clear();
            GDB = Svr.OpenGDB(CmbOpenGDB.Text);
            lstID = GDB.GetXclses(XClsType.Fds, 0);
            if (null != lstID)
            {
                Int32 m1 = lstID.Count;
                for (Int32 i = 0; i < m1; i++)
                {
                    xsfcls(XClsType.GNet, lstID[i]);
                }
            }
            xsfcls(XClsType.GNet, 0);
            // Leaves no network class selected, so the user must pick one from the new list.
            CmbOpenNet.Text = "";
            CmbOpenNet.SelectedIndex = -1;
        }

        /// <summary>
        /// Appends to CmbOpenNet the name of every class of the given type under the given feature
        /// dataset; a null ID list returns at once.
        /// </summary>
        public void xsfcls(XClsType type, Int32 FdsID)
        {
            List<Int32> lstID = null;
            lstID = GDB.GetXclses(type, FdsID);
            if (null == lstID)
                return;
            Int32 m1 = lstID.Count;
            for (Int32 i = 0; i < m1; i++)
            {
                String name = GDB.GetXclsName(type, lstID[i]);
                CmbOpenNet.Items.Add(name);
            }
        }

        private void CmbOpenNet_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CmbOpenGDB.Text == "")
                return;
            //打开选中网络类
            netCls = new NetCls(GDB);
            // Opens the chosen class by name; on success a new map holding only this network layer
            // becomes the active map and Restore draws it, otherwise the previous map stays.
            bool blnOpen = netCls.Open(CmbOpenNet.Text, 0);
            if (blnOpen)
            {
                map = new Map();
                NetClsLayer netClsLayer = new NetClsLayer();
                netClsLayer.AttachData(netCls);
                map.Append(netClsLayer);
                netClsLayer.State = LayerState.Visible;
                mapControl.ActiveMap = map;
                mapControl.Restore();
            }

        }

        private void mapControl_MouseDown(object sender, MouseEventArgs Element)
        {
            //点击“选择中心点”按钮使flag置为true然后鼠标点击才生效
            if (flag && Element.Button == MouseButtons.Left)
            {
                double sx = 0;
                double sy = 0;
                int nodeID = 0;
                Dot pos2 = null;
                Dot pos3 = null;
                NetElement e = null;
                e = new NetElement();
                pos3 = new Dot();
                //获取点位置。 
                mapControl.Transformation.WpToLp(Element.X, Element.Y, ref sx, ref sy);
                pos3.X = sx;
                pos3.Y = sy;
                nodeID = netCls.GetNearNode(pos3, 3);
                if (nodeID <= 0)
                {
                    return;
                }
                pos2 = netCls.GetNodePos(nodeID);
                // The dialog runs before the node is stored; cancelling it leaves lstElement,
                // ElemDots and the list view unchanged, which keeps their indexes aligned.
                bool blnSet = SetElemInfo();
                if (!blnSet)
                    return;
                //保存选中的点元素信息
                e.Type = ElemType.NodeElem;
                e.ElemID = nodeID;
                e.Label = nodeID.ToString();
                lstElement.Add(e);
                //在视图中画点
                disp.Begin();
                // Draws the marker at the node's own position, not at the click point, and keeps
                // it in ElemDots so later refreshes draw it again.
                disp.DispPointSymbol(pos2, pntInfo, PSymbolLocType.Center);
                ElemDots.Append(pos2);
                disp.End();
            }

        }

        private void listView1_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Results exist only after an analysis; the bounds check covers rows added since the
            // last run, which have no area or length yet.
            if (this.listView1.SelectedItems.Count < 1 || PolyLengthArray.Count == 0)
                return;
            Int32 iSel = this.listView1.SelectedItems[0].Index;
            if (iSel >= PolyLengthArray.Count || iSel >= PolyAreasArray.Count)
                return;
            this.TxtArea.Text = PolyAreasArray[iSel].ToString();
            this.TxtLen.Text = PolyLengthArray[iSel].ToString();
        }

        public bool SetElemInfo()
        {
            // Pre-fills the dialog with a name built from the marker count (two existing centers
            // give "Add_2") and 300 for capacity, limit and delay; on OK a row is added with the
            // four values, which BtnNetAnlyse later parses back.
            SetCenter formElem = new SetCenter();
            bool bl = false;
            formElem.CenterName = "Add_" + this.ElemDots.Count.ToString();
            formElem.Capacity = 300;
            formElem.Limit = 300;
            formElem.Delay = 300;
            if (formElem.ShowDialog() == DialogResult.OK)
            {
                bl = true;
                ListViewItem item = listView1.Items.Add(formElem.CenterName);
                item.SubItems.Add(formElem.Capacity.ToString());
                item.SubItems.Add(formElem.Limit.ToString());
                item.SubItems.Add(formElem.Delay.ToString());
            }
            return bl;
        }

        //选择网络点事件
        private void BtnSelElem_Click(object sender, EventArgs e)
        {
            // Arms map clicks only once a network class is chosen.
            if (CmbOpenNet.Text != "")
                flag = true;
        }

        //删除单个网络点事件
        private void BtnDelElem_Click(object sender, EventArgs e)
        {
            flag = false;
            if (this.listView1.SelectedItems.Count < 1)
                return;
            Int32 iSel = this.listView1.SelectedItems[0].Index;
            // When the selected row has results, its area and length are subtracted from the
            // totals and the row is removed from every parallel list, keeping the indexes aligned.
            if (listView1.Items.Count > 1 && PolyAreasArray.Count > iSel)
            {
                Double polyArea = PolyAreasArray[iSel];
                Double polyLength = PolyLengthArray[iSel];
                PolyAreasArray.RemoveAt(iSel);
                PolyLengthArray.RemoveAt(iSel);
                TxtAllArea.Text = (double.Parse(TxtAllArea.Text) - polyArea).ToString();
                TxtAllLen.Text = (double.Parse(TxtAllLen.Text) - polyLength).ToString();
                this.listView1.Items.RemoveAt(iSel);
                lstElement.RemoveAt(iSel);
                ElemDots.Remove(iSel);
                Polys.Delete(iSel);
                preDisplay(ElemDots, Polys, disp);
                mapControl.Restore();
            }
            else if (listView1.Items.Count > 1)
            {
                // Without results for that row, only the row, the center and the marker are
                // removed, each one only when present.
                this.listView1.Items.RemoveAt(iSel);
                if (iSel < lstElement.Count)
                    lstElement.RemoveAt(iSel);
                if (iSel < ElemDots.Count)
                    ElemDots.Remove(iSel);
                mapControl.Restore();
            }
            else
            {
                // Deleting the last remaining row resets everything through the clear handler.
                this.BtnClearElem_Click(sender, e);
            }
        }

        //清除节点事件
        private void BtnClearElem_Click(object sender, EventArgs e)
        {
            // Resets all centers, results, totals and polygons; after Restore refreshes the map,
            // the PostRefresh redraw has nothing left to draw.
            flag = false;
            this.listView1.Items.Clear();
            ElemDots.Clear();
            lstElement.Clear();
            PolyAreasArray.Clear();
            PolyLengthArray.Clear();
            TxtAllArea.Text = "0.000";
            TxtAllLen.Text = "0.000";
            TxtArea.Text = "0.000";
            TxtLen.Text = "0.000";
            Polys = new GeoPolygons();
            mapControl.Restore();
        }
        //显示点
        public void DisplayElem(Dot dot, PntInfo pntInfo, Display display)
        {
            display.Begin();
            display.DispPointSymbol(dot, pntInfo, PSymbolLocType.Center);
            display.End();
        }
        //显示区
        public void DisplayPoly(GeoPolygon Poly, Display disp)
        {
            // Every result polygon is drawn with the same fill style.
            RegInfo regInfo = new RegInfo();
            regInfo.FillClr = 6;
            regInfo.Transparency = 80;
            regInfo.FillMode = 0;
            disp.Begin();
            disp.DispPolyGon(Poly, regInfo);
            disp.End();
        }
        //每一次refresh后重新画图
        public void preDisplay(Dots dots, GeoPolygons geoPolys, Display disp)
        {
            // Draws each dot of the given list with the shared marker style, then every polygon
            // held in the form's Polys field.
            if (dots.Count < 0)
                return;
            for (int i = 0; i < dots.Count; i++)
            {
                Dot Targetdot = dots.GetItem(i);
                DisplayElem(Targetdot, this.pntInfo, disp);
            }
            if (null == Polys)
                return;
            for (int i = 0; i < Polys.Count; i++)
            {
                GeoPolygon Poly = Polys[i];
                DisplayPoly(Poly, disp);
            }
        }

        //进行资源分配
        private void BtnNetAnlyse_Click(object sender, EventArgs e)
        {
            if (this.CmbOpenGDB.Text == "" || this.CmbOpenNet.Text == "")
            {
                MessageBox.Show("请选择数据库和网络类");
                return;
            }
            if (listView1.Items.Count < 1)
            {
                MessageBox.Show("请先设置中心点");
                return;
            }
            
            AllocInfo allocInfo = null;
            ResCenterInfo resCenterInfo = null;
            double dblAllArea =0;
            double dblAllLen = 0;
            // Previous results are dropped before the run, so the new results start at index zero
            // and line up with the list view rows.
            PolyAreasArray.Clear();
            PolyLengthArray.Clear();
            Polys = new GeoPolygons();
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                netAnalyse = new NetAnalyse();
                allocInfo = new AllocInfo();
                resCenterInfo = new ResCenterInfo();
                // The allocation direction follows the radio buttons: toward the center (sink) or
                // out from it (source).
                if (RBtnAllocSink.Checked == true)
                {
                    resCenterInfo.AllocType = ResAllocType.AllocSink;
                }
                else if (RBtnAllocSource.Checked == true)
                {
                    resCenterInfo.AllocType = ResAllocType.AllocSource;
                }
                resCenterInfo.NodeID = lstElement[i].ElemID;
                // Capacity, limit and delay are parsed back from the row text that SetElemInfo
                // wrote with ToString.
                resCenterInfo.Capacity = double.Parse(listView1.Items[i].SubItems[1].Text);
                resCenterInfo.Limit = double.Parse(listView1.Items[i].SubItems[2].Text);
                resCenterInfo.Delay = double.Parse(listView1.Items[i].SubItems[3].Text);
                allocInfo.SetCenterInfo(resCenterInfo);
                netAnalyse.Cls = netCls;
                // Each center is analysed separately with its own analyser and allocation info; a
                // center whose analysis fails adds an empty polygon and zero area and length.
                bool isTure = netAnalyse.ResAllocAnalyse(ref allocInfo);
                if (isTure == true)
                {
                    List<ResElemInfo> lstElemInfo = allocInfo.GetElemInfoList();
                    int m2 = lstElemInfo.Count;
                    var dotCenter = netCls.GetNodePos(lstElement[i].ElemID);
                    Dots geoDots = new Dots();
                    for (int k = 0; k < m2; k++)
                    {
                        int id = lstElemInfo[k].ElemID;
                        Dot dot = null;
                        //判断图元属性是边还是点
                        if (lstElemInfo[k].Type == ElemType.EgdeElem)//边的情况
                        {
                            // An edge adds only the first point of its geometry and a node adds
                            // its position; an element with no point is skipped.
                            Dots dts = netCls.GetEdgePos(id);
                            dot = dts.GetItem(0);
                        }
                        else if (lstElemInfo[k].Type == ElemType.NodeElem)//点的情况
                        {
                            dot = netCls.GetNodePos(id);
                        }
                        if (null == dot)
                        {
                            continue;
                        }
                        geoDots.Append(dot);
                    }
                    //构成凸包
                    Melkman ml = new Melkman(geoDots);
                    Dot[] PolyDots = ml.GetMinPolyDots();
                    //构建区对象
                    GeoPolygon GeoPoly = new GeoPolygon();
                    GeoVarLine geoLine = new GeoVarLine();
                    GeoLines geoLs = new GeoLines();
                    for (int j = 0; j < PolyDots.Length; j++)
                    {
                        if (PolyDots[j] != null)
                        {
                            geoLine.Append(PolyDots[j]);
                        }
                    }
                    // The ring becomes the only boundary of the polygon, which is drawn at once
                    // and kept in Polys so it can be drawn again.
                    geoLs.Append(geoLine);
                    GeoPoly.Append(geoLs);
                    DisplayPoly(GeoPoly, this.disp);
                    Polys.Append(GeoPoly);

                    // The ring's length and the polygon's area are stored per center and added to
                    // the running totals; for example, areas 2.5 and 1.5 give a total area of 4.
                    PolyLengthArray.Add(geoLs.CalLength());
                    dblAllLen += PolyLengthArray[PolyLengthArray.Count - 1];
                    
                    PolyAreasArray.Add(GeoPoly.CalArea());
                    dblAllArea += PolyAreasArray[PolyAreasArray.Count - 1];
                    // Disarms map clicks once a center has been analysed successfully, so later
                    // clicks no longer add centers.
                    flag = false;
                }
                else
                {
                    Polys.Append(new GeoPolygon());
                    PolyLengthArray.Add(0);
                    PolyAreasArray.Add(0);
                }
            }
            // The totals include only centers whose analysis succeeded, since failed centers add
            // zero.
            TxtAllArea.Text = dblAllArea.ToString();
            TxtAllLen.Text = dblAllLen.ToString();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
