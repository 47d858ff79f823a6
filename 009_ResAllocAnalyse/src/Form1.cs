/*
 * Runs resource allocation analysis on a network class and draws each centre's service area on a
 * map. The user picks a database and then a network class from two combo boxes, which opens that
 * network in a new map. After the select button is pressed, each left click asks for a centre's
 * name, capacity, limit and delay and snaps to the nearest network node. Rows in listView1,
 * lstElement and ElemDots share one index, and deleting or clearing edits them together. Analysis
 * runs each centre on its own, joins the allocated elements' positions around the centre into a
 * polygon, and stores its area and line length per row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RalteTec.GISControl;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects;
using RalteTec.GeoMap;
using RalteTec.GeoDataBase.Net;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Info; 

namespace ResAllocAnalyse
{
    public class Form1 : Form
    {
        private System.ComponentModel.IContainer components = null;
        private SplitContainer splitContainer1;
        private GroupBox groupBox2;
        private ComboBox CmbOpenNet;
        private ComboBox CmbOpenGDB;
        private Label label2;
        private Label label1;
        private GroupBox groupBox1;
        private Button BtnSelElem;
        private Label label3;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Button BtnClearElem;
        private Button BtnDelElem;
        private GroupBox groupBox3;
        private RadioButton RBtnAllocSink;
        private RadioButton RBtnAllocSource;
        private Button BtnCancel;
        private Button BtnNetAnlyse;
        private GroupBox groupBox4;
        private Label label6;
        private TextBox TxtAllLen;
        private TextBox TxtAllArea;
        private Label label7;
        private TextBox TxtLen;
        private Label label5;
        private Label label4;
        private TextBox TxtArea;

        private RalteTec.GeoDataBase.Server Svr = null;            //数据库服务器对象
        private RalteTec.GeoDataBase.DataBase GDB = null;          //地理数据库对象
        private MapControl mapControl = null;                    //视图控件
        private Maps maps = null;                                //地图集对象
        private Map map = null;                                  //地图对象
        private NetAnalyse netAnalyse = null;                    //资源分配对象
        private NetCls netCls = null;                            //网络数据集对象
        /// <summary>
        /// Centre nodes in click order, one per list row; BtnNetAnlyse_Click reads entry i for row
        /// i, so this list must stay aligned with listView1.
        /// </summary>
        private List<NetElement> lstElement = new List<NetElement>();
        private Dots ElemDots = new Dots();
        /// <summary>
        /// Positions of the current centre's allocated elements, reused for each centre; SortPoly
        /// and SortQuadary reorder it in place.
        /// </summary>
        private Dot[] SelDots = null;
        /// <summary>
        /// After an analysis this holds one polygon per list row, including an empty one for a
        /// centre whose analysis failed, so index i always matches row i.
        /// </summary>
        private GeoPolygons Polys = null;            //多边形对象
        private double[] PolyAreasArray = null;       //资源分配区域面积数组
        private double[] PolyLengthArray = null;      //资源分配区域距离数组
        /// <summary>
        /// Per-quadrant counters, indexed 0 to 3 as set in SortPoly. They are incremented there and
        /// cleared before each centre's dots are sorted.
        /// </summary>
        int[] quadrantArray = new int[4];
        /// <summary>
        /// Enables picking centres with the mouse; BtnSelElem sets it once a network class is
        /// chosen, and a successful centre in the analysis clears it.
        /// </summary>
        bool flag = false;

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            Svr = new RalteTec.GeoDataBase.Server();
            //连接数据服务器
            List<int> Ids = null;
            Svr.Connect("RalteTecLocal", "", "");         
            // Database IDs from the connected server; only their names go into the combo box, and
            // the name is what is later passed to OpenGDB.
            Ids = Svr.GDBIDs;

            int nCount = Ids.Count;
            for(int i=0; i<nCount; i++)
            {
                int Id = Ids[i];
                string name = Svr.GetDBName(Id); 
                CmbOpenGDB.Items.Add(name);
            }
             // The map control is built here rather than in InitializeComponent and fills the
             // right-hand panel.
             mapControl = new MapControl();
            mapControl.Dock = DockStyle.Fill;
            mapControl.BackColor = System.Drawing.Color.White; 
            splitContainer1.Panel2.Controls.Add(mapControl);
            mapControl.Display.FixedPntPenWidth = true;
            mapControl.MouseWheelZoom = true;
            mapControl.MouseDown += mapControl_MouseDown; 
            mapControl.PostRefresh += mapControl_PostRefresh; 
        }

        /// <summary>
        /// Runs after each map refresh and draws the stored centres and polygons on top, so they
        /// show again after Restore or zooming.
        /// </summary>
        private void mapControl_PostRefresh(object sender, EventArgs e)
        {
            Display disp = mapControl.Display;
            disp.FixedPntPenWidth = true;
            disp.FixedPntSize = true;
            preDisplay(ElemDots, Polys, disp);
        }

        //网络数据打开
        private void CmbOpenGDB_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<int> searchList = null;
            if (CmbOpenGDB.Text == null)
                return;
            CmbOpenNet.Items.Clear();    //清空网络数据集列表
            GDB = Svr.OpenGDB(CmbOpenGDB.Text);  //打开数据库

            // Network classes can sit inside feature datasets, so each dataset is searched, and
            // then the classes under ID 0 are listed as well.
            searchList = GDB.GetXclses(XClsType.Fds, 0);
            if (searchList != null)
            {
                for (int i = 0, nXfdsCount = searchList.Count; i < nXfdsCount; i++)//遍历要素数据集列出网络类
                {
                   xsfcls(XClsType.GNet, searchList[i]);
                }
            }
            xsfcls(XClsType.GNet, 0);
            // Clears the network selection so that choosing any entry in the refilled list raises
            // SelectedIndexChanged and opens it.
            CmbOpenNet.Text = "";
            CmbOpenNet.SelectedIndex = -1;
        }

        //列出数据集中的网络类
        public void xsfcls(XClsType type, int FdsID)
        {
            List<int> searchList = null;
            searchList = GDB.GetXclses(type, FdsID);
            if (searchList == null)
                return;
            for (int i = 0, XclsCount = searchList.Count; i < XclsCount; i++)
            {
                string name = GDB.GetXclsName(type, searchList[i]);
                CmbOpenNet.Items.Add(name);
            }
        }

        private void CmbOpenNet_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CmbOpenGDB.Text == "")
                return;
            // Each selection creates a new NetCls and a new Map holding one visible network layer;
            // the previous map is replaced as the active map.
            netCls = new NetCls(GDB);
            bool flag = netCls.Open(CmbOpenNet.Text, 0);
            if (flag)
            {
                map = new Map();
                NetClsLayer netLayer = new NetClsLayer();
                netLayer.AttachData(netCls);
                map.Append(netLayer);
                netLayer.State = LayerState.Visible;
                mapControl.ActiveMap = map;
                mapControl.Restore(); 
            }
        }
        
        /// <summary>
        /// Only a left click after BtnSelElem has set flag adds a centre. The dialog runs first,
        /// then the click is converted to map coordinates and snapped to a node.
        /// </summary>
        private void mapControl_MouseDown(object sender, MouseEventArgs Element)
        {
            if (flag && Element.Button == MouseButtons.Left)
            {
                double tx=0.0, ty=0.0;
                int NodeID = 0;
                Dot CtrDot = null, NodeDot = null;
                PntInfo pntInfo = null;
                NetElement netElem = null;
                Display disp = null;
                Transformation transfor = null;
                netElem = new NetElement();
                NodeDot = new Dot();
                pntInfo = new PntInfo();
                int[] OutClr = new int[3] {6, 0, 0};
                float[] PenWidth = new float[3] { 0.0001f, 0.0001f, 0.0001f };

                // A cancelled dialog adds no row, so nothing else is recorded for this click.
                bool falg = SetElemInfo();
                if (!falg)
                    return;

                pntInfo.LibID = 49;
                pntInfo.SymID = 34;
                pntInfo.Width = 0.3f;
                pntInfo.Height = 0.3f;
                pntInfo.OutClr = OutClr;
                pntInfo.OutPenW = PenWidth;
                pntInfo.Angle = 0;
                disp = mapControl.Display;
                transfor = mapControl.Transformation;
                mapControl.Transformation.WpToLp(Element.X, Element.Y, ref tx, ref ty);
                NodeDot.X = tx;
                NodeDot.Y = ty;
                // Looks for a node within 0.001 of the click, measured in the same logical
                // coordinates as NodeDot.
                NodeID = netCls.GetNearNode(NodeDot, 0.001); //获得鼠标位置最近的结点
                if (NodeID < 0)
                {
                    // SetElemInfo has already added a row for this click; removing it keeps the
                    // rows aligned with lstElement and ElemDots when no node is found.
                    listView1.Items.RemoveAt(listView1.Items.Count - 1);
                    return;
                }
                CtrDot = netCls.GetNodePos(NodeID);
                netElem.Type = ElemType.NodeElem;
                netElem.ElemID = NodeID;
                netElem.Label = NodeID.ToString();
                lstElement.Add(netElem);
                disp.Begin();
                disp.FixedPntPenWidth = true;
                disp.FixedPntSize = true;
                // Draws the same symbol as DisplayElem, except with a thinner outline pen.
                disp.DispPointSymbol(CtrDot, pntInfo, PSymbolLocType.Center);
                ElemDots.Append(CtrDot);
                disp.End();
            }       
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count < 1)
                return;
            int index = listView1.SelectedItems[0].Index;
            // Before any analysis the arrays are null, and rows added after an analysis lie past
            // their end; both cases leave the text boxes unchanged.
            if (PolyAreasArray == null || PolyLengthArray == null || index >= PolyAreasArray.Length)
                return;
            TxtArea.Text = PolyAreasArray[index].ToString();
            TxtLen.Text = PolyLengthArray[index].ToString();
        }
     
        /// <summary>
        /// Returns true only when the dialog is confirmed, and only then appends a row with the
        /// name and the three numbers as subitems 1 to 3, which BtnNetAnlyse_Click parses back.
        /// </summary>
        public bool SetElemInfo()
        {
            ListViewItem lvi = null;
            bool flag = false;
            SetCenter frmCtr = new SetCenter();
            // The default name numbers the centres by count: with two centres already stored, the
            // proposed name is Add_2.
            frmCtr.CenterName = "Add_" + ElemDots.Count.ToString();
            frmCtr.Capacity = 300;
            frmCtr.Limit = 300;
            frmCtr.Delay = 300;
            if(frmCtr.ShowDialog() == DialogResult.OK)
            {
                flag = true;
                lvi = listView1.Items.Add(frmCtr.CenterName);
                lvi.SubItems.Add(frmCtr.Capacity.ToString());
                lvi.SubItems.Add(frmCtr.Limit.ToString());
                lvi.SubItems.Add(frmCtr.Delay.ToString());
            }
            return flag;
        }

        private void BtnSelElem_Click(object sender, EventArgs e)
        {
            if (CmbOpenNet.Text != "")
                flag = true;
        }

        private void BtnDelElem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count < 1)
                return;
            // The same index is removed from every parallel collection, so later rows move up
            // together.
            int index = listView1.SelectedItems[0].Index;
            listView1.Items.RemoveAt(index);
            lstElement.RemoveAt(index);
            ElemDots.Remove(index);
            if (Polys != null && index < Polys.Count)
                Polys.Delete(index);
            if (PolyAreasArray != null && PolyLengthArray != null && index < PolyAreasArray.Length)
            {
                // The index-aware Where drops one entry: [5, 7, 9] with index 1 becomes [5, 9].
                PolyAreasArray = PolyAreasArray.Where((v, k) => k != index).ToArray();
                PolyLengthArray = PolyLengthArray.Where((v, k) => k != index).ToArray();
            }
            Display disp = mapControl.Display;
            preDisplay(ElemDots, Polys, disp);
            mapControl.Restore();
        }

        private void BtnClearElem_Click(object sender, EventArgs e)
        {
            // Polys is set to null, but the area and length arrays are left as they are;
            // listView1_SelectedIndexChanged will not show them while there are no rows.
            listView1.Items.Clear();
            ElemDots.Clear();
            lstElement.Clear();
            Polys = null;
            Display disp = mapControl.Display;
            preDisplay(ElemDots, Polys, disp);
            mapControl.Restore();
        }

        public void DisplayElem(RalteTec.GeoObjects.Geometry.Dot dot, Display display)
        {
            PntInfo pinfo = null;
            pinfo = new PntInfo();
            int[] ColorValue = new int[3] { 6, 0, 0 };
            float[] PenValue = new float[3] { 0.001f, 0.001f, 0.001f };
            pinfo.LibID = 49;
            pinfo.SymID = 34;
            pinfo.Width = 0.3f;
            pinfo.Height = 0.3f;
            pinfo.OutClr = ColorValue;
            pinfo.OutPenW = PenValue;
            pinfo.Angle = 0;
            display.Begin();
            display.DispPointSymbol(dot, pinfo, PSymbolLocType.Center);
            display.End();
        }

        public void DisplayPoly(GeoPolygon Poly, Display disp)
        {
            RegInfo reginfo = new RegInfo();
            reginfo.FillClr = 6;
            reginfo.Transparency = 60;
            reginfo.FillMode = 0;
            disp.Begin();
            disp.DispPolyGon(Poly,reginfo);
            disp.End();
        }

        /// <summary>
        /// Draws every dot in the ElemDots field and then, if an analysis has run, every polygon in
        /// the Polys field.
        /// </summary>
        public void preDisplay(Dots dots, GeoPolygons geoPolys, Display disp)
        {
            if (ElemDots.Count < 0)
                return;
            for (int i = 0; i < ElemDots.Count; i++)
            {
                Dot dot = ElemDots.GetItem(i);
                DisplayElem(dot, disp);
            }

            if (Polys == null)
                return;
            for (int i = 0; i < Polys.Count; i++)
            {
                GeoPolygon geoPoly = Polys[i];
                DisplayPoly(geoPoly, disp);
            }
        }

        private void BtnNetAnlyse_Click(object sender, EventArgs e)
        {
            if (listView1.Items.Count < 0)
                return;
            AllocInfo allocInfo = null;
            ResCenterInfo ResCtr = null;
            Polys = new GeoPolygons();
            // One slot per row; a centre whose analysis fails keeps 0 in both arrays.
            PolyAreasArray = new double[listView1.Items.Count];
            PolyLengthArray = new double[listView1.Items.Count];
            double AllipseArea = 0, allipseLen = 0;
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                netAnalyse = new NetAnalyse();
                allocInfo = new AllocInfo();
                ResCtr = new ResCenterInfo();
                if (RBtnAllocSink.Checked)  //目的到中心
                    ResCtr.AllocType = ResAllocType.AllocSink;
                else if (RBtnAllocSource.Checked) //中心到目的
                    ResCtr.AllocType = ResAllocType.AllocSource;
                ResCtr.NodeID = lstElement[i].ElemID;
                // double.Parse throws a FormatException if a subitem's text is not a number.
                ResCtr.Capacity = double.Parse(listView1.Items[i].SubItems[1].Text);
                ResCtr.Limit = double.Parse(listView1.Items[i].SubItems[2].Text);
                ResCtr.Delay = double.Parse(listView1.Items[i].SubItems[3].Text);
                allocInfo.SetCenterInfo(ResCtr);
                netAnalyse.Cls = netCls;
                // This local flag is separate from the field this.flag, which is cleared further
                // down.
                bool flag = netAnalyse.ResAllocAnalyse(ref allocInfo);
                if (flag)
                {
                    List<ResElemInfo> dataList = allocInfo.GetElemInfoList();
                    int count = dataList.Count;      //所有分配范围内的点要素和线要素的个数
                    Dot ctrDot= netCls.GetNodePos(lstElement[i].ElemID);
                    SelDots = new Dot[count];
                    double[] angleArray = new double[count];
                    for (int j = 0; j < count; j++)
                    {
                        int elemId = dataList[j].ElemID;
                        Dot desDot = null;

                        // An edge is represented by the first point of its position list.
                        if (dataList[j].Type == ElemType.EgdeElem)
                        {
                            Dots dots = netCls.GetEdgePos(elemId);
                            desDot = dots.GetItem(0);
                        }
                        else if (dataList[j].Type == ElemType.NodeElem)
                        {
                            desDot = netCls.GetNodePos(elemId);
                        }
                        // A skipped element leaves a null in SelDots and an angle of 0, so it is
                        // still sorted and is passed to SortPoly.
                        if (desDot == null)
                            continue;
                        SelDots[j] = desDot;
                        // Straight-line distance from the centre, not network distance. angleArray
                        // holds the angle of each point around the centre, so sorting it orders
                        // points around the centre.
                        double Len = (desDot.Y - ctrDot.Y) * (desDot.Y - ctrDot.Y) + (desDot.X - ctrDot.X) * (desDot.X - ctrDot.X);
                        Len = Math.Sqrt(Len);
                        double dAngle = Math.Atan2(desDot.Y - ctrDot.Y, desDot.X - ctrDot.X);
                        angleArray[j] = dAngle;
                    }

                    // An exchange sort that puts the angles in ascending order, from -π to π. Each
                    // swap also swaps SelDots so every position keeps its own angle.
                    for (int j = 0; j < count; j++)
                    {                        
                        for (int k = j + 1; k < count; k++)
                        {
                            if (angleArray[j] > angleArray[k])
                            {
                                double dAngle = angleArray[j];
                                angleArray[j] = angleArray[k];
                                angleArray[k] = dAngle;
                                Dot SelDot = SelDots[j];
                                SelDots[j] = SelDots[k];
                                SelDots[k] = SelDot;
                            }
                        }
                    }

                    Array.Clear(quadrantArray, 0, quadrantArray.Length);
                    // Regroups the angle-sorted dots by quadrant in the order 0, 1, 2, 3 while
                    // keeping the angle order within each group. Ascending Atan2 order visits
                    // quadrants 2, 3, 0, 1, so the result runs counter-clockwise from the positive
                    // X axis.
                    for (int j = 0; j < count; j++)
                    {
                        SortPoly(ctrDot, SelDots[j]);
                    }

                    // The ordered non-null positions become one line, whose length is stored as
                    // the service distance, and that line forms the polygon whose area is stored.
                    GeoPolygon polygon = new GeoPolygon();
                    GeoVarLine geoline = new GeoVarLine();
                    GeoLines Rlines = new GeoLines();
                    for (int j = 0; j < count; j++)
                    {
                        if (SelDots[j] != null)
                        {
                            geoline.Append(SelDots[j]);
                        }
                    }
                    Rlines.Append(geoline);
                    PolyLengthArray[i] = Rlines.CalLength();
                    allipseLen += PolyLengthArray[i];
                    polygon.Append(Rlines);
                    PolyAreasArray[i] = polygon.CalArea();
                    AllipseArea += PolyAreasArray[i];
                    Display disp = mapControl.Display;
                    disp.FixedPntPenWidth = true;
                    disp.FixedPntSize = true;
                    DisplayPoly(polygon, disp);
                    Polys.Append(polygon);
                    // The totals are running sums over the centres processed so far, and they are
                    // rewritten after each successful centre.
                    TxtAllArea.Text = AllipseArea.ToString();
                    TxtAllLen.Text = allipseLen.ToString();
                    this.flag = false;
                    continue;
                }
                else
                    Polys.Append(new GeoPolygon());
            }
        }

        /// <summary>
        /// Assigns desDot to quadrant 0 to 3 counter-clockwise from the upper right. A point with X
        /// or Y equal to the centre's keeps the default 0.
        /// </summary>
        public void SortPoly(Dot ctrDot,Dot desDot)
        {
            int endex = 0;
            if (desDot.X > ctrDot.X && desDot.Y > ctrDot.Y) endex = 0;
            else if (desDot.X < ctrDot.X && desDot.Y > ctrDot.Y) endex = 1;
            else if (desDot.X < ctrDot.X && desDot.Y < ctrDot.Y) endex = 2;
            else if (desDot.X > ctrDot.X && desDot.Y < ctrDot.Y) endex = 3;
            // The count is raised before SortQuadary, so its sums already include this dot.
            quadrantArray[endex]++;
            SortQuadary(endex, desDot);
        }

        /// <summary>
        /// Moves the dot being processed, currently at SelDots[end-1], to the end of its quadrant's
        /// group in the already grouped prefix. For example, with [A in quadrant 2] and then B in
        /// quadrant 0, pos is 1 and end is 2, so B goes to slot 0, A shifts to slot 1, and the
        /// displaced copy of B is dropped.
        /// </summary>
        public void SortQuadary(int index,Dot dot)
        {
            int pos = 0, end = 0;
            for (int q = 0; q < quadrantArray.Length; q++)
            {
                // pos includes this quadrant's own count, so pos-1 is the last slot of its group,
                // and end is the number of dots handled so far.
                if (q <= index) pos += quadrantArray[q];
                end += quadrantArray[q];
            }
            for (int i = pos - 1; i < end; i++)
             {
                    Dot temp = SelDots[i];
                    SelDots[i] = dot;
                    dot = temp;
             }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the left-panel layout and wires Load, the analysis, delete, clear and select
        /// buttons, the list selection and both combo boxes. The from-centre option starts out
        /// checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnNetAnlyse = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.TxtAllLen = new System.Windows.Forms.TextBox();
            this.TxtAllArea = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.RBtnAllocSink = new System.Windows.Forms.RadioButton();
            this.RBtnAllocSource = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TxtLen = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.TxtArea = new System.Windows.Forms.TextBox();
            this.BtnClearElem = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.BtnDelElem = new System.Windows.Forms.Button();
            this.BtnSelElem = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.CmbOpenNet = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CmbOpenGDB = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.groupBox3);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer1.Size = new System.Drawing.Size(765, 517);
            this.splitContainer1.SplitterDistance = 282;
            this.splitContainer1.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.BtnCancel);
            this.groupBox3.Controls.Add(this.BtnNetAnlyse);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.RBtnAllocSink);
            this.groupBox3.Controls.Add(this.RBtnAllocSource);
            this.groupBox3.Location = new System.Drawing.Point(6, 355);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(273, 159);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "分析参数";
            // 
            // BtnCancel
            // 
            this.BtnCancel.Location = new System.Drawing.Point(153, 128);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(76, 24);
            this.BtnCancel.TabIndex = 2;
            this.BtnCancel.Text = "取消";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // BtnNetAnlyse
            // 
            this.BtnNetAnlyse.Location = new System.Drawing.Point(11, 128);
            this.BtnNetAnlyse.Name = "BtnNetAnlyse";
            this.BtnNetAnlyse.Size = new System.Drawing.Size(76, 24);
            this.BtnNetAnlyse.TabIndex = 2;
            this.BtnNetAnlyse.Text = "执行分析";
            this.BtnNetAnlyse.UseVisualStyleBackColor = true;
            this.BtnNetAnlyse.Click += new System.EventHandler(this.BtnNetAnlyse_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.TxtAllLen);
            this.groupBox4.Controls.Add(this.TxtAllArea);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Location = new System.Drawing.Point(11, 47);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(261, 75);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(22, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "服务总面积:";
            // 
            // TxtAllLen
            // 
            this.TxtAllLen.Location = new System.Drawing.Point(101, 48);
            this.TxtAllLen.Name = "TxtAllLen";
            this.TxtAllLen.ReadOnly = true;
            this.TxtAllLen.Size = new System.Drawing.Size(88, 21);
            this.TxtAllLen.TabIndex = 1;
            this.TxtAllLen.Text = "0.0000";
            // 
            // TxtAllArea
            // 
            this.TxtAllArea.Location = new System.Drawing.Point(101, 14);
            this.TxtAllArea.Name = "TxtAllArea";
            this.TxtAllArea.ReadOnly = true;
            this.TxtAllArea.Size = new System.Drawing.Size(88, 21);
            this.TxtAllArea.TabIndex = 1;
            this.TxtAllArea.Text = "0.0000";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(22, 51);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "服务总距离:";
            // 
            // RBtnAllocSink
            // 
            this.RBtnAllocSink.AutoSize = true;
            this.RBtnAllocSink.Location = new System.Drawing.Point(107, 25);
            this.RBtnAllocSink.Name = "RBtnAllocSink";
            this.RBtnAllocSink.Size = new System.Drawing.Size(59, 16);
            this.RBtnAllocSink.TabIndex = 0;
            this.RBtnAllocSink.Text = "到中心";
            this.RBtnAllocSink.UseVisualStyleBackColor = true;
            // 
            // RBtnAllocSource
            // 
            this.RBtnAllocSource.AutoSize = true;
            this.RBtnAllocSource.Checked = true;
            this.RBtnAllocSource.Location = new System.Drawing.Point(15, 25);
            this.RBtnAllocSource.Name = "RBtnAllocSource";
            this.RBtnAllocSource.Size = new System.Drawing.Size(59, 16);
            this.RBtnAllocSource.TabIndex = 0;
            this.RBtnAllocSource.TabStop = true;
            this.RBtnAllocSource.Text = "从中心";
            this.RBtnAllocSource.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.TxtLen);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.TxtArea);
            this.groupBox1.Controls.Add(this.BtnClearElem);
            this.groupBox1.Controls.Add(this.listView1);
            this.groupBox1.Controls.Add(this.BtnDelElem);
            this.groupBox1.Controls.Add(this.BtnSelElem);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(3, 86);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(276, 263);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "设置中心点信息";
            // 
            // TxtLen
            // 
            this.TxtLen.Location = new System.Drawing.Point(71, 70);
            this.TxtLen.Name = "TxtLen";
            this.TxtLen.ReadOnly = true;
            this.TxtLen.Size = new System.Drawing.Size(161, 21);
            this.TxtLen.TabIndex = 14;
            this.TxtLen.Text = "0.0000";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 75);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 13;
            this.label5.Text = "服务距离:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "服务面积:";
            // 
            // TxtArea
            // 
            this.TxtArea.Location = new System.Drawing.Point(71, 45);
            this.TxtArea.Name = "TxtArea";
            this.TxtArea.ReadOnly = true;
            this.TxtArea.Size = new System.Drawing.Size(161, 21);
            this.TxtArea.TabIndex = 12;
            this.TxtArea.Text = "0.0000";
            // 
            // BtnClearElem
            // 
            this.BtnClearElem.Location = new System.Drawing.Point(108, 231);
            this.BtnClearElem.Name = "BtnClearElem";
            this.BtnClearElem.Size = new System.Drawing.Size(79, 26);
            this.BtnClearElem.TabIndex = 10;
            this.BtnClearElem.Text = "清空中心点";
            this.BtnClearElem.UseVisualStyleBackColor = true;
            this.BtnClearElem.Click += new System.EventHandler(this.BtnClearElem_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(6, 97);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(261, 128);
            this.listView1.TabIndex = 3;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "中心名称";
            this.columnHeader1.Width = 72;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "容量";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader2.Width = 53;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "限度";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader3.Width = 56;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "延迟";
            this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader4.Width = 61;
            // 
            // BtnDelElem
            // 
            this.BtnDelElem.Location = new System.Drawing.Point(6, 231);
            this.BtnDelElem.Name = "BtnDelElem";
            this.BtnDelElem.Size = new System.Drawing.Size(84, 26);
            this.BtnDelElem.TabIndex = 9;
            this.BtnDelElem.Text = "删除中心点";
            this.BtnDelElem.UseVisualStyleBackColor = true;
            this.BtnDelElem.Click += new System.EventHandler(this.BtnDelElem_Click);
            // 
            // BtnSelElem
            // 
            this.BtnSelElem.Location = new System.Drawing.Point(153, 14);
            this.BtnSelElem.Name = "BtnSelElem";
            this.BtnSelElem.Size = new System.Drawing.Size(79, 25);
            this.BtnSelElem.TabIndex = 1;
            this.BtnSelElem.Text = "选择中心点";
            this.BtnSelElem.UseVisualStyleBackColor = true;
            this.BtnSelElem.Click += new System.EventHandler(this.BtnSelElem_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(143, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "在视图中点击选择中心点:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.CmbOpenNet);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.CmbOpenGDB);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(275, 77);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "打开网络类图层";
            // 
            // CmbOpenNet
            // 
            this.CmbOpenNet.FormattingEnabled = true;
            this.CmbOpenNet.Location = new System.Drawing.Point(95, 49);
            this.CmbOpenNet.Name = "CmbOpenNet";
            this.CmbOpenNet.Size = new System.Drawing.Size(137, 20);
            this.CmbOpenNet.TabIndex = 2;
            this.CmbOpenNet.SelectedIndexChanged += new System.EventHandler(this.CmbOpenNet_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "选择数据库";
            // 
            // CmbOpenGDB
            // 
            this.CmbOpenGDB.FormattingEnabled = true;
            this.CmbOpenGDB.Location = new System.Drawing.Point(95, 16);
            this.CmbOpenGDB.Name = "CmbOpenGDB";
            this.CmbOpenGDB.Size = new System.Drawing.Size(137, 20);
            this.CmbOpenGDB.TabIndex = 2;
            this.CmbOpenGDB.SelectedIndexChanged += new System.EventHandler(this.CmbOpenGDB_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "选择网络类";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(765, 517);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Form1";
            this.Text = "资源分配";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
