/*
 * Interactive map tool that lets the user define a circle by three points. Left clicks place the
 * points, mouse movement drags a rubber-band preview, and a right click builds a GeoCir3 from the
 * three map dots and raises Finish. Each point is kept twice: as a window pixel (m_begin,
 * m_center, m_end) for drawing, and as a map-coordinate Dot for the geometry, and every handler
 * that moves a point updates both. m_dotcnt, m_bChangeCircle and m_nOnPoint are the shared state
 * that OnMouseMove, tool_Snapted and OnMouseUp branch on. Start must run first, since the handlers
 * return early until m_bStart is set; previews are composed on a memory bitmap over the captured
 * background m_oldbmp and then copied to the window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using RalteTec.GeoMap;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;
using Microsoft.Win32;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;

namespace RalteTec.GISControl.IATool
{
    public class IAThreeDotCircleOut : IABasTool
    {
        /// <summary>
        /// Window-pixel positions of the first, second and third points, used only for on-screen
        /// drawing; they mirror the map-coordinate dots below.
        /// </summary>
        private Point m_begin;
        private Point m_center;
        private Point m_end;
        /// <summary>
        /// Map-coordinate copies of the same three points; OnMouseUp builds the finished circle
        /// from these.
        /// </summary>
        private RalteTec.GeoObjects.Geometry.Dot m_beginDot;
        private RalteTec.GeoObjects.Geometry.Dot m_centerDot;
        private RalteTec.GeoObjects.Geometry.Dot m_endDot;
        /// <summary>
        /// When true the preview circle is filled with m_brush as well as outlined, and Start gives
        /// the node the IsFill property.
        /// </summary>
        private bool m_isfill;
        /// <summary>
        /// Set once all three points exist and one of them has been picked up to move; together
        /// with m_nOnPoint it selects which point OnMouseMove and tool_Snapted update.
        /// </summary>
        private bool m_bChangeCircle;
        /// <summary>
        /// Which point is being moved: 1 is the first point (node dot index 0), 2 the second (index
        /// 1), 3 the third (index 2); 0 means none.
        /// </summary>
        private int m_nOnPoint;
        /// <summary>
        /// Number of points placed so far, from 0 to 3; OnMouseUp sets it back to 0 when the circle
        /// is finished.
        /// </summary>
        private int m_dotcnt;

        #region 事件
        /// <summary>
        /// Signature for the RealTimeInfo event, which carries circle details in IACircleEventArgs.
        /// </summary>
        public delegate void RealTimeInfoHandler(object sender, IACircleEventArgs e);

        /// <summary>
        /// Backing delegate for RealTimeInfo; the add and remove accessors below combine handlers
        /// into it and remove them from it.
        /// </summary>
        private RealTimeInfoHandler RealTimeInfoCache;
        public event RealTimeInfoHandler RealTimeInfo
        {
            // Synchronized on the instance, so concurrent subscribe and unsubscribe calls cannot
            // lose a handler during the read-combine-write of the backing field.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                RealTimeInfoCache = (RealTimeInfoHandler)Delegate.Combine(RealTimeInfoCache, value);
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                RealTimeInfoCache = (RealTimeInfoHandler)Delegate.Remove(RealTimeInfoCache, value);
            }
        }

        /// <summary>
        /// Invokes every RealTimeInfo handler with the given sender and arguments. Reading the
        /// field into a local first means the null check and the call use the same delegate, even
        /// if a handler is removed between them.
        /// </summary>
        protected void raise_RealTimeInfo(object Value0, IACircleEventArgs Value1)
        {
            RealTimeInfoHandler tmpDelegate = null;
            tmpDelegate = RealTimeInfoCache;
            if (tmpDelegate != null)
            {
                tmpDelegate(Value0, Value1);
            }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// Builds the tool with empty point state, while the base class keeps the control, sketch
        /// node, transformation and snap settings. If the body throws, bResult stays false and the
        /// finally block disposes the base part before the exception propagates.
        /// </summary>
        public IAThreeDotCircleOut(MapControl control, SketchNode node, bool isfill, bool erasewhenfinish, Transformation trans, GisSketchList sketchlist, bool canSnap)
            : base(control, node, erasewhenfinish, trans, sketchlist, canSnap)
        {
            bool bResult = false;
            try
            {
                m_dotcnt = 0;
                m_isfill = isfill;
                m_bChangeCircle = false;
                m_nOnPoint = 0;
                // The three Dot objects are created once here, and afterwards only their X and Y
                // are overwritten, so the handlers can assign into them without null checks.
                m_beginDot = new RalteTec.GeoObjects.Geometry.Dot();
                m_centerDot = new RalteTec.GeoObjects.Geometry.Dot();
                m_endDot = new RalteTec.GeoObjects.Geometry.Dot();

                bResult = true;
            }
            finally
            {
                if (!bResult)
                {
                    base.Dispose(true);
                }
            }
        }
        #endregion
        #region 方法
        #region 构造函数

        /// <summary>
        /// Releases what Start acquired. Free clears base resources, the snap tool's handler is
        /// removed before the tool is disposed, and the SizeChanged subscription is dropped.
        /// Removing with a new delegate instance works because delegates compare equal by target
        /// and method.
        /// </summary>
        private void UnInitialize()
        {

            Free();
            if (m_snaptool != null)
            {
                m_snaptool.Snapted -= new SnapEventHandler(tool_Snapted);

                #region VCUpgradeTag
                if (m_snaptool is IDisposable)
                {
                    ((IDisposable)m_snaptool).Dispose();
                }
                #endregion
                m_snaptool = null;
            }
            if (m_control != null)
            {
                m_control.SizeChanged -= new EventHandler(control_SizeChanged);
            }
        }

        private void DisposeManaged()
        {
            UnInitialize();
        }

        /// <summary>
        /// Both branches run UnInitialize and then dispose the base class in a finally block, so
        /// the base is disposed even if unhooking throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeManaged();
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
                    UnInitialize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion

        /// <summary>
        /// A left click places the next of the three dots. Once all three stand, a left click picks the
        /// nearest of them to move with the mouse, and the next left click puts it down again. A right
        /// click finishes (OnMouseUp).
        /// </summary>
        public override int OnMouseDown(object sender, MouseEventArgs e)
        {
            // Placing and picking points is done by the shared ThreeDotMouseDown. The counters and
            // both mode flags are passed by reference so that method can advance them, and the Dot
            // objects are passed so it can write into them.
            return ThreeDotMouseDown(sender, e, ref m_dotcnt, ref m_begin, ref m_center, ref m_end, m_beginDot, m_centerDot, m_endDot,
                ref m_bChangeCircle, ref m_nOnPoint);
        }

        /// <summary>
        /// Rubber-band feedback: converts the cursor to map coordinates, moves the point being
        /// placed or the point picked up for editing, and redraws the preview. It returns the snap
        /// tool's OnMouseMove result, or 1 when there is no snap tool.
        /// </summary>
        public override int OnMouseMove(Object sender, MouseEventArgs e)
        {
            // Before Start, or without a display or control, movement is ignored.
            if (!m_bStart) return 0;
            if (m_disp == null) return 0;
            if (m_control == null) return 0;

            Dot3D dotlp = null;
            int ret = 1;
            if (m_snaptool != null)
            {
                ret = m_snaptool.OnMouseMove(sender, e);
            }

            if (m_bDraw == ToolState.Running)
            {
                // The point follows the raw cursor only when no snap is active; while snapping,
                // tool_Snapted moves it to the snapped position instead.
                if (m_node != null && m_dotcnt > 0 && m_snapType <= 0)
                {

                    double x = e.X;
                    double y = e.Y;
                    dotlp = new Dot3D();
                    // Converts window pixels to map coordinates in place in x and y; the
                    // screen-side fields still take their pixels from e.
                    CommCls.WpToMp(m_trans, (int)x, (int)y, ref x, ref y);
                    dotlp.X = x;
                    dotlp.Y = y;
                    // Editing an existing circle: the picked point follows the cursor in both
                    // coordinate systems, and the node's matching dot (index m_nOnPoint - 1) is
                    // updated at once so the sketch stays in step.
                    if (m_dotcnt == 3 && m_bChangeCircle && m_nOnPoint == 1)
                    {
                        m_begin.X = e.X;
                        m_begin.Y = e.Y;
                        m_beginDot.X = dotlp.X;
                        m_beginDot.Y = dotlp.Y;
                        m_node.UpdateDot(0, dotlp);
                    }
                    else if (m_dotcnt == 3 && m_bChangeCircle && m_nOnPoint == 2)
                    {
                        m_center.X = e.X;
                        m_center.Y = e.Y;
                        m_centerDot.X = dotlp.X;
                        m_centerDot.Y = dotlp.Y;
                        m_node.UpdateDot(1, dotlp);
                    }
                    else if (m_dotcnt == 3 && m_bChangeCircle && m_nOnPoint == 3)
                    {

                        m_end.X = e.X;
                        m_end.Y = e.Y;
                        m_endDot.X = dotlp.X;
                        m_endDot.Y = dotlp.Y;
                        m_node.UpdateDot(2, dotlp);
                    }
                    else
                    {
                        // While placing with one point down, the second and third points both
                        // follow the cursor, so pt2 equals pt3 and DrawXorCircle draws a straight
                        // line from the first point. With two points down, only the third follows,
                        // and a circle through all three appears.
                        if (m_dotcnt == 1)
                        {
                            m_center.X = e.X;
                            m_center.Y = e.Y;
                            m_end = m_center;
                            m_centerDot.X = dotlp.X;
                            m_centerDot.Y = dotlp.Y;
                            m_endDot.X = dotlp.X;
                            m_endDot.Y = dotlp.Y;
                        }
                        if (m_dotcnt == 2)
                        {
                            m_end.X = e.X;
                            m_end.Y = e.Y;
                            m_endDot.X = dotlp.X;
                            m_endDot.Y = dotlp.Y;
                        }
                    }

                    // With three points placed and none picked up, the shape is complete and
                    // movement redraws nothing.
                    if (m_dotcnt != 3 || m_bChangeCircle)
                    {
                        if (m_snapType <= 0)
                        {
                            ResetParam();

                            // The redraw includes the dashed triangle of assist lines between the
                            // three points.
                            DrawXorCircle(m_begin, m_center, m_end, true, false);
                            if (m_drawcross != null && m_control.BigCrossCursor)
                                m_drawcross.SetDrawFlag(false);

                            if (m_snapType > 0)
                            {
                                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                            }
                        }
                    }
                }
            }

            // The large cross cursor is drawn at the raw cursor position on every move, whether or
            // not drawing is running.
            if (m_drawcross != null && m_control.BigCrossCursor)
            {
                System.Drawing.Point wp = new Point(e.X, e.Y);
                m_drawcross.Draw(wp);
            }
            return ret;
        }

        /// <summary>
        /// A right click finishes the circle. With fewer than two points it discards the sketch and
        /// raises Finish with a null geometry. Otherwise it builds a GeoCir3 from the map dots,
        /// hands it to the node and resets the tool for the next circle.
        /// </summary>
        public override int OnMouseUp(Object sender, MouseEventArgs e)
        {
            if (!m_bStart) return 0;
            if (e.Button == MouseButtons.Right)
            {

                if (m_control == null || m_disp == null || m_trans == null) return 0;
                if (m_bDraw == ToolState.Running && m_node != null && m_dotcnt > 0)
                {
                    ResetParam();
                    RalteTec.GeoObjects.Geometry.IGeoLine circle = null;
                    RalteTec.GeoObjects.Geometry.Dot3D dotlp = null;

                    // A single point cannot define a circle, so the node's dots are cleared and
                    // the background is drawn back over the preview.
                    if (m_dotcnt < 2)
                    {

                        m_node.ClearDots();


                        m_graphi.DrawImage(m_oldbmp, 0, 0);

                    }
                    else
                    {
                        // With two placed points, the third is the current rubber-band position.
                        // It is appended so the node holds three dots, just as when three were
                        // clicked.
                        if (m_dotcnt < 3)
                        {

                            dotlp = new Dot3D();
                            dotlp.X = m_endDot.X;
                            dotlp.Y = m_endDot.Y;

                            m_node.AppendDot(dotlp);
                        }

                        // Fresh Dot objects carry the three map points into Set, so the circle is
                        // not handed the tool's own Dot fields, which are reused for the next
                        // circle.
                        RalteTec.GeoObjects.Geometry.Dot n = new RalteTec.GeoObjects.Geometry.Dot();
                        RalteTec.GeoObjects.Geometry.Dot o = new RalteTec.GeoObjects.Geometry.Dot();
                        RalteTec.GeoObjects.Geometry.Dot p = new RalteTec.GeoObjects.Geometry.Dot();

                        n.X = m_beginDot.X;
                        n.Y = m_beginDot.Y;
                        o.X = m_centerDot.X;
                        o.Y = m_centerDot.Y;
                        p.X = m_endDot.X;
                        p.Y = m_endDot.Y;
                        circle = new RalteTec.GeoObjects.Geometry.GeoCir3();
                        ((RalteTec.GeoObjects.Geometry.GeoCir3)circle).Set(n, o, p);

                        // Either restores the background, removing the preview, or leaves the
                        // final circle drawn without assist lines.
                        if (m_erasewhenfinish)  //去除过程中节点
                        {
                            m_graphi.DrawImage(m_oldbmp, 0, 0);
                        }
                        else
                        {
                            DrawXorCircle(m_begin, m_center, m_end, false, false);
                        }
                        // A node the tool created itself only serves as a scratch sketch and is
                        // cleared; a node supplied from outside receives the finished circle.
                        if (m_innerNode)
                        {
                            m_node.ClearDots();
                        }
                        else
                        {
                            m_node.SetAnlyarc(circle);
                        }
                        RalteTec.GeoObjects.Geometry.Dot cen = new RalteTec.GeoObjects.Geometry.Dot();
                        double d0, d1, d2;
                        bool isDw = true;
                        // DrawXorCircle uses CalArcParam's last out value as the radius. Here it
                        // places dot 0 at the centre and dots 1 and 2 at the left and right ends
                        // of the horizontal diameter. For example, centre (500, 300) with radius
                        // 20 gives dots (480, 300) and (520, 300). If the call returns false, the
                        // three SetDot calls are skipped.
                        if (RalteTec.GeoMap.EditUtility.GisMath.CalArcParam(n, o, p, out cen, out  d0, out  d1, out d2, out isDw))
                        {
                            (circle as RalteTec.GeoObjects.Geometry.GeoCir3).SetDot0(cen);
                            (circle as RalteTec.GeoObjects.Geometry.GeoCir3).SetDot1(new RalteTec.GeoObjects.Geometry.Dot(cen.X - d2, cen.Y));
                            (circle as RalteTec.GeoObjects.Geometry.GeoCir3).SetDot2(new RalteTec.GeoObjects.Geometry.Dot(cen.X + d2, cen.Y));
                        }
                    }
                    if (m_drawcross != null && m_control.BigCrossCursor)
                        m_drawcross.SetDrawFlag(false);
                    m_control.inner_ReDrawBigCross();
                    // Resetting the state here lets the next left click begin a new circle.
                    m_bDraw = ToolState.Unstart;
                    m_dotcnt = 0;
                    m_bChangeCircle = false;
                    m_nOnPoint = 0;
                    // Restores the context-menu setting that Start saved before hiding the menu
                    // for drawing.
                    m_control.ShowContextMenu = m_showcontexmenu;

                    if (m_oldbmp != null)
                    {

                        IDisposable tmpDispose = m_oldbmp;
                        if (tmpDispose != null)
                        {
                            tmpDispose.Dispose();
                        }
                    }
                    // The background is recaptured from the window so it includes whatever the
                    // finish step left on screen; later previews are drawn over this image.
                    m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);

                    // Finish carries the circle, or null when fewer than two points had been
                    // placed.
                    ToolEventArgs argu = new ToolEventArgs(0, circle);
                    raise_Finish(this, argu);
                    // The snap tool's state is reset so the next circle does not begin on the last
                    // snap, and the current snap marker is drawn again.
                    if (m_snaptool != null)
                        m_snaptool.ResetState();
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
        /// Key releases are not handled and always return 0.
        /// </summary>
        public override int OnKeyUp(Object sender, KeyEventArgs e)
        {
            int ret = 0;
            return ret;
        }

        /// <summary>
        /// Escape drops the shape being drawn; the next left click starts a new one.
        /// </summary>
        public override int OnKeyDown(object sender, KeyEventArgs e)
        {
            // The shared ThreeDotKeyDown receives the counter and flags by reference so it can
            // change the drawing state.
            return ThreeDotKeyDown(e, ref m_dotcnt, ref m_bChangeCircle, ref m_nOnPoint);
        }

        /// <summary>
        /// Context-menu requests are not handled and always return 0.
        /// </summary>
        public override int OnContextMenu(int X, int Y)
        {
            int ret = 0;
            return ret;
        }

        /// <summary>
        /// Activates the tool. The first successful call runs Init, creates an inner sketch node
        /// when the tool owns one, attaches the snap tool and the SizeChanged handler, and builds
        /// the memory bitmap; a failed Init returns early. Each call then reloads pen, font and
        /// snap-text colours from the GIS environment and marks the tool started.
        /// </summary>
        public override void Start()
        {
            RalteTec.GeoMap.EditUtility.SnapDefParam snapparam = null;
            RalteTec.GeoMap.EditUtility.GisEnvironment env = null;
            RalteTec.GeoMap.ColorLibrary clrlib;
            RalteTec.GeoMap.Color clr, clrbak;
            RalteTec.GeoMap.SystemLibrary syslib;
            RalteTec.GeoMap.SystemLibrarys syslibs;
            RalteTec.GeoMap.EditUtility.EditDefParam editparam = null;

            snapparam = null;
            syslibs = null;
            syslib = null;
            clrlib = null;
            clr = null;

            if (m_control != null)
            {

                if (!m_bInit)
                {
                    m_bInit = Init();
                    if (m_innerNode)
                    {
                        // The tool's own node is created in the control's sketch list; Cancel
                        // deletes it again.
                        m_node = m_control.SketchList.CreateNode(RalteTec.GeoMap.NodeType.Cicle3Out);

                    }
                    if (m_node != null)
                    {
                        m_node.ClearDots();
                        m_node.SetProperty("IsFill", m_isfill);
                    }
                    if (m_bSnap)
                    {
                        m_snaptool = new SnapTool(m_control, m_sketchlist);
                        m_snaptool.Snapted += new SnapEventHandler(tool_Snapted);
                    }
                    m_control.SizeChanged += new EventHandler(control_SizeChanged);

                    if (m_membmp != null)
                    {

                        IDisposable tmpDispose = m_membmp;
                        if (tmpDispose != null)
                        {
                            tmpDispose.Dispose();
                        }
                    }
                    // Any earlier memory bitmap is disposed first, and a new one of the current
                    // view size replaces it.
                    m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
                }
                if (!m_bInit)
                    return;

                env = m_control.GisEnvironment;
                // When the control has no environment, a default one supplies the edit and snap
                // parameters.
                if (env == null)
                {
                    env = new RalteTec.GeoMap.EditUtility.GisEnvironment();

                }

                editparam = new RalteTec.GeoMap.EditUtility.EditDefParam();
                env.GetEditParam(ref editparam);

                snapparam = new RalteTec.GeoMap.EditUtility.SnapDefParam();
                env.GetSnapParam(ref snapparam);
                // Fallback colours for when a library or colour number is missing: this RGB for
                // the pen and black for the snap text.
                byte r = (byte)9;
                byte g = (byte)128;
                byte b = (byte)219;
                byte rb = (byte)0;
                byte gb = (byte)0;
                byte bb = (byte)0;
                syslibs = RalteTec.GeoMap.SystemLibrarys.GetSystemLibrarys();

                if (syslibs != null)
                {
                    syslib = syslibs.GetSystemLibrary(Guid.Empty);

                    if (syslib != null)
                    {
                        clrlib = syslib.GetColorLibrary();
                        if (clrlib != null)
                        {
                            // use XOR Color
                            clr = clrlib.GetColorByNo(editparam.XorColor);
                            // The pen colour is the edit parameters' XorColor number looked up in
                            // the colour library.
                            if (clr != null)
                            {

                                clr.GetRGB(out r, out g, out b);
                            }
                            // The snap-text colour is the snap parameters' FontColor number looked
                            // up in the same library.
                            clrbak = clrlib.GetColorByNo(snapparam.FontColor);
                            if (clrbak != null)
                            {
                                clrbak.GetRGB(out rb, out gb, out bb);
                            }
                        }
                    }
                }

                Color clr2 = Color.FromArgb(255, r, g, b);
            // Every preview stroke uses this pen; alpha is forced to 255.
            m_pen.Color = clr2;
            //鉴于字体函数作了修改
            m_font = new Font(snapparam.FontFamilyName, (float)snapparam.FontSize, GraphicsUnit.Pixel);
                Color clr3 = Color.FromArgb(255, rb, gb, bb);
                m_color = clr3;
                // Whether DrawSnapedInfo shows snap text comes from the snap parameters.
                m_drawsnapinfo = snapparam.IsShowSnapInfo;


                // Before drawing begins, the current window image is captured as the background
                // that previews are composed over.
                if (m_bDraw == ToolState.Unstart)
                {
                    if (m_oldbmp != null)
                    {

                        IDisposable tmpDispose = m_oldbmp;
                        if (tmpDispose != null)
                        {
                            tmpDispose.Dispose();
                        }
                    }
                    m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
                }
                m_bStart = true;
                // Resuming from Pause: drawing continues, and the context menu is hidden after its
                // setting is saved for restoring on finish, pause or cancel.
                if (m_bDraw == ToolState.Pause)
                {
                    m_bDraw = ToolState.Running;
                    m_showcontexmenu = m_control.ShowContextMenu;
                    m_control.ShowContextMenu = false;
                }
            }
        }

        /// <summary>
        /// Abandons the tool. It restores the background and the context menu, deletes the tool's
        /// own node from the sketch list, and releases the same resources as UnInitialize. Nothing
        /// happens if Init never succeeded.
        /// </summary>
        public override void Cancel()
        {
            if (!m_bInit) return;

            if (m_graphi != null && m_oldbmp != null)
            {
                m_graphi.DrawImage(m_oldbmp, 0, 0);
            }
            if (m_control != null)
                m_control.ShowContextMenu = m_showcontexmenu;
            if (m_node != null && m_innerNode)
            {
                m_node.ClearDots();
                if (m_control != null && m_control.SketchList != null)
                    m_control.SketchList.DeleteNode(m_node);
                m_node = null;
            }
            Free();
            if (m_snaptool != null)
            {
                m_snaptool.Snapted -= new SnapEventHandler(tool_Snapted);

                #region VCUpgradeTag
                if (m_snaptool is IDisposable)
                {
                    ((IDisposable)m_snaptool).Dispose();
                }

                #endregion
                m_snaptool = null;
            }
            if (m_control != null)
            {
                m_control.SizeChanged -= new EventHandler(control_SizeChanged);
            }
        }

        /// <summary>
        /// Suspends drawing without losing points. The preview is redrawn without assist lines, or
        /// the background is restored if nothing was placed, and the state becomes Pause so Start
        /// can resume it.
        /// </summary>
        public override void Pause()
        {
            if (!m_bStart) return;

            if (m_control != null)
                m_control.ShowContextMenu = m_showcontexmenu;
            if (m_bDraw == ToolState.Running)
            {

                ResetParam();
                if (m_dotcnt > 0)
                {
                    DrawXorCircle(m_begin, m_center, m_end, false, false);
                }
                else
                {
                    m_graphi.DrawImage(m_oldbmp, 0, 0);
                }
                if (m_drawcross != null && m_control.BigCrossCursor)
                    m_drawcross.SetDrawFlag(false);
                m_bDraw = ToolState.Pause;
            }
        }

        /// <summary>
        /// Runs after the map redraws. It rebuilds the memory bitmap from the display, draws every
        /// sketch node except this tool's own, copies the result to the window and captures it as
        /// the new background. It then reads the node's dots back and converts them to window
        /// pixels through the current transformation, so the redrawn circle matches the new view.
        /// </summary>
        public override void PostRefresh()
        {
            if (!m_bStart) return;
            if (m_control == null || m_disp == null || m_trans == null) return;
            ResetParam();

            if (m_membmp != null)
            {

                IDisposable tmpDispose = m_membmp;
                if (tmpDispose != null)
                {
                    tmpDispose.Dispose();
                }
            }
            m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
            System.Collections.Generic.List<System.Drawing.Point> l_pnts = new System.Collections.Generic.List<System.Drawing.Point>();
            var clr = Color.FromArgb(255, 255, 255, 255);
            // The memory surface is cleared to opaque white before the new map image is drawn onto
            // it.
            this.m_memgraphi.Clear(clr);
            this.m_memgraphi.DrawImage(this.m_membmp, 0, 0);
            // Excluding this node keeps the sketch list from drawing it; the tool redraws its own
            // circle further down.
            SketchNode[] notdrawnodes = null;
            if (this.m_node != null)
            {
                notdrawnodes = new SketchNode[1];
                notdrawnodes[0] = this.m_node;
            }
            bool bDraw = CommCls.DrawSketchList(this.m_memgraphi, this.m_control.SketchList, this.m_trans, this.m_pen, this.m_brush, notdrawnodes, ref l_pnts);
            if (bDraw == true)
            {
                // m_memgraphi draws into m_membitmap (see control_SizeChanged), so this copies the
                // composed image to the window.
                this.m_graphi.DrawImage(this.m_membitmap, 0, 0);
            }
            if (this.m_oldbmp != null)
            {
                #region VCUpgradeTag
                if (this.m_oldbmp is IDisposable)
                {
                    ((IDisposable)this.m_oldbmp).Dispose();
                }

                #endregion
            }
            this.m_oldbmp = CommCls.FromGraphics(this.m_graphi, this.m_control.ViewWidth, this.m_control.ViewHeight);
            // Nodes with a zero Handle are skipped.
            if (m_node != null && m_node.Handle != System.IntPtr.Zero)
            {
                List<Dots> dotsList = null;
                NodeType nType = 0;
                bool bSuccess = m_node.GetDots(out dotsList, out nType);
                if (bSuccess && dotsList != null && dotsList.Count > 0)
                {
                    // Only the first dot list is used. One dot collapses all three points onto it.
                    // Two dots make the third repeat the second, matching the placing state in
                    // OnMouseMove. With three or more, the first three are used.
                    Dots dots = dotsList[0];
                    int count = dots.Count;
                    if (count < 1)
                        return;

                    int rx = 0, ry = 0;
                    double xx = 0, yy = 0;
                    if (count == 1)
                    {
                        Dot dtemp = dots.GetItem(0);
                        // Map coordinates reach window pixels in two steps, map to logical and
                        // then logical to window.
                        m_trans.MpToLp(dtemp.X, dtemp.Y, ref xx, ref yy);
                        m_trans.LpToWp(xx, yy, ref rx, ref ry);
                        m_begin.X = rx;
                        m_begin.Y = ry;
                        m_center = m_begin;
                        m_end = m_center;
                        m_beginDot.X = dtemp.X;
                        m_beginDot.Y = dtemp.Y;
                        m_centerDot.X = dtemp.X;
                        m_centerDot.Y = dtemp.Y;
                        m_endDot.X = dtemp.X;
                        m_endDot.Y = dtemp.Y;
                    }
                    else if (count == 2)
                    {
                        Dot dtemp1 = dots.GetItem(0);
                        Dot dtemp2 = dots.GetItem(1);
                        m_trans.MpToLp(dtemp1.X, dtemp1.Y, ref xx, ref yy);
                        m_trans.LpToWp(xx, yy, ref rx, ref ry);
                        m_begin.X = rx;
                        m_begin.Y = ry;
                        m_trans.MpToLp(dtemp2.X, dtemp2.Y, ref xx, ref yy);
                        m_trans.LpToWp(xx, yy, ref rx, ref ry);
                        m_center.X = rx;
                        m_center.Y = ry;
                        m_end = m_center;
                        m_beginDot.X = dtemp1.X;
                        m_beginDot.Y = dtemp1.Y;
                        m_centerDot.X = dtemp2.X;
                        m_centerDot.Y = dtemp2.Y;
                        m_endDot.X = dtemp2.X;
                        m_endDot.Y = dtemp2.Y;

                    }
                    else
                    {
                        Dot dtemp1 = dots.GetItem(0);
                        Dot dtemp2 = dots.GetItem(1);
                        Dot dtemp3 = dots.GetItem(2);
                        m_trans.MpToLp(dtemp1.X, dtemp1.Y, ref xx, ref yy);
                        m_trans.LpToWp(xx, yy, ref rx, ref ry);
                        m_begin.X = rx;
                        m_begin.Y = ry;
                        m_trans.MpToLp(dtemp2.X, dtemp2.Y, ref xx, ref yy);
                        m_trans.LpToWp(xx, yy, ref rx, ref ry);
                        m_center.X = rx;
                        m_center.Y = ry;
                        m_trans.MpToLp(dtemp3.X, dtemp3.Y, ref xx, ref yy);
                        m_trans.LpToWp(xx, yy, ref rx, ref ry);
                        m_end.X = rx;
                        m_end.Y = ry;
                        m_beginDot.X = dtemp1.X;
                        m_beginDot.Y = dtemp1.Y;
                        m_centerDot.X = dtemp2.X;
                        m_centerDot.Y = dtemp2.Y;
                        m_endDot.X = dtemp3.X;
                        m_endDot.Y = dtemp3.Y;

                    }

                    // A complete three-point circle is redrawn even when the tool is not running;
                    // a partial one only while drawing.
                    if (m_bDraw == ToolState.Running || count > 2)
                        DrawXorCircle(m_begin, m_center, m_end, false, false);
                }
            }
            if (m_drawcross != null && m_control.BigCrossCursor)
                m_drawcross.SetDrawFlag(false);
            // Redraws the snap marker and refreshes the snap tool, then clears the snap type so
            // the next move starts unsnapped.
            if (m_snapType > 0 && m_snaptool != null)
            {
                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                m_snaptool.PostRefresh();
                m_snapType = 0;
            }

        }
        #endregion

        #region 事件
        /// <summary>
        /// 捕捉后事件
        /// </summary>
        private void tool_Snapted(object sender, RalteTec.GeoMap.SnapEventArgs e)
        {
            // Runs when the snap tool reports a snap. It converts the snapped map dot to window
            // pixels and, while placing or editing, moves the active point there instead of to the
            // raw cursor.
            RalteTec.GeoObjects.Geometry.Dot3D dotlp = null;
            RalteTec.GeoObjects.Geometry.Dot dot = null;
            dot = null;

            int j_snaptype;
            Point j_snapdot;
            Font j_font = null;
            Color j_color;
            bool j_drawsnapinfo;
            if (m_graphi == null || m_memgraphi == null) return;
            // The previous snap type and position are kept so that DrawSnapedInfo can be called
            // again for the old marker after the redraw.
            j_snaptype = m_snapType;
            j_snapdot = m_snapdot;
            m_snapType = e.SnapType;
            dot = e.SnapDot;
            if (m_snapType > 0 && m_trans != null)
            {
                int rx = 0;
                int ry = 0;
                double x = 0;
                double y = 0;
                m_trans.MpToLp(dot.X, dot.Y, ref x, ref y);
                m_trans.LpToWp(x, y, ref rx, ref ry);
                m_snapdot.X = rx;
                m_snapdot.Y = ry;

                // Same branching as OnMouseMove, but with the snapped point; with three points
                // placed and none picked up there is nothing to move.
                if (m_bDraw == ToolState.Running && m_dotcnt > 0)
                {
                    if (m_dotcnt == 3 && !m_bChangeCircle)
                    {
                        return;
                    }
                    else
                    {
                        // Nothing is redrawn while the snap position and type stay the same, which
                        // avoids repainting on repeated events at one snap point.
                        if (j_snapdot != m_snapdot || j_snaptype != m_snapType)
                        {
                            j_font = m_font;
                            j_color = m_color;
                            j_drawsnapinfo = m_drawsnapinfo;

                            ResetParam();
                            // The snapped map coordinates are used directly, so the point lands
                            // exactly on the snapped dot rather than on a pixel-rounded position.
                            dotlp = new Dot3D(dot.X, dot.Y, 0);
                            if (m_dotcnt == 3 && m_bChangeCircle && m_nOnPoint == 1)
                            {
                                m_begin = m_snapdot;
                                m_beginDot.X = dotlp.X;
                                m_beginDot.Y = dotlp.Y;
                                m_node.UpdateDot(0, dotlp);

                            }
                            else if (m_dotcnt == 3 && m_bChangeCircle && m_nOnPoint == 2)
                            {
                                m_center = m_snapdot;
                                m_centerDot.X = dotlp.X;
                                m_centerDot.Y = dotlp.Y;
                                m_node.UpdateDot(1, dotlp);

                            }
                            else if (m_dotcnt == 3 && m_bChangeCircle && m_nOnPoint == 3)
                            {
                                m_end = m_snapdot;
                                m_endDot.X = dotlp.X;
                                m_endDot.Y = dotlp.Y;
                                m_node.UpdateDot(2, dotlp);

                            }
                            else
                            {
                                if (m_dotcnt == 1)
                                {
                                    m_end = m_snapdot;
                                    m_center = m_end;
                                    m_centerDot.X = dotlp.X;
                                    m_centerDot.Y = dotlp.Y;
                                    m_endDot.X = dotlp.X;
                                    m_endDot.Y = dotlp.Y;

                                }
                                if (m_dotcnt == 2)
                                {
                                    m_end = m_snapdot;
                                    m_endDot.X = dotlp.X;
                                    m_endDot.Y = dotlp.Y;
                                }
                            }

                            DrawXorCircle(m_begin, m_center, m_end, true, false);
                            if (m_drawcross != null && m_control.BigCrossCursor)
                                m_drawcross.SetDrawFlag(false);

                            if (j_snaptype > 0)
                            {
                                CommCls.DrawSnapedInfo(m_control, j_snapdot, j_snaptype, j_font, j_color, j_drawsnapinfo);
                            }
                        }
                    }
                }
                // While snapped, the cross cursor follows the snapped position rather than the
                // mouse.
                if (m_drawcross != null && m_control.BigCrossCursor)
                    m_drawcross.Draw(m_snapdot);
            }
        }

        /// <summary>
        /// Keeps the off-screen buffers matching the view. The memory bitmap and its Graphics are
        /// recreated at the new size with antialiasing, and the window Graphics is recreated from
        /// the display's window handle. A zero or negative size leaves the old buffers in place.
        /// </summary>
        private void control_SizeChanged(object sender, EventArgs e)
        {
            if (m_control != null)
            {


                if (m_control.ViewWidth <= 0 || m_control.ViewHeight <= 0) return;
                if (m_membitmap != null)
                {
                    {
                        if (m_membitmap is IDisposable)
                        {

                            ((IDisposable)m_membitmap).Dispose();


                        }
                    }
                    m_membitmap = null;
                }
                if (m_memgraphi != null)
                {
                    {
                        if (m_memgraphi is IDisposable)
                        {

                            ((IDisposable)m_memgraphi).Dispose();


                        }
                    }
                    m_memgraphi = null;
                }
                m_membitmap = new Bitmap(m_control.ViewWidth, m_control.ViewHeight);
                m_memgraphi = Graphics.FromImage(m_membitmap);
                m_memgraphi.SmoothingMode = SmoothingMode.AntiAlias;

                if (m_graphi != null)
                {
                    {
                        if (m_graphi is IDisposable)
                        {

                            ((IDisposable)m_graphi).Dispose();


                        }
                    }
                    m_graphi = null;
                }
                // The Graphics made from the window handle draws straight onto the display window;
                // the old one was disposed above.
                IntPtr hWnd = m_disp.HWnd;
                m_graphi = Graphics.FromHwnd(hWnd);
                m_graphi.SmoothingMode = SmoothingMode.AntiAlias;
            }
        }

        /// <summary>
        /// 绘制封闭的橡皮筋。
        /// </summary>
        private void DrawXorCircle(Point pt1, Point pt2, Point pt3, bool drawassistline, bool drawradinfo)
        {
            // Composes the preview on the memory surface over the background m_oldbmp and then
            // copies it to the window. Each call starts from a fresh copy of the background, so
            // the previous preview disappears without any separate erase step. Nothing is drawn
            // when the first two points coincide.
            int rd, mx, my;
            GeoObjects.Geometry.Dot ct = null, d1 = null, d2 = null;
            if (pt1.X == pt2.X && pt1.Y == pt2.Y)
                return;
            Color clr = Color.FromArgb(255, 255, 255, 255);
            m_memgraphi.Clear(clr);
            this.m_memgraphi.DrawImage(this.m_oldbmp, 0, 0);

            // When the second and third points are equal only a segment can be shown: the line
            // from the first point to the second, optionally labelled with its length (L) and
            // angle (A).
            if (pt2.X == pt3.X && pt2.Y == pt3.Y)
            {
                this.m_memgraphi.DrawLine(this.m_pen, pt1, pt2);
                if (drawradinfo)
                {
                    Pen pen1 = new Pen(Color.FromArgb(255, 120, 120, 120), 1);
                    System.Drawing.Font fo = new System.Drawing.Font("宋体", 9);
                    SolidBrush brush1 = new SolidBrush(Color.FromArgb(255, 120, 120, 120));
                    double len = CommCls.LineLength(pt1.X, pt1.Y, pt2.X, pt2.Y);
                    pen1.DashStyle = DashStyle.Dash;
                    // GetLogicalLength converts the pixel length into a length under the current
                    // transformation, shown with two decimals.
                    double raddist = CommCls.GetLogicalLength(this.m_trans, (int)len);
                    double ang = CommCls.LineAngle(pt1.X, pt1.Y, pt2.X, pt2.Y);
                    this.m_memgraphi.DrawString("L:" + raddist.ToString("f2"), fo, brush1, pt2.X, pt2.Y - 11);
                    this.m_memgraphi.DrawLine(pen1, pt2.X, pt2.Y, pt2.X + 40, pt2.Y);
                    this.m_memgraphi.DrawString("A:" + ang.ToString("f2"), fo, brush1, pt2.X, pt2.Y + 1);
                    if (pen1 != null)
                    {
                        pen1.Dispose();
                    }
                    if (fo != null)
                    {
                        fo.Dispose();
                    }
                    if (brush1 != null)
                    {
                        brush1.Dispose();
                    }
                }
                m_graphi.DrawImage(m_membitmap, 0, 0);
            }
            else
            {
                d1 = new Dot(pt1.X, pt1.Y); d2 = new Dot(pt2.X, pt2.Y);
                RalteTec.GeoObjects.Geometry.Dot dt3 = new Dot(pt3.X, pt3.Y);
                ct = new Dot();
                double ang = 0, ang2 = 0, r = 0;
                bool isclock = true;
                // CalArcParam on the window pixels gives the centre and, in its last out value,
                // the radius; when it returns false, nothing is copied to the window.
                if (RalteTec.GeoMap.EditUtility.GisMath.CalArcParam(d1,d2,dt3, out ct, out ang, out ang2, out r, out isclock))
                {
                    // The radius is rounded to whole pixels and kept at least 1. For example,
                    // centre (100.4, 80.7) and radius 24.6 give rd 25 and a truncated centre of
                    // 100, 80, so the bounding square is (75, 55, 50, 50).
                    rd = (int)(r + 0.5);
                    if (rd < 1)
                        rd = 1;
                    mx = (int)ct.X; my = (int)ct.Y;
                    if (m_isfill)
                    {
                        // When filling, the disc is painted first and the outline drawn on top, so
                        // the fill does not cover the edge.
                        Rectangle rect21 = new Rectangle(mx - rd, my - rd, rd * 2, rd * 2);
                        this.m_memgraphi.FillEllipse(this.m_brush, rect21);
                        Rectangle rect = new Rectangle(mx - rd, my - rd, rd * 2, rd * 2);
                        this.m_memgraphi.DrawArc(this.m_pen, rect, 0, 360);
                    }
                    else
                    {
                        Rectangle rect1 = new Rectangle(mx - rd, my - rd, rd * 2, rd * 2);
                        this.m_memgraphi.DrawArc(this.m_pen, rect1, 0, 360);
                    }
                    if (drawassistline)
                    {
                        // Assist lines are the dashed triangle joining the three points; the pen
                        // is set back to solid afterwards so the next outline is not dashed.
                        this.m_pen.DashStyle = DashStyle.Dash;
                        this.m_memgraphi.DrawLine(this.m_pen, pt1, pt2);
                        this.m_memgraphi.DrawLine(this.m_pen, pt2, pt3);
                        this.m_memgraphi.DrawLine(this.m_pen, pt3, pt1);
                        this.m_pen.DashStyle = DashStyle.Solid;
                    }

                    if (drawradinfo)
                    {
                        // Radius info is a dashed grey line from the centre to the right edge,
                        // with the radius as a length under the transformation, to two decimals,
                        // printed above it. The temporary pen, font and brush are disposed after
                        // use.
                        Pen pen1 = new Pen(Color.FromArgb(255, 120, 120, 120), 1);
                        System.Drawing.Font fo = new System.Drawing.Font("宋体", 9);
                        SolidBrush brush1 = new SolidBrush(Color.FromArgb(255, 120, 120, 120));
                        pen1.DashStyle = DashStyle.Dash;
                        this.m_memgraphi.DrawLine(pen1, mx, my, mx + rd, my);
                        double raddist = CommCls.GetLogicalLength(this.m_trans, rd);
                        this.m_memgraphi.DrawString("R:" + raddist.ToString("f2"), fo, brush1, mx + rd / 2, my - 11);

                        if (pen1 != null)
                        {
                            pen1.Dispose();
                        }
                        if (fo != null)
                        {
                            fo.Dispose();
                        }
                        if (brush1 != null)
                        {
                            brush1.Dispose();
                        }
                    }

                    this.m_graphi.DrawImage(this.m_membitmap, 0, 0);

                   
                }
            }
        }



        #endregion
    }


}
