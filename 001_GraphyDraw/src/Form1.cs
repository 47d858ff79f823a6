/*
 * Hosts a map control, created when the form loads, and draws shapes on it through its Display
 * object. The basic-draw buttons each build one shape from fixed coordinates and draw it. The
 * interactive buttons set flag (1 point, 2 polyline, 3 polygon) and attach the mouse handlers.
 * MouseDown stores vertices in the shared line and moves the anchor StartDot. MouseMove draws a
 * rubber-band segment from StartDot to the cursor in XOR mode, redrawing the previous segment
 * first to erase it. A right click finishes the shape: ChangeLineColor redraws the polyline, or
 * DisplayPoly fills the polygon, and each then replaces line with an empty one.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using RalteTec.GISControl;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoMap;
using RalteTec.GeoObjects.Info;

namespace GraphyDraw
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 声明图形控件
        /// </summary>
        private MapControl mapControl1 = null;

        /// <summary>
        /// 声明当前 Display 类对象变量
        /// </summary>
        private Display disp = null;

        /// <summary>
        /// 声明当前地图的变换对象
        /// </summary>
        private RalteTec.GeoMap.Transformation trans = null;

        /// <summary>
        /// 判断点或线
        /// </summary>
        private int flag = 0;

        /// <summary>
        /// 声明折线对象
        /// </summary>
        private GeoVarLine line = null;

        /// <summary>
        /// 声明折线显示信息
        /// </summary>
        private LinInfo info = null;

        /// <summary>
        /// 判断是否可以绘制折线 
        /// </summary>
        private bool isDispLine = false;

        /// <summary>
        /// 判断是否可以绘制多边形
        /// </summary>
        private bool isDispPoly = false;

        /// <summary>
        /// 控制第一个点的绘制
        /// </summary>
        private bool isFirstClick = false;

        /// <summary>
        /// 保存绘制多边形第一个点
        /// </summary>
        private Dot PolyFirstDot = null;

        /// <summary>
        /// 用于交互绘制前一个顶点
        /// </summary>
        private Dot StartDot = null;

        /// <summary>
        /// 用于交互绘制光标下的顶点
        /// </summary>
        private Dot MoveDot = null;
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化地图控件
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // The control is built at load time rather than in the designer, and it fills Panel2
            // of the split container, to the right of the buttons.
            mapControl1 = new MapControl();
            mapControl1.Dock = DockStyle.Fill;
            mapControl1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel2.Controls.Add(mapControl1);
            // Init must stay after the control is created, because it reads mapControl1.Display
            // into disp, and every drawing method here uses disp.
            Init(); // 初始化一些对象数据
        }

        /// <summary>
        /// 绘制子图
        /// </summary>
        private void btnDispPoint_Click(object sender, EventArgs e)
        {
            Dot dot = null;
            PntInfo pntInfo = null;
            dot = new Dot(100, 100);
            pntInfo = new PntInfo();
            pntInfo.SymID = 34;
            pntInfo.Height = 30;
            pntInfo.Width = 30;
            // Each drawing call in this form sits between disp.Begin() and disp.End().
            disp.Begin();
            disp.DrawPoint(dot, pntInfo, 0);
            disp.End();
        }

        /// <summary>
        /// 绘制注记
        /// </summary>
        private void btnDispAnn_Click(object sender, EventArgs e)
        {
            Dot dot = null;
            TextAnnInfo textInfo = null;    //注记显示信息
            dot = new Dot();
            textInfo = new TextAnnInfo();
            dot.X = 100;
            dot.Y = 100;
            textInfo.Color = 6;
            textInfo.Height = 20;
            textInfo.Width = 20;// 设置注记显示信息
            disp.Begin();
            disp.DrawText(dot, "星图科技公司", textInfo);// 利用 disp 显示地面注记
            disp.End();
        }

        /// <summary>
        /// 绘制矢量线
        /// </summary>
        private void btnDispVarLine_Click(object sender, EventArgs e)
        {
            Dot dotStart = null;  //起始点
            Dot dotMidle = null;  // 中间点
            Dot dotEnd = null;  //终点
            GeoVarLine varLine = null;   //折线
            // The three vertices give two segments. They are drawn with the shared info, whose
            // styles come from Init, or from btnDrawVarLine_Click if that ran.
            dotStart = new Dot(50, 50); // 实例化顶点对象
            dotMidle = new Dot(200, 200);
            dotEnd = new Dot(350, 100);
            varLine = new GeoVarLine(); // 实例化矢量线对象
            varLine.Append(dotStart); // 向折线中追加顶点
            varLine.Append(dotMidle);
            varLine.Append(dotEnd);
            disp.Begin();
            disp.DrawLine(varLine, info, 0);// 显示矢量线
            disp.End();
        }

        /// <summary>
        /// 绘制矩形
        /// </summary>
        private void btnDispRect_Click(object sender, EventArgs e)
        {
            Rect rect = null; // 实例点矩形对象
            // The text boxes must hold numbers, since Convert throws FormatException on other
            // text. The values are read on every click, so edits apply to the next shape.
            double pWidth = Convert.ToDouble(txtPenWidth.Text);
            int pColor = Convert.ToInt32(txtPenColor.Text);
            rect = new Rect(50, 50, 300, 300);
            disp.Begin();
            // The pen is set before Rect, so the outline takes the width and colour from the text
            // boxes.
            disp.SetPen(pWidth, pColor);  // 设置笔宽 
            disp.Rect(rect);// 显示矩形
            disp.End();
        }

        /// <summary>
        /// 绘制多边形
        /// </summary>
        private void btnDispPolygon_Click(object sender, EventArgs e)
        {
            Dot dotStart = null;  //起始点
            Dot dotMidle = null;  // 中间点
            Dot dotEnd = null;  //终点
            GeoPolygon poly = null; // 多边形对象
            GeoLines lines = null;  // 面状对象
            GeoVarLine varLine = null;  //折线
            RegInfo regInfo = null; // 区块显示信息
            dotStart = new Dot();
            dotMidle = new Dot();
            dotEnd = new Dot();
            varLine = new GeoVarLine();
            lines = new GeoLines();
            poly = new GeoPolygon();
            dotStart.X = 50;
            dotStart.Y = 50;
            dotMidle.X = 200;
            dotMidle.Y = 50;
            dotEnd.X = 150;
            dotEnd.Y = 150;
            // The vertices run (50,50) → (200,50) → (150,150), and then back to (50,50) when
            // dotStart is appended again, which gives a closed triangle.
            varLine.Append(dotStart); // 追加顶点
            varLine.Append(dotMidle);
            varLine.Append(dotEnd);
            varLine.Append(dotStart);  // 保证多边形闭合
            // The ring is nested as a GeoVarLine inside GeoLines inside GeoPolygon. DisplayPoly
            // builds the same nesting for interactive polygons.
            lines.Append(varLine);
            poly.Append(lines);
            regInfo = new RegInfo();
            regInfo.FillClr = 17;
            regInfo.PatHeight = 50;
            regInfo.PatWidth = 50;
            regInfo.PatID = 10;  // 设置填充图案
            regInfo.PatClr = 3;
            regInfo.FillMode = 0;
            disp.Begin();
            disp.DrawReg(poly, regInfo, 0); // 显示多边形
            disp.End();
        }

        /// <summary>
        /// 绘制贝塞尔曲线
        /// </summary>
        private void btnDispBezier_Click(object sender, EventArgs e)
        {
            double pWidth = Convert.ToDouble(txtPenWidth.Text);
            int pColor = Convert.ToInt32(txtPenColor.Text);
            GeoBezier bzr = null; // 声明贝塞尔曲线对象
            Dot dot1 = null;  // 控制点 1
            Dot dot2 = null;  // 控制点 2
            Dot dot3 = null;  // 控制点 3
            Dot dot4 = null;  // 控制点 4
            dot1 = new Dot();
            dot1.X = 100;
            dot1.Y = 100;
            dot2 = new Dot();
            dot2.X = 150;
            dot2.Y = 200;
            dot3 = new Dot();
            dot3.X = 250;
            dot3.Y = 300;
            dot4 = new Dot();
            dot4.X = 200;
            dot4.Y = 200;
            bzr = new GeoBezier();
            // The four dots are passed in order dot1 to dot4. They give the start, two control
            // points and the end of the curve.
            bzr.Set(dot1, dot2, dot3, dot4); //用 4 个控制点设点控制曲线
            disp.Begin();
            disp.SetPen(pWidth, pColor);  //设置笔宽和笔色
            disp.Bezier(bzr, 5); // 绘制贝塞尔曲线
            disp.End();
        }

        /// <summary>
        /// 绘制弧段
        /// </summary>
        private void btnDispArc_Click(object sender, EventArgs e)
        {
            double pWidth = Convert.ToDouble(txtPenWidth.Text);
            int pColor = Convert.ToInt32(txtPenColor.Text);
            GeoArc arc = new GeoArc(); // 声明弧段对象
            arc.Set(new Dot(100, 100), 130, 45, 90);
            arc.DisperseToDots(2);
            disp.Begin();
            disp.SetPen(pWidth, pColor);  // 设置笔宽和笔色
            disp.MoveTo(new Dot(100, 100));
            disp.Arc(arc); // 显示弧段
            disp.End();
        }

        /// <summary>
        /// 绘制圆形
        /// </summary>
        private void btnDispCircle_Click(object sender, EventArgs e)
        {
            double pWidth = Convert.ToDouble(txtPenWidth.Text);
            int pColor = Convert.ToInt32(txtPenColor.Text);
            double pRadius = 100;       //半径             
            disp.Begin();
            disp.SetPen(pWidth, pColor);  // 设置笔宽和笔色
            // Circle takes only a radius, so this MoveTo supplies the position it is drawn at.
            disp.MoveTo(new Dot(200, 200));
            disp.Circle(pRadius); // 显示圆
            disp.End();
        }

        /// <summary>
        /// 在图形模式绘制点
        /// </summary>
        private void btnDrawPoint_Click(object sender, EventArgs e)
        {
            // Removing the handler before adding it keeps it attached once, however often the
            // button is clicked, because -= with a handler that is not attached does nothing.
            // MouseMove may remain attached from an earlier mode, but with flag 1 it draws
            // nothing.
            mapControl1.MouseDown -= new MouseEventHandler(this.mapControl1_MouseDown);
            mapControl1.MouseDown += new MouseEventHandler(this.mapControl1_MouseDown);
            flag = 1;
        }

        /// <summary>
        /// 在图形模式中交互绘制折线
        /// </summary>
        private void btnDrawVarLine_Click(object sender, EventArgs e)
        {
            // 给图形控件加载鼠标事件
            mapControl1.MouseDown -= new MouseEventHandler(this.mapControl1_MouseDown);
            mapControl1.MouseMove -= new MouseEventHandler(this.mapControl1_MouseMove);
            mapControl1.MouseDown += new MouseEventHandler(this.mapControl1_MouseDown);
            mapControl1.MouseMove += new MouseEventHandler(this.mapControl1_MouseMove);
            flag = 2;   // 交互绘制折线
            // A new line drops any vertices left from an unfinished drawing.
            line = new GeoVarLine(); // 实例化折线对象
            int[] clrLin = { 6, 184, 3 }; // 设置折线显示的颜色
            float[] wLin = { 5f, 2f, 2f };   // 设置折线显示的线宽
            // The shared info is overwritten, so both the rubber-band segments and
            // btnDispVarLine_Click then draw with colours {6,184,3} and widths {5,2,2}.
            info.OutClr = clrLin;
            info.OutPenW = wLin;
        }

        /// <summary>
        /// 在图形模式中交互区块
        /// </summary>
        private void btnDrawReg_Click(object sender, EventArgs e)
        {
            mapControl1.MouseDown -= new MouseEventHandler(this.mapControl1_MouseDown);
            mapControl1.MouseMove -= new MouseEventHandler(this.mapControl1_MouseMove);
            mapControl1.MouseDown += new MouseEventHandler(this.mapControl1_MouseDown);
            mapControl1.MouseMove += new MouseEventHandler(this.mapControl1_MouseMove);
            flag = 3;   // 交互绘制多边形
            // info is left unchanged, so polygon edges use whatever line style info holds at this
            // point.
            line = new GeoVarLine(); // 实例化折线对象
        }

        private void mapControl1_MouseMove(object sender, MouseEventArgs e)
        {
            Dot dot = new Dot();  // 接收光标当前顶点
            double x = 0, y = 0;
            // The handler converts the window pixel to logical map coordinates, as MouseDown does,
            // so both work in the same space as the stored vertices.
            mapControl1.Transformation.WpToLp(e.X, e.Y, ref x, ref y);
            dot.X = x;
            dot.Y = y;
            if (isDispLine && flag == 2)
            {   // 擦除第一次交互绘制时的最后一根线
                // When isFirstClick is true, the segment StartDot→MoveDot is still on screen.
                // Drawing it again in XOR mode removes it. Example: the anchor is A and the cursor
                // moves to P1 and then to P2. At P2, A-P1 is drawn again, which erases it, then
                // A-P2 is drawn and MoveDot becomes P2.
                if (isFirstClick)
                {
                    DisplayVarLine(StartDot, MoveDot);
                }
                // 显示存储顶点和当前光标所在顶点的折线
                DisplayVarLine(StartDot, dot);
                MoveDot = dot;   // 保存最新的顶点
                isFirstClick = true;
            }

            if (isDispPoly && flag == 3)
            {   // 擦除第一次交互绘制时的最后一根线
                if (isFirstClick)
                {
                    DisplayVarLine(StartDot, MoveDot);
                }
                else
                {
                    // On the first move of a polygon, StartDot is still the first clicked vertex.
                    // It is kept here so the right click can draw the closing edge.
                    PolyFirstDot = StartDot;
                }

                // 显示存储顶点和当前光标所在顶点的折线
                DisplayVarLine(StartDot, dot);
                MoveDot = dot;   // 保存最新的顶点
                isFirstClick = true;
            }
        }

        private void mapControl1_MouseDown(object sender, MouseEventArgs e)
        {
            double lx = 0, ly = 0;
            Dot dot = new Dot(); // 声明点对象
            mapControl1.Transformation.WpToLp(e.X, e.Y, ref lx, ref ly);
            dot.X = lx;
            dot.Y = ly;
            // The context menu is enabled by default on each press. It is turned off again
            // whenever a drawing mode uses the click.
            mapControl1.ShowContextMenu = true;
            //1、绘制点 2、绘制折线 3、绘制多边形
            if (e.Button == MouseButtons.Left)
            {
                if (flag == 1)  // 绘制点
                {
                    mapControl1.ShowContextMenu = false;
                    // Points are drawn at once and are not stored in line.
                    DrawPoint(dot);  // 显示添加的点
                }
                if (flag == 2)    // 绘制折线
                {
                    isDispLine = true; // 设置可以显示图形
                    // A left click only moves the anchor and does not erase anything. The segment
                    // from the old anchor to the cursor stays on screen as the committed edge.
                    StartDot = dot;
                    line.Append(dot);
                }
                if (flag == 3) // 绘制多边形
                {
                    isDispPoly = true; // 设置可以显示图形
                    StartDot = dot;
                    line.Append(StartDot);
                }
            }
            // 绘制结束
            else if (e.Button == MouseButtons.Right)
            {
                // The right-click position is not appended to line, so the finished polyline ends
                // at the last left-clicked vertex.
                if (isDispLine)
                {
                    mapControl1.ShowContextMenu = false;
                    if (line.IsEmpty) return;  // 如果什么都没点
                    // If the cursor has not moved since the last MouseMove, this segment equals
                    // StartDot→MoveDot, so the XOR draw removes the live rubber band.
                    DisplayVarLine(StartDot, dot);
                    ChangeLineColor();
                    isDispLine = false;       // 绘制结束
                    isFirstClick = false;
                }
                if (isDispPoly)
                {
                    mapControl1.ShowContextMenu = false;
                    if (line.IsEmpty) return;  // 如果什么都没点
                    DisplayVarLine(StartDot, dot);
                    // This draws the edge from the last vertex back to the first, in the same XOR
                    // mode, before the fill is drawn.
                    DisplayVarLine(StartDot, PolyFirstDot);
                    DisplayPoly(); // 绘制多边形
                    isDispPoly = false;       // 绘制结束
                    // Resetting isFirstClick means that the next MouseMove does not try to erase a
                    // segment from the finished shape.
                    isFirstClick = false;
                }
            }
        }

        /// <summary>
        /// 数据初始
        /// </summary>
        public void Init()
        {
            // disp is a reference to the control's Display, so drawing through it draws on
            // mapControl1.
            disp = mapControl1.Display;  //取得地图的 Display 对象
            line = new GeoVarLine();     //实例化折线对象
            info = new LinInfo();        // 实例化折线信息对象
            int[] clrLin = { 5, 184, 3 };   // 折线颜色
            float[] wLin = { 1f, 1f, 1f };  // 折线线宽
            // The first entries of the default arrays are replaced with the text box values. With
            // the default text "6" and "1", OutClr is {6,184,3} and OutPenW is {1,1,1}. These
            // values are read only once, at load.
            clrLin[0] = Convert.ToInt32(txtPenColor.Text);//笔色对折线对象变量赋值
            wLin[0] = float.Parse(txtPenWidth.Text);   // 笔宽对折线对线变量赋值
            info.AdjustFlg = LinAdjustType.NoAdjust;// 不作拉伸调节
            info.LinStyID = 14;
            info.LibID = 3;
            info.OutClr = clrLin;
            info.OutPenW = wLin;
            info.XScale = 30;
            info.YScale = 30;
        }

        /// <summary>
        /// 显示第一次绘制定点到光标当前顶点所在的线段
        /// </summary>
        public void DisplayVarLine(Dot preDot, Dot dot)
        {
            GeoVarLine varLine = null;
            varLine = new GeoVarLine();  //实例化折线对象
            varLine.Append(preDot);      // 根据存储的顶点绘制折线
            varLine.Append(dot);         // 将光标当前点绘制折线
            disp.Begin();
            // Per the existing comment, pen mode 10 draws in XOR. Calling this twice with the same
            // two dots therefore leaves the screen as it was, and MouseMove relies on that.
            disp.SetPenMode(10);           // 异或显示
            disp.DispPolyLine(varLine, info);//绘制折线
            disp.End();
        }

        /// <summary>
        /// 显示点对象
        /// </summary>
        public void DrawPoint(Dot dot)
        {
            PntInfo pntInfo;
            pntInfo = new PntInfo();//实例化点信息对象
            pntInfo.SymID = 34;//点符号
            pntInfo.Height = 30;
            pntInfo.Width = 30;  // 设置点显示的高度和宽度
            disp.Begin();
            disp.DispPoint(dot, pntInfo);//显示点对象
            disp.End();
        }

        /// <summary>
        /// 显示多边形
        /// </summary>
        public void DisplayPoly()
        {
            GeoLines lines = null;
            GeoPolygon poly = null;
            RegInfo regInfo = new RegInfo();
            lines = new GeoLines();  // 实例化面对象
            poly = new GeoPolygon();
            // The field line is wrapped as the polygon's ring. Its vertices are the left-clicked
            // points, in click order.
            lines.Append(line);  // 将线对象添加到线对象中
            poly.Append(lines);  // 绘制面 / 多边形
            regInfo.FillClr = 5; // 设置填充参数
            regInfo.FillMode = 1; // 设置填充方式
            regInfo.PatClr = 10;  // 图案颜色
            disp.Begin();
            disp.DispPolyGon(poly, regInfo);
            disp.End();
            // line is replaced, so the next drawing starts with no vertices. PolyFirstDot is not
            // cleared, but the first move of the next polygon sets it again.
            line = new GeoVarLine(); //实例化折线对象,防止显示时,连线
        }

        /// <summary>
        /// 绘制最后一根线段,改变折线颜色
        /// </summary>
        public void ChangeLineColor()
        {
            // This local info hides the field. The field info keeps its style, so later
            // rubber-band segments are unchanged.
            LinInfo info = new LinInfo(); // 实例化折线信息对象
            // Only the first colour and width come from the text boxes, and they are read again on
            // each call. int.Parse and float.Parse throw FormatException on non-numeric text.
            int[] clrLin = { int.Parse(txtPenColor.Text), 184, 3 };
            float[] wLin = { float.Parse(txtPenWidth.Text), 2, 2 };
            info.AdjustFlg = LinAdjustType.NoAdjust;// 不作拉伸调节
            info.LinStyID = 14;
            info.LibID = 3;
            info.OutClr = clrLin;
            info.OutPenW = wLin;
            info.XScale = 30;
            info.YScale = 30;
            disp.Begin();
            disp.DispPolyLine(line, info);  // 画折线
            disp.End();
            line = new GeoVarLine(); //实例化折线对象,防止显示时,连线
        }
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnClear_Click(object sender, EventArgs e)
        {
            // Clearing is left to the control's Restore. None of this form's drawing state (line,
            // flags, anchors) is reset here.
            mapControl1.Restore();
        }
    }
}
