/*
 * Lets the user draw an arc through three dots on the map control: a begin dot, a second dot the
 * arc passes through (kept in the m_center fields), and an end dot. Each dot is held twice, as a
 * window pixel Point for drawing and as a map-coordinate Dot for the geometry, and every handler
 * updates both together. Mouse moves and snap events redraw a rubber-band arc by restoring a
 * screen snapshot (m_oldbmp) into the memory buffer, drawing on it and copying it to the window. A
 * right click turns the three map dots into a GeoArc3, raises Finish and resets the counters.
 * Start must run first, because until it sets m_bStart the mouse, pause and refresh handlers
 * return at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoMap;
using RalteTec.GeoMap.EditUtility;
using RalteTec.GeoDataBase;

using Color = System.Drawing.Color;
using Font = System.Drawing.Font;

namespace RalteTec.GISControl.IATool
{
    //三点画圆/画弧
    public class IAThreeDotArc : IABasTool
    {
        /// <summary>
        /// Window pixel positions of the three dots, used only for drawing; m_center holds the
        /// second, through dot, not the circle's centre.
        /// </summary>
        private Point m_begin;
        private Point m_end;
        private Point m_center;
        /// <summary>
        /// The same three dots in map coordinates; these are what GeoArc3.Set receives when the
        /// shape is finished.
        /// </summary>
        private global::RalteTec.GeoObjects.Geometry.Dot m_beginDot;
        private global::RalteTec.GeoObjects.Geometry.Dot m_endDot;
        private global::RalteTec.GeoObjects.Geometry.Dot m_centerDot;
        /// <summary>
        /// How many dots have been placed; this class compares it against 1, 2 and 3 and sets it
        /// back to 0 on finish.
        /// </summary>
        private int m_dotcnt;
        private float m_bang;
        private float m_eang;
        private float m_oldang;
        /// <summary>
        /// True while an already placed dot is being dragged again; m_nOnPoint then picks which one
        /// (1 begin, 2 middle, 3 end, matching node indices 0, 1 and 2).
        /// </summary>
        private bool m_bChangeCircle;
        private int m_nOnPoint;
        private bool m_clockwise;

        /// <summary>
        /// Starts with no dots and no dot being moved. The three Dot objects are created once and
        /// later only their X and Y change, because OnMouseDown passes these same objects to the
        /// shared helper.
        /// </summary>
        public IAThreeDotArc(MapControl control,SketchNode node, bool erasewhenfinish, Transformation trans,GisSketchList sketchlist, bool canSnap)
            : base(control, node, erasewhenfinish, trans, sketchlist, canSnap)
        {
            m_dotcnt = 0;
            m_oldang = 0;
            m_eang = 0;
            m_bang = 0;
            m_clockwise = true;
            m_bChangeCircle = false;
            m_nOnPoint = 0;
            m_beginDot = new global::RalteTec.GeoObjects.Geometry.Dot();
            m_endDot = new global::RalteTec.GeoObjects.Geometry.Dot();
            m_centerDot = new global::RalteTec.GeoObjects.Geometry.Dot();
        }

        /// <summary>
        /// Removing a freshly created delegate works because delegates compare equal when they wrap
        /// the same target and method. The snap tool is disposed and dropped so a later Start can
        /// create a new one.
        /// </summary>
        private void ReleaseTool()
        {
            Free();
            if (m_snaptool != null)
            {
                m_snaptool.Snapted -= new global::RalteTec.GeoMap.SnapEventHandler(tool_Snapted);
                if (m_snaptool != null)
                {
                    m_snaptool.Dispose();
                }
                m_snaptool = null;
            }

            if (m_control != null)
            {
                m_control.SizeChanged -= new EventHandler(control_SizeChanged);
            }
        }

        private void DisposeTool()
        {
            ReleaseTool();
        }

        /// <summary>
        /// Both paths release the snap tool and the size handler; the finally blocks make sure the
        /// base class is disposed even if the release throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeTool();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.ReleaseTool();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        //需实时计算圆心、半径的回调接口
        public delegate void RealTimeInfoHandler(object sender, IAArcEventArgs e);

        public event RealTimeInfoHandler RealTimeInfo;
        /// <summary>
        /// The handler list is copied to a local first, so an unsubscribe between the null check
        /// and the call cannot leave a null delegate to invoke.
        /// </summary>
        protected void raise_RealTimeInfo(object sender, IAArcEventArgs e)
        {
            RealTimeInfoHandler handlerTemp = RealTimeInfo;

            if (handlerTemp != null)
            {
                handlerTemp(sender, e);
            }
        }

        /// <summary>
        /// A left click places the next of the three dots. Once all three stand, a left click picks the
        /// nearest of them to move with the mouse, and the next left click puts it down again. A right
        /// click finishes (OnMouseUp).
        /// </summary>
        public override int OnMouseDown(object sender, MouseEventArgs e)
        {
            return ThreeDotMouseDown(sender, e, ref m_dotcnt, ref m_begin, ref m_center, ref m_end, m_beginDot, m_centerDot, m_endDot,
                ref m_bChangeCircle, ref m_nOnPoint);
        }

        /// <summary>
        /// Returns the snap tool's result when there is one, otherwise 1. The rubber band is drawn
        /// here only while no snap is active; while one is, tool_Snapted draws it at the snapped
        /// point.
        /// </summary>
        public override int OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //是否按下鼠标
            if (m_bStart != true)
            {
                return 0;
            }

            if (m_disp == null || m_control == null)
            {
                return 0;
            }

            int ret = 1;
            //捕捉
            if (m_snaptool != null)
            {
                ret = m_snaptool.OnMouseMove(sender, e);
            }

            //如果正在画弧线
            if (m_bDraw == ToolState.Running && m_dotcnt > 0 && m_snapType <= 0)
            {
                Dot3D dtemp = new Dot3D(0, 0, 0);
                double x = 0, y = 0;
                CommCls.WpToMp(m_trans, e.X, e.Y, ref x, ref y);

                dtemp.X = x;
                dtemp.Y = y;

                // Dragging a placed dot also writes it into the sketch node at once, so the node's
                // dots follow the mouse and not only the screen drawing.
                if (m_dotcnt == 3 && m_bChangeCircle == true && m_nOnPoint == 1)
                {
                    this.m_begin.X = e.X;
                    this.m_begin.Y = e.Y;

                    m_beginDot.X = dtemp.X;
                    m_beginDot.Y = dtemp.Y;

                    m_node.UpdateDot(0, dtemp);
                }
                else if (m_dotcnt == 3 && m_bChangeCircle == true && m_nOnPoint == 2)
                {
                    this.m_center.X = e.X;
                    this.m_center.Y = e.Y;

                    m_centerDot.X = dtemp.X;
                    m_centerDot.Y = dtemp.Y;

                    m_node.UpdateDot(1, dtemp);
                }
                else if (m_dotcnt == 3 && m_bChangeCircle == true && m_nOnPoint == 3)
                {
                    this.m_end.X = e.X;
                    this.m_end.Y = e.Y;

                    m_endDot.X = dtemp.X;
                    m_endDot.Y = dtemp.Y;

                    m_node.UpdateDot(2, dtemp);
                }
                else
                {
                    // With one dot placed, both the middle and end dots follow the cursor.
                    // DrawXorArc then sees pt2 equal to pt3 and draws a straight line from the
                    // begin dot.
                    if (m_dotcnt == 1)
                    {
                        this.m_center.X = e.X;
                        this.m_center.Y = e.Y;
                        this.m_end = m_center;

                        m_centerDot.X = dtemp.X;
                        m_centerDot.Y = dtemp.Y;
                        m_endDot.X = dtemp.X;
                        m_endDot.Y = dtemp.Y;
                    }
                    // With two dots placed, only the end dot follows the cursor, so the arc bends
                    // through the fixed middle dot.
                    if (m_dotcnt == 2)
                    {
                        this.m_end.X = e.X;
                        this.m_end.Y = e.Y;

                        m_endDot.X = dtemp.X;
                        m_endDot.Y = dtemp.Y;
                    }
                }

                // Once all three dots stand and none is being dragged, the finished arc is left on
                // screen and mouse moves do not redraw it.
                if (m_dotcnt != 3 || m_bChangeCircle == true)
                {
                    if (m_snapType <= 0)
                    {
                        ResetParam();
                        DrawXorArc(m_begin, m_center, m_end, true, false);

                        // The buffer copy has just covered the whole window, including the big
                        // cross, so its flag is cleared before the cross is drawn again at the
                        // cursor below.
                        if (m_drawcross != null && m_control.BigCrossCursor == true)
                        {
                            m_drawcross.SetDrawFlag(false);
                        }

                        //设置捕捉点的信息
                        if (m_snapType > 0)
                        {
                            CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                        }
                    }
                }
            }

            //绘制十字叉
            if (m_drawcross != null && m_control.BigCrossCursor == true)
            {
                Point ptTemp = new Point(e.X, e.Y);

                m_drawcross.Draw(ptTemp);
            }

            return ret;
        }

        /// <summary>
        /// Only a right click does anything. It finishes the shape when at least one dot is placed
        /// and returns 1; every other case returns 0.
        /// </summary>
        public override int OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //是否启动工具
            if (m_bStart == false)
            {
                return 0;
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                if (m_control == null || m_disp == null || m_trans == null)
                {
                    return 0;
                }

                if (m_bDraw == ToolState.Running && m_node != null && m_dotcnt > 0)
                {
                    ResetParam();

                    GeoArc3 geoarc = null;
                    // With a single dot there is no arc: the node is emptied, the snapshot is
                    // painted back, and Finish is raised with a null geometry.
                    if (m_dotcnt < 2)
                    {
                        m_node.ClearDots();

                        m_graphi.DrawImage(m_oldbmp, 0, 0);
                    }
                    else
                    {
                        //第二个点是经过点（要求不能是三点共线，不能是三个点重合）
                        if (m_dotcnt < 3)
                        {
                            Dot3D dotTemp = new Dot3D();

                            dotTemp.X = m_endDot.X;
                            dotTemp.Y = m_endDot.Y;

                            m_node.AppendDot(dotTemp);
                        }

                        // The arc is built from the map copies in begin, middle, end order, the
                        // same order as the node indices.
                        geoarc = new GeoArc3();
                        geoarc.Set(m_beginDot, m_centerDot, m_endDot);

                        //删除xor松画的弧线
                        if (m_erasewhenfinish == true)
                        {
                            m_graphi.DrawImage(m_oldbmp, 0, 0);
                        }
                        else
                        {
                            DrawXorArc(m_begin, m_center, m_end, false, false);
                        }

                        // An inner node is only a sketch owned by this tool, so its dots are
                        // cleared. An outer node belongs to the caller and receives the finished
                        // arc instead.
                        if (m_innerNode == true)
                        {
                            //保存到内部结点
                            m_node.ClearDots();
                        }
                        else
                        {
                            //保存到外部结点
                            m_node.SetAnlyarc(geoarc);
                        }
                    }

                    if (m_drawcross != null && m_control.BigCrossCursor == true)
                    {
                        m_drawcross.SetDrawFlag(false);
                    }
                    m_control.inner_ReDrawBigCross();

                    m_control.ShowContextMenu = m_showcontexmenu;

                    //恢复状态
                    m_bDraw = ToolState.Unstart;
                    m_dotcnt = 0;
                    m_bChangeCircle = false;
                    m_nOnPoint = 0;

                    if (m_oldbmp != null)
                    {
                        if (m_oldbmp != null)
                        {
                            m_oldbmp.Dispose();
                        }
                    }
                    // The snapshot is retaken after the final drawing, so later rubber-banding
                    // restores a screen that already shows this arc when it was kept.
                    m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);

                    //触发事件
                    ToolEventArgs eventTemp = new ToolEventArgs(0, geoarc);
                    raise_Finish(this, eventTemp);

                    // Clears the snap tool's state so the finished shape's last snap does not
                    // carry over to the next one.
                    if (m_snaptool != null)
                    {
                        m_snaptool.ResetState();
                    }

                    //设置捕捉点的信息
                    if (m_snapType > 0)
                    {
                        CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                    }

                    return 1;
                }
            }
            return 0;
        }

        //键盘弹起函数
        public override int OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Key releases are not handled by this tool.
            int iReturn = 0;

            return iReturn;
        }

        /// <summary>
        /// Escape drops the shape being drawn; the next left click starts a new one.
        /// </summary>
        public override int OnKeyDown(object sender, KeyEventArgs e)
        {
            return ThreeDotKeyDown(e, ref m_dotcnt, ref m_bChangeCircle, ref m_nOnPoint);
        }

        //上下文菜单函数(在鼠标右击弹起时调用)
        public override int OnContextMenu(int X, int Y)
        {
            // The tool adds no context menu handling and always returns 0.
            int iReturn = 0;

            return iReturn;
        }

        //开始捕捉
        public override void Start()
        {
            //判断状态
            if (m_control != null)
            {
                // Set-up runs only until Init succeeds; later calls skip it and only reload the
                // colours and fonts. If Init fails, Start returns before setting m_bStart, so the
                // handlers stay inactive.
                if (m_bInit == false)
                {
                    m_bInit = Init();
                    // An inner node is created on the control's own sketch list with type Arc3;
                    // otherwise the node passed to the constructor is used.
                    if (m_innerNode == true)
                    {
                        m_node = m_control.SketchList.CreateNode(RalteTec.GeoMap.NodeType.Arc3);
                    }
                    if (m_node != null)
                    {
                        m_node.ClearDots();
                        m_node.SetProperty("IsFill", false);
                    }

                    if (m_bSnap == true)
                    {
                        m_snaptool = new SnapTool(m_control, m_sketchlist);
                        m_snaptool.Snapted += new SnapEventHandler(tool_Snapted);
                    }

                    // Keeps the memory buffer and window Graphics the same size as the view;
                    // ReleaseTool and Cancel remove this handler again.
                    m_control.SizeChanged += new EventHandler(control_SizeChanged);

                    if (m_membmp != null)
                    {
                        if (m_membmp != null)
                        {
                            m_membmp.Dispose();
                        }
                    }
                    m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
                }

                if (m_bInit == false)
                {
                    return;
                }

                //获取系统设置
                GisEnvironment giso = m_control.GisEnvironment;
                if (giso == null)
                {
                    giso = new GisEnvironment();
                }

                EditDefParam editparams = new EditDefParam();
                giso.GetEditParam(ref editparams);

                SnapDefParam snapparam = new SnapDefParam();
                giso.GetSnapParam(ref snapparam);

                // Fallback RGB values, used when the colour library or the colour numbers from the
                // settings give nothing.
                byte bg = 9, bg1 = 128, bg2 = 219;
                byte bg3 = 0, bg4 = 0, bg5 = 0;

                SystemLibrarys sys = SystemLibrarys.GetSystemLibrarys();
                if (sys != null)
                {
                    SystemLibrary syslib = sys.GetSystemLibrary(Guid.Empty);
                    if (syslib != null)
                    {
                        ColorLibrary colorlib = syslib.GetColorLibrary();
                        if (colorlib != null)
                        {
                            RalteTec.GeoMap.Color c = colorlib.GetColorByNo(editparams.XorColor);
                            if (c != null)
                            {
                                c.GetRGB(out bg, out bg1, out bg2);
                            }

                            RalteTec.GeoMap.Color c2 = colorlib.GetColorByNo(snapparam.FontColor);
                            if (c2 != null)
                            {
                                c2.GetRGB(out bg3, out bg4, out bg5);
                            }
                        }
                    }
                }

                // The edit XOR colour from the settings becomes the opaque colour of the shared
                // drawing pen.
                System.Drawing.Color c1 = Color.FromArgb(255, bg, bg1, bg2);
                m_pen.Color = c1;

                // Snap labels use the configured font, sized in pixels, plus the colour and show
                // flag read just below.
                m_font = new System.Drawing.Font(snapparam.FontFamilyName, (float)snapparam.FontSize, System.Drawing.GraphicsUnit.Pixel);
                System.Drawing.Color c3 = Color.FromArgb(255, bg3, bg4, bg5);
                m_color = c3;
                m_drawsnapinfo = snapparam.IsShowSnapInfo;

                // The snapshot is retaken only when no shape is in progress. A paused shape keeps
                // the snapshot from before it, so restoring after a resume still removes the
                // rubber band.
                if (m_bDraw == ToolState.Unstart)
                {
                    if (m_oldbmp != null)
                    {
                        if (m_oldbmp != null)
                        {
                            m_oldbmp.Dispose();
                        }
                    }
                    m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
                }

                m_bStart = true;

                //将状态由暂停->开始
                if (m_bDraw == ToolState.Pause)
                {
                    m_bDraw = ToolState.Running;

                    m_showcontexmenu = m_control.ShowContextMenu;
                    m_control.ShowContextMenu = false;
                }
            }
        }

        //取消函数(清除捕捉状态)
        public override void Cancel()
        {
            if (m_bInit == false)
            {
                return;
            }

            // Painting the snapshot back removes any rubber band from the window.
            if (m_graphi != null && m_oldbmp != null)
            {
                m_graphi.DrawImage(m_oldbmp, 0, 0);
            }

            if (m_control != null)
            {
                m_control.ShowContextMenu = m_showcontexmenu;
            }

            //如果使用内部结点，则删除
            if (m_node != null && m_innerNode == true)
            {
                m_node.ClearDots();

                if (m_control != null && m_control.SketchList != null)
                {
                    m_control.SketchList.DeleteNode(m_node);
                }
                m_node = null;
            }

            Free();

            // Same release of the snap tool and size handler as ReleaseTool, done here so a
            // cancelled tool stops reacting to snaps and resizes.
            if (m_snaptool != null)
            {
                m_snaptool.Snapted -= new global::RalteTec.GeoMap.SnapEventHandler(tool_Snapted);

                if (m_snaptool != null)
                {
                    m_snaptool.Dispose();
                }
                m_snaptool = null;
            }

            if (m_control != null)
            {
                m_control.SizeChanged -= new EventHandler(control_SizeChanged);
            }
        }

        //暂停函数(清除捕捉状态)
        public override void Pause()
        {
            // Pausing keeps m_dotcnt and the dot positions, so PostRefresh and a later Start can
            // carry on with the same shape.
            if (m_bStart == false)
            {
                return;
            }

            if (m_control != null)
            {
                m_control.ShowContextMenu = m_showcontexmenu;
            }

            if (m_bDraw == ToolState.Running)
            {
                ResetParam();

                // With two or more dots, the shape is redrawn without assist lines. With fewer
                // there is only a line to the cursor, so the snapshot is restored instead.
                if (m_dotcnt > 1)
                {
                    DrawXorArc(m_begin, m_center, m_end, false, false);
                }
                else
                {
                    m_graphi.DrawImage(m_oldbmp, 0, 0);
                }

                if (m_drawcross != null && m_control.BigCrossCursor == true)
                {
                    m_drawcross.SetDrawFlag(false);
                }

                m_bDraw = ToolState.Pause;
            }
        }
        /// <summary>
        /// Runs after the map has been redrawn, so the view may have been panned or zoomed. It
        /// rebuilds the buffers and snapshot, then recomputes every pixel position from the node's
        /// map dots.
        /// </summary>
        public override void PostRefresh()
        {
            if (m_bStart == false)
            {
                return;
            }

            //如果控件为空或空间的画图对象为空，则返回
            if (m_control == null || m_disp == null || m_trans == null)
            {
                return;
            }

            ResetParam();

            if (m_membmp != null)
            {
                if (m_membmp != null)
                {
                    m_membmp.Dispose();
                }
            }
            // The memory bitmap is recaptured from the display so it holds the freshly drawn map.
            m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);

            //创建缓冲区存放闪烁的要素点
            List<global::System.Drawing.Point> SnapPts = new List<Point>();

            //绘制所有的要素，否则有闪烁的现象
            Color bgcolor = Color.FromArgb(255, 255, 255, 255);
            // The buffer is cleared to white and then given the new map image, so sketches are
            // drawn over the current map, not over a stale frame.
            m_memgraphi.Clear(bgcolor);
            m_memgraphi.DrawImage(m_membmp, 0, 0);

            SketchNode[] pNodeItems = null;
            if (m_node != null)
            {
                pNodeItems = new SketchNode[1];
                pNodeItems[0] = m_node;
            }

            //绘制所有的诱导线
            bool bCom = CommCls.DrawSketchList(m_memgraphi, m_control.SketchList, m_trans, m_pen, m_brush, pNodeItems, ref SnapPts);
            if (bCom == true)
            {
                // m_membitmap is the bitmap behind m_memgraphi (see control_SizeChanged), so this
                // copies the combined map and sketches to the window in one step.
                m_graphi.DrawImage(m_membitmap, 0, 0);
            }

            //记录绘制要素后的状态
            if (m_oldbmp != null)
            {
                if (m_oldbmp != null)
                {
                    m_oldbmp.Dispose();
                }
            }
            // This snapshot, taken before the current arc is drawn, is what DrawXorArc restores on
            // every rubber-band frame.
            m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);

            //计算详细数据(重新绘制装载在控件中的信息)
            if (m_node != null && m_node.Handle != IntPtr.Zero)
            {
                List<global::RalteTec.GeoObjects.Geometry.Dots> rgn_pnts = null;
                NodeType typeTemp = NodeType.None;
                bool bRGN = m_node.GetDots(out rgn_pnts, out typeTemp);
                if (bRGN == true && rgn_pnts != null && rgn_pnts.Count > 0)
                {
                    Dots dotTemp = rgn_pnts[0];

                    // Only the first dot set of the node is used, and an empty set stops the
                    // refresh here.
                    int nTemp = dotTemp.Count;
                    if (nTemp < 1)
                    {
                        return;
                    }

                    int x = 0, y = 0;
                    double x1 = 0, y1 = 0;

                    // Each map dot goes from map to logical to window coordinates. With one dot
                    // stored, all three screen and map copies collapse onto it, so DrawXorArc
                    // draws nothing until the mouse moves.
                    if (nTemp == 1)
                    {
                        Dot dot = dotTemp.GetItem(0);
                        m_trans.MpToLp(dot.X, dot.Y, ref x1, ref y1);
                        m_trans.LpToWp(x1, y1, ref x, ref y);

                        m_begin.X = x;
                        m_begin.Y = y;

                        this.m_center = m_begin;
                        this.m_end = m_center;

                        m_beginDot.X = dot.X;
                        m_beginDot.Y = dot.Y;

                        m_centerDot.X = dot.X;
                        m_centerDot.Y = dot.Y;

                        m_endDot.X = dot.X;
                        m_endDot.Y = dot.Y;
                    }
                    else if (nTemp == 2)
                    {
                        Dot dot1 = dotTemp.GetItem(0);
                        Dot dot2 = dotTemp.GetItem(1);

                        m_trans.MpToLp(dot1.X, dot1.Y, ref x1, ref y1);
                        m_trans.LpToWp(x1, y1, ref x, ref y);

                        m_begin.X = x;
                        m_begin.Y = y;

                        m_trans.MpToLp(dot2.X, dot2.Y, ref x1, ref y1);
                        m_trans.LpToWp(x1, y1, ref x, ref y);

                        m_center.X = x;
                        m_center.Y = y;
                        this.m_end = m_center;

                        m_beginDot.X = dot1.X;
                        m_beginDot.Y = dot1.Y;

                        m_centerDot.X = dot2.X;
                        m_centerDot.Y = dot2.Y;

                        m_endDot.X = dot2.X;
                        m_endDot.Y = dot2.Y;
                    }
                    else
                    {
                        Dot dot1 = dotTemp.GetItem(0);
                        Dot dot2 = dotTemp.GetItem(1);
                        Dot dot3 = dotTemp.GetItem(2);

                        m_trans.MpToLp(dot1.X, dot1.Y, ref x1, ref y1);
                        m_trans.LpToWp(x1, y1, ref x, ref y);

                        m_begin.X = x;
                        m_begin.Y = y;

                        m_trans.MpToLp(dot2.X, dot2.Y, ref x1, ref y1);
                        m_trans.LpToWp(x1, y1, ref x, ref y);

                        m_center.X = x;
                        m_center.Y = y;

                        m_trans.MpToLp(dot3.X, dot3.Y, ref x1, ref y1);
                        m_trans.LpToWp(x1, y1, ref x, ref y);

                        m_end.X = x;
                        m_end.Y = y;

                        m_beginDot.X = dot1.X;
                        m_beginDot.Y = dot1.Y;

                        m_centerDot.X = dot2.X;
                        m_centerDot.Y = dot2.Y;

                        m_endDot.X = dot3.X;
                        m_endDot.Y = dot3.Y;
                    }

                    //判断是否xor绘制
                    if (m_bDraw == ToolState.Running || nTemp > 2)
                    {
                        DrawXorArc(m_begin, m_center, m_end, false, false);
                    }
                }
            }

            if (m_drawcross != null && m_control.BigCrossCursor == true)
            {
                m_drawcross.SetDrawFlag(false);
            }

            //设置捕捉点的信息
            if (m_snapType > 0 && m_snaptool != null)
            {
                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);

                m_snaptool.PostRefresh();

                //防止重刷
                m_snapType = 0;
            }
        }

        #region private function

        //捕捉事件处理函数
        private void tool_Snapted(object sender, SnapEventArgs e)
        {
            if (m_graphi == null || m_memgraphi == null)
            {
                return;
            }

            Dot dot = null;
            int oldtype;
            Point oldsnapdot;
            Dot3D dtemp = null;
            Font oldfont = null;

            oldtype = m_snapType;
            oldsnapdot = m_snapdot;

            m_snapType = e.SnapType;
            dot = e.SnapDot;

            if (m_snapType > 0 && m_trans != null)
            {
                int ix = 0, iy = 0;
                double x = 0, y = 0;

                m_trans.MpToLp(dot.X, dot.Y, ref x, ref y);
                m_trans.LpToWp(x, y, ref ix, ref iy);
                m_snapdot.X = ix;
                m_snapdot.Y = iy;

                if (m_bDraw == ToolState.Running && m_dotcnt > 0)
                {
                    // With three dots standing and none being dragged, the snap is ignored and not
                    // even the cross is moved.
                    if (m_dotcnt == 3 && m_bChangeCircle == false)
                    {
                        return;
                    }

                    //需更新
                    if (oldsnapdot != m_snapdot || oldtype != m_snapType)
                    {
                        // The old font, colour and flag are captured before redrawing so that the
                        // snap marker is drawn with the settings in effect before the reset.
                        oldfont = m_font;
                        Color oldcolor = m_color;
                        bool oldbsnapinfo = m_drawsnapinfo;
                        //绘制橡皮条
                        ResetParam();

                        // The node receives the exact snapped map coordinates, not a position
                        // converted back from pixels.
                        dtemp = new Dot3D(dot.X, dot.Y, 0);
                        if (m_dotcnt == 3 && m_bChangeCircle == true && m_nOnPoint == 1)
                        {
                            m_begin = m_snapdot;

                            m_beginDot.X = dot.X;
                            m_beginDot.Y = dot.Y;

                            m_node.UpdateDot(0, dtemp);
                        }
                        else if (m_dotcnt == 3 && m_bChangeCircle == true && m_nOnPoint == 2)
                        {
                            this.m_center = m_snapdot;

                            m_centerDot.X = dot.X;
                            m_centerDot.Y = dot.Y;

                            m_node.UpdateDot(1, dtemp);
                        }
                        else if (m_dotcnt == 3 && m_bChangeCircle == true && m_nOnPoint == 3)
                        {
                            this.m_end = m_snapdot;

                            m_endDot.X = dot.X;
                            m_endDot.Y = dot.Y;

                            m_node.UpdateDot(2, dtemp);
                        }
                        else
                        {
                            // Same cases as in OnMouseMove: with one dot, the middle and end dots
                            // both take the snapped point; with two, only the end does.
                            if (m_dotcnt == 1)
                            {
                                this.m_end = m_snapdot;
                                this.m_center = m_end;

                                m_centerDot.X = dot.X;
                                m_centerDot.Y = dot.Y;
                                m_endDot.X = dot.X;
                                m_endDot.Y = dot.Y;
                            }
                            if (m_dotcnt == 2)
                            {
                                this.m_end = m_snapdot;

                                m_endDot.X = dot.X;
                                m_endDot.Y = dot.Y;
                            }
                        }

                        DrawXorArc(m_begin, m_center, m_end, true, false);

                        if (m_drawcross != null && m_control.BigCrossCursor == true)
                        {
                            m_drawcross.SetDrawFlag(false);
                        }

                        //设置捕捉点的信息
                        if (m_snapType > 0)
                        {
                            CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, oldfont, oldcolor, oldbsnapinfo);
                        }
                    }
                }

                //绘制跟踪框
                if (m_drawcross != null && m_control.BigCrossCursor == true)
                {
                    m_drawcross.Draw(m_snapdot);
                }
            }
        }

        //控件SIZE改变
        private void control_SizeChanged(object sender, EventArgs e)
        {
            if (m_control != null)
            {
                if (m_control.ViewWidth <= 0 || m_control.ViewHeight <= 0)
                {
                    return;
                }

                if (m_membitmap != null)
                {
                    if (m_membitmap != null)
                    {
                        m_membitmap.Dispose();
                    }
                    m_membitmap = null;
                }

                if (m_memgraphi != null)
                {
                    if (m_memgraphi != null)
                    {
                        m_memgraphi.Dispose();
                    }
                    m_memgraphi = null;
                }

                m_membitmap = new Bitmap(m_control.ViewWidth, m_control.ViewHeight);
                m_memgraphi = global::System.Drawing.Graphics.FromImage(m_membitmap);
                // Both surfaces use anti-aliasing, so arcs look the same in the buffer and when
                // drawn on the window directly.
                m_memgraphi.SmoothingMode = global::System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                if (m_graphi != null)
                {
                    if (m_graphi != null)
                    {
                        m_graphi.Dispose();
                    }
                    m_graphi = null;
                }

                IntPtr hwd = m_disp.HWnd;
                m_graphi = global::System.Drawing.Graphics.FromHwnd(hwd);
                m_graphi.SmoothingMode = global::System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            }
        }
        /// <summary>
        /// Each frame starts from the snapshot, so the previous rubber band vanishes without being
        /// erased. All drawing happens in the memory buffer, which is then copied whole to the
        /// window.
        /// </summary>
        private void DrawXorArc(Point pt1, Point pt2, Point pt3, bool drawassistline, bool drawradinfo)
        {
            // If the begin and middle dots share a pixel, nothing is drawn and the window keeps
            // its last frame.
            if (pt1.X == pt2.X && pt1.Y == pt2.Y)
            {
                return;
            }

            System.Drawing.Pen penLine = null;
            System.Drawing.Font fontInfo = null;
            System.Drawing.SolidBrush brushInfo = null;

            //恢复到xor操作以前的内容
            Color bg = global::System.Drawing.Color.FromArgb(255, 255, 255, 255);
            m_memgraphi.Clear(bg);
            m_memgraphi.DrawImage(m_oldbmp, 0, 0);

            // Equal middle and end dots mean only two distinct positions exist yet, so a line is
            // drawn instead of an arc.
            if (pt2.X == pt3.X && pt2.Y == pt3.Y)
            {
                //两点共线，绘制直线
                m_memgraphi.DrawLine(m_pen, pt1, pt2);

                //绘制信息
                //画笔、字体、画刷
                if (drawradinfo == true)
                {
                    penLine = new Pen(global::System.Drawing.Color.FromArgb(255, 120, 120, 120), 1.0f);
                    fontInfo = new global::System.Drawing.Font("宋体", 9);
                    brushInfo = new SolidBrush(global::System.Drawing.Color.FromArgb(255, 120, 120, 120));
                    penLine.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dash;

                    // The pixel length is truncated to an int and converted to map length; the
                    // angle is taken in window pixels.
                    int iLen = (int)CommCls.LineLength(pt1.X, pt1.Y, pt2.X, pt2.Y);
                    double dLength = CommCls.GetLogicalLength(m_trans, iLen);
                    double dAngle = CommCls.LineAngle(pt1.X, pt1.Y, pt2.X, pt2.Y);

                    m_memgraphi.DrawString("L:" + dLength.ToString("f2"), fontInfo, brushInfo, pt2.X, pt2.Y - 11);
                    m_memgraphi.DrawLine(penLine, pt2.X, pt2.Y, pt2.X + 40, pt2.Y);
                    m_memgraphi.DrawString("A:" + dAngle.ToString("f2"), fontInfo, brushInfo, pt2.X, pt2.Y + 1);

                    if (penLine != null)
                    {
                        penLine.Dispose();
                    }

                    if (fontInfo != null)
                    {
                        fontInfo.Dispose();
                    }

                    if (brushInfo != null)
                    {
                        brushInfo.Dispose();
                    }
                }
            }
            else
            {
                // The arc is computed in window pixels. CalArcParam returns the centre, start and
                // end angles, radius and direction. If it fails, the buffer already holds the
                // restored snapshot but the window is left unchanged.
                Dot dot1 = new Dot(pt1.X, pt1.Y);
                Dot dot2 = new Dot(pt2.X, pt2.Y);
                Dot dot3 = new Dot(pt3.X, pt3.Y);

                Dot dot = new Dot();
                double sa = 0, ea = 0;
                double r = 0;
                bool bclockwise = true;
                bool suc = GisMath.CalArcParam(dot1, dot2, dot3, out dot, out sa, out ea, out r, out bclockwise);
                if (suc == false)
                {
                    return;
                }

                // The radius is rounded to the nearest pixel and kept at least 1, so r = 0.4 gives
                // 1, not an empty rectangle. The centre is truncated, not rounded.
                int ir = (int)(r + 0.5);
                if (ir < 1)
                {
                    ir = 1;
                }

                int x = (int)dot.X;
                int y = (int)dot.Y;

                // DrawArc takes degrees and a sweep, not an end angle. The sweep is wrapped into
                // 0..360, so sa = 350° and ea = 10° give a sweep of -340 + 360 = 20°. The
                // direction from CalArcParam is not used here; instead the sweep is reversed
                // when the through point does not lie on it.
                float fbang = (float)(sa * 180.0 / System.Math.PI);
                float fang = (float)((ea - sa) * 180.0 / System.Math.PI);
                if (fang < 0)
                {
                    fang = fang + 360f;
                }
                // The through point's angle from the centre, measured from the start and
                // normalised into 0..360. For example sa = 0, sweep 90, through point at 180: 180
                // > 90, so the sweep becomes -270 and the arc is drawn the other way, through that
                // point.
                float fmid = (float)((System.Math.Atan2(pt2.Y - dot.Y, pt2.X - dot.X) - sa) * 180.0 / System.Math.PI);
                fmid = ((fmid % 360f) + 360f) % 360f;
                if (fmid > fang)
                {
                    fang = fang - 360f;
                }

                // DrawArc needs the bounding square of the circle: side 2·ir, centred on the
                // computed centre.
                Rectangle rect = new Rectangle(x - ir, y - ir, ir * 2, ir * 2);
                m_memgraphi.DrawArc(m_pen, rect, fbang, fang);

                // Dashed lines from the centre to the begin and end dots show the radius. The
                // shared pen is set back to solid afterwards, since later lines and arcs use it
                // too.
                if (drawassistline == true)
                {
                    //绘制弧端点和弧心的连线
                    m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    Point ptTemp1 = new Point(x, y);

                    m_memgraphi.DrawLine(m_pen, ptTemp1, pt1);
                    Point ptTemp2 = new Point(x, y);

                    m_memgraphi.DrawLine(m_pen, ptTemp2, pt3);
                    m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                }

                if (drawradinfo == true)
                {
                    //画弧的辅助线，并显示弧的角度
                    global::System.Drawing.Pen pen = new Pen(Color.FromArgb(255, 120, 120, 120), 1.0f);
                    global::System.Drawing.Font font = new global::System.Drawing.Font("宋体", 9);
                    global::System.Drawing.SolidBrush brush = new SolidBrush(Color.FromArgb(255, 120, 120, 120));
                    pen.DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dash;

                    // The small angle marker uses a radius capped at 10 and appears only when the
                    // arc's radius is at least 10 pixels. Its label shows ea as computed, in
                    // radians, unlike the degrees used for drawing.
                    int iRadius = (10 < ir) ? 10 : ir;
                    if (iRadius >= 10)
                    {
                        Rectangle rect1 = new Rectangle(x - iRadius, y - iRadius, iRadius * 2, iRadius * 2);
                        m_memgraphi.DrawArc(pen, rect1, fbang, fang);
                        m_memgraphi.DrawString("A:" + ea.ToString("f2"), font, brush, x, y);
                    }

                    if (pen != null)
                    {
                        pen.Dispose();
                    }

                    if (font != null)
                    {
                        font.Dispose();
                    }

                    if (brush != null)
                    {
                        brush.Dispose();
                    }
                }
            }
            // One copy of the finished buffer updates the window, which keeps the rubber band from
            // flickering.
            m_graphi.DrawImage(m_membitmap, 0, 0);
        }
        #endregion
    }
}
