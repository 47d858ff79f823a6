/*
 * Lets the user draw a smooth, piecewise cubic Bezier curve on the map control. Left clicks add
 * points, and mouse moves and snap events redraw a preview that ends at the cursor or at the
 * snapped point; a right click turns the clicked points into a dispersed polyline and raises the
 * finish event. Points are kept both in map coordinates in m_pnts and in the sketch node, and
 * PostRefresh reloads m_pnts from the node after a map redraw. Each preview paints the saved
 * background m_oldbmp into the memory bitmap, draws the curve over it in DrawXorBezier and copies
 * the result to the window. The mouse handlers, OnKeyDown and PostRefresh do nothing until Start
 * sets m_bStart; Pause keeps the points for a later Start, while Cancel and Dispose release the
 * pen, snap tool and size handler that Start set up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using RalteTec;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoMap;
using RalteTec.GeoMap.EditUtility;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
namespace RalteTec.GISControl.IATool
{
    /// <summary>
    /// 贝塞尔曲线编辑工具
    /// </summary>
    public class IABezier : IABasTool
    {
        public event RealTimeInfoHandler RealTimeInfo;
        public delegate void RealTimeInfoHandler(object sender, IALineEventArgs e);
        /// <summary>
        /// Calls the RealTimeInfo handlers only when at least one is attached, so raising with no
        /// subscribers does nothing.
        /// </summary>
        protected void raise_RealTimeInfo(object objValue0, IALineEventArgs objValue1)
        {
            if (RealTimeInfo != null)
                RealTimeInfo(objValue0, objValue1);
        }

        /// <summary>
        /// Clicked points in map coordinates, in click order; DrawXorBezier reads them as
        /// alternating anchor and handle points, with anchors at even indices. The list is null
        /// after a finish or Cancel, and the next left click creates it again.
        /// </summary>
        private List<Dot> m_pnts;
        /// <summary>
        /// Black dash-dot pen used only for the handle guide lines; the curve itself is drawn with
        /// m_pen.
        /// </summary>
        private Pen m_pen2;
        private double m_totallen;
        /// <summary>
        /// Last cursor or click position in map coordinates; the mouse-move preview and PostRefresh
        /// append it as the trailing point of the curve.
        /// </summary>
        private Dot m_end;
        private int m_dotcnt;

        public IABezier(MapControl control, SketchNode node, bool erasewhenfinish, Transformation trans, GisSketchList sketchlist, bool canSnap)
            : base(control, node, erasewhenfinish, trans, sketchlist, canSnap)
        {
            // created stays false if anything below throws, so the finally block passes the
            // half-built object to base.Dispose(true) before the exception leaves the constructor.
            bool created = false;
            try
            {

                m_totallen = 0;
                m_dotcnt = 0;
                m_pnts = null;
                m_pen2 = null;

                m_pnts = new List<Dot>();
                m_end = new Dot();
                created = true;
            }
            finally
            {
                if (!created)
                {
                    base.Dispose(true);
                }
            }
        }

        #region 释放内存资源

        /// <summary>
        /// 析构释放方法
        /// </summary>
        /// <param name="disposing">Dispose方法标识，true为显式调用，false为隐式调用。</param>
        protected override void Dispose(bool disposing)
        {
            // Both paths run the local release first and call base.Dispose in a finally, so the
            // base class is released even if disposing the pen or snap tool throws.
            if (disposing)
            {
                try
                {
                    ExplicitRelease();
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
                    ImplicitRelease();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// 显式释放托管和非托管资源
        /// </summary>
        private void ExplicitRelease()
        {
            // Explicit and implicit cleanup are the same for this tool, so this only delegates.
            ImplicitRelease();
        }

        /// <summary>
        /// 释放绘制资源、捕捉工具并解除窗口事件关联
        /// </summary>
        private void ImplicitRelease()
        {
            Free();

            if (m_pen2 != null)
            {
                m_pen2.Dispose();
                m_pen2 = null;
            }

            if (m_snaptool != null)
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the handler that Start attached.
                m_snaptool.Snapted -= new SnapEventHandler(tool_Snapted);
                m_snaptool.Dispose();
                m_snaptool = null;
            }

            // Detaching stops control_SizeChanged from recreating drawing surfaces for a released
            // tool.
            if (m_control != null)
            {
                m_control.SizeChanged -= new EventHandler(control_SizeChanged);
            }
        }

        #endregion

        /// <summary>
        /// 鼠标左键按下事件处理
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">鼠标事件相关参数</param>
        /// <returns>0:没有进行绘制操作 1:已经进行相应的绘制操作</returns>
        public override int OnMouseDown(object sender, MouseEventArgs e)
        {
            int nret = 0; //函数返回值

            Dot snapdot = null; //捕捉到的端点

            // Until Start sets m_bStart, clicks are ignored and 0 reports that nothing was drawn.
            if (m_bStart == false)
            {
                return nret;
            }

            //鼠标左键按下
            if (e.Button == MouseButtons.Left)
            {
                // Without the control, the display or the transformation no map coordinate can be
                // computed, so the click is dropped.
                if (m_control == null || m_disp ==
                    null || m_trans == null)
                {
                    return nret;
                }

                ResetParam();

                m_control.ShowContextMenu = false;

                snapdot = null;
                //采取点捕捉
                if (m_snaptool != null)
                {
                    // A snap hit replaces the raw mouse position with the snapped map point.
                    snapdot = m_snaptool.OnMouseDown(sender, e);
                }

                double x0 = 0;
                double y0 = 0;

                //点捕捉不成功，取鼠标点作为绘制点
                if (snapdot == null)
                {
                    // Converts the click from window pixels to map coordinates through m_trans.
                    CommCls.WpToMp(m_trans, e.X, e.Y, ref x0, ref y0);
                    snapdot = new Dot(x0, y0);
                }
                // m_end keeps the cursor point; the stored point is a copy, so later moves leave it.
                m_end.X = snapdot.X;
                m_end.Y = snapdot.Y;


                // The first click of a curve switches to Running and repaints the saved
                // background, which wipes any preview left from an earlier curve, then restores
                // the snap hint that the repaint covered.
                if (m_bDraw != ToolState.Running)
                {
                    m_bDraw = ToolState.Running;

                    m_graphi.DrawImage(m_oldbmp, 0, 0);

                    if (m_snapType > 0)
                    {
                        CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                    }
                }

                if (m_pnts == null)
                {
                    m_pnts = new List<Dot>();
                }
                // After this add, an odd count means the newest point is an anchor still waiting
                // for its handle, and an even count means the last anchor-handle pair is complete.
                m_pnts.Add(new Dot(m_end.X, m_end.Y));

                if (m_node != null)
                {
                    // The node gets the same point with Z fixed at 0, keeping it in step with
                    // m_pnts; PostRefresh and the right-click finish both read their points back
                    // from the node.
                    Dot3D dot3 = new Dot3D();
                    dot3.X = snapdot.X;
                    dot3.Y = snapdot.Y;
                    dot3.Z = 0;

                    m_node.AppendDot(dot3);
                }

                nret = 1;

            }

            return nret;
        }

        /// <summary>
        /// 鼠标移动事件处理
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">鼠标事件相关参数</param>
        /// <returns>0:没有进行绘制操作 1:已经进行相应的绘制操作</returns>
        public override int OnMouseMove(object sender, MouseEventArgs e)
        {
            Dot mpos = null;

            if (m_bStart == false)
            {
                return 0;
            }

            if (m_disp == null || m_control == null)
            {
                return 0;
            }

            //捕捉
            int retval = 1;
            // Without a snap tool the handler reports 1; otherwise the snap tool's own result is
            // returned.
            if (m_snaptool != null)
            {
                retval = m_snaptool.OnMouseMove(sender, e);
            }

            // While a snap is active (m_snapType > 0), the preview is left to tool_Snapted, which
            // draws the curve to the snapped point; drawing here would pull it back to the raw
            // cursor.
            if (m_bDraw == ToolState.Running && m_pnts != null && m_pnts.Count > 0 && m_snapType <= 0)
            {
                ResetParam();

                Point wp = e.Location;
                // The mouse position is written into m_end; the points already placed stay where
                // they were clicked.
                CommCls.WpToMp(m_trans, wp, ref m_end);

                if (m_snapType <= 0)
                {
                    List<Dot> dots;
                    dots = new List<Dot>();
                    for ( int iPoint = 0; iPoint < m_pnts.Count; iPoint++ )
                    {
                        mpos = m_pnts[ iPoint ];
                        dots.Add( new Dot( mpos.X, mpos.Y ) );
                    }
                    // The cursor becomes a temporary last point. With two clicks p0 and p1, the
                    // three points draw a curve from p0 to the cursor with p0 and p1 as controls.
                    dots.Add(new Dot(m_end.X, m_end.Y));

                    // true asks for the dashed handle guides on the last anchor.
                    DrawXorBezier(dots, true);

                    if ((m_drawcross != null) && (m_control.BigCrossCursor))
                    {
                        m_drawcross.SetDrawFlag(false);
                    }

                    if (m_snapType > 0)
                    {
                        //绘捕捉信息
                        CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                    }
                }
            }

            // Drawn after the preview, so the large crosshair lies on top of the freshly copied
            // image.
            if ((m_drawcross != null) && (m_control.BigCrossCursor) )
            {
                Point p = new Point(e.X, e.Y);
                m_drawcross.Draw(p);
            }

            return retval;

        }

        /// <summary>
        /// 鼠标松开事件处理
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">鼠标事件相关参数</param>
        /// <returns>0:没有进行绘制操作 1:已经进行相应的绘制操作</returns>
        public override int OnMouseUp(object sender, MouseEventArgs e)
        {
            List<Dots> dotlists = null;

            if (m_bStart == false)
            {
                return 0;
            }

            // Left-button releases do nothing; only the right button ends a curve.
            if (e.Button == MouseButtons.Right)
            {
                if (m_control == null || m_pnts == null)
                {
                    return 0;
                }

                //按鼠标右键结束一条曲线

                if (m_bDraw == ToolState.Running && m_node != null)
                {
                    //右键结束时，存在一些情况

                    ResetParam();

                    //目前绘制点个数
                    int count = m_pnts.Count;

                    //保证至少4个点
                    if (count < 4)
                    {
                        // Fewer than four points cannot make one segment (two anchor-handle
                        // pairs), so the points are dropped from both lists and the screen returns
                        // to the background.
                        m_pnts.Clear();
                        m_node.ClearDots();

                        //重绘，清除图
                        m_graphi.DrawImage(m_oldbmp, 0, 0);
                    }
                    //最后一个点为直线最后一个点需要重起
                    else if (count % 2 != 0)
                    {
                        // An odd count ends with an anchor that has no handle. Dropping it from
                        // m_pnts and from the node leaves whole pairs; for example, five points
                        // become four, one segment.
                        m_pnts.RemoveAt(count - 1);
                        m_node.DeleteDot(count - 1, count - 1);
                    }

                    //停止绘制
                    if (m_erasewhenfinish)
                    {
                        //删除临时绘制的图形,将图形清空
                        m_graphi.DrawImage(m_oldbmp, 0, 0);
                    }
                    else
                    {
                        // When not erasing, the curve is drawn once more without guides, and it
                        // stays in the background that is taken below.
                        DrawXorBezier(m_pnts, false);
                    }

                    GeoVarLine line = new GeoVarLine();
                    
                    //获得生成的曲线的线数据

                    dotlists = null;
                    NodeType ntype = NodeType.None;
                    // The final line is built from the node's first dot list, not from m_pnts.
                    m_node.GetDots(out dotlists, out ntype);

                    if( m_innerNode )
                        m_node.ClearDots();

                    if (dotlists != null && dotlists.Count > 0)
                    {
                        Dots retDots1 = dotlists[0];
                        // DisperseBezier turns the control points into the points of the resulting
                        // line, with 0.01f as its step argument; the node's dots are then replaced
                        // by these points.
                        Dots retDotss = CommCls.DisperseBezier( retDots1, 0.01f );

                        //一条链的点
                        m_node.ClearDots();
                        int num = retDotss == null ? 0 : retDotss.Count;
                        Dot3D oneDot = new Dot3D(0, 0, 0);
                        // A single Dot3D with Z of 0 is refilled for every point before each
                        // append.
                        for (int i = 0; i < num; i++)
                        {
                            oneDot.X = retDotss.GetItem(i).X;
                            oneDot.Y = retDotss.GetItem(i).Y;

                            m_node.AppendDot(oneDot);
                        }

                        // If the node returned no dots, nothing is inserted and the Finish event
                        // below carries an empty GeoVarLine.
                        line.Insert(0, retDotss);
                    }

                    if ((m_drawcross != null) && (m_control.BigCrossCursor))
                    {
                        m_drawcross.SetDrawFlag(false);
                    }

                    m_control.inner_ReDrawBigCross();

                    //绘制状态转为停止
                    m_bDraw = ToolState.Unstart;

                    //清空集合
                    m_pnts.Clear();
                    // With the list set to null, the next left click creates a new one.
                    m_pnts = null;

                    m_control.ShowContextMenu = m_showcontexmenu;

                    m_dotcnt = 0;

                    if (m_oldbmp != null)
                    {
                        m_oldbmp.Dispose();
                    }
                    // The screen as it stands after the finish becomes the new background, so
                    // previews of the next curve keep the finished curve when it was not erased.
                    m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);


                    ToolEventArgs e1 = new ToolEventArgs(0, line);
                    // Finish is raised after the tool is back in Unstart, with the dispersed line
                    // as its data.
                    raise_Finish(this, e1);

                    //绘制结束后应清空所有绘制的信息
                    if (m_snaptool != null)
                    {
                        // Snap state is reset so that a hint from this curve does not carry into
                        // the next one.
                        m_snaptool.ResetState();
                    }

                    if (m_snapType > 0)
                    {
                        //绘捕捉信息
                        CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                    }

                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// 按键弹起事件处理
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">按键事件相关参数</param>
        /// <returns>0:没有进行绘制操作 1:已经进行相应的绘制操作</returns>
        public override int OnKeyUp(object sender, KeyEventArgs e)
        {
            return 0;
        }

        /// <summary>
        /// Escape drops the shape being drawn; the next left click starts a new one.
        /// </summary>
        public override int OnKeyDown(object sender, KeyEventArgs e)
        {
            if (!m_bStart)
                return 0;
            // Escape while idle or paused is not consumed and returns 0.
            if (e.KeyCode == Keys.Escape && m_bDraw == ToolState.Running)
            {
                if (m_pnts != null) m_pnts.Clear();
                m_dotcnt = 0;
                AbandonSketch();
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// 弹出编辑面板
        /// </summary>
        /// <param name="X">菜单弹出位置的X坐标</param>
        /// <param name="Y">菜单弹出位置的Y坐标</param>
        /// <returns>0:允许地图控件系统弹出菜单</returns>
        public override int OnContextMenu( int X, int Y )
        {
            return 0;
        }

        /// <summary>
        /// 启动画线工具
        /// </summary>
        public override void Start()
        {
            if (m_control != null)
            {
                // The one-time setup runs while m_bInit is false; if Init fails, the method
                // returns after this block and the setup is tried again on the next Start.
                if (m_bInit == false)
                {
                    m_bInit = Init();

                    Color pencolor = Color.FromArgb(255, 0, 0, 0);

                    // m_pen2 is black, one pixel wide and dash-dot; it is kept separate from
                    // m_pen, whose colour is set from the edit parameters below.
                    m_pen2 = new Pen(pencolor, 1);
                    m_pen2.DashStyle = DashStyle.DashDot;

                    // With an inner node the tool makes its own Brokenline node in the control's
                    // sketch list; otherwise it uses the node given to the constructor.
                    if (m_innerNode)
                    {
                        //with out sketchlist
                        m_node = m_control.SketchList.CreateNode(RalteTec.GeoMap.NodeType.Brokenline);
                    }

                    if (m_node != null)
                    {
                        m_node.ClearDots();
                        // Dots from earlier use are cleared before the node is flagged, so the
                        // first click starts a fresh curve.
                        m_node.SetProperty("IsBezier", true);
                        m_node.SetProperty("IsFill", false);
                    }

                    if (m_bSnap == true)
                    {
                        m_snaptool = new SnapTool(m_control, m_sketchlist);
                        m_snaptool.Snapted += new SnapEventHandler(tool_Snapted);
                    }

                    // Paired with the removals in Cancel and ImplicitRelease.
                    m_control.SizeChanged += new EventHandler(control_SizeChanged);

                    if (m_membmp != null)
                    {
                        m_membmp.Dispose();
                    }
                    m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
                }

                if (m_bInit == false)
                {
                    return;
                }

                //获取编辑参数和捕捉参数对象的引用
                GisEnvironment edit = m_control.GisEnvironment;
                if (edit == null)
                {
                    edit = new GisEnvironment();
                }

                EditDefParam editparam = new EditDefParam();
                edit.GetEditParam(ref editparam);
                SnapDefParam snapparam = new SnapDefParam();
                edit.GetSnapParam(ref snapparam);

                // The fallback preview colour (9, 128, 219) stays in place when the library, or
                // the colour numbered by editparam.XorColor, is not found.
                byte r = 9;
                byte g = 128;
                byte b = 219;

                // The snap hint text falls back to black in the same way.
                byte r0 = 0;
                byte g0 = 0;
                byte b0 = 0;

                SystemLibrarys lbs = SystemLibrarys.GetSystemLibrarys();
                if (lbs != null)
                {
                    SystemLibrary lb = lbs.GetSystemLibrary(Guid.Empty);
                    if (lb != null)
                    {
                        ColorLibrary clib = lb.GetColorLibrary();
                        if (clib != null)
                        {
                            //绘制颜色
                            RalteTec.GeoMap.Color wpColor;
                            wpColor = clib.GetColorByNo(editparam.XorColor);
                            if (wpColor != null)
                            {
                                wpColor.GetRGB(out r, out g, out b);
                            }

                            //捕捉提示信息颜色
                            RalteTec.GeoMap.Color wpColor0;
                            wpColor0 = clib.GetColorByNo(snapparam.FontColor);
                            if (wpColor0 != null)
                            {
                                wpColor0.GetRGB(out r0, out g0, out b0);
                            }
                        }
                    }
                }

                // Colours, font and hint flag are read on every Start, so changed edit or snap
                // parameters take effect at the next Start.
                Color color = Color.FromArgb(255, r, g, b);
                m_pen.Color = color;

                //字体和字体颜色
                m_font = new Font(snapparam.FontFamilyName, (float)snapparam.FontSize, GraphicsUnit.Pixel);

                Color color0 = Color.FromArgb(255, r0, g0, b0);
                m_color = color0;

                //是否绘制捕捉提示信息
                m_drawsnapinfo = snapparam.IsShowSnapInfo;

                //未启动
                if (m_bDraw == ToolState.Unstart)
                {
                    // Only an idle tool takes a new background; a paused tool keeps the one its
                    // unfinished curve was drawn over.
                    if (m_oldbmp != null)
                    {
                        m_oldbmp.Dispose();
                    }
                    m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
                }

                m_bStart = true;

                //暂停状态直接变为启动绘制
                if (m_bDraw == ToolState.Pause)
                {
                    // A paused curve resumes. The control's context-menu setting is saved and
                    // menus are turned off, so a right click can end the curve.
                    m_bDraw = ToolState.Running;
                    m_showcontexmenu = m_control.ShowContextMenu;
                    m_control.ShowContextMenu = false;
                }
            }
        }

        /// <summary>
        /// 终止画线工具
        /// </summary>
        public override void Cancel()
        {
            if (m_bInit == false)
            {
                return;
            }

            // Repainting the background removes any preview or unfinished curve from the screen.
            if ((m_graphi != null) && (m_oldbmp != null))
            {
                //去除绘制的临时图
                m_graphi.DrawImage(m_oldbmp, 0, 0);
            }

            if (m_control != null)
            {
                m_control.ShowContextMenu = m_showcontexmenu;
            }

            // Only a node the tool created itself is removed from the sketch list; a node passed
            // in by the caller is left in place.
            if ( m_node != null && m_innerNode )
            {
                //先清空该笔划线的所有节点
                m_node.ClearDots();

                //sketchlist删除node
                if ((m_control != null) && (m_control.SketchList != null))
                {
                    m_control.SketchList.DeleteNode(m_node);
                }
                m_node = null;
            }

            // The rest matches ImplicitRelease, with m_pnts also set to null.
            Free();
            m_pnts = null;

            if (m_pen2 != null)
            {
                m_pen2.Dispose();
                m_pen2 = null;
            }

            if (m_snaptool != null)
            {
                m_snaptool.Snapted -= new SnapEventHandler(tool_Snapted);
                m_snaptool.Dispose();
                m_snaptool = null;
            }

            if (m_control != null)
            {
                m_control.SizeChanged -= new EventHandler(control_SizeChanged);
            }

        }

        /// <summary>
        /// 暂停画线工具，可以通过开始方法重新启动已绘制好的数据
        /// </summary>
        public override void Pause()
        {
            if (m_bStart == false)
            {
                return;
            }

            if (m_control != null)
            {
                m_control.ShowContextMenu = m_showcontexmenu;
            }

            //正在绘制
            if (m_bDraw == ToolState.Running)
            {
                // Fewer than four points cannot show a segment, so the screen returns to the
                // background; otherwise the curve so far is drawn without guides and without the
                // cursor point.
                if ( m_pnts != null )
                {
                    ResetParam();

                    //临时绘制的图形，将图形清空
                    if (m_pnts.Count < 4)
                    {
                        m_graphi.DrawImage(m_oldbmp, 0, 0);
                    }
                    else
                    {
                        DrawXorBezier(m_pnts, false);
                    }

                    if ((m_drawcross != null) && (m_control.BigCrossCursor))
                    {
                        m_drawcross.SetDrawFlag(false);
                    }
                }

                // Pause keeps m_pnts and the node, so a later Start continues the same curve.
                m_bDraw = ToolState.Pause;
            }
        }

        /// <summary>
        /// 内存绘制结束后GUI绘制
        /// </summary>
        public override void PostRefresh()
        {
            if (m_bStart == false)
            {
                return;
            }

            if (m_control == null || m_disp == null || m_trans == null)
            {
                return;
            }

            ResetParam();

            if (m_membmp != null)
            {
                m_membmp.Dispose();
            }
            // After the map redraws, the memory bitmap is rebuilt from the display at the current
            // view size, and the sketch list is then drawn over it.
            m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);

            Color r = Color.FromArgb(255, 255, 255, 255);
            m_memgraphi.Clear(r);

            m_memgraphi.DrawImage(m_membmp, 0, 0);

            //绘制闭合区
            SketchNode[] snodes = null;
            List<Point> pnts = null;
            if (m_node != null)
            {
                snodes = new SketchNode[1];
                snodes[0] = m_node;
            }

            // The current node is passed as the single entry of snodes; the result reaches the
            // window only when DrawSketchList reports that it drew.
            bool bdraw = CommCls.DrawSketchList(m_memgraphi, m_control.SketchList, m_trans,
                m_pen, null, snodes, ref pnts);
            if (bdraw == true)
            {
                m_graphi.DrawImage(m_membitmap, 0, 0);
            }

            if( m_oldbmp != null )
            {
                m_oldbmp.Dispose();
            }
            // This fresh screen becomes the background for later previews.
            m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);

            //重绘当前工作的节点
            if ((m_node != null) && (m_node.Handle != IntPtr.Zero) && (m_pnts != null))
            {
                //获得sketchlist中新节点的点集合
                List<Dots> retAllDots = null;
                NodeType ntype = NodeType.None;
                // m_pnts is rebuilt from the node's first dot list, so the preview shows whatever
                // points the node now holds.
                bool b = m_node.GetDots(out retAllDots, out ntype);
                if (b && retAllDots != null && retAllDots.Count > 0)
                {
                    Dots retDots = retAllDots[ 0 ];
                    int count = retDots.Count;

                    m_pnts.Clear();
                    for (int iPoint = 0; iPoint < count; iPoint++)
                    {
                        Dot retOneDot = retDots.GetItem(iPoint);
                        m_pnts.Add(new Dot(retOneDot.X, retOneDot.Y));
                    }

                    List<Dot> dots;
                    dots = new List<Dot>();
                    Dot mpos = null;
                    for (int iPoint = 0; iPoint < m_pnts.Count; iPoint++)
                    {
                        mpos = m_pnts[iPoint];
                        dots.Add(new Dot(mpos.X, mpos.Y));
                    }

                    // While running, the last cursor position is appended to restore the trailing
                    // segment the mouse was showing; m_end itself is added here, not a copy.
                    if (m_bDraw == ToolState.Running)
                    {
                        dots.Add(m_end);
                    }

                    // Drawn without guides, since no mouse move has happened on the new image yet.
                    DrawXorBezier(dots, false);
                }

                
            }

            if ((m_drawcross != null) && (m_control.BigCrossCursor))
            {
                m_drawcross.SetDrawFlag(false);
            }

            //绘制结束后应清空所有绘制的信息
            if (m_snapType > 0 && m_snaptool != null)
            {
                // The snap hint is redrawn once over the new image and m_snapType is cleared, so
                // mouse moves preview from the cursor again until the snap tool reports another
                // hit.
                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                m_snaptool.PostRefresh();
                m_snapType = 0;
            }
        }

        //捕捉
        private void tool_Snapted(object sender, SnapEventArgs e)
        {
            // Both drawing surfaces are needed; snap events arriving before they exist are
            // ignored.
            if (m_graphi == null || m_memgraphi == null)
            {
                return;
            }

            int prevtype = m_snapType;
            Point prevpnt = m_snapdot;
            // m_snapType is updated before any early return; OnMouseMove checks it to leave the
            // preview to this handler.
            m_snapType = e.SnapType;

            Dot p0 = e.SnapDot;

            if (m_snapType > 0 && m_trans != null)
            {
                int wx = 0;
                int wy = 0;
                double x = 0;
                double y = 0;

                // The snapped map point is converted to logical and then to window coordinates,
                // for the hint and the crosshair.
                m_trans.MpToLp(p0.X, p0.Y, ref x, ref y);
                m_trans.LpToWp(x, y, ref wx, ref wy);
                m_snapdot.X = wx;
                m_snapdot.Y = wy;

                // The same pixel and the same snap type as the last event mean nothing changes on
                // screen, so the redraw is skipped.
                if (m_snapdot == prevpnt && prevtype == m_snapType)
                {
                    return;
                }

                // The old font, colour and flag are captured before ResetParam. This lets the
                // snap hint be drawn with the settings in effect before the reset.
                Font prevfont = m_font;
                Color oldcolor = m_color;
                bool bdraw = m_drawsnapinfo;

                ResetParam();

                if (m_bDraw == ToolState.Running && m_pnts != null && m_pnts.Count > 0)
                {
                    List<Dot> dots;
                    dots = new List<Dot>();

                    for ( int iPoint = 0; iPoint < m_pnts.Count; iPoint++ )
                    {
                        Dot pp = m_pnts[ iPoint ];
                        dots.Add( new Dot( pp.X, pp.Y ) );
                    }
                    // p0, the snapped map point, takes the cursor's place as the trailing point
                    // and is added directly rather than copied.
                    dots.Add(p0);

                    DrawXorBezier(dots, true);
                    if ((m_drawcross != null) && (m_control.BigCrossCursor))
                    {
                        m_drawcross.SetDrawFlag(false);
                    }

                    if (m_drawsnapinfo == true && m_snapType > 0)
                    {
                        CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, prevfont, oldcolor,
                            bdraw);
                    }
                }

                // The crosshair is centred on the snapped pixel instead of the mouse position.
                if ((m_drawcross != null) && (m_control.BigCrossCursor))
                {
                    m_drawcross.Draw(m_snapdot);
                }
            }
        }

        //窗口大小改变
        private void control_SizeChanged(object sender, EventArgs e)
        {
            if (m_control != null)
            {
                int ww = m_control.ViewWidth;
                int wh = m_control.ViewHeight;
                // A zero or negative size would make the Bitmap constructor throw, so the old
                // surfaces are kept.
                if (ww <= 0 || wh <= 0)
                {
                    return;
                }

                if (m_membitmap != null)
                {
                    m_membitmap.Dispose();
                    m_membitmap = null;
                }
                if (m_memgraphi != null)
                {
                    m_memgraphi.Dispose();
                    m_memgraphi = null;
                }
                // The memory surface is rebuilt at the new view size; DrawXorBezier and
                // PostRefresh both draw into it.
                m_membitmap = new Bitmap(m_control.ViewWidth, m_control.ViewHeight);
                m_memgraphi = Graphics.FromImage(m_membitmap);
                m_memgraphi.SmoothingMode = SmoothingMode.AntiAlias;

                if (m_graphi != null)
                {
                    m_graphi.Dispose();
                    m_graphi = null;
                }
                // The window Graphics is recreated from the display's window handle after the
                // resize.
                IntPtr i = m_disp.HWnd;
                m_graphi = Graphics.FromHwnd(i);
                m_graphi.SmoothingMode = SmoothingMode.AntiAlias;
            }
        }

        private void DrawXorBezier(List<Dot> pnts1, bool drawassistline)
        {
            //传入的点经过地理坐标转换
            List<Point> pnts = null;
            // Points are converted once from map coordinates to window pixels, and all drawing
            // below works in pixels.
            pnts = CommCls.MpToWp(m_trans, pnts1);

            //绘制曲线
            int num = 0;
            if (pnts != null)
            {
                num = pnts.Count;
                // A single point draws nothing, and the screen is left as it was.
                if (num < 2 )
                {
                    return ;
                }
            }
            else
            {
                return;
            }

            // Every call starts from the saved background, so the previous preview is replaced
            // rather than drawn over.
            m_memgraphi.Clear(Color.FromArgb(255, 255, 255, 255));
            m_memgraphi.DrawImage(m_oldbmp, 0, 0);

            Point end = new Point();

            Point mirror = new Point();

            Point begin = new Point();

            Point dot = new Point();

            //至少两个点保证求取辅助线
            if ( num == 2 )
            {
                // Two points are an anchor and its handle. With guides, a dashed line runs from
                // the handle mirrored about the anchor to the handle, with both ends boxed;
                // without guides, a plain line joins them.
                begin = pnts[0];
                end = pnts[1];

                if ( drawassistline == true )
                {
                    Point mp = CommCls.GetMirror( end, begin );

                    m_memgraphi.DrawLine( m_pen2, mp, end );

                    Point asp = CommCls.GetMirror( end, begin );
                    CommCls.DrawDotFrame( m_memgraphi, asp );
                    CommCls.DrawDotFrame( m_memgraphi, end );
                }
                else
                {
                    m_memgraphi.DrawLine( m_pen, begin, end );
                }
            }
            else if ( num == 3 )
            {
                begin = pnts[0];
                end = pnts[1];
                dot = pnts[2];

                // Three points give the first segment before its second handle exists: it starts
                // at pnts[0], uses pnts[0] and pnts[1] as controls and ends at pnts[2].
                m_memgraphi.DrawBezier(m_pen, begin, begin, end, dot);

                if (drawassistline)
                {
                    Point mp = CommCls.GetMirror( end, begin );

                    m_memgraphi.DrawLine( m_pen2, mp, end );

                    Point asp = CommCls.GetMirror( end, begin );
                    CommCls.DrawDotFrame( m_memgraphi, asp );
                    CommCls.DrawDotFrame( m_memgraphi, end );
                }
            }
            else
            {
                // Only whole anchor-handle pairs go through the loop; for example, num 7 gives
                // countless 6, and the seventh point is drawn after the loop.
                int countless = num - num % 2;

                int flag = 0;

                int pnts_i;
                // flag counts 0 to 3 within a segment: 0 takes the start anchor, 1 its outgoing
                // handle, 2 the next anchor, and 3 that anchor's handle, which completes the
                // segment.
                for ( pnts_i = 0; pnts_i < countless; pnts_i ++, flag ++ )
                {
                    Point p = pnts[ pnts_i ];

                    //偶数
                    if ( pnts_i % 2 == 0 )
                    {
                        if ( flag == 0 )
                        {
                            begin = p;
                        }
                        else if ( flag == 2 )
                        {
                            dot = p;
                        }
                    }
                    //奇数
                    else if (pnts_i % 2 == 1 )
                    {
                        if (flag == 1)
                        {
                            end = p;
                        }
                        else if (flag == 3 )
                        {
                            //求得当前点关于dot的对称点，和当前节点构成曲线
                            mirror = CommCls.GetMirror( p, dot );
                            // The incoming control is the handle mirrored about its anchor, so the
                            // curve leaves each inner anchor opposite to the way it arrives.
                            // Points p0 to p3 give a curve from p0 to p2, with p1 and the mirror
                            // of p3 about p2 as controls.
                            m_memgraphi.DrawBezier( m_pen, begin, end, mirror, dot );

                            //求倒数第二个点时绘制辅助线
                            if ( ( pnts_i == countless - 1 ) && drawassistline && ( num % 2 == 0 ) )
                            {
                                // Guides appear only at the last pair, and only when no trailing
                                // odd point follows. One guide is for the start anchor's handle;
                                // the other runs through the end anchor, joining its handle and
                                // the mirrored handle.
                                Point tmpm = CommCls.GetMirror( end, begin );
                                m_memgraphi.DrawLine( m_pen2, tmpm, end );

                                Point tmpasp = CommCls.GetMirror( end, begin );

                                CommCls.DrawDotFrame( m_memgraphi, tmpasp );
                                CommCls.DrawDotFrame( m_memgraphi, end );

                                Point m2 = CommCls.GetMirror( mirror, dot );
                                m_memgraphi.DrawLine( m_pen2, m2, mirror );

                                Point asp = CommCls.GetMirror( mirror, dot );

                                CommCls.DrawDotFrame( m_memgraphi, asp );
                                CommCls.DrawDotFrame( m_memgraphi, mirror );
                            }

                            // The end anchor becomes the next start, and the mirror of the mirror,
                            // which is the handle itself, becomes its outgoing control. After p0
                            // to p3, begin is p2 and end is p3, so p4 and p5 then draw p2 to p4;
                            // flag 1 turns into 2 with the loop increment.
                            begin = dot;
                            end = CommCls.GetMirror( mirror, dot );

                            flag = 1;
                        }
                    }
                }

                //保证控制点全部绘制而不进行曲线绘制
                if ( num % 2 != 0 )
                {
                    // An odd count leaves a trailing point without a handle. The last anchor is
                    // joined to it using that anchor and its handle as controls, as in the
                    // three-point case; five points draw p0 to p2, then p2 to p4 with controls p2
                    // and p3.
                    dot = pnts[num - 1];

                    m_memgraphi.DrawBezier( m_pen, begin, begin, end, dot );

                    if ( drawassistline )
                    {
                        Point mp = CommCls.GetMirror( end, begin );

                        m_memgraphi.DrawLine( m_pen2, mp, end );

                        Point asp = CommCls.GetMirror( end, begin );

                        CommCls.DrawDotFrame( m_memgraphi, asp );
                        CommCls.DrawDotFrame( m_memgraphi, end );
                    }
                }
            }

            // Only this copy reaches the screen; all drawing above happens in the memory bitmap.
            m_graphi.DrawImage(m_membitmap, 0, 0);
        }
    }
}
