/*
 * Interactive map tool that lets the user draw a rotated ellipse on a MapControl and hands the
 * result out as a GeoEllipse through the Finish event. Left clicks in OnMouseDown add up to three
 * dots to a sketch node: the centre, the end of the first axis, and a point that fixes both radii.
 * OnMouseMove and the snap callback tool_Snapted keep the live shape following the cursor, and a
 * right button release in OnMouseUp builds the ellipse or drops it. Each point is held twice, as
 * window pixels for drawing and as map coordinates for the geometry. The preview is painted by
 * laying the saved background m_oldbmp on the memory bitmap, drawing the shape over it and copying
 * the result to the window, so the background must be captured again after every map repaint or
 * finished shape. Start must run first, since every mouse and key handler returns early until
 * m_bStart is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoMap;
using RalteTec.GISControl;
using RalteTec.GeoMap.EditUtility;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;

namespace RalteTec.GISControl.IATool
{
    /// <summary>
    /// 画椭圆工具
    /// </summary>
    public class IAEllipse : IABasTool
    {
        /// <summary>
        /// Window pixel positions. The m_*Dot fields below hold the same points in map coordinates:
        /// drawing uses the pixel points, while the radii, the angle and the node's dots use the
        /// map ones.
        /// </summary>
        private Point m_begin;			//起始点
        private Point m_center;		//中心点
        private Point m_end;			//其它点

        private Dot m_beginDot;		//起始点
        private Dot m_centerDot;      //中心点
        private Dot m_endDot;		//其它点

        private Point m_oldmovepnt;	//MouseMove最后一点
        private Dot m_oldmoveDot;     //MouseMove最后一点

        /// <summary>
        /// Radii in map units, taken along and across the axis once the third point is rotated back
        /// by m_ang. DrawXorEllipse converts them to pixels on each call, so they stay valid after
        /// a pan or zoom.
        /// </summary>
        private double m_arad;			//a方向半径
        private double m_brad;			//b方向半径
        /// <summary>
        /// Number of points placed so far, from 0 to 3; it decides what the next click or mouse
        /// move does.
        /// </summary>
        private int m_dotcnt;
        private double m_totallen;

        /// <summary>
        /// Angle of the first axis in radians, measured from the centre to the axis end in map
        /// coordinates. It is used to undo the rotation when measuring radii and to turn the drawn
        /// ellipse.
        /// </summary>
        private double m_ang;			//椭圆角度
        private bool m_isfill;			//是否填充空心

        /// <summary>
        /// While true with three points placed, mouse moves drag the centre or the end point; while
        /// false the finished shape is idle and moves do not repaint it.
        /// </summary>
        private bool m_bChangeCircle;	//标记整条线是否变化
        /// <summary>
        /// Chosen in OnMouseDown as whichever of the centre and the end point lies nearer to the
        /// click.
        /// </summary>
        private bool m_bOnCenter;		//标记是否是变化的中心点

        /// <summary>
        /// Set while Ctrl is held (OnKeyDown sets it, OnKeyUp clears it); it locks the first axis
        /// to the horizontal or the vertical.
        /// </summary>
        private bool m_bShift;			//控制键按下状态

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="control">MapControl控件</param>
        /// <param name="node">绘制结果节点</param>
        /// <param name="isfill">是否填充</param>
        /// <param name="erasewhenfinish">完成时弹起是否取消绘制</param>
        /// <param name="trans">坐标绘制转换对象</param>
        /// <param name="sketchlist">显示列表集合</param>
        /// <param name="canSnap">是否可以吸附</param>
        public IAEllipse(MapControl control, SketchNode node, bool isfill, bool erasewhenfinish, Transformation trans,
                         GisSketchList sketchlist, bool canSnap)
            : base(control, node, erasewhenfinish, trans, sketchlist, canSnap)
        {
            // The flag becomes true only after every field is set. If anything throws first, the
            // finally block calls base.Dispose(true) before the exception leaves the constructor.
            bool bDisposeFlag = false;
            try
            {
                m_totallen = 0;
                m_dotcnt = 0;
                m_isfill = isfill;
                m_brad = 0;
                m_arad = 0;
                m_bChangeCircle = false;
                m_bOnCenter = false;

                m_ang = 0;

                m_bShift = false;

                // These Dot objects are mutated in place by every handler, so they must exist
                // before any event arrives.
                m_beginDot = new Dot();
                m_centerDot = new Dot();
                m_endDot = new Dot();

                m_oldmoveDot = new Dot();

                bDisposeFlag = true;
            }
            finally
            {
                if (!bDisposeFlag)
                {
                    base.Dispose(true);
                }
            }
        }

        #region IDisposable 成员

        /// <summary>
        /// 资源释放的私有方法
        /// </summary>
        private void clear()
        {
            // Free runs first, then the handlers added in Start are removed. Removing with a new
            // delegate instance works because delegates compare equal by target and method.
            this.Free();

            if (m_snaptool != null)
            {
                m_snaptool.Snapted -= new SnapEventHandler(tool_Snapted);
                m_snaptool.Dispose();
                m_snaptool = null;
            }

            if (m_control != null)
            {
                m_control.SizeChanged -= new System.EventHandler(control_SizeChanged);
            }
        }

        /// <summary>
        /// 析构函数销毁
        /// </summary>
        private void rebirth()
        {
            this.clear();
        }

        #endregion

        #region consultation

        /// <summary>
        /// Left clicks place the centre, then the end of the first axis (which fixes the ellipse's angle
        /// m_ang), then a point that gives both radii. Once all three stand, a left click picks up the
        /// centre (when it is nearer than the end point) or the end point to move with the mouse, and
        /// the next left click puts it down again. A right click finishes (OnMouseUp).
        /// </summary>
        public override int OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only left clicks after Start place points; right clicks are handled in OnMouseUp.
            if (m_bStart == false || e.Button != MouseButtons.Left)
                return 0;
            if (m_control == null || m_disp == null || m_trans == null || m_node == null)
                return 0;
            // The menu is turned off from the first click so that a later right click finishes the
            // shape instead of opening a menu; OnMouseUp, Cancel and Pause put back the saved
            // setting.
            m_control.ShowContextMenu = false;

            // A dot returned by the snap tool wins over the raw cursor; without one, the cursor
            // pixel is converted to map coordinates.
            Dot dot = null;
            if (m_snaptool != null)
                dot = m_snaptool.OnMouseDown(sender, e);
            if (dot == null)
            {
                double x = 0, y = 0;
                CommCls.WpToMp(m_trans, e.X, e.Y, ref x, ref y);
                dot = new Dot(x, y);
            }
            // Converting back to pixels puts the pixel point on the snapped location rather than
            // on the raw cursor.
            Point pnt = CommCls.MpToWp(m_trans, dot);

            // Starts a new shape when the tool is not running or no point exists yet. The
            // background is repainted to wipe an old preview, and all three points collapse onto
            // the click.
            if (m_bDraw != ToolState.Running || m_dotcnt == 0)
            {
                m_bDraw = ToolState.Running;
                m_graphi.DrawImage(m_oldbmp, 0, 0);
                m_center = m_begin = m_end = pnt;
                m_centerDot.X = m_beginDot.X = m_endDot.X = dot.X;
                m_centerDot.Y = m_beginDot.Y = m_endDot.Y = dot.Y;
                m_ang = 0;
                m_arad = m_brad = 0;
                // Dots are appended in order, so index 0 is the centre, 1 the axis end and 2 the
                // radius point; UpdateDot relies on these indices later.
                m_node.AppendDot(new Dot3D(dot.X, dot.Y, 0));
                m_dotcnt = 1;
            }
            else if (m_dotcnt == 1)
            {
                // With the lock key held, OnMouseMove has already put the axis end on the horizontal or
                // vertical through the centre, and that position is kept.
                if (m_bShift == false)
                {
                    m_begin = pnt;
                    m_beginDot.X = dot.X;
                    m_beginDot.Y = dot.Y;
                }
                // m_end follows m_begin so that the axis line stays drawn until the third point
                // moves away from it.
                m_end = m_begin;
                m_endDot.X = m_beginDot.X;
                m_endDot.Y = m_beginDot.Y;
                // The angle is fixed here for the rest of the shape; dragging the centre later
                // translates the other two points, so it never changes.
                m_ang = CommCls.LineAngle(m_centerDot.X, m_centerDot.Y, m_beginDot.X, m_beginDot.Y);
                m_node.AppendDot(new Dot3D(m_beginDot.X, m_beginDot.Y, 0));
                m_dotcnt = 2;
            }
            else if (m_dotcnt == 2)
            {
                m_end = pnt;
                m_endDot.X = dot.X;
                m_endDot.Y = dot.Y;
                // Rotating the third point back by -m_ang around the centre puts it in
                // axis-aligned terms, so its X and Y offsets from the centre are the two radii.
                // Example with m_ang 0: centre (10,20) and point (13,18) give a = 3 and b = 2.
                Dot cirdot = CommCls.GetRotatePoint(m_endDot, m_centerDot, -m_ang);
                m_arad = System.Math.Abs(cirdot.X - m_centerDot.X);
                m_brad = System.Math.Abs(cirdot.Y - m_centerDot.Y);
                m_node.AppendDot(new Dot3D(dot.X, dot.Y, 0));
                m_dotcnt = 3;
            }
            else if (m_bChangeCircle == false)
            {
                // The nearer handle is picked using the raw cursor pixel rather than the snapped
                // one; a tie selects the centre.
                m_bOnCenter = CommCls.LineLength(m_center.X, m_center.Y, e.X, e.Y) <= CommCls.LineLength(m_end.X, m_end.Y, e.X, e.Y);
                m_bChangeCircle = true;
            }
            else
            {
                // A second click while dragging drops the handle where it is. OnMouseMove or
                // tool_Snapted has already written the node's dots.
                m_bChangeCircle = false;
                m_bOnCenter = false;
            }
            return 1;
        }

        /// <summary>
        /// 鼠标左键移动
        /// </summary>
        /// <param name="sender">控件</param>
        /// <param name="e">事件参数</param>
        /// <returns>工具状态返回值</returns>
        public override int OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Scratch Dot3D reused for every UpdateDot call below; its X and Y are overwritten
            // between calls.
            Dot3D Dot = null;

            //工具没有Start调用,返回
            if (m_bStart == false)
            {
                return 0;
            }

            //传入数据检测
            if (m_disp == null || m_control == null)
            {
                return 0;
            }

            // The method returns what the snap tool reports, or 1 when no snap tool exists.
            int iTemp = 1;
            if (m_snaptool != null)
            {
                iTemp = m_snaptool.OnMouseMove(sender, e);
            }

            double dlon = 0, dlat = 0;
            Dot cirdot = null;

            //工具绘制过程中且没有吸附
            if ((m_bDraw == ToolState.Running) && (m_node != null) && (m_dotcnt > 0))
            {
                // Only unsnapped moves are handled here. When the snap tool has a hit,
                // tool_Snapted updates the shape, and PostRefresh later sets m_snapType back to 0.
                if (m_snapType <= 0)
                {
                    CommCls.WpToMp(m_trans, e.X, e.Y, ref dlon, ref dlat);
                    Dot = new Dot3D(dlon, dlat, 0);

                    // Dragging the centre: begin and end move by the same offset as the centre, in
                    // pixels and in map units, so the shape is translated and m_ang, m_arad and
                    // m_brad need no update. Example: a centre at (100,100) dragged to (110,95)
                    // moves an end at (140,100) to (150,95).
                    if (m_dotcnt == 3 && m_bChangeCircle && m_bOnCenter)
                    {
                        m_begin.X = m_begin.X + (e.X - m_center.X);
                        m_begin.Y = m_begin.Y + (e.Y - m_center.Y);
                        m_end.X = m_end.X + (e.X - m_center.X);
                        m_end.Y = m_end.Y + (e.Y - m_center.Y);

                        m_center.X = e.X;
                        m_center.Y = e.Y;

                        m_beginDot.X = m_beginDot.X + (Dot.X - m_centerDot.X);
                        m_beginDot.Y = m_beginDot.Y + (Dot.Y - m_centerDot.Y);
                        m_endDot.X = m_endDot.X + (Dot.X - m_centerDot.X);
                        m_endDot.Y = m_endDot.Y + (Dot.Y - m_centerDot.Y);

                        // The centre is overwritten only after the offsets above have been taken
                        // from its old value.
                        m_centerDot.X = Dot.X;
                        m_centerDot.Y = Dot.Y;

                        //中心点
                        m_node.UpdateDot(0, Dot);

                        //起点
                        Dot.X = m_beginDot.X;
                        Dot.Y = m_beginDot.Y;
                        m_node.UpdateDot(1, Dot);

                        //终点
                        Dot.X = m_endDot.X;
                        Dot.Y = m_endDot.Y;
                        m_node.UpdateDot(2, Dot);
                    }
                    else
                        if (m_dotcnt == 3 && m_bChangeCircle && !m_bOnCenter)
                        {
                            // Dragging the end point: the radii are measured again as in
                            // OnMouseDown. The angle and the other two points stay as they are,
                            // and only node dot 2 is rewritten.
                            m_end.X = e.X;
                            m_end.Y = e.Y;

                            m_endDot.X = Dot.X;
                            m_endDot.Y = Dot.Y;

                            cirdot = CommCls.GetRotatePoint(m_endDot, m_centerDot, -m_ang);

                            m_arad = System.Math.Abs(cirdot.X - m_centerDot.X);
                            m_brad = System.Math.Abs(cirdot.Y - m_centerDot.Y);

                            //终点
                            Dot.X = m_endDot.X;
                            Dot.Y = m_endDot.Y;
                            m_node.UpdateDot(2, Dot);
                        }
                        else
                            if (m_dotcnt == 1)
                            {
                                // With Ctrl held, the axis end is placed on the horizontal or
                                // vertical line through the centre, whichever lies within 45
                                // degrees of the cursor's direction. Example: an angle of 0.3 rad
                                // falls below π/4 and gives a horizontal axis; 1.2 rad gives a
                                // vertical one.
                                if (m_bShift == true)
                                {
                                    dlon = CommCls.LineAngle(m_center.X, m_center.Y, e.X, e.Y);

                                    //水平方向
                                    if ((dlon < System.Math.PI / 4) || (dlon > System.Math.PI * 7 / 4) ||
                                         (dlon > System.Math.PI * 3 / 4 && dlon < System.Math.PI * 5 / 4))
                                    {
                                        m_begin.X = e.X;
                                        m_begin.Y = m_center.Y;

                                        m_beginDot.X = Dot.X;
                                        m_beginDot.Y = m_centerDot.Y;
                                    }
                                    else //垂直方向
                                    {
                                        m_begin.X = m_center.X;
                                        m_begin.Y = e.Y;

                                        m_beginDot.X = m_centerDot.X;
                                        m_beginDot.Y = Dot.Y;
                                    }
                                }
                                else
                                {
                                    m_begin.X = e.X;
                                    m_begin.Y = e.Y;

                                    m_beginDot.X = Dot.X;
                                    m_beginDot.Y = Dot.Y;
                                }

                                // Keeping m_end equal to m_begin makes DrawXorEllipse draw the
                                // axis line instead of an ellipse while only the centre is fixed.
                                // m_endDot is left alone here; OnMouseDown copies it from
                                // m_beginDot on the second click.
                                m_end = m_begin;
                            }
                            else if (m_dotcnt == 2)
                            {
                                // Second-axis phase: the third point follows the cursor and the
                                // radii are recomputed, so a right click at this stage finishes
                                // with the hovered position.
                                m_end.X = e.X;
                                m_end.Y = e.Y;

                                m_endDot.X = Dot.X;
                                m_endDot.Y = Dot.Y;

                                cirdot = CommCls.GetRotatePoint(m_endDot, m_centerDot, -m_ang);

                                m_arad = System.Math.Abs(cirdot.X - m_centerDot.X);
                                m_brad = System.Math.Abs(cirdot.Y - m_centerDot.Y);
                            }

                    // Repainting is skipped while a three-point shape is idle, so plain mouse
                    // moves leave it alone.
                    if (!(m_dotcnt == 3 && m_bChangeCircle == false))
                    {
                        ResetParam();

                        // The repaint covers the whole view. The big cross flag is then reset, and
                        // the cross is drawn again at the end of this method.
                        DrawXorEllipse(false);

                        if (m_drawcross != null && m_control.BigCrossCursor == true)
                        {
                            m_drawcross.SetDrawFlag(false);
                        }

                        if (m_snapType > 0)
                        {
                            CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                        }
                    }
                }
            }

            //绘制十字光标
            if (m_drawcross != null && m_control.BigCrossCursor == true)
            {
                // The cross follows the raw cursor pixel on every move, whether or not a shape is
                // in progress.
                Point difp = new Point(e.X, e.Y);
                m_drawcross.Draw(difp);
            }
            return iTemp;
        }

        /// <summary>
        /// 鼠标左键弹起
        /// </summary>
        /// <param name="sender">控件</param>
        /// <param name="e">事件参数</param>
        /// <returns>工具状态返回值</returns>
        public override int OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //工具没有Start调用返回
            if (m_bStart == false)
            {
                return 0;
            }

            // Only a right button release ends a shape; left releases are ignored.
            if (e.Button == MouseButtons.Right)
            {
                //传入数据检测
                if (m_control == null || m_disp == null || m_trans == null)
                {
                    return 0;
                }

                if (m_bDraw == ToolState.Running && m_node != null
                    && m_dotcnt > 0)
                {
                    ResetParam();

                    GeoEllipse ellipse = null;
                    // The shape is dropped when fewer than two points exist or when either radius
                    // maps to zero or fewer device units at the current scale. After two clicks
                    // the radii come from the last mouse move, so a right click can finish without
                    // a third left click.
                    if (m_dotcnt < 2 || CommCls.GetDeviceLength(m_trans, m_arad) <= 0 || CommCls.GetDeviceLength(m_trans, m_brad) <= 0)
                    {
                        // 不绘制
                        m_graphi.DrawImage(m_oldbmp, 0, 0);
                        // Dots are cleared and ellipse stays null, so the Finish event below
                        // carries null.
                        m_node.ClearDots();
                    }
                    else
                    {
                        ellipse = new GeoEllipse();
                        // The ellipse takes the centre in map coordinates, both radii in map units
                        // and the axis angle in radians.
                        ellipse.Set(m_centerDot, m_arad, m_brad, m_ang);

                        // With m_erasewhenfinish the preview is wiped. Otherwise it is painted
                        // once more, stays on screen and becomes part of the background captured
                        // below.
                        if (m_erasewhenfinish)
                        {
                            m_graphi.DrawImage(m_oldbmp, 0, 0);
                        }
                        else
                        {
                            DrawXorEllipse(false);
                        }

                        // A node created by this tool is only emptied; a node supplied by the
                        // caller receives the finished ellipse.
                        if (m_innerNode == true)
                        {
                            m_node.ClearDots();
                        }
                        else
                        {
                            m_node.SetAnlyarc(ellipse);
                        }
                    }

                    if (m_drawcross != null && m_control.BigCrossCursor == true)
                    {
                        m_drawcross.SetDrawFlag(false);
                    }
                    m_control.inner_ReDrawBigCross();

                    // Back to Unstart with no points, so the next left click starts a fresh shape
                    // at its centre.
                    m_bDraw = ToolState.Unstart;
                    m_dotcnt = 0;
                    m_arad = 0;
                    m_brad = 0;
                    m_bOnCenter = false;
                    m_bChangeCircle = false;

                    // 恢复菜单弹出状态
                    m_control.ShowContextMenu = m_showcontexmenu;

                    //界面,刷新新界面内存
                    if (m_oldbmp != null)
                    {
                        m_oldbmp.Dispose();
                        m_oldbmp = null;
                    }

                    // The background is captured again from the window, so the next preview is
                    // laid over whatever is shown now, including a kept ellipse.
                    m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);

                    // Finish is raised with code 0 and the ellipse, or with null when the shape
                    // was dropped.
                    ToolEventArgs arg = new ToolEventArgs(0, ellipse);
                    this.raise_Finish(this, arg);

                    if (m_snaptool != null)
                    {
                        // The snap tool's state is reset so the next shape does not start from an
                        // old snap.
                        m_snaptool.ResetState();
                    }

                    if (m_snapType > 0)
                    {
                        CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                    }

                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// 按键弹起
        /// </summary>
        /// <param name="sender">控件</param>
        /// <param name="e">事件参数</param>
        /// <returns>工具状态返回值</returns>
        public override int OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //工具没有Start调用,返回
            if (m_bStart == false)
            {
                return 0;
            }

            // Releasing Ctrl ends the axis lock that OnMouseMove and tool_Snapted apply while only
            // the centre is placed.
            if (e.KeyCode == Keys.ControlKey)
            {
                m_bShift = false;
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Pressing Ctrl turns on the constraint that OnKeyUp turns off. Escape drops the shape
        /// being drawn.
        /// </summary>
        public override int OnKeyDown(object sender, KeyEventArgs e)
        {
            if (!m_bStart)
                return 0;
            if (e.KeyCode == Keys.ControlKey)
            {
                m_bShift = true;
                return 1;
            }
            // Escape only acts while a shape is running. The counters and drag flags are cleared
            // before AbandonSketch, so the next left click starts over from the centre.
            if (e.KeyCode == Keys.Escape && m_bDraw == ToolState.Running)
            {
                m_dotcnt = 0;
                m_arad = 0;
                m_brad = 0;
                m_bOnCenter = false;
                m_bChangeCircle = false;
                AbandonSketch();
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// MapControl引发右键菜单事件
        /// </summary>
        /// <param name="X">x像素坐标</param>
        /// <param name="Y">y像素坐标</param>
        /// <returns>工具状态返回值</returns>
        public override int OnContextMenu(int X, int Y)
        {
            // The tool ignores context menu requests and reports 0.
            return 0;
        }

        #endregion

        #region Tool Interface
        /// <summary>
        /// 开始工具
        /// </summary>
        public override void Start()
        {
            if (m_control == null)
            {
                return;
            }
            // One-time set-up runs only until Init succeeds; later calls skip it.
            if (m_bInit == false)
            {
                m_bInit = Init();
                //从显示列表管理对象重新获取结点
                if (m_innerNode)
                {
                    // A tool that owns its node asks the control's sketch list for a new Ellipse
                    // node; otherwise the node given to the constructor is used.
                    m_node = m_control.SketchList.CreateNode(RalteTec.GeoMap.NodeType.Ellipse);
                }
                if (m_node != null)
                {
                    m_node.ClearDots();
                    // Dots left from earlier use are cleared, and the fill choice is stored on the
                    // node as IsFill.
                    m_node.SetProperty("IsFill", m_isfill);
                }

                if (m_bSnap)
                {
                    m_snaptool = new SnapTool(m_control, m_sketchlist);
                    m_snaptool.Snapted += new SnapEventHandler(tool_Snapted);
                }


                //接受控件调整大小的回调函数
                m_control.SizeChanged += new System.EventHandler(this.control_SizeChanged);


                if (m_membmp != null)
                {
                    m_membmp.Dispose();
                    m_membmp = null;
                }

                // Memory bitmap built from the display at the current view size.
                m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
            }
            if (m_bInit == false)
            {
                return;
            }

            #region 绘制参数设置

            // Drawing settings are read again on every Start, so environment changes take effect
            // when the tool is resumed. A missing environment falls back to a newly created one.
            GisEnvironment GisEnv = m_control.GisEnvironment;
            if (GisEnv == null)
            {
                GisEnv = new GisEnvironment();
            }

            EditDefParam EDParam = new EditDefParam();
            GisEnv.GetEditParam(ref EDParam);

            SnapDefParam SnapParam = new SnapDefParam();
            GisEnv.GetSnapParam(ref SnapParam);

            //get color
            byte byR1 = 0, byG1 = 0, byB1 = 0;
            // These defaults are used when the colour library or the colour number yields no
            // colour; the snap text colour falls back to 0,0,0.
            byte byR2 = 9, byG2 = 128, byB2 = 219;
            SystemLibrarys syss = null;
            SystemLibrary sys = null;
            ColorLibrary cl = null;
            RalteTec.GeoMap.Color mcr = null;
            RalteTec.GeoMap.Color mcr1 = null;
            syss = SystemLibrarys.GetSystemLibrarys();
            if (syss != null)
            {
                sys = syss.GetSystemLibrary(System.Guid.Empty);
                if (sys != null)
                {
                    cl = sys.GetColorLibrary();
                    if (cl != null)
                    {
                        // The preview pen colour comes from the colour number in the edit
                        // parameters, and the snap text colour from the one in the snap
                        // parameters.
                        mcr = cl.GetColorByNo(EDParam.XorColor);
                        if (mcr != null)
                        {
                            mcr.GetRGB(out byR2, out byG2, out byB2);
                        }

                        mcr1 = cl.GetColorByNo(SnapParam.FontColor);
                        if (mcr1 != null)
                        {
                            mcr1.GetRGB(out byR1, out byG1, out byB1);
                        }
                    }

                }
            }

            //绘图工具
            Color cor = Color.FromArgb(255, byR2, byG2, byB2);
            m_pen.Color = cor;

            //添加字体和字体颜色
            m_font = new Font(SnapParam.FontFamilyName, SnapParam.FontSize, GraphicsUnit.Pixel);

            Color clr = Color.FromArgb(255, byR1, byG1, byB1);
            m_color = clr;

            m_drawsnapinfo = SnapParam.IsShowSnapInfo;

            #endregion


            //工具重新求得以前显示有绘制内容的界面内存图
            if (m_bDraw == ToolState.Unstart)
            {
                // Only an idle tool captures a new background here; a paused shape keeps its
                // current one.
                if (m_oldbmp != null)
                {
                    m_oldbmp.Dispose();
                    m_oldbmp = null;
                }

                m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
            }

            m_bStart = true;

            //工具重新继续绘画
            if (m_bDraw == ToolState.Pause)
            {
                // Resuming a paused shape saves the control's context menu setting and turns the
                // menu off again, so a right click finishes the shape rather than opening the
                // menu.
                m_bDraw = ToolState.Running;

                m_showcontexmenu = m_control.ShowContextMenu;
                m_control.ShowContextMenu = false;
            }

        }

        /// <summary>
        /// 取消工具
        /// </summary>
        public override void Cancel()
        {
            // Cancel does nothing until set-up has run at least once.
            if (m_bInit == false)
            {
                return;
            }
            if (m_graphi != null && m_oldbmp != null)
            {
                // Painting the saved background wipes any preview.
                m_graphi.DrawImage(m_oldbmp, 0, 0);
            }

            if (m_control != null)
            {
                m_control.ShowContextMenu = m_showcontexmenu;
            }

            // Only a node this tool created is removed from the sketch list; a caller's node keeps
            // its dots.
            if ((m_node != null) && (m_innerNode == true))
            {
                m_node.ClearDots();
                if ((m_control != null) && (m_control.SketchList != null))
                {
                    m_control.SketchList.DeleteNode(m_node);
                }
                m_node = null;
            }

            this.Free();

            if (m_snaptool != null)
            {
                m_snaptool.Snapted -= new SnapEventHandler(tool_Snapted);
                m_snaptool.Dispose();
                m_snaptool = null;
            }

            if (m_control != null)
            {
                m_control.SizeChanged -= new System.EventHandler(control_SizeChanged);
            }


        }

        /// <summary>
        /// 暂停工具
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

            if (m_bDraw == ToolState.Running)
            {
                // With fewer than two points there is no shape to keep, so the background is
                // restored. Otherwise the preview is painted again and stays visible while the
                // tool is paused.
                if (m_dotcnt < 2)
                {
                    m_graphi.DrawImage(m_oldbmp, 0, 0);
                }
                else
                {
                    DrawXorEllipse(false);
                }

                if (m_drawcross != null && m_control.BigCrossCursor == true)
                {
                    m_drawcross.SetDrawFlag(false);
                }

                // Pause keeps m_dotcnt and the node's dots, so Start can resume the same shape.
                m_bDraw = ToolState.Pause;
            }
        }

        /// <summary>
        /// 刷新方法，每当Refresh调用时且工具被Start，则该方法被调用
        /// </summary>
        public override void PostRefresh()
        {
            if (m_bStart == false)
            {
                return;
            }

            //传入数据检测
            if (m_control == null || m_disp == null || m_trans == null)
            {
                return;
            }

            //回调时结束工具
            this.ResetParam();

            // The map display is copied into a fresh memory bitmap at the current view size.
            if (m_membmp != null)
            {
                m_membmp.Dispose();
                m_membmp = null;
            }

            m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);

            List<Point> protList = new List<Point>();
            Color bkcolor = Color.FromArgb(255, 255, 255, 255);
            // The memory surface is cleared to white, the map image is laid on it, and the sketch
            // list is drawn over that with the tool's node passed in the nodes array. The result
            // reaches the window only when DrawSketchList reports success.
            m_memgraphi.Clear(bkcolor);
            m_memgraphi.DrawImage(m_membmp, 0, 0);


            SketchNode[] nodes = null;
            if (m_node != null)
            {
                nodes = new SketchNode[1];
                nodes[0] = m_node;
            }

            bool bflag = CommCls.DrawSketchList(m_memgraphi, m_control.SketchList, m_trans, m_pen, m_brush, nodes, ref protList);

            if (bflag)
            {
                m_graphi.DrawImage(m_membitmap, 0, 0);
            }

            //求工具的旧内存图
            if (m_oldbmp != null)
            {
                m_oldbmp.Dispose();
                m_oldbmp = null;
            }

            // The new background snapshot is taken before the live shape is redrawn below, so it
            // never contains the preview.
            m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);

            //如果工具带有坐标，则绘出
            if (m_node != null)
            {
                // Pixel positions are rebuilt from the node's map dots because the refresh may
                // follow a pan or zoom. The radii and the angle are in map units and need no
                // change.
                if (m_node.Handle != IntPtr.Zero)
                {
                    List<Dots> Arrs = null;
                    NodeType Ntype = NodeType.None;
                    bool bFlag = m_node.GetDots(out Arrs, out Ntype);
                    if (bFlag && Arrs != null && Arrs.Count > 0)
                    {
                        Dots dots = Arrs[0];
                        int cnt = dots.Count;

                        if (cnt < 1)
                        {
                            return;
                        }

                        int ix = 0, iy = 0;
                        double dx = 0, dy = 0;

                        // One dot: only the centre exists, so all points collapse onto it, and
                        // DrawXorEllipse later returns without drawing.
                        if (cnt == 1)
                        {
                            Dot Dot = (Dot)dots.GetItem(0);

                            m_trans.MpToLp(Dot.X, Dot.Y, ref dx, ref dy);
                            m_trans.LpToWp(dx, dy, ref ix, ref iy);

                            m_center.X = ix;
                            m_center.Y = iy;
                            m_end = m_begin = m_center;

                            m_centerDot.X = Dot.X;
                            m_centerDot.Y = Dot.Y;
                            m_beginDot.X = Dot.X;
                            m_beginDot.Y = Dot.Y;
                            m_endDot.X = Dot.X;
                            m_endDot.Y = Dot.Y;
                        }
                        else if (cnt == 2)
                        {
                            // Two dots: centre and axis end. m_end is set equal to m_begin so that
                            // the axis line is drawn.
                            Dot Dot0 = (Dot)dots.GetItem(0);
                            Dot Dot1 = (Dot)dots.GetItem(1);

                            m_trans.MpToLp(Dot0.X, Dot0.Y, ref dx, ref dy);
                            m_trans.LpToWp(dx, dy, ref ix, ref iy);

                            m_center.X = ix;
                            m_center.Y = iy;

                            m_trans.MpToLp(Dot1.X, Dot1.Y, ref dx, ref dy);
                            m_trans.LpToWp(dx, dy, ref ix, ref iy);

                            m_begin.X = ix;
                            m_begin.Y = iy;
                            m_end = m_begin;

                            m_centerDot.X = Dot0.X;
                            m_centerDot.Y = Dot0.Y;
                            m_beginDot.X = Dot1.X;
                            m_beginDot.Y = Dot1.Y;
                            m_endDot.X = Dot1.X;
                            m_endDot.Y = Dot1.Y;

                        }
                        else
                        {
                            // Three or more dots: the first three are taken as centre, axis end
                            // and radius point.
                            Dot Dot0 = (Dot)dots.GetItem(0);
                            Dot Dot1 = (Dot)dots.GetItem(1);
                            Dot Dot2 = (Dot)dots.GetItem(2);

                            m_trans.MpToLp(Dot0.X, Dot0.Y, ref dx, ref dy);
                            m_trans.LpToWp(dx, dy, ref ix, ref iy);

                            m_center.X = ix;
                            m_center.Y = iy;

                            m_trans.MpToLp(Dot1.X, Dot1.Y, ref dx, ref dy);
                            m_trans.LpToWp(dx, dy, ref ix, ref iy);

                            m_begin.X = ix;
                            m_begin.Y = iy;

                            m_trans.MpToLp(Dot2.X, Dot2.Y, ref dx, ref dy);
                            m_trans.LpToWp(dx, dy, ref ix, ref iy);

                            m_end.X = ix;
                            m_end.Y = iy;

                            m_centerDot.X = Dot0.X;
                            m_centerDot.Y = Dot0.Y;
                            m_beginDot.X = Dot1.X;
                            m_beginDot.Y = Dot1.Y;
                            m_endDot.X = Dot2.X;
                            m_endDot.Y = Dot2.Y;
                        }

                        //绘制椭圆
                        if (m_bDraw == ToolState.Running || dots.Count > 2)
                        {
                            // The shape is drawn while the tool is running, and also when the node
                            // holds a three-point shape while the tool is idle or paused.
                            DrawXorEllipse(false);
                        }
                    }
                }
            }

            if (m_drawcross != null && m_control.BigCrossCursor == true)
            {
                m_drawcross.SetDrawFlag(false);
            }

            // Setting m_snapType back to 0 after the snap label is drawn lets the next mouse move
            // take the unsnapped branch of OnMouseMove again.
            if (m_snapType > 0 && m_snaptool != null)
            {
                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                m_snaptool.PostRefresh();
                m_snapType = 0;
            }
        }


        #endregion

        /// <summary>
        /// 吸附回调函数，相应吸附工具的吸附事件
        /// </summary>
        /// <param name="sender">事件来源</param>
        /// <param name="e">事件参数</param>
        private void tool_Snapted(object sender, SnapEventArgs e)
        {
            //工具没有Start调用或设置吸附为false时,返回
            if (m_graphi == null || m_memgraphi == null)
            {
                // Without both drawing surfaces there is nothing to paint on.
                return;
            }

            Font fttemp = null;
            Dot Dot = null;
            Dot3D MPDot = null;
            int ix, iy;
            // The previous snap type and pixel are kept so the shape is redrawn only when the snap
            // changes, and so the old snap label can be drawn afterwards.
            int itemp = m_snapType;
            Point pntemp = m_snapdot;
            Color cortemp = default(Color);
            bool btemp = false;
            // m_snapType is stored before any check, so a positive snap type also switches off
            // OnMouseMove's update branch, which runs only when m_snapType is 0 or less.
            m_snapType = e.SnapType;
            Dot = e.SnapDot;
            double MpX = 0, MpY = 0;

            //如果吸附方式>0,并且转换坐标已被设置
            if (m_snapType > 0 && m_trans != null)
            {
                ix = 0;
                iy = 0;

                //将地理坐标转换为视口坐标
                m_trans.MpToLp(Dot.X, Dot.Y, ref MpX, ref MpY);
                m_trans.LpToWp(MpX, MpY, ref ix, ref iy);
                m_snapdot.X = ix;
                m_snapdot.Y = iy;

                if (m_bDraw == ToolState.Running && m_dotcnt > 0)
                {
                    // An idle three-point shape ignores snaps.
                    if (m_dotcnt == 3 && m_bChangeCircle == false)
                    {
                        return;
                    }
                    else
                    {
                        if (pntemp != m_snapdot || itemp != m_snapType)
                        {
                            // Font, colour and show flag are copied before ResetParam, so the old
                            // snap label below is drawn with the values they had on entry.
                            fttemp = m_font;
                            cortemp = m_color;
                            btemp = m_drawsnapinfo;

                            //重置参数
                            ResetParam();

                            MPDot = new Dot3D(Dot.X, Dot.Y, 0);

                            // Same centre translation as in OnMouseMove, with the snapped pixel
                            // and map point as the new centre.
                            if (m_dotcnt == 3 && m_bChangeCircle && m_bOnCenter)
                            {
                                m_begin.X = m_begin.X + (ix - m_center.X);
                                m_begin.Y = m_begin.Y + (iy - m_center.Y);
                                m_end.X = m_end.X + (ix - m_center.X);
                                m_end.Y = m_end.Y + (iy - m_center.Y);

                                m_center = m_snapdot;

                                m_beginDot.X = m_beginDot.X + (Dot.X - m_centerDot.X);
                                m_beginDot.Y = m_beginDot.Y + (Dot.Y - m_centerDot.Y);
                                m_endDot.X = m_endDot.X + (Dot.X - m_centerDot.X);
                                m_endDot.Y = m_endDot.Y + (Dot.Y - m_centerDot.Y);

                                m_centerDot.X = Dot.X;
                                m_centerDot.Y = Dot.Y;

                                //中心点
                                m_node.UpdateDot(0, MPDot);

                                //起点
                                MPDot.X = m_beginDot.X;
                                MPDot.Y = m_beginDot.Y;
                                m_node.UpdateDot(1, MPDot);

                                //终点
                                MPDot.X = m_endDot.X;
                                MPDot.Y = m_endDot.Y;
                                m_node.UpdateDot(2, MPDot);
                            }
                            else
                                if (m_dotcnt == 1)
                                {
                                    // Same Ctrl lock as in OnMouseMove, except that the angle is
                                    // taken from map coordinates rather than from pixels.
                                    if (m_bShift == true)
                                    {
                                        double ang = CommCls.LineAngle(m_centerDot.X, m_centerDot.Y, Dot.X, Dot.Y);

                                        //水平方向
                                        if ((ang < System.Math.PI / 4) || (ang > System.Math.PI * 7 / 4) ||
                                             (ang > System.Math.PI * 3 / 4 && ang < System.Math.PI * 5 / 4))
                                        {
                                            m_begin.X = ix;
                                            m_begin.Y = m_center.Y;

                                            m_beginDot.X = Dot.X;
                                            m_beginDot.Y = m_centerDot.Y;
                                        }
                                        else //垂直方向
                                        {
                                            m_begin.X = m_center.X;
                                            m_begin.Y = iy;

                                            m_beginDot.X = m_centerDot.X;
                                            m_beginDot.Y = Dot.Y;
                                        }
                                    }
                                    else
                                    {
                                        m_begin = m_snapdot;

                                        m_beginDot.X = Dot.X;
                                        m_beginDot.Y = Dot.Y;
                                    }

                                    // Unlike OnMouseMove, this branch also copies m_endDot.
                                    m_end = m_begin;
                                    m_endDot.X = m_beginDot.X;
                                    m_endDot.Y = m_beginDot.Y;
                                }
                                else
                                {
                                    // Covers both the second-axis phase and dragging the end of a
                                    // three-point shape. Node dot 2 exists only in the latter
                                    // case, so only then is it rewritten.
                                    m_end = m_snapdot;

                                    m_endDot.X = Dot.X;
                                    m_endDot.Y = Dot.Y;

                                    Dot cirdot = CommCls.GetRotatePoint(m_endDot, m_centerDot, -m_ang);

                                    m_arad = System.Math.Abs(cirdot.X - m_centerDot.X);
                                    m_brad = System.Math.Abs(cirdot.Y - m_centerDot.Y);

                                    if (m_dotcnt == 3)
                                    {
                                        //终点
                                        m_node.UpdateDot(2, MPDot);
                                    }
                                }

                            // The preview is repainted only when the snap position or type has
                            // changed.
                            DrawXorEllipse(false);

                            if (m_drawcross != null && m_control.BigCrossCursor == true)
                            {
                                m_drawcross.SetDrawFlag(false);
                            }
                            //绘制吸附的信息
                            if (itemp > 0)
                            {
                                // The label for the previous snap is drawn at its old position
                                // with its old type.
                                CommCls.DrawSnapedInfo(m_control, pntemp, itemp, fttemp, cortemp, btemp);
                            }
                        }
                    }
                }

                if (m_drawcross != null && m_control.BigCrossCursor == true)
                {
                    // The cross is drawn at the snapped pixel rather than at the cursor.
                    m_drawcross.Draw(m_snapdot);
                }
            }
        }

        /// <summary>
        /// MapControl控件大小发生变化的回调函数
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
		private void control_SizeChanged(object sender, System.EventArgs e)
		{
			if (m_control != null)
			{
				// A zero-sized view is skipped, because a Bitmap cannot be created with zero width
				// or height.
				if (m_control.ViewWidth > 0 &&m_control.ViewHeight > 0)
				{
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
					// The memory bitmap and its Graphics are rebuilt at the new size.
					// Anti-aliasing is set again because it belongs to the Graphics object, not to
					// the bitmap.
					m_membitmap = new Bitmap(m_control.ViewWidth,m_control.ViewHeight);
					m_memgraphi = Graphics.FromImage(m_membitmap);
					m_memgraphi.SmoothingMode = SmoothingMode.AntiAlias;

					if (m_graphi != null)
					{
						m_graphi.Dispose();
						m_graphi = null;
					}
					// The window Graphics is recreated from the display's window handle.
					IntPtr hwnd = m_disp.HWnd;
					m_graphi = Graphics.FromHwnd( hwnd );
					m_graphi.SmoothingMode = SmoothingMode.AntiAlias;
				}
			}
		}

        /// <summary>
        /// 向Graphics绘画椭圆对象的DrawXor方法绘制方便调用的过程
        /// </summary>
        /// <param name="drawradinfo">绘制时是否显示半径信息</param>
        private void DrawXorEllipse(bool drawradinfo)
        {
            // Nothing is drawn while the axis end sits on the centre, as happens right after the
            // first click.
            if (m_center.X == m_begin.X && m_center.Y == m_begin.Y)
            {
                return;
            }

            int ilenx = 0;		//椭圆或椭圆弧在X轴方向长度
            int ileny = 0;		//椭圆或椭圆弧在Y轴方向长度

            // Each call starts from the saved background, so the previous preview is painted over
            // rather than erased.
            Color tempclr = Color.FromArgb(255, 255, 255, 255);
            m_memgraphi.Clear(tempclr);
            m_memgraphi.DrawImage(m_oldbmp, 0, 0);

            Pen pen = null;
            Font font = null;
            SolidBrush fontbrush = null;

            //绘制一半径
            if (m_begin.X == m_end.X && m_begin.Y == m_end.Y)
            {
                //求另一点坐标
                Point pnt = CommCls.GetMirror(m_begin, m_center);

                // While only the axis is known, the whole axis is drawn: from the axis end,
                // through the centre, to its mirror point on the other side.
                m_memgraphi.DrawLine(m_pen, m_begin.X, m_begin.Y, pnt.X, pnt.Y);

                //显示a,b距离
                if (drawradinfo)
                {
                    pen = new Pen(Color.FromArgb(255, 120, 120, 120), 1);
                    font = new Font("宋体", 9);
                    fontbrush = new SolidBrush(Color.FromArgb(255, 120, 120, 120));

                    pen.DashStyle = DashStyle.Dash;

                    // Axis info: the length comes from the pixel distance converted to map units,
                    // shown with the axis angle. A dashed line runs 40 pixels to the right of the
                    // axis end.
                    double dis = CommCls.LineLength(m_center.X, m_center.Y, m_begin.X, m_begin.Y);
                    double deg = CommCls.GetLogicalLength(m_trans, (int)dis);
                    double ang = CommCls.LineAngle(m_center.X, m_center.Y, m_begin.X, m_begin.Y);

                    m_memgraphi.DrawString("L:" + deg.ToString("f2"), font, fontbrush, m_begin.X, m_begin.Y - 11);
                    m_memgraphi.DrawLine(pen, m_begin.X, m_begin.Y, m_begin.X + 40, m_begin.Y);
                    m_memgraphi.DrawString("A:" + ang.ToString("f2"), font, fontbrush, m_begin.X, m_begin.Y + 1);

                    pen.Dispose();

                    font.Dispose();

                    fontbrush.Dispose();
                }
            }
            else
            {
                //一半径长--取绕圆点排斥的屏幕点
                ilenx = (int)CommCls.GetDeviceLength(m_trans, m_arad);
                // Radii are converted to pixels at the current scale, and the int cast drops the
                // fraction.
                ileny = (int)CommCls.GetDeviceLength(m_trans, m_brad);

                // The origin is moved to the centre and turned by 360 minus the angle in degrees,
                // which is counter-clockwise on the y-down screen. Example: m_ang = π/6 gives 360
                // − 30 = 330 degrees.
                m_memgraphi.TranslateTransform(m_center.X, m_center.Y);
                m_memgraphi.RotateTransform((float)(360 - m_ang * 180 / System.Math.PI));

                if (m_isfill)
                {
                    // The bounding box runs from -a to +a and from -b to +b around the rotated
                    // origin. The fill is drawn first so the outline stays on top.
                    m_memgraphi.FillEllipse(m_brush, -ilenx, -ileny, ilenx * 2, ileny * 2);
                    m_memgraphi.DrawEllipse(m_pen, -ilenx, -ileny, ilenx * 2, ileny * 2);
                }
                else
                {
                    m_memgraphi.DrawEllipse(m_pen, -ilenx, -ileny, ilenx * 2, ileny * 2);
                }

                //显示a,b距离
                if (drawradinfo)
                {
                    // Info labels are placed in the rotated frame, at the box corner (a, b).
                    pen = new Pen(Color.FromArgb(255, 120, 120, 120), 1);
                    font = new Font("宋体", 9);
                    fontbrush = new SolidBrush(Color.FromArgb(255, 120, 120, 120));

                    pen.DashStyle = DashStyle.Dash;

                    double lenx = CommCls.GetLogicalLength(m_trans, (int)m_arad);
                    double leny = CommCls.GetLogicalLength(m_trans, (int)m_brad);

                    m_memgraphi.DrawLine(pen, 0, ileny, ilenx, ileny);
                    m_memgraphi.DrawString("a:" + m_arad.ToString("f2"), font, fontbrush, ilenx / 2, ileny);
                    m_memgraphi.DrawLine(pen, ilenx, 0, ilenx, ileny);
                    m_memgraphi.DrawString("b:" + m_brad.ToString("f2"), font, fontbrush, ilenx, ileny / 2);

                    pen.Dispose();

                    font.Dispose();

                    fontbrush.Dispose();
                }

                // The reset is needed because m_memgraphi is reused: a leftover translation and
                // rotation would shift every later drawing on it, including PostRefresh's.
                m_memgraphi.ResetTransform();
            }

            //贴图
            m_graphi.DrawImage(m_membitmap, 0, 0);
        }

        #region Dispose method

        /// <summary>
        /// 资源释放方法，主要是GDI的资源，以及IsDisposeDevice为True时的设备释放
        /// </summary>
        /// <param name="disposing">如果disposing为true,资源别显式调用或用户代码，托管及非托管资源都释放
        /// 如果disposing为false,资源别垃圾收集器调用，仅释放非托管资源
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Both paths run clear (rebirth only calls it). The finally blocks make the base class
            // release its part even if clear throws.
            if (disposing)
            {
                // Call Dispose here clean up managed resources
                try
                {
                    this.rebirth();
                }
                finally
                {
                    // call base class method clean up unmanaged resources
                    base.Dispose(true);
                }

            }
            else
            {
                try
                {
                    this.clear();
                }
                finally
                {
                    // call base class method clean up unmanaged resources
                    base.Dispose(false);
                }
            }
        }

        #endregion
    }
}
