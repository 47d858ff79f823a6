/*
 * Sketches a polygon out of rectangles that all share one orientation, with each new rectangle
 * attached to a chosen edge of the outline built so far. Left clicks in OnMouseDown move a phase
 * counter forward. The first two clicks fix a start point and an angle. Each even phase turns the
 * dragged rectangle into corners and merges them in through ConnectDots, and each odd phase picks
 * the edge the next rectangle grows from. Mouse moves and snap events redraw the preview through
 * DrawXorVerticRect, while the sketch node holds the same corners and is read back into a
 * GeoVarLine when a right click finishes the shape.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoMap;
using RalteTec.GeoMap.EditUtility;

namespace RalteTec.GISControl.IATool
{
    /// <summary>
    /// State carries across calls. m_dotcnt decides what the next click does, m_pnts holds the
    /// merged outline in map coordinates, and m_node receives the same corners with the clicked
    /// point in place of the far corner. Start must run first, because every mouse handler returns
    /// 0 until it sets m_bStart.
    /// </summary>
    public class IAVerticIntsectRect : IABasTool
    {
        /// <summary>
        /// Merged outline in map coordinates, in drawing order, as ConnectDots returns it without a
        /// repeated closing point. OnMouseUp and Cancel set it to null, and the next first click
        /// recreates it.
        /// </summary>
        private List<Dot> m_pnts;                   //控制点对象数组
        /// <summary>
        /// Four corners returned by CommCls.GetRectPoints for the rectangle being dragged.
        /// ConnectDots may replace its corner 1 or corner 3 in place.
        /// </summary>
        private List<Dot> m_tempRect;               //临时减去的矩形
        private Dot m_begin;                        //矩形角点1
        private Dot m_end;                          //矩形角点对边点 
        private Dot m_center;                       //矩形角点2后面鼠标动态的点的对象
        /// <summary>
        /// Set from the first two clicks and then held, so every later rectangle keeps this
        /// orientation.
        /// </summary>
        private double m_ang;                       //角点1，2连线与X轴得夹角
        /// <summary>
        /// Passed to ConnectDots as its distance tolerance. The constructor sets it to 0, and no
        /// other member of this class assigns it.
        /// </summary>
        private double m_tolerence;                 //捕捉容差
        /// <summary>
        /// Read from the snap parameters in Start and given to CommCls.IsPntOnRect together with
        /// window points. Edge picking therefore works in pixels, whatever the map scale.
        /// </summary>
        private int m_captureRadius;                //屏幕像素捕捉容限，选边时用
        /// <summary>
        /// Edge of m_pnts that the last odd-phase click landed on. Edge i runs from point i to
        /// point i + 1, and the last index wraps back to point 0. The value is -1 until an edge is
        /// found.
        /// </summary>
        private int index;                          //角点1落在哪个边上   
        /// <summary>
        /// Phase counter: 1 after the first click, 2 once the angle is set, then even while a
        /// rectangle is dragged and odd while waiting for an edge pick. Example: the clicks give 1
        /// and 2, then 3 after the first rectangle, 4 after an edge pick and 5 after the second
        /// rectangle.
        /// </summary>
        private int m_dotcnt;                       //控制点记数
        /// <summary>
        /// Copy of m_begin once it is placed on an edge. ConnectDots also overwrites it, and
        /// PostRefresh restores m_begin from it during an even phase.
        /// </summary>
        private Dot m_tempbeg;                      //记录角点1的备份值        
        /// <summary>
        /// First click of the shape. ConnectDots appends it to the sketch node as the node's
        /// closing point.
        /// </summary>
        private Dot m_tempfirst;                    //记录第一个控制点

        #region 构造函数

        public IAVerticIntsectRect(MapControl control, SketchNode node,
            [MarshalAs(UnmanagedType.U1)]bool erasewhenfinish, Transformation trans, GisSketchList sketchlist, [MarshalAs(UnmanagedType.U1)]bool canSnap)
            : base(control, node, erasewhenfinish, trans, sketchlist, canSnap)
        {
            // The flag becomes true only after every allocation succeeds. If any step throws, the
            // finally block disposes the base before the exception leaves the constructor.
            bool flag = false;
            try
            {
                m_pnts = null;
                m_tempRect = null;
                m_ang = 0;
                m_dotcnt = 0;
                m_tolerence = 0;
                index = -1;
                // OnMouseDown recreates these lists on a first click if they have been set to null
                // since.
                m_pnts = new List<Dot>();
                m_tempRect = new List<Dot>();
                m_begin = new Dot();
                m_end = new Dot();
                m_center = new Dot();
                m_tempbeg = new Dot();
                m_tempfirst = new Dot();
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }
        #endregion

        #region 释放函数

        /// <summary>
        /// Releases the base resources through Free. It then detaches the Snapted handler before
        /// disposing the snap tool, so no snap event reaches a disposed tool, and finally unhooks
        /// the resize handler.
        /// </summary>
        private void Dispose2()
        {
            Free();

            if (m_snaptool != null)
            {
                m_snaptool.Snapted -= new SnapEventHandler(tool_Snapted);
                IDisposable disposable = m_snaptool;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                m_snaptool = null;
            }

            if (m_control != null)
            {
                m_control.SizeChanged -= control_SizeChanged;
            }
        }

        /// <summary>
        /// Called by Dispose(true); it does the same cleanup as the disposing == false path.
        /// </summary>
        private void Dispose3()
        {
            Dispose2();
        }

        #endregion 释放函数

        #region 鼠标时间响应

        /// <summary>
        /// Returns 1 for a handled left click. It returns 0 when the tool is not started, when the
        /// button is not the left one, or when the control, display or transformation is null. When
        /// a snap tool exists it supplies the click point, so a snapped vertex replaces the raw
        /// mouse position.
        /// </summary>
        public override int OnMouseDown(object sender, MouseEventArgs e)
        {
            Dot pDot = null;
            Dot3D pDot3D = null;
            int i = 0;
            int num1;
            List<Dot> list = null;

            if (!m_bStart)
            {
                num1 = 0;
            }
            else if (e.Button != MouseButtons.Left)
            {
                num1 = 0;
            }
            else if (m_control == null || m_disp == null || m_trans == null)
            {
                num1 = 0;
            }
            else
            {
                // The context menu stays off while drawing. OnMouseUp and Cancel restore the value
                // saved in m_showcontexmenu.
                m_control.ShowContextMenu = false;
                pDot = null;

                if (m_snaptool != null)
                {
                    pDot = m_snaptool.OnMouseDown(sender, e);
                }
                else
                {
                    double x = 0, y = 0;
                    CommCls.WpToMp(m_trans, e.X, e.Y, ref x, ref y);
                    pDot = new Dot(x, y);
                }
                // First click of a new shape. All three corner points start at the click, so the
                // first mouse move draws its line from here.
                if (m_bDraw != ToolState.Running)
                {
                    m_bDraw = ToolState.Running;

                    if (m_pnts == null)
                    {
                        m_pnts = new List<Dot>();
                    }
                    if (m_tempRect == null)
                    {
                        m_tempRect = new List<Dot>();
                    }

                    //记录下矩形的角点
                    m_begin.X = pDot.X; m_begin.Y = pDot.Y;
                    m_center.X = pDot.X; m_center.Y = pDot.Y;
                    m_end.X = pDot.X; m_end.Y = pDot.Y;

                    // Restoring the saved background erases any preview left over from an earlier
                    // shape.
                    m_graphi.DrawImage(m_oldbmp, 0, 0);
                    m_dotcnt = 1;
                    m_tempfirst.X = pDot.X;
                    m_tempfirst.Y = pDot.Y;
                    // The node takes the first click as its first dot. Every later dot comes from
                    // ConnectDots.
                    if (m_node != null)
                    {
                        pDot3D = new Dot3D();


                        pDot3D.X = pDot.X; pDot3D.Y = pDot.Y; pDot3D.Z = 0;
                        m_node.AppendDot(pDot3D);
                    }

                    // Redraws the snap marker that the background restore above has just covered.
                    if (m_snapType > 0)
                    {
                        ResetParam();
                        CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                    }
                }
                else if (m_dotcnt == 1)
                {
                    // The second click fixes the direction. m_ang is the angle of the line from
                    // the first click to this one, and the count becomes 2.
                    m_center.X = pDot.X; m_center.Y = pDot.Y;
                    m_ang = CommCls.LineAngle(m_begin.X, m_begin.Y, m_center.X, m_center.Y);
                    m_dotcnt++;
                }                        //正交矩形角度出来后，计算矩形具体形状 
                else if (m_dotcnt % 2 == 0)
                {
                    // Even phase. The rectangle spans m_begin and m_end, and m_end is the last
                    // mouse or snap position, not this click; the click only reaches the node
                    // through ConnectDots. The merged result is copied into the existing m_pnts
                    // list object.
                    m_tempRect = CommCls.GetRectPoints(m_begin, m_end, m_ang);
                    list = ConnectDots(m_pnts, m_tempRect, index, m_tolerence, pDot);
                    m_pnts.Clear();
                    for (i = 0; i < list.Count; i++)
                    {
                        m_pnts.Add(list[i]);
                    }
                    ResetParam();
                    // Redraws the merged outline with no rectangle and moves to the odd phase,
                    // where the next click picks an edge.
                    DrawXorVerticRect(m_pnts, null, false);
                    m_dotcnt++;
                }   //鼠标选择要扣减的边
                else if (m_dotcnt % 2 == 1)
                {
                    { m_begin.X = pDot.X; m_begin.Y = pDot.Y; }
                    // Odd phase. The click and the outline are converted to window points so that
                    // IsPntOnRect can compare them within the pixel capture radius.
                    System.Drawing.Point tempDot = CommCls.MpToWp(m_trans, m_begin);
                    //获取点m_begin落在哪个边上
                    index = CommCls.IsPntOnRect(tempDot, CommCls.MpToWp(m_trans, m_pnts), m_captureRadius);
                    // A click off every edge leaves the count odd, so the user just clicks again.
                    if (index >= 0)
                    {
                        // The last edge wraps from the final point back to point 0.
                        if (index < (m_pnts.Count - 1))
                        {
                            // m_begin is replaced by the point that GetAVectDot derives from the
                            // click and the ends of the edge, so the next rectangle is built from
                            // a point tied to that edge.
                            m_begin = CommCls.GetAVectDot(m_pnts[index], m_pnts[index + 1], m_begin);
                        }
                        else
                        {
                            m_begin = CommCls.GetAVectDot(m_pnts[index], m_pnts[0], m_begin);
                        }

                        if (m_tempbeg == null)
                        {
                            m_tempbeg = new Dot();
                        }
                        // Kept so that PostRefresh can rebuild the even-phase preview from this
                        // edge point after a repaint.
                        m_tempbeg.X = m_begin.X; m_tempbeg.Y = m_begin.Y;
                        m_dotcnt++;
                    }
                }

                // Every handled left click returns 1, including an odd-phase click that missed
                // every edge.
                num1 = 1;
            }

            return num1;
        }

        /// <summary>
        /// Draws the rubber-band preview for the current phase from the mouse position, but only
        /// while m_snapType is not positive; otherwise tool_Snapted draws it from the snapped
        /// point. Returns the snap tool's result, 1 when there is no snap tool, or 0 when the tool
        /// is not started or the display or control is null.
        /// </summary>
        public override int OnMouseMove(object sender, MouseEventArgs e)
        {
            if (m_bStart)
            {
                if (m_disp != null)
                {
                    if (m_control != null)
                    {
                        var rect = (List<Dot>)null;
                        var num = 1;
                        // The snap tool gets the move before the preview is drawn, and its return
                        // value becomes this method's result.
                        if (m_snaptool != null)
                            num = m_snaptool.OnMouseMove(sender, e);

                        if (m_bDraw == ToolState.Running)
                        {
                            if (m_node != null)
                            {
                                ResetParam();
                                // Phase 1. A two-point list makes DrawXorVerticRect draw just the
                                // direction line from the first click.
                                if (m_dotcnt == 1)
                                {
                                    if (m_snapType <= 0)
                                    {
                                        Point pnt = e.Location;
                                        // m_center follows the mouse until the second click fixes
                                        // it.
                                        CommCls.WpToMp(m_trans, pnt, ref m_center);
                                        rect = new List<Dot>();
                                        rect.Add(m_begin);
                                        rect.Add(m_center);
                                        DrawXorVerticRect(rect, null, false);
                                        if (m_snapType > 0)
                                        {
                                            CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                                        }
                                    }
                                }
                                else if (m_dotcnt % 2 == 0)
                                {
                                    if (m_snapType <= 0)
                                    {
                                        Point pnt = e.Location;
                                        // m_end follows the mouse. The preview shows the outline
                                        // plus the rectangle built from m_begin, m_end and the
                                        // fixed angle, and the next click builds its rectangle
                                        // from this same m_end.
                                        CommCls.WpToMp(m_trans, pnt, ref m_end);
                                        m_tempRect = CommCls.GetRectPoints(m_begin, m_end, m_ang);
                                        DrawXorVerticRect(m_pnts, m_tempRect, false);
                                        if (m_snapType > 0)
                                        {
                                            CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                                        }
                                    }
                                }
                                else if (m_dotcnt % 2 == 1)
                                {
                                    if (m_snapType <= 0)
                                    {
                                        Point pnt = e.Location;
                                        // In the odd phase m_begin tracks the mouse. OnMouseDown
                                        // overwrites it with the click point anyway.
                                        CommCls.WpToMp(m_trans, pnt, ref m_begin);
                                    }
                                    // The outline is redrawn only once it holds more than three
                                    // points, which is the case after the first rectangle.
                                    if (m_pnts.Count > 3 && m_snapType <= 0)
                                    {
                                        DrawXorVerticRect(m_pnts, null, false);
                                        if (m_snapType > 0)
                                        {
                                            CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                                        }
                                    }
                                }
                                // The large cross follows the mouse only while no snap is active.
                                // tool_Snapted draws it at the snapped point otherwise.
                                if (m_snapType <= 0 && m_drawcross != null && m_control.BigCrossCursor)
                                {
                                    m_drawcross.SetDrawFlag(false);
                                    Point iPDot2 = new Point(e.X, e.Y);
                                    m_drawcross.Draw(iPDot2);
                                }
                            }
                            else if (m_drawcross != null && m_control.BigCrossCursor)
                            {
                                Point iPDot2 = new Point(e.X, e.Y);
                                m_drawcross.Draw(iPDot2);
                            }
                        }
                        else if (m_drawcross != null && m_control.BigCrossCursor)
                        {
                            Point iPDot2 = new Point(e.X, e.Y);
                            m_drawcross.Draw(iPDot2);
                        }

                        return num;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// A right click ends the shape. With fewer than three points the sketch is discarded;
        /// otherwise the node's first set of dots becomes a GeoVarLine. In both cases the state is
        /// reset and the finish event is raised, carrying null when the shape was discarded.
        /// Returns 1 only when that finish ran.
        /// </summary>
        public override int OnMouseUp(object sender, MouseEventArgs e)
        {
            var result = 0;
            GeoVarLine varline = null;
            List<Dots> templist = null;

            if (m_bStart)
            {
                if (e.Button == MouseButtons.Right)
                {
                    // m_pnts is null after a finish until the next first left click, so a second
                    // right click returns 0 here.
                    if (m_control == null || m_pnts == null)
                    {
                        return 0;
                    }
                    if (m_bDraw == ToolState.Running)
                    {
                        if (m_node != null)
                        {
                            ResetParam();
                            varline = null;
                            var num = m_pnts.Count;
                            if (num < 3)
                            {
                                m_node.ClearDots();
                                m_graphi.DrawImage(m_oldbmp, 0, 0);
                            }
                            else
                            {
                                templist = null;
                                NodeType type = NodeType.Brokenline;
                                // The result is read from the node, not from m_pnts, so it holds
                                // the dots ConnectDots gave the node, clicked points included.
                                m_node.GetDots(out templist, out type);
                                varline = new GeoVarLine();
                                if (templist != null && templist.Count > 0)
                                {
                                    varline.Insert(0, templist[0]);
                                }
                                // m_erasewhenfinish chooses between wiping the preview off the
                                // screen and leaving the outline drawn.
                                if (m_erasewhenfinish)
                                {
                                    m_graphi.DrawImage(m_oldbmp, 0, 0);
                                }
                                else
                                {
                                    DrawXorVerticRect(m_pnts, null, false);
                                }
                                // A node owned by the tool is emptied so the next shape starts
                                // from a blank node.
                                if (m_innerNode)
                                {
                                    m_node.ClearDots();
                                }
                            }
                            if (m_drawcross != null && m_control.BigCrossCursor)
                            {
                                m_drawcross.SetDrawFlag(false);
                            }
                            m_control.inner_ReDrawBigCross();
                            m_bDraw = ToolState.Unstart;
                            m_pnts.Clear();
                            // With m_pnts null, the next right click returns early and the next
                            // first left click recreates the list.
                            m_pnts = null;
                            m_control.ShowContextMenu = m_showcontexmenu;
                            if (m_oldbmp != null)
                            {
                                var disposable = m_oldbmp;
                                if (disposable != null)
                                {
                                    disposable.Dispose();
                                }
                            }
                            // The new background snapshot is taken after the finish, so an outline
                            // left on screen becomes part of the background for the next shape.
                            m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
                            var toolevent = new ToolEventArgs(0, varline);
                            raise_Finish(this, toolevent);
                            if (m_snaptool != null)
                            {
                                m_snaptool.ResetState();
                            }
                            if (m_snapType > 0)
                            {
                                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                            }
                            result = 1;
                            return result;
                        }
                    }
                }
                return 0;
            }
            return result;
        }

        public override int OnKeyUp(object sender, KeyEventArgs e)
        {
            int result = 0;
            return result;
        }

        /// <summary>
        /// Escape drops the shape being drawn; the next left click starts a new one.
        /// </summary>
        public override int OnKeyDown(object sender, KeyEventArgs e)
        {
            if (!m_bStart)
                return 0;
            if (e.KeyCode == Keys.Escape && m_bDraw == ToolState.Running)
            {
                // Both lists and the counter are cleared before AbandonSketch, so no outline from
                // this shape feeds the next one.
                if (m_pnts != null) m_pnts.Clear();
                if (m_tempRect != null) m_tempRect.Clear();
                m_dotcnt = 0;
                AbandonSketch();
                return 1;
            }
            return 0;
        }

        public override int OnContextMenu(int X, int Y)
        {
            int result = 0;
            return result;
        }

        /// <summary>
        /// Initialization runs once, guarded by m_bInit: it creates or clears the inner node,
        /// attaches the snap tool and the resize handler, and builds the display bitmap. Every call
        /// then rereads the edit and snap parameters for colours, font and capture radius, sets
        /// m_bStart, and resumes a paused drawing.
        /// </summary>
        public override void Start()
        {
            SnapDefParam snapdefparam = null;
            SystemLibrarys systemLibrarys = null;
            SystemLibrary systemLibrary = null;
            ColorLibrary colorLibrary = null;
            RalteTec.GeoMap.Color color1 = null;
            RalteTec.GeoMap.Color color2 = null;
            if (m_control != null)
            {
                if (!m_bInit)
                {
                    m_bInit = Init();
                    if (m_innerNode)
                    {
                        // An inner node is created as a broken line on the control's sketch list,
                        // and an existing one is only cleared.
                        if (m_node == null)
                        {
                            m_node = m_control.SketchList.CreateNode(RalteTec.GeoMap.NodeType.Brokenline);
                        }
                        else
                        {
                            m_node.ClearDots();
                        }
                    }
                    if (m_bSnap)
                    {
                        m_snaptool = new SnapTool(m_control, m_sketchlist);
                        m_snaptool.Snapted += new SnapEventHandler(tool_Snapted);
                    }
                    m_control.SizeChanged += new EventHandler(control_SizeChanged);
                    if (m_membmp != null)
                    {
                        var disposable = m_membmp;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                    m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
                }
                if (m_bInit)
                {
                    var gisEnvironment = m_control.GisEnvironment;
                    // When the control has no environment, a fresh GisEnvironment supplies the
                    // parameters.
                    if (gisEnvironment == null)
                    {
                        gisEnvironment = new RalteTec.GeoMap.EditUtility.GisEnvironment();
                    }
                    EditDefParam editDefParam = new RalteTec.GeoMap.EditUtility.EditDefParam();
                    gisEnvironment.GetEditParam(ref editDefParam);
                    snapdefparam = new RalteTec.GeoMap.EditUtility.SnapDefParam();
                    gisEnvironment.GetSnapParam(ref snapdefparam);
                    m_captureRadius = snapdefparam.CaptureRadius;
                    // Fallback colour components, used when the library, the colour library or a
                    // colour number cannot be resolved.
                    byte b = 9;
                    byte g = 128;
                    byte r = 219;
                    byte b2 = 0;
                    byte g2 = 0;
                    byte r2 = 0;

                    systemLibrarys = SystemLibrarys.GetSystemLibrarys();
                    if (systemLibrarys != null)
                    {
                        systemLibrary = systemLibrarys.GetSystemLibrary(Guid.Empty);
                        if (systemLibrary != null)
                        {
                            colorLibrary = systemLibrary.GetColorLibrary();
                            if (colorLibrary != null)
                            {
                                // The preview pen colour comes from the edit parameter's colour
                                // number, and the snap label colour from the snap font colour
                                // number.
                                color1 = colorLibrary.GetColorByNo(editDefParam.XorColor);

                                if (color1 != null)
                                {
                                    color1.GetRGB(out b, out g, out r);
                                }
                                color2 = colorLibrary.GetColorByNo(snapdefparam.FontColor);
                                if (color2 != null)
                                {
                                    color2.GetRGB(out b2, out g2, out r2);
                                }
                            }
                        }
                    }
                    var color3 = System.Drawing.Color.FromArgb((int)byte.MaxValue, (int)b, (int)g, (int)r);
                    m_pen.Color = color3;
                    // The font size is in pixels, so snap labels keep their screen size as the map
                    // zooms.
                    m_font = new System.Drawing.Font(snapdefparam.FontFamilyName, (float)snapdefparam.FontSize, GraphicsUnit.Pixel);
                    var color4 = System.Drawing.Color.FromArgb((int)byte.MaxValue, (int)b2, (int)g2, (int)r2);
                    m_color = color4;
                    m_drawsnapinfo = snapdefparam.IsShowSnapInfo;
                    // The background snapshot is refreshed only when no drawing is in progress, so
                    // a paused shape keeps the background it was drawn on.
                    if (m_bDraw == ToolState.Unstart)
                    {
                        if (m_oldbmp != null)
                        {
                            var disposable = m_oldbmp;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }
                        m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
                    }
                    m_bStart = true;
                    // Resuming from Pause saves the current context-menu setting and turns the
                    // menu off for the drawing.
                    if (m_bDraw == ToolState.Pause)
                    {
                        m_bDraw = ToolState.Running;
                        m_showcontexmenu = m_control.ShowContextMenu;
                        m_control.ShowContextMenu = false;
                    }
                }
            }
        }

        /// <summary>
        /// Acts only after initialization. It restores the background and the context menu, deletes
        /// a node owned by the tool from the sketch list, releases the base resources, and detaches
        /// the snap tool and the resize handler. Unlike OnMouseUp, it raises no finish event.
        /// </summary>
        public override void Cancel()
        {
            if (m_bInit)
            {
                if (m_graphi != null && m_oldbmp != null)
                {
                    m_graphi.DrawImage(m_oldbmp, 0, 0);
                }
                if (m_control != null)
                {
                    m_control.ShowContextMenu = m_showcontexmenu;
                }
                // Only a node owned by the tool (m_innerNode) is cleared and removed; any other
                // node keeps its dots.
                if (m_node != null && m_innerNode)
                {
                    m_node.ClearDots();
                    if (m_control != null && m_control.SketchList != null)
                    {
                        m_control.SketchList.DeleteNode(m_node);
                    }
                    m_node = null;
                }
                Free();
                m_pnts = null;
                if (m_snaptool != null)
                {
                    m_snaptool.Snapted -= new SnapEventHandler(tool_Snapted);
                    IDisposable disposable = m_snaptool;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                    m_snaptool = null;
                }
                if (m_control != null)
                {
                    m_control.SizeChanged -= new EventHandler(control_SizeChanged);
                }
            }
        }

        /// <summary>
        /// Draws the current state once more and marks the drawing as paused, so Start can switch
        /// it back to Running.
        /// </summary>
        public override void Pause()
        {
            if (m_bStart)
            {
                if (m_control != null)
                {
                    m_control.ShowContextMenu = m_showcontexmenu;
                }
                if (m_bDraw == ToolState.Running)
                {
                    if (m_pnts != null)
                    {
                        ResetParam();
                        // Below 2 no outline exists yet, so only the background is shown.
                        if (m_dotcnt < 2)
                        {
                            m_graphi.DrawImage(m_oldbmp, 0, 0);
                        }
                        else
                        {
                            DrawXorVerticRect(m_pnts, null, false);
                        }
                        if (m_drawcross != null && m_control.BigCrossCursor)
                        {
                            m_drawcross.SetDrawFlag(false);
                        }
                        m_bDraw = ToolState.Pause;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the map repaints. It rebuilds the off-screen bitmap from the display, draws
        /// the sketch list over it, takes a new background snapshot, and restores the preview from
        /// the node's dots. One dot restores m_begin; two restore m_begin, m_center and the angle;
        /// more than two reload m_pnts and redraw for the current phase.
        /// </summary>
        public override void PostRefresh()
        {
            var dots = (Dots)null;
            var templist = (List<Dots>)null;

            if (m_bStart)
            {
                if (m_control != null)
                {
                    if (m_disp != null)
                    {
                        if (m_trans != null)
                        {
                            ResetParam();
                            if (m_membmp != null)
                            {
                                var disposable = m_membmp;
                                if (disposable != null)
                                {
                                    disposable.Dispose();
                                }
                            }
                            m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
                            var color = System.Drawing.Color.FromArgb((int)byte.MaxValue, (int)byte.MaxValue, (int)byte.MaxValue, (int)byte.MaxValue);
                            m_memgraphi.Clear(color);
                            m_memgraphi.DrawImage(m_membmp, 0, 0);
                            SketchNode[] filter = null;
                            var templist2 = (List<Point>)null;
                            if (m_node != null)
                            {
                                filter = new SketchNode[]
                                {
                                    m_node
                                };
                            }
                            // The window is updated only when DrawSketchList reports that it drew.
                            // The snapshot below is taken either way.
                            var flag = CommCls.DrawSketchList(m_memgraphi, m_control.SketchList, m_trans, m_pen, m_brush, filter, ref templist2);
                            if (flag)
                            {
                                m_graphi.DrawImage(m_membitmap, 0, 0);
                            }
                            if (m_oldbmp != null)
                            {
                                var disposable = m_oldbmp;
                                if (disposable != null)
                                {
                                    disposable.Dispose();
                                }
                            }
                            // The snapshot is taken before the preview is redrawn, so it holds the
                            // map and sketches but not the shape in progress; DrawXorVerticRect
                            // lays the shape over it.
                            m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);

                            // A node whose handle is zero is not read.
                            if (m_node != null && m_node.Handle != IntPtr.Zero)
                            {
                                if (m_pnts != null)
                                {
                                    templist = null;
                                    NodeType type = NodeType.None;
                                    var flag2 = m_node.GetDots(out templist, out type);
                                    if (flag2 && templist != null)
                                    {
                                        if (templist.Count > 0)
                                        {
                                            dots = templist[0];
                                            var count = dots.Count;
                                            if (count < 1)
                                            {
                                                // An empty node means nothing has been drawn yet,
                                                // and returning here also skips the cross and snap
                                                // steps below.
                                                return;
                                            }
                                            int i = 0;
                                            if (count == 1)
                                            {
                                                m_begin.X = dots.GetItem(0).X;
                                                m_begin.Y = dots.GetItem(0).Y;
                                            }
                                            else if (count == 2)
                                            {
                                                m_begin.X = dots.GetItem(0).X;
                                                m_begin.Y = dots.GetItem(0).Y;
                                                m_center.X = dots.GetItem(1).X;
                                                m_center.Y = dots.GetItem(1).Y;
                                                m_ang = CommCls.LineAngle(m_begin.X, m_begin.Y, m_center.X, m_center.Y);
                                                Point tempDot = CommCls.MpToWp(m_trans, m_center.X, m_center.Y);
                                                Point dot = CommCls.MpToWp(m_trans, m_begin.X, m_begin.Y);
                                                m_memgraphi.DrawLine(m_pen, dot, tempDot);
                                            }
                                            if (count > 2)
                                            {
                                                m_pnts.Clear();
                                                for (i = 0; i < count; i++)
                                                {
                                                    m_pnts.Add(dots.GetItem(i));
                                                }
                                                // In an even phase the rectangle is rebuilt from the
                                                // edge point saved in m_tempbeg and the last m_end,
                                                // so the preview matches what the next click will
                                                // merge.
                                                if (m_dotcnt % 2 == 0)
                                                {
                                                    m_begin.X = m_tempbeg.X;
                                                    m_begin.Y = m_tempbeg.Y;
                                                    m_tempRect = CommCls.GetRectPoints(m_begin, m_end, m_ang);
                                                    DrawXorVerticRect(m_pnts, m_tempRect, false);
                                                }
                                                else
                                                {
                                                    DrawXorVerticRect(m_pnts, null, false);
                                                }
                                            } 
                                        }
                                    }
                                }
                            }
                            if (m_drawcross != null && m_control.BigCrossCursor)
                            {
                                m_drawcross.SetDrawFlag(false);
                            }
                            // The snap marker is redrawn and m_snapType is cleared, so later moves
                            // use the mouse position until the snap tool reports again.
                            if (m_snapType > 0 && m_snaptool != null)
                            {
                                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                                m_snaptool.PostRefresh();
                                m_snapType = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the snap tool's event. It stores the snap type and converts the snapped map
        /// point to a window point. While drawing, if the snapped position or type has changed, it
        /// redraws the preview for the current phase with the snapped point as the moving corner.
        /// It then calls DrawSnapedInfo with the previous point, type, font and colour captured on
        /// entry.
        /// </summary>
        private void tool_Snapted(object sender, SnapEventArgs e)
        {
            var pnt = (Dot)null;
            List<Dot> list4;

            var font1 = (System.Drawing.Font)null;

            list4 = null;
            List<Dot> list5 = null;
            List<Dot> list = null;
            if (!(m_graphi == null || m_memgraphi == null))
            {
                // The previous type and point are kept to detect a change and for the
                // DrawSnapedInfo call below.
                var num = m_snapType;
                Point snapDot = m_snapdot;
                m_snapType = e.SnapType;

                pnt = e.SnapDot;

                if (m_snapType > 0)
                {
                    if (m_trans != null)
                    {
                        var x1 = 0;
                        var y1 = 0;
                        var x2 = 0.0;
                        var y2 = 0.0;
                        // The map point reaches window coordinates in two steps, through logical
                        // coordinates.
                        m_trans.MpToLp(pnt.X, pnt.Y, ref x2, ref y2);
                        m_trans.LpToWp(x2, y2, ref x1, ref y1);
                        m_snapdot.X = x1;
                        m_snapdot.Y = y1;

                        if (m_bDraw == ToolState.Running)
                        {
                            if (m_pnts != null)
                            {
                                // Redrawing only on a change avoids repainting while repeated
                                // moves snap to the same spot.
                                if (snapDot != m_snapdot || num != m_snapType)
                                {
                                    font1 = m_font;
                                    var color = m_color;
                                    var drawsnapinfo = m_drawsnapinfo;
                                    ResetParam();

                                    if (m_dotcnt == 1)
                                    {
                                        // Phase 1: the snapped point becomes m_center for the
                                        // direction line.
                                        m_center.X = pnt.X;
                                        m_center.Y = pnt.Y;
                                        list4 = new List<Dot>();
                                        list4.Add(m_begin);
                                        list4.Add(m_center);
                                        DrawXorVerticRect(list4, null, false);
                                    }
                                    else
                                    {
                                        int j; int count5;

                                        if (m_dotcnt % 2 == 0)
                                        {
                                            // Even phase: the snapped point becomes m_end, which
                                            // OnMouseDown uses to build the rectangle on the next
                                            // click.
                                            m_end.X = pnt.X;
                                            m_end.Y = pnt.Y;
                                            m_tempRect.Clear();
                                            m_tempRect = CommCls.GetRectPoints(m_begin, m_end, m_ang);
                                            // A copy of m_pnts is passed, but with a four-point
                                            // rect DrawXorVerticRect reads the outline from m_pnts
                                            // itself.
                                            list5 = new List<Dot>(m_pnts);
                                            DrawXorVerticRect(list5, m_tempRect, false);
                                        }
                                        else if (m_dotcnt % 2 == 1)
                                        {
                                            list = new List<Dot>();
                                            for (j = 0; j < m_pnts.Count; j++)
                                            {
                                                list.Add(m_pnts[j]);
                                            }
                                            count5 = list.Count;
                                            // Same rule as OnMouseMove: the outline is drawn only
                                            // when it has more than three points.
                                            if (count5 > 3)
                                            {
                                                DrawXorVerticRect(list, null, false);
                                            }
                                        }
                                    }
                                    if (m_drawcross != null && m_control.BigCrossCursor)
                                    {
                                        m_drawcross.SetDrawFlag(false);
                                    }
                                    if (num > 0)
                                    {
                                        CommCls.DrawSnapedInfo(m_control, snapDot, num, font1, color, drawsnapinfo);
                                    }
                                }
                            }
                        }
                        // The cross is drawn at the snapped window point even when nothing else
                        // was redrawn.
                        if (m_drawcross != null && m_control.BigCrossCursor)
                        {
                            m_drawcross.Draw(m_snapdot);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the off-screen bitmap and its graphics at the new view size, and recreates the
        /// window graphics from the display's handle. A zero width or height leaves the old objects
        /// in place, since a Bitmap cannot be created with a zero dimension.
        /// </summary>
        private void control_SizeChanged(object sender, EventArgs e)
        {
            if (m_control != null)
            {
                if (m_control.ViewWidth > 0 && m_control.ViewHeight > 0)
                {
                    if (m_membitmap != null)
                    {
                        var disposable = m_membitmap;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                        m_membitmap = null;
                    }
                    if (m_memgraphi != null)
                    {
                        var disposable = m_memgraphi;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                        m_memgraphi = null;
                    }
                    // The memory bitmap must match the view so that copying it at 0,0 covers the
                    // window exactly.
                    m_membitmap = new System.Drawing.Bitmap(m_control.ViewWidth, m_control.ViewHeight);
                    m_memgraphi = System.Drawing.Graphics.FromImage(m_membitmap);
                    m_memgraphi.SmoothingMode = SmoothingMode.AntiAlias;
                    if (m_graphi != null)
                    {
                        var disposable = m_graphi;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                        m_graphi = null;
                    }
                    var hWnd = m_disp.HWnd;
                    m_graphi = System.Drawing.Graphics.FromHwnd(hWnd);
                    m_graphi.SmoothingMode = SmoothingMode.AntiAlias;
                }
            }
        }

        #endregion

        #region 辅助函数

        /// <summary>
        /// Repaints the preview. It clears the memory graphics to white, draws the background
        /// snapshot and the shape, then copies the memory bitmap to the window in one step. With
        /// rect null it draws pnts alone: a line for two points, a closed polygon for more. With a
        /// four-point rect it draws the outline from m_pnts and the rectangle from m_tempRect, so
        /// rect only selects that branch and supplies the label corners.
        /// </summary>
        private void DrawXorVerticRect(List<Dot> pnts, List<Dot> rect, [MarshalAs(UnmanagedType.U1)]bool drawradinfo)
        {
            var p = (System.Drawing.Point[])null;
            var points = (System.Drawing.Point[])null;
            var pen = (Pen)null;
            var degreeFont = (System.Drawing.Font)null;
            var degreeFontColor = (SolidBrush)null;
            var num = 0;
            // A null list draws nothing and leaves the window as it is.
            if (pnts != null)
            {
                num = pnts.Count;

                m_memgraphi.Clear(System.Drawing.Color.FromArgb((int)byte.MaxValue, (int)byte.MaxValue, (int)byte.MaxValue, (int)byte.MaxValue));

                m_memgraphi.DrawImage(m_oldbmp, 0, 0);
                if (rect == null)
                {
                    // With fewer than two points the method returns before the final copy, so the
                    // window keeps what was last shown.
                    if (num >= 2)
                    {
                        if (num == 2)
                        {
                            var tempDot2 = CommCls.MpToWp(m_trans, pnts[1]);
                            var tempDot = CommCls.MpToWp(m_trans, pnts[0]);

                            m_memgraphi.DrawLine(m_pen, tempDot, tempDot2);
                        }
                        else
                        {
                            m_memgraphi.DrawPolygon(m_pen, CommCls.MpToWp(m_trans, pnts).ToArray());
                        }

                        #region 绘制临时角度信息

                        // Every call in this class passes false, so the length and angle labels
                        // are not drawn.
                        if (drawradinfo)
                        {
                            var tempDot = CommCls.MpToWp(m_trans, pnts[num - 1]);
                            var tempDot2 = CommCls.MpToWp(m_trans, pnts[num - 2]);
                            pen = new Pen(System.Drawing.Color.FromArgb((int)byte.MaxValue, (int)120, (int)120, (int)120));
                            pen.Width = 1f;
                            degreeFont = new System.Drawing.Font("宋体", 9f);
                            degreeFontColor = new SolidBrush(System.Drawing.Color.FromArgb((int)byte.MaxValue, (int)120, (int)120, (int)120));
                            pen.DashStyle = DashStyle.Dash;
                            // The length is measured in pixels and turned back into map units by
                            // GetLogicalLength. The angle is that of the last segment, taken from
                            // the last point towards the one before it.
                            var num3 = CommCls.LineLength(tempDot.X, tempDot.Y, tempDot2.X, tempDot2.Y);
                            var num4 = CommCls.GetLogicalLength(m_trans, (int)num3);
                            var num5 = CommCls.LineAngle(tempDot.X, tempDot.Y, tempDot2.X, tempDot2.Y);
                            m_memgraphi.DrawString("L:" + num4.ToString("f2"), degreeFont, degreeFontColor, (float)tempDot.X, (float)tempDot.Y - 11f);
                            m_memgraphi.DrawLine(pen, tempDot.X, tempDot.Y, tempDot.X + 40, tempDot.Y);
                            m_memgraphi.DrawString("A:" + num5.ToString("f2"), degreeFont, degreeFontColor, (float)tempDot.X, (float)tempDot.Y + 1f);
                            if (pen != null)
                            {
                                pen.Dispose();
                            }
                            if (degreeFont != null)
                            {
                                degreeFont.Dispose();
                            }
                            if (degreeFontColor != null)
                            {
                                degreeFontColor.Dispose();
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Any other corner count draws only the background.
                    if (rect.Count == 4)
                    {
                        // Five slots so the rectangle closes explicitly. For example, corners A,
                        // B, C, D become A, B, C, D, A.
                        p = new System.Drawing.Point[5];
                        var array = CommCls.MpToWp(m_trans, m_tempRect);
                        array.CopyTo(0, p, 0, 4);
                        p[4] = p[0];
                        // An empty outline means the first rectangle is being dragged, so only the
                        // rectangle is drawn.
                        if (num > 0)
                        {
                            points = new System.Drawing.Point[num + 1];
                            var array2 = CommCls.MpToWp(m_trans, m_pnts);
                            array2.CopyTo(0, points, 0, num);
                            points[num].X = points[0].X;
                            points[num].Y = points[0].Y;

                            m_memgraphi.DrawPolygon(m_pen, points);
                            m_memgraphi.DrawPolygon(m_pen, p);
                        }
                        else
                        {
                            m_memgraphi.DrawPolygon(m_pen, p);
                        }

                        #region 绘制临时角度信息

                        if (drawradinfo)
                        {
                            // Labels measure the side from rect[1] to rect[2] and are placed at
                            // rect[2].
                            var tempDot = CommCls.MpToWp(m_trans, rect[1]);
                            var tempDot2 = CommCls.MpToWp(m_trans, rect[2]);
                            pen = new Pen(System.Drawing.Color.FromArgb((int)byte.MaxValue, (int)120, (int)120, (int)120));
                            pen.Width = 1f;
                            degreeFont = new System.Drawing.Font("宋体", 9f);
                            degreeFontColor = new SolidBrush(System.Drawing.Color.FromArgb((int)byte.MaxValue, (int)120, (int)120, (int)120));
                            pen.DashStyle = DashStyle.Dash;
                            var num3 = CommCls.LineLength(tempDot.X, tempDot.Y, tempDot2.X, tempDot2.Y);
                            var num4 = CommCls.GetLogicalLength(m_trans, (int)num3);
                            var num5 = CommCls.LineAngle(tempDot.X, tempDot.Y, tempDot2.X, tempDot2.Y);
                            m_memgraphi.DrawString("L:" + num4.ToString("f2"), degreeFont, degreeFontColor, (float)tempDot2.X, (float)tempDot2.Y - 11f);
                            m_memgraphi.DrawLine(pen, tempDot2.X, tempDot2.Y, tempDot2.X + 40, tempDot2.Y);
                            m_memgraphi.DrawString("A:" + num5.ToString("f2"), degreeFont, degreeFontColor, (float)tempDot2.X, (float)tempDot2.Y + 1f);
                            if (pen != null)
                            {
                                pen.Dispose();
                            }
                            if (degreeFont != null)
                            {
                                degreeFont.Dispose();
                            }
                            if (degreeFontColor != null)
                            {
                                degreeFontColor.Dispose();
                            }
                        }
                        #endregion
                    }
                }
                // The single copy to the window shows the finished frame at once.
                m_graphi.DrawImage(m_membitmap, 0, 0);
            }
        }

        /// <summary>
        /// Merges a rectangle into the outline and makes the same change in the sketch node. With
        /// an empty outline it returns the four corners. Otherwise it moves rect[1] or rect[3] onto
        /// the chosen edge and inserts the four corners after point index, in an order that follows
        /// the edge's direction. The node gets the same corners with the clicked point in place of
        /// rect[2]. Neighbouring pairs within tolerance are then removed from both. With an index
        /// outside the outline, the result is an empty list.
        /// </summary>
        private List<Dot> ConnectDots(List<Dot> olddots, List<Dot> rect, int index, double tolerance, Dot snapdot)
        {
            var list = (List<Dot>)null;
            var templist = (List<Dot>)null;
            var list2 = (List<int>)null;
            var dot = (Dot3D)null;
            var dot2 = (Dot3D)null;
            var dot3 = (Dot3D)null;
            var dot4 = (Dot3D)null;
            // Any corner count other than four leaves the outline as given.
            if (rect.Count != 4)
            {
                return olddots;
            }
            list = new List<Dot>();
            templist = new List<Dot>();
            list2 = new List<int>();
            int k;
            // Works on a copy, so the caller's list stays as it was until the result replaces
            // m_pnts.
            for (var i = 0; i < olddots.Count; i++)
            {
                templist.Add(olddots[i]);
            }
            var count = templist.Count;
            double num2 = 0;
            double num3 = 0;
            // First rectangle. The outline is the four corners. The node, which already holds the
            // first click, gets rect[1], the clicked point, rect[3] and then the first click
            // again, closing the ring.
            if (count == 0 && rect.Count == 4)
            {
                list.Add(rect[0]);
                list.Add(rect[1]);
                list.Add(rect[2]);
                list.Add(rect[3]);
                if (m_node != null)
                {
                    dot = new Dot3D();
                    dot.X = (rect[1].X);
                    dot.Y = (rect[1].Y);
                    dot.Z = (0.0);
                    m_node.AppendDot(dot);
                    dot2 = new Dot3D();
                    dot2.X = (snapdot.X);
                    dot2.Y = (snapdot.Y);
                    dot2.Z = (0.0);
                    m_node.AppendDot(dot2);
                    dot3 = new Dot3D();
                    dot3.X = (rect[3].X);
                    dot3.Y = (rect[3].Y);
                    dot3.Z = (0.0);
                    m_node.AppendDot(dot3);
                    dot4 = new Dot3D();
                    dot4.X = (m_tempfirst.X);
                    dot4.Y = (m_tempfirst.Y);
                    dot4.Z = (0.0);
                    m_node.AppendDot(dot4);
                }
            }
            else if (index >= 0 && index < count)
            {
                // Point 0 is appended again, so an edge at the last index can read templist[index
                // + 1] as the closing point.
                templist.Add(templist[0]);

                double count8; double num9 = 0;
                if (m_node != null)
                {
                    // The first click is appended to the end of the node before the inserts below.
                    dot4 = new Dot3D();
                    dot4.X = (m_tempfirst.X);
                    dot4.Y = (m_tempfirst.Y);
                    dot4.Z = (0.0);
                    m_node.AppendDot(dot4);
                }               
                // count8 is the distance from rect[0] to the edge's start point, and the insertion
                // order below depends on it.
                count8 = CommCls.Distence(rect[0], templist[index]);
                // num2 and num3 are the DisOf2Pnts distances of rect[1] and rect[3] from the edge.
                // The corner with the smaller value is the one moved onto the edge.
                num2 = CommCls.DisOf2Pnts(templist[index], templist[index + 1], rect[1]);
                num3 = CommCls.DisOf2Pnts(templist[index], templist[index + 1], rect[3]);
                // m_tempbeg is overwritten here with the point derived from rect[2] and the edge.
                m_tempbeg = CommCls.GetAVectDot(templist[index], templist[index + 1], rect[2]);
                double num7;
                if (num2 < num3)
                {
                    // num9 is the distance of the moved corner from the edge start. num7 is its
                    // distance from rect[0], which is the rectangle's extent along the edge.
                    rect[1] = new Dot(m_tempbeg.X, m_tempbeg.Y);
                    num9 = CommCls.Distence(rect[1], templist[index]);
                    num7 = CommCls.Distence(rect[1], rect[0]);
                    double limitvalue = tolerance;

                    // A rectangle with no extent along the edge adds nothing. The outline comes
                    // back without its repeated closing point, and the node keeps the first click
                    // appended above.
                    if (num7 <= limitvalue)
                    {
                        templist.RemoveAt(templist.Count - 1);
                        return templist;
                    }
                    // If the moved corner is farther from the edge start than both rect[0] and the
                    // extent, rect[0] goes first. Example: an edge from (0,0) to (10,0), rect[0]
                    // at (2,0) and rect[1] moved to (6,0) give count8 = 2, num9 = 6 and num7 = 4,
                    // so the order is rect[0], rect[3], rect[2], rect[1], walking from 2 to 6
                    // along the edge.
                    if (num9 > count8 && num9 > num7)
                    {
                        for (int j = 0; j <= index; j++)
                        {
                            list.Add(templist[j]);
                        }
                        list.Add(rect[0]);
                        list.Add(rect[3]);
                        list.Add(rect[2]);
                        list.Add(rect[1]);
                        // Points after the edge start are copied back, stopping before the
                        // repeated closing point.
                        for (k = index + 1; k < templist.Count - 1; k++)
                        {
                            list.Add(templist[k]);
                        }
                        if (m_node != null)
                        {
                            dot = new Dot3D();
                            dot.X = (rect[0].X);
                            dot.Y = (rect[0].Y);
                            dot.Z = (0.0);
                            // Node positions index + 1 to index + 4 receive the same corners in
                            // the same order, with the clicked point in place of rect[2].
                            m_node.InsertDot(index + 1, dot);
                            dot2 = new Dot3D();
                            dot2.X = (rect[3].X);
                            dot2.Y = (rect[3].Y);
                            dot2.Z = (0.0);
                            m_node.InsertDot(index + 2, dot2);
                            dot3 = new Dot3D();
                            dot3.X = (snapdot.X);
                            dot3.Y = (snapdot.Y);
                            dot3.Z = (0.0);
                            m_node.InsertDot(index + 3, dot3);
                            dot4 = new Dot3D();
                            dot4.X = (rect[1].X);
                            dot4.Y = (rect[1].Y);
                            dot4.Z = (0.0);
                            m_node.InsertDot(index + 4, dot4);
                        }
                    }
                    else
                    {
                        // Here the moved corner is the one nearer the edge start, so it goes
                        // first. Example: rect[0] at (2,0) and rect[1] moved to (0.5,0) give num9
                        // = 0.5, which is not above count8 = 2, so the order is rect[1], rect[2],
                        // rect[3], rect[0].
                        for (k = 0; k <= index; k++)
                        {
                            list.Add(templist[k]);
                        }
                        list.Add(rect[1]);
                        list.Add(rect[2]);
                        list.Add(rect[3]);
                        list.Add(rect[0]);
                        for (int j = index + 1; j < templist.Count - 1; j++)
                        {
                            list.Add(templist[j]);
                        }
                        if (m_node != null)
                        {
                            dot = new Dot3D();
                            dot.X = (rect[1].X);
                            dot.Y = (rect[1].Y);
                            dot.Z = (0.0);
                            m_node.InsertDot(index + 1, dot);
                            dot2 = new Dot3D();
                            dot2.X = (snapdot.X);
                            dot2.Y = (snapdot.Y);
                            dot2.Z = (0.0);
                            m_node.InsertDot(index + 2, dot2);
                            dot3 = new Dot3D();
                            dot3.X = (rect[3].X);
                            dot3.Y = (rect[3].Y);
                            dot3.Z = (0.0);
                            m_node.InsertDot(index + 3, dot3);
                            dot4 = new Dot3D();
                            dot4.X = (rect[0].X);
                            dot4.Y = (rect[0].Y);
                            dot4.Z = (0.0);
                            m_node.InsertDot(index + 4, dot4);
                        }
                    }
                }
                else
                {
                    // The same steps with rect[3] as the moved corner, so each corner order runs
                    // the other way round the rectangle.
                    rect[3] = new Dot(m_tempbeg.X, m_tempbeg.Y);
                    num9 = (CommCls.Distence(rect[3], templist[index]));
                    num7 = CommCls.Distence(rect[3], rect[0]);
                    // This test is strict, unlike the <= test used for rect[1]. An extent exactly
                    // equal to the tolerance still merges here.
                    if (num7 < tolerance)
                    {
                        templist.RemoveAt(templist.Count - 1);
                        return templist;
                    }
                    // rect[0] leads when the moved rect[3] lies farther from the edge start than
                    // both rect[0] and the extent.
                    if (num9 > count8 && num9 > num7)
                    {
                        for (k = 0; k <= index; k++)
                        {
                            list.Add(templist[k]);
                        }
                        list.Add(rect[0]);
                        list.Add(rect[1]);
                        list.Add(rect[2]);
                        list.Add(rect[3]);
                        for (int j = index + 1; j < templist.Count - 1; j++)
                        {
                            list.Add(templist[j]);
                        }
                        if (m_node != null)
                        {
                            dot = new Dot3D();
                            dot.X = (rect[0].X);
                            dot.Y = (rect[0].Y);
                            dot.Z = (0.0);
                            m_node.InsertDot(index + 1, dot);
                            dot2 = new Dot3D();
                            dot2.X = (rect[1].X);
                            dot2.Y = (rect[1].Y);
                            dot2.Z = (0.0);
                            m_node.InsertDot(index + 2, dot2);
                            dot3 = new Dot3D();
                            dot3.X = (snapdot.X);
                            dot3.Y = (snapdot.Y);
                            dot3.Z = (0.0);
                            m_node.InsertDot(index + 3, dot3);
                            dot4 = new Dot3D();
                            dot4.X = (rect[3].X);
                            dot4.Y = (rect[3].Y);
                            dot4.Z = (0.0);
                            m_node.InsertDot(index + 4, dot4);
                        }
                    }
                    else
                    {
                        // Otherwise rect[3], being nearer the edge start, leads and rect[0] closes
                        // the inserted run.
                        for (k = 0; k <= index; k++)
                        {
                            list.Add(templist[k]);
                        }
                        list.Add(rect[3]);
                        list.Add(rect[2]);
                        list.Add(rect[1]);
                        list.Add(rect[0]);
                        for (int j = index + 1; j < templist.Count - 1; j++)
                        {
                            list.Add(templist[j]);
                        }
                        if (m_node != null)
                        {
                            dot = new Dot3D();
                            dot.X = (rect[3].X);
                            dot.Y = (rect[3].Y);
                            dot.Z = (0.0);
                            m_node.InsertDot(index + 1, dot);
                            dot2 = new Dot3D();
                            dot2.X = (snapdot.X);
                            dot2.Y = (snapdot.Y);
                            dot2.Z = (0.0);
                            m_node.InsertDot(index + 2, dot2);
                            dot3 = new Dot3D();
                            dot3.X = (rect[1].X);
                            dot3.Y = (rect[1].Y);
                            dot3.Z = (0.0);
                            m_node.InsertDot(index + 3, dot3);
                            dot4 = new Dot3D();
                            dot4.X = (rect[0].X);
                            dot4.Y = (rect[0].Y);
                            dot4.Z = (0.0);
                            m_node.InsertDot(index + 4, dot4);
                        }
                    }
                }
            }
            // Collects every pair of neighbouring points that lie within tolerance of each other.
            // Such a pair is where a rectangle side runs back over an existing edge. A pair that
            // shares its first point with the pair before it is skipped, as that point goes with
            // the earlier pair.
            for (int j = 0; j < list.Count - 1; j++)
            {
                // The distance is truncated to int before the comparison. With a tolerance of 0, a
                // gap of 0.7 map units truncates to 0 and counts as touching.
                var num10 = (int)CommCls.Distence(list[j], list[j + 1]);
                if (num10 <= tolerance && (list2.Count == 0 || list2[list2.Count - 1] != j - 1))
                {
                    list2.Add(j);
                }
            }
            k = 0;
            // Each pair removes two points, so every later recorded index shifts down by two for
            // each earlier pair. Example: pairs at 2 and 7 remove positions 2 and 3, then
            // positions 5 and 6 of the shortened list, which held the original 7 and 8.
            for (int m = 0; m < list2.Count; m++)
            {
                list.RemoveAt(list2[m] - k);
                list.RemoveAt(list2[m] - k);
                // The node gets the same two deletions at the same shifted positions, so it keeps
                // matching the list.
                m_node.DeleteDot(list2[m] - k, list2[m] - k);
                m_node.DeleteDot(list2[m] - k, list2[m] - k);
                k += 2;
            }
            return list;
        }

        /// <summary>
        /// Both paths detach the snap tool and the resize handler first, and the base class
        /// releases its resources in the finally block, so base cleanup runs even if the detaching
        /// throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Dispose3();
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
                    Dispose2();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion
    }
}
