/*
 * Lets the user sketch a circular arc on a map control with the mouse and hands the finished arc
 * to the sketch node and to Finish listeners. Left clicks place the centre, the begin point that
 * fixes radius and start angle, and the end point, which is projected onto the circle. The arc's
 * state is held in map coordinates (centre, begin, end, radius, two angles in radians) and a point
 * counter. OnMouseMove and the snap handler tool_Snapted recompute that state and redraw a
 * preview. DrawXorArc paints each preview into an off-screen bitmap over a snapshot of the screen
 * taken before drawing, then copies it to the window. Start must run first: it sets m_bStart,
 * prepares the buffers, snap tool and colours; Cancel or Dispose undo its subscriptions.
 */
using System;
using System.Collections.Generic;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoDataBase;
using RalteTec.GeoMap;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using RalteTec.GISControl;
using RalteTec.GeoMap.EditUtility;
using Font = System.Drawing.Font;

namespace RalteTec.GISControl.IATool
{
    /// <summary>
    /// Interactive arc tool built on IABasTool, whose shared fields (graphics, bitmaps, pen,
    /// transformation, snap state, sketch node) it reads and writes from every handler.
    /// </summary>
    public class IAArc : IABasTool 
    {
        /// <summary>
        /// Signature of the handlers for RealTimeInfo, which raise_RealTimeInfo invokes.
        /// </summary>
        public delegate void RealTimeInfoHandler(object sender, IAArcEventArgs e);
        public event RealTimeInfoHandler RealTimeInfo;

        /// <summary>
        /// Begin point in map coordinates; it always lies at m_rad from m_center along m_bang,
        /// except while the second click is pending, when it follows the cursor directly.
        /// </summary>
        private Dot m_begin;
        /// <summary>
        /// End point in map coordinates; once a second point is placed it is derived from m_center,
        /// m_rad and m_eang rather than taken from the cursor.
        /// </summary>
        private Dot m_end;
        /// <summary>
        /// Centre of the arc in map coordinates, set by the first click and written to dot 0 of the
        /// node.
        /// </summary>
        private Dot m_center;
        private double m_totallen;
        /// <summary>
        /// Radius in map units, fixed at the second click as the distance from centre to begin
        /// point and kept constant while the end point or centre is moved.
        /// </summary>
        private double m_rad;
        /// <summary>
        /// Number of placed points, 0 to 3; it selects which branch of OnMouseDown, OnMouseMove and
        /// tool_Snapted updates the geometry.
        /// </summary>
        private int m_dotcnt;
        /// <summary>
        /// Begin angle in radians, measured at m_center; it is fed to Math.Cos and Math.Sin to
        /// rebuild m_begin.
        /// </summary>
        private double m_bang;
        /// <summary>
        /// End angle in radians, measured at m_center; it rebuilds m_end on the circle.
        /// </summary>
        private double m_eang;
        private double m_oldang;
        /// <summary>
        /// True while a completed arc is being edited, that is, after a fourth left click picked
        /// one of its three points.
        /// </summary>
        private bool m_bChangeCircle;
        /// <summary>
        /// Which point is being moved in edit mode: 1 is the centre, 2 the begin point, 3 the end
        /// point, 0 none.
        /// </summary>
        private int m_nOnPoint;
        private bool m_clockwise;

        /// <summary>
        /// Passes all arguments to the base tool; no drawing resources are created here, Start does
        /// that.
        /// </summary>
        public IAArc(MapControl control, SketchNode node, bool erasewhenfinish,
            RalteTec.GeoMap.Transformation trans,
            GisSketchList sketchlist, bool canSnap)
            : base(control, node, erasewhenfinish, trans,sketchlist, canSnap)
        {
           
            m_totallen = 0;
            // The starting radius of 1 is overwritten with 0 when the first point is placed.
            m_rad = 1;
            m_dotcnt = 0;
            m_oldang = 0;
            m_eang = 0;
            m_bang = 0;
            m_clockwise = true;
            m_bChangeCircle = false;
            m_nOnPoint = 0;
            
            // The three points are allocated once and then mutated in place by every handler, so
            // their identity never changes.
            m_begin = new Dot();
            m_end = new Dot();
            m_center = new Dot();
        }

        //释放工具的非托管资源
        private void  DisposePropertyResources()
        {
            // Performs the same teardown as the tail of Cancel: Free, detaching and disposing the
            // snap tool, and removing the size handler.
            Free();
            if (m_snaptool != null)
            {
                // The handler must be removed before disposal so the snap tool no longer calls
                // back into this tool.
                m_snaptool.Snapted -= new SnapEventHandler(this.tool_Snapted);

                if (m_snaptool as IDisposable != null)
                    (m_snaptool as IDisposable).Dispose();
                m_snaptool = null;
            }
            if (m_control != null)
            {
                // Detaching stops a disposed tool from recreating buffers when the control is
                // resized.
                m_control.SizeChanged -= new EventHandler(this.control_SizeChanged);
               
            }
           
        }
        //释放托管资源
        private void DisposeNoPropertyResources()
        {
            DisposePropertyResources();
        }

        //引发事件
        protected void raise_RealTimeInfo(object value0, IAArcEventArgs value1)
        {
            // The delegate is copied to a local first, so a listener removed between the null
            // check and the call cannot cause a null invocation.
            RealTimeInfoHandler rT1 = null;
            rT1 = RealTimeInfo;
            if (rT1 != null)
            {
                rT1(value0, value1);
            }
        }

        //图上捕捉时触发的事件
        private void tool_Snapted(object sender, SnapEventArgs e)
        {
            RalteTec.GeoObjects.Geometry.Dot pt = null;
            RalteTec.GeoObjects.Geometry.Dot3D pt3D = null;

            // Without both the window and the buffer graphics there is nothing to draw, so the
            // snap is ignored entirely.
            if (m_graphi != null && m_memgraphi != null)
            {
                // The previous snap is kept so the preview is redrawn only when the snap changes;
                // the current marker is drawn after ResetParam, once the preview has been redrawn.
                int oldSnapType = m_snapType;
                // Window position of the previous snap marker, compared below to skip redundant
                // redraws.
                System.Drawing.Point oldsnapdot = m_snapdot;
                m_snapType = e.SnapType;
                pt = e.SnapDot;

                // A snap type of 0 or less means nothing was snapped; in that case OnMouseMove
                // draws the preview instead of this handler.
                if (m_snapType > 0)
                {
                    if (m_trans != null)
                    {
                        double lx = 0;
                        double ly = 0;
                        int wx = 0;
                        int wy = 0;
                        // Map coordinates go to logical coordinates and then to window pixels,
                        // giving the position where the snap marker is drawn.
                        m_trans.MpToLp(pt.X, pt.Y, ref lx, ref ly);
                        m_trans.LpToWp(lx, ly, ref wx, ref wy);
                        m_snapdot.X = wx;
                        m_snapdot.Y = wy;
                        // While drawing, the snapped point replaces the cursor as the driver of
                        // the preview, mirroring the branches of OnMouseMove.
                        if (m_bDraw == ToolState.Running)
                        {
                            if (m_dotcnt > 0)
                            {
                                // With all three points placed and no point picked for editing,
                                // the arc is fixed, so the snap neither changes it nor draws the
                                // big cross.
                                if (m_dotcnt == 3 && m_bChangeCircle == false)
                                    return;
                                // Redrawing happens only when the snap location or type changed
                                // since the last event.
                                if ((oldsnapdot != m_snapdot) || (oldSnapType != m_snapType))
                                {
                                    // The font, colour and info flag are copied before ResetParam,
                                    // so the snap marker is drawn with the values that were in
                                    // effect before the reset.
                                    Font temp_font = m_font;
                                    System.Drawing.Color temp_color = m_color;
                                    bool temp_drawsnapinfo = m_drawsnapinfo;
                                    // ResetParam is called before the preview is painted;
                                    // OnMouseMove and Pause follow the same order.
                                    ResetParam();
                                    pt3D = new RalteTec.GeoObjects.Geometry.Dot3D(pt.X, pt.Y, 0);
                                    // Moving the centre keeps both angles and the radius, so begin
                                    // and end travel with it; e.g. centre snapped to (10,20) with
                                    // m_rad 5 and m_bang 0 gives begin (15,20).
                                    if (m_dotcnt == 3 && m_bChangeCircle == true && m_nOnPoint == 1)
                                    {
                                        m_center.X = pt.X;
                                        m_center.Y = pt.Y;
                                        m_begin.X = m_center.X + m_rad * Math.Cos(m_bang);
                                        m_begin.Y = m_center.Y + m_rad * Math.Sin(m_bang);
                                        m_end.X = m_center.X + m_rad * Math.Cos(m_eang);
                                        m_end.Y = m_center.Y + m_rad * Math.Sin(m_eang);
                                    }
                                    else if (m_dotcnt == 3 && m_bChangeCircle == true && m_nOnPoint == 2)
                                    {
                                        // Moving the begin point changes only its angle; the point
                                        // is pushed back onto the circle of radius m_rad, however
                                        // far the snap lies from the centre.
                                        m_bang = CommCls.LineAngle(m_center.X, m_center.Y, pt.X, pt.Y);
                                        m_begin.X = m_center.X + m_rad * Math.Cos(m_bang);
                                        m_begin.Y = m_center.Y + m_rad * Math.Sin(m_bang);
                                    }
                                    else if (m_dotcnt == 3 && m_bChangeCircle == true && m_nOnPoint == 3)
                                    {
                                        m_eang = CommCls.LineAngle(m_center.X, m_center.Y, pt.X, pt.Y);
                                        m_end.X = m_center.X + m_rad * Math.Cos(m_eang);
                                        m_end.Y = m_center.Y + m_rad * Math.Sin(m_eang);

                                    }
                                    else if (m_dotcnt == 1)
                                    {
                                        // Before the second click, begin and end both sit on the
                                        // snapped point and the radius follows the distance from
                                        // the centre.
                                        m_begin.X = pt.X;
                                        m_begin.Y = pt.Y;
                                        m_end.X = pt.X;
                                        m_end.Y = pt.Y;
                                        m_bang = CommCls.LineAngle(m_center.X, m_center.Y, m_begin.X, m_begin.Y);
                                        m_rad = CommCls.LineLength(m_center.X, m_center.Y, m_begin.X, m_begin.Y);
                                    }
                                    else if (m_dotcnt == 2)
                                    {
                                        // Before the third click, only the direction from the
                                        // centre to the snap matters; the end is placed at
                                        // distance m_rad along it.
                                        m_eang = CommCls.LineAngle(m_center.X, m_center.Y, pt.X, pt.Y);
                                        m_end.X = m_center.X + m_rad * Math.Cos(m_eang);
                                        m_end.Y = m_center.Y + m_rad * Math.Sin(m_eang);
                                    }
                                    // Preview with the dashed radius lines and without the length
                                    // and angle labels.
                                    DrawXorArc(m_center, m_begin, m_end, true, false);
                                    // Clearing the cross flag here lets the cross be drawn again
                                    // further down at the snap position.
                                    if (m_drawcross != null)
                                    {
                                        if (m_control.BigCrossCursor == true)
                                            m_drawcross.SetDrawFlag(false);
                                    }
                                    // In edit mode the node is kept in step with the preview: dots
                                    // 0, 1 and 2 are centre, begin and end.
                                    if (m_dotcnt == 3 && m_bChangeCircle == true)
                                    {
                                        pt3D.X = m_center.X;
                                        pt3D.Y = m_center.Y;
                                        m_node.UpdateDot(0, pt3D);
                                        pt3D.X = m_begin.X;
                                        pt3D.Y = m_begin.Y;
                                        m_node.UpdateDot(1, pt3D);
                                        pt3D.X = m_end.X;
                                        pt3D.Y = m_end.Y;
                                        m_node.UpdateDot(2, pt3D);
                                    }
                                    if (m_snapType > 0)
                                    {
                                        // The marker is drawn last so it sits on top of the
                                        // freshly painted preview.
                                        CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, temp_font, temp_color, temp_drawsnapinfo);
                                    }
                                }
                            }
                        }
                        // The big cross follows the snapped point rather than the raw mouse
                        // position.
                        if (m_drawcross != null)
                        {
                            if (m_control.BigCrossCursor == true)
                                m_drawcross.Draw(m_snapdot);
                        }
                    }
                }
            }
          }

        //控件大小改变时的事件
        private void control_SizeChanged(object sender, EventArgs e)
        {
            // Rebuilds the off-screen bitmap and both Graphics objects so they match the new view
            // size; DrawXorArc relies on them.
            if (m_control != null)
            {
                // A minimised or empty view has no valid size, and a Bitmap cannot be created with
                // a zero dimension, so the old buffers are kept.
                if (m_control.ViewWidth <= 0 || m_control.ViewHeight <= 0)
                    return;
                if (m_membitmap != null)
                {
                    if (m_membitmap as IDisposable != null)
                        (m_membitmap as IDisposable).Dispose();
                    m_membitmap = null;
                }
                if (m_memgraphi != null)
                {
                    if (m_memgraphi as IDisposable != null)
                        (m_memgraphi as IDisposable).Dispose();
                    m_memgraphi = null;

                }
                // The new buffer has exactly the view's size, since the preview is copied to the
                // window at (0,0) with no scaling.
                m_membitmap = new System.Drawing.Bitmap(m_control.ViewWidth,
                                                        m_control.ViewHeight);
                m_memgraphi = System.Drawing.Graphics.FromImage(m_membitmap);
                m_memgraphi.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                if (m_graphi != null)
                {
                    if (m_graphi as IDisposable != null)
                        (m_graphi as IDisposable).Dispose();
                    m_graphi = null;
                }
                // The window Graphics is recreated from the display's handle so drawing covers the
                // resized client area.
                IntPtr handle = m_disp.HWnd;
                m_graphi = System.Drawing.Graphics.FromHwnd(handle);
                m_graphi.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            }
         }

        //画点时的事件
        private void DrawXorArc(Dot center1, Dot begin1, Dot end1, bool drawassistline, bool drawradinfo)
        {
            // Window-pixel values for the arc and its bounding square; GDI+ arcs are drawn from
            // pixel rectangles.
            int beginx, beginy, centerx, centery, endx, endy, rad;
            float beginAng, sweepAng;
            // The three points are converted from map to window pixels for the degenerate-case
            // checks, the labels and the bounding square.
            System.Drawing.Point center = CommCls.MpToWp(m_trans, center1);
            System.Drawing.Point begin = CommCls.MpToWp(m_trans, begin1);
            System.Drawing.Point end = CommCls.MpToWp(m_trans, end1);
            // When centre and begin fall on the same pixel the radius would be zero, so nothing is
            // repainted and the last preview stays on screen.
            if (center.X == begin.X && center.Y == begin.Y)
            {
                return;
            }
            // The buffer is cleared and the saved screen snapshot laid back in, so each preview
            // starts from the clean map and earlier previews vanish.
            System.Drawing.Color color = System.Drawing.Color.FromArgb(255, 255, 255, 255);
            m_memgraphi.Clear(color);
            m_memgraphi.DrawImage(m_oldbmp, 0, 0);
           
            // Begin and end on the same pixel means no angle has been chosen yet, so only the
            // dashed radius line is drawn.
            if (begin.X == end.X && begin.Y == end.Y)
            {
                m_pen.DashStyle = DashStyle.Dash;
                m_memgraphi.DrawLine(m_pen, center, begin);
                // The label shows the radius as L and the angle from the centre as A, each with
                // two decimals, next to the begin point.
                if (drawradinfo == true)
                {
                    Pen temppen = new Pen(System.Drawing.Color.FromArgb(255, 120, 120, 120), 1);
                    Font tempfont = new Font("宋体", 9);
                    SolidBrush tempbrush = new SolidBrush(System.Drawing.Color.FromArgb(255, 120, 120, 120));
                    temppen.DashStyle = DashStyle.Dash;
                    // The radius is measured in pixels here and GetLogicalLength is applied to it
                    // with the transformation before it is shown.
                    int radius = (int)(CommCls.LineLength(center.X, center.Y, begin.X, begin.Y));
                    double templen = CommCls.GetLogicalLength(m_trans, radius);
                    double tempang = CommCls.LineAngle(center.X, center.Y, begin.X, begin.Y);
                    // Length text is placed 11 pixels above the begin point and angle text 1 pixel
                    // below, with a 40-pixel dashed tick between them.
                    m_memgraphi.DrawString("L:" + templen.ToString("f2"), tempfont, tempbrush, begin.X,
                                                 begin.Y - 11);
                    m_memgraphi.DrawLine(temppen, begin.X, begin.Y, begin.X + 40, begin.Y);
                    m_memgraphi.DrawString("A:" + tempang.ToString("f2"), tempfont, tempbrush, begin.X,
                                                 begin.Y + 1);
                    // The temporary pen, font and brush are disposed on each call because previews
                    // are redrawn on every mouse move.
                    if (temppen as IDisposable != null)
                        (temppen as IDisposable).Dispose();
                    if (tempfont as IDisposable != null)
                        (tempfont as IDisposable).Dispose();
                    if (tempbrush as IDisposable != null)
                        (tempbrush as IDisposable).Dispose();
                }
            }
            else
            {
                float beginang = 0;
                float endang = 0;
                bool bClockWise = false;
                // Angles are taken in window pixels, the same space in which DrawArc measures its
                // start and sweep angles.
                beginang = (float)CommCls.LineAngle(center.X, center.Y, begin.X, begin.Y);
                endang = (float)CommCls.LineAngle(center.X, center.Y, end.X, end.Y);
                if (endang > beginang)
                {
                    bClockWise = true;
                }
                else
                {
                    bClockWise = false;
                }
                // The bounding rectangle is built from the tool's own centre, begin and end
                // fields, converted again to pixels.
                System.Drawing.Point centerpt = CommCls.MpToWp(m_trans, m_center);
                System.Drawing.Point beginpt = CommCls.MpToWp(m_trans, m_begin);
                System.Drawing.Point endpt = CommCls.MpToWp(m_trans, m_end);
                centerx = centerpt.X;
                centery = centerpt.Y;
                beginx = beginpt.X;
                beginy = beginpt.Y;
                endx = endpt.X;
                endy = endpt.Y;
                // Assist lines are the two dashed radii to begin and end; the pen is set back to
                // solid so the arc itself is drawn solid.
                if (drawassistline == true)
                {
                    m_pen.DashStyle = DashStyle.Dash;
                    m_memgraphi.DrawLine(m_pen, centerx, centery, beginx, beginy);
                    m_memgraphi.DrawLine(m_pen, centerx, centery, endx, endy);
                    m_pen.DashStyle = DashStyle.Solid;
                }
                // The pixel radius is the distance from centre to begin, clamped below at 1 so the
                // bounding square is at least 2 pixels wide.
                rad = (int)CommCls.LineLength(centerx, centery, beginx, beginy);
                if (rad < 1)
                {
                    rad = 1;
                }
                beginAng = 0;
                sweepAng = 0;
                // LineAngle gives radians and DrawArc needs degrees, so both angles are multiplied
                // by 180/π.
                beginAng = (float)(beginang * 180 / Math.PI);
                // Sweep is end minus begin; e.g. begin 0.5 rad and end 0.2 rad give about -17.19°,
                // which becomes 342.81° below, so the arc always runs the same way round from
                // begin to end.
                sweepAng = (float)(((double)endang - (double)beginang) * 180 / Math.PI);
                if (sweepAng < 0)
                {
                    sweepAng = (float)(sweepAng + 360);
                }
                // Bounding square of the circle; e.g. centre (100,80) with radius 30 gives x 70, y
                // 50, width and height 60.
                System.Drawing.Rectangle tempRect = new System.Drawing.Rectangle(center.X - rad, center.Y - rad, rad * 2, rad * 2);
                m_memgraphi.DrawArc(m_pen, tempRect, beginAng, sweepAng);
                if (drawradinfo == true)
                {
                    Pen temppen = new Pen(System.Drawing.Color.FromArgb(255, 120, 120, 120), 1);
                    Font tempfont = new Font("宋体", 9);
                    SolidBrush tempbrush = new SolidBrush(System.Drawing.Color.FromArgb(255, 120, 120, 120));
                    temppen.DashStyle = DashStyle.Dash;
                    // A small 10-pixel arc marks the swept angle at the centre; minRadius is the
                    // smaller of 10 and the radius.
                    int minRadius = 10 < rad ? 10 : rad;

                    // The marker and angle label are skipped for arcs under 10 pixels in radius,
                    // e.g. rad 4 gives minRadius 4 and nothing is drawn.
                    if (minRadius >= 10)
                    {
                        System.Drawing.Rectangle minRect = new System.Drawing.Rectangle(center.X - minRadius, center.Y - minRadius, minRadius * 2, minRadius * 2);
                        m_memgraphi.DrawArc(temppen, minRect, beginAng, sweepAng);
                        float tempang = sweepAng;
                        m_memgraphi.DrawString("A:" + tempang.ToString("f2"), tempfont, tempbrush, center.X,
                                                     center.Y);
                    }
                    if (temppen as IDisposable != null)
                        (temppen as IDisposable).Dispose();
                    if (tempfont as IDisposable != null)
                        (tempfont as IDisposable).Dispose();
                    if (tempbrush as IDisposable != null)
                        (tempbrush as IDisposable).Dispose();
                }
            }
            // The whole buffer is copied to the window in one call, so the map, preview and labels
            // appear together.
            m_graphi.DrawImage(m_membitmap, 0, 0);
        }

        //左键弹起留下点

        /// <summary>
        /// Left clicks place the centre, then the begin point (which fixes the radius), then the end
        /// point, taken on the circle. Once all three stand, a left click picks the nearest of them to
        /// move with the mouse, and the next left click puts it down again. A right click finishes.
        /// The node keeps dot 0 = centre, dot 1 = begin, dot 2 = end.
        /// </summary>
        public override int OnMouseDown(object sender, MouseEventArgs e)
        {
            // Only left clicks on a started tool place or pick points; right clicks are handled in
            // OnMouseUp.
            if (m_bStart == false || e.Button != MouseButtons.Left)
                return 0;
            if (m_control == null || m_disp == null || m_trans == null || m_node == null)
                return 0;
            m_control.ShowContextMenu = false;

            // A snapped point from the snap tool takes priority; without one the click position is
            // converted from window pixels to map coordinates.
            Dot dot = null;
            if (m_snaptool != null)
                dot = m_snaptool.OnMouseDown(sender, e);
            if (dot == null)
            {
                double x = 0, y = 0;
                CommCls.WpToMp(m_trans, e.X, e.Y, ref x, ref y);
                dot = new Dot(x, y);
            }

            // Any click while not running, or with no points placed, starts a new arc: the screen
            // is restored from the snapshot and the click becomes the centre, with radius and
            // angles zeroed.
            if (m_bDraw != ToolState.Running || m_dotcnt == 0)
            {
                m_bDraw = ToolState.Running;
                m_graphi.DrawImage(m_oldbmp, 0, 0);
                m_center.X = m_begin.X = m_end.X = dot.X;
                m_center.Y = m_begin.Y = m_end.Y = dot.Y;
                m_rad = 0;
                m_bang = m_eang = 0;
                m_node.AppendDot(new Dot3D(dot.X, dot.Y, 0));
                m_dotcnt = 1;
            }
            else if (m_dotcnt == 1)
            {
                // The second point sets radius and begin angle; the end starts on the begin point
                // until the mouse moves.
                m_begin.X = m_end.X = dot.X;
                m_begin.Y = m_end.Y = dot.Y;
                m_bang = CommCls.LineAngle(m_center.X, m_center.Y, m_begin.X, m_begin.Y);
                m_rad = CommCls.LineLength(m_center.X, m_center.Y, m_begin.X, m_begin.Y);
                m_node.AppendDot(new Dot3D(dot.X, dot.Y, 0));
                m_dotcnt = 2;
            }
            else if (m_dotcnt == 2)
            {
                // The third click keeps only the direction of the click; the stored end point is
                // projected to radius m_rad, e.g. centre (10,20), m_rad 5 and angle 0 give
                // (15,20).
                m_eang = CommCls.LineAngle(m_center.X, m_center.Y, dot.X, dot.Y);
                m_end.X = m_center.X + m_rad * Math.Cos(m_eang);
                m_end.Y = m_center.Y + m_rad * Math.Sin(m_eang);
                m_node.AppendDot(new Dot3D(m_end.X, m_end.Y, 0));
                m_dotcnt = 3;
            }
            else if (m_bChangeCircle == false)
            {
                // The nearest of the three points is chosen in window pixels; the returned value
                // is compared with 1, 2 and 3 in OnMouseMove and tool_Snapted.
                m_nOnPoint = CommCls.GetNearPoint(CommCls.MpToWp(m_trans, m_center), CommCls.MpToWp(m_trans, m_begin),
                    CommCls.MpToWp(m_trans, m_end), new System.Drawing.Point(e.X, e.Y));
                // From here mouse moves drag the chosen point and rewrite dots 0 to 2 of the node.
                m_bChangeCircle = true;
            }
            else
            {
                // A second click in edit mode drops the point where it is and returns to the fixed
                // state.
                m_bChangeCircle = false;
                m_nOnPoint = 0;
            }
            // Returns 1 to report the click as handled.
            return 1;
        }

        /// <summary>
        /// A right button release finishes the arc; every other release is ignored.
        /// </summary>
        public override int OnMouseUp(object sender, MouseEventArgs e)
        {
            RalteTec.GeoObjects.Geometry.GeoArc arc = null;
            if (this.m_bStart == false)
            {
                return 0;
            }
            if (e.Button == MouseButtons.Right)
            {
                if ((this.m_control != null) && (this.m_disp != null) && (this.m_trans != null))
                {
                    // ResetParam runs before the screen is restored or the final arc drawn.
                    this.ResetParam();
                    RalteTec.GeoObjects.Geometry.Dot3D dot = null;
                    arc = null;
                    RalteTec.GeoObjects.Geometry.Dot center = null;
                    if (this.m_bDraw == ToolState.Running && this.m_node != null && this.m_dotcnt > 0)
                    {
                        // With only a centre placed there is no arc, so the node is emptied, the
                        // screen restored, and Finish is raised with a null arc.
                        if (this.m_dotcnt < 2)
                        {
                            this.m_node.ClearDots();
                            this.m_graphi.DrawImage(this.m_oldbmp, 0, 0);
                        }
                        else
                        {
                            // With two points placed, the current end point, which follows the
                            // mouse, is added as the third dot so the node always holds three.
                            if (this.m_dotcnt < 3)
                            {
                                dot = new RalteTec.GeoObjects.Geometry.Dot3D();
                                dot.X = this.m_end.X;
                                dot.Y = this.m_end.Y;
                                this.m_node.AppendDot(dot);
                            }
                            // The arc is built from the centre, the radius and both angles
                            // converted to degrees; m_eang goes as the third argument of Set and
                            // m_bang as the fourth.
                            arc = new RalteTec.GeoObjects.Geometry.GeoArc();
                            center = new RalteTec.GeoObjects.Geometry.Dot();
                            center.X = this.m_center.X;
                            center.Y = this.m_center.Y;
                            double ang = this.m_bang * 180 / Math.PI;
                            double sweep = this.m_eang * 180 / Math.PI;
                            arc.Set(center, m_rad, sweep, ang);
                            // Depending on m_erasewhenfinish the preview is either wiped or left
                            // on screen as the final arc without assist lines.
                            if (this.m_erasewhenfinish)
                            {
                                this.m_graphi.DrawImage(this.m_oldbmp, 0, 0);
                            }
                            else
                            {
                                this.DrawXorArc(this.m_center, this.m_begin, this.m_end, false, false);
                            }
                            // A node created by Start for this tool only is cleared; an external
                            // node receives the arc through SetAnlyarc.
                            if (this.m_innerNode == true)
                            {
                                this.m_node.ClearDots();
                            }
                            else
                            {
                                this.m_node.SetAnlyarc(arc);
                            }
                        }
                        // Restores the big cross and the context menu that were suppressed while
                        // drawing.
                        if (this.m_drawcross != null && this.m_control.BigCrossCursor == true)
                        {
                            this.m_drawcross.SetDrawFlag(false);
                        }
                        this.m_control.inner_ReDrawBigCross();
                        this.m_control.ShowContextMenu = this.m_showcontexmenu;
                        // All drawing state is reset so the next left click starts a new arc
                        // through the first branch of OnMouseDown.
                        this.m_bDraw = ToolState.Unstart;
                        this.m_bChangeCircle = false;
                        this.m_nOnPoint = 0;
                        this.m_dotcnt = 0;
                        this.m_rad = 0;
                        // The snapshot is retaken from the window, so a left-on-screen arc becomes
                        // part of the background for later previews.
                        if (m_oldbmp as IDisposable != null)
                            (m_oldbmp as IDisposable).Dispose();
                        this.m_oldbmp = CommCls.FromGraphics(this.m_graphi, this.m_control.ViewWidth, this.m_control.ViewHeight);
                        RalteTec.GeoMap.ToolEventArgs e1 = new RalteTec.GeoMap.ToolEventArgs(0, arc);
                        // Finish is raised after the state reset, so listeners see the tool ready
                        // for a new arc.
                        raise_Finish(this, e1);
                        if (m_snaptool != null)
                        {
                            m_snaptool.ResetState();
                        }
                        // The snap marker is drawn again because the redraw above covered it.
                        if (m_snapType > 0)
                        {
                            CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                        }
                        return 1;
                    }
                }
            }
            return 0;
        }

        //按键弹起
        public override int OnKeyUp(object sender, KeyEventArgs e)
        {
            return 0;
        }

        /// <summary>
        /// Escape drops the shape being drawn; the next left click starts a new one.
        /// </summary>
        public override int OnKeyDown(object sender, KeyEventArgs e)
        {
            // Key presses are ignored until Start has run.
            if (!m_bStart)
                return 0;
            // Escape only acts while an arc is being drawn; the counters are reset before
            // AbandonSketch so the next click starts a fresh centre.
            if (e.KeyCode == Keys.Escape && m_bDraw == ToolState.Running)
            {
                m_dotcnt = 0;
                m_bChangeCircle = false;
                m_nOnPoint = 0;
                m_rad = 0;
                AbandonSketch();
                return 1;
            }
            return 0;
        }

        //弹出菜单时执行的事件
        public override int OnContextMenu(int X, int Y)
        {
            // The context menu is not handled by this tool; 0 leaves it to the caller.
            return 0;
        }

        //开启工具
        public override void Start()
        {
            // Start does nothing without a control; the one-time setup runs only until Init
            // succeeds.
            if (m_control != null)
            {
                if (m_bInit == false)
                {
                    // Init's result gates everything below, so a failed Init leaves the tool
                    // unstarted and Start may be called again.
                    this.m_bInit = Init();
                    // With an inner node, the tool creates its own arc node in the control's
                    // sketch list; Cancel deletes it again.
                    if (m_innerNode == true)
                    {
                        m_node = m_control.SketchList.CreateNode(RalteTec.GeoMap.NodeType.Arc);
                    }
                    if (m_node != null)
                    {
                        m_node.ClearDots();
                        // The node is cleared and marked unfilled so the arc is drawn as an
                        // outline.
                        m_node.SetProperty("IsFill", false);
                    }

                    // Snapping is optional; when on, the snap tool raises Snapted, handled by
                    // tool_Snapted.
                    if (m_bSnap == true)
                    {
                        m_snaptool = new SnapTool(m_control, m_sketchlist);
                        m_snaptool.Snapted += new SnapEventHandler(this.tool_Snapted);
                    }
                    //增加大小改变方法
                    m_control.SizeChanged += new EventHandler(this.control_SizeChanged);

                    //创建内存位图
                    if (m_membmp != null)
                    {
                        if (m_membmp as IDisposable != null)
                            (m_membmp as IDisposable).Dispose();
                    }
                    // Bitmap of the current display content, later used by PostRefresh as the
                    // clean background.
                    m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
                }
                // Past this point the tool is initialised; the rest runs on every Start, so
                // colours and fonts pick up changed settings.
                if (m_bInit == false)
                {
                    return;
                }
                // Without a configured environment a default GisEnvironment supplies edit and snap
                // parameters.
                GisEnvironment gisEnvir = m_control.GisEnvironment;
                if (gisEnvir == null)
                    gisEnvir = new GisEnvironment();
                EditDefParam editparam = new EditDefParam();
                gisEnvir.GetEditParam(ref editparam);
                SnapDefParam pSnapdefParam = new SnapDefParam();
                gisEnvir.GetSnapParam(ref pSnapdefParam);
                // These RGB values are the preview colour used when the colour library has no
                // entry for the configured number.
                byte red = 9;
                byte green = 128;
                byte blue = 219;
                byte r = 0;
                byte g = 0;
                byte b = 0;
                RalteTec.GeoMap.SystemLibrary syslib = null;
                RalteTec.GeoMap.ColorLibrary colorlib = null;
                RalteTec.GeoMap.Color xorclr = null;
                RalteTec.GeoMap.Color fontclr = null;
                // Colours are looked up by number in the system library under an empty Guid: the
                // edit XOR colour for the pen and the snap font colour for marker text.
                RalteTec.GeoMap.SystemLibrarys syslibs = RalteTec.GeoMap.SystemLibrarys.GetSystemLibrarys();
                if (syslibs != null)
                {
                    syslib = syslibs.GetSystemLibrary(System.Guid.Empty);
                    if (syslib != null)
                    {
                        colorlib = syslib.GetColorLibrary();
                        if (colorlib != null)
                        {
                            xorclr = colorlib.GetColorByNo(editparam.XorColor);
                            if (xorclr != null)
                            {
                                xorclr.GetRGB(out red, out green, out blue);
                            }
                            fontclr = colorlib.GetColorByNo(pSnapdefParam.FontColor);
                            if (fontclr != null)
                            {
                                fontclr.GetRGB(out r, out g, out b);
                            }
                        }
                    }
                }
                // The preview pen is always fully opaque.
                System.Drawing.Color tempcolor = System.Drawing.Color.FromArgb(255, red, green, blue);
                m_pen.Color = tempcolor;

                // The snap font size is in pixels, so it does not change with the screen's DPI.
                m_font = new Font(pSnapdefParam.FontFamilyName, (float)pSnapdefParam.FontSize, GraphicsUnit.Pixel);
                System.Drawing.Color tempcolor1 = System.Drawing.Color.FromArgb(255, r, g, b);
                m_color = tempcolor1;
                m_drawsnapinfo = pSnapdefParam.IsShowSnapInfo;

                // A snapshot is taken only when no drawing is in progress; a paused drawing keeps
                // its old background so the preview can be restored.
                if (this.m_bDraw == ToolState.Unstart)
                {
                    //创建old位图
                    if (m_oldbmp != null)
                    {
                        if (m_oldbmp as IDisposable != null)
                            (m_oldbmp as IDisposable).Dispose();
                    }
                    m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
                }
                // Setting m_bStart enables all mouse and key handlers.
                this.m_bStart = true;
                // Resuming from Pause restores the Running state and saves the control's context
                // menu setting before hiding it, as Pause put it back.
                if (this.m_bDraw == ToolState.Pause)
                {
                    this.m_bDraw = ToolState.Running;
                    this.m_showcontexmenu = m_control.ShowContextMenu;
                    this.m_control.ShowContextMenu = false;
                }
            }
        }

        //取消时执行的事件
        public override void Cancel()
        {
            // Cancel is a no-op for a tool that was never initialised.
            if (m_bInit == false)
                return;
            // Restores the screen to how it was before drawing, removing any preview.
            if (m_graphi != null && m_oldbmp != null)
            {
                m_graphi.DrawImage(m_oldbmp, 0, 0);
            }
            if (m_control != null)
            {
                m_control.ShowContextMenu = m_showcontexmenu;
            }
            // Only a node created by this tool is emptied and removed from the sketch list; an
            // external node is left alone.
            if (m_node != null)
            {
                if (m_innerNode == true)
                {
                    m_node.ClearDots();
                    if (m_control != null && m_control.SketchList != null)
                    {
                        m_control.SketchList.DeleteNode(m_node);
                    }

                    m_node = null;
                }
            }
            // Free runs before the snap tool and size handler are detached, the same order as in
            // DisposePropertyResources.
            Free();
            if (m_snaptool != null)
            {
                m_snaptool.Snapted -= new SnapEventHandler(this.tool_Snapted);

                if (m_snaptool as IDisposable != null)
                    (m_snaptool as IDisposable).Dispose();
                m_snaptool = null;
            }
            //移除大小改变方法
            if (m_control != null)
            {
                m_control.SizeChanged -= new EventHandler(this.control_SizeChanged);

            }
        }
        /// <summary>
        /// Pausing keeps the placed points so Start can resume; the preview is frozen as it stands.
        /// </summary>
        public override void Pause()
        {
            if (!m_bStart)
                return;
            if (m_control != null)
            {
                m_control.ShowContextMenu = m_showcontexmenu;
            }
            if (m_bDraw == ToolState.Running)
            {
                ResetParam();
                if (m_dotcnt > 1)
                {
                    DrawXorArc(m_center, m_begin, m_end, false, false);
                }
                else
                {
                    m_graphi.DrawImage(m_oldbmp, 0, 0);
                }
                if (m_drawcross != null)
                {
                    if (m_control.BigCrossCursor == true)
                        m_drawcross.SetDrawFlag(false);
                }
                m_bDraw = ToolState.Pause;
            }
        }

        /// <summary>
        /// Runs after the map redraws: rebuilds the background, redraws the sketch list and the
        /// tool's arc, and takes a new snapshot for later previews.
        /// </summary>
        public override void PostRefresh()
        {
            if (m_bStart == false)
                return;
            if (m_control == null || m_disp == null || m_trans == null)
            {
                return;
            }

            // ResetParam runs first, as in the other redraw paths.
            ResetParam();
            if (m_membmp != null)
            {
                if (m_membmp as IDisposable != null)
                    (m_membmp as IDisposable).Dispose();
            }
            // The display bitmap is re-read because the map content has changed.
            m_membmp = CommCls.GetMemBitMap(this.m_disp,
                                                          m_control.ViewWidth,
                                                          m_control.ViewHeight);
            List<System.Drawing.Point> pointset = new List<System.Drawing.Point>();
            System.Drawing.Color emptyColor = System.Drawing.Color.FromArgb(255, 255, 255, 255);
            // The buffer is cleared to white and the fresh map drawn into it before the sketches
            // are added.
            m_memgraphi.Clear(emptyColor);
            m_memgraphi.DrawImage(m_membmp, 0, 0);

            // The tool's own node, if any, is passed to DrawSketchList as a one-element array.
            SketchNode[] pnode = null;
            if (m_node != null)
            {
                pnode = new SketchNode[1];
                pnode[0] = m_node;
            }
            // The buffer is copied to the window only when DrawSketchList reports true.
            bool tt = CommCls.DrawSketchList(m_memgraphi, m_control.SketchList, m_trans,
                                          m_pen, m_brush, pnode, ref pointset);
            if (tt == true)
                m_graphi.DrawImage(m_membitmap, 0, 0);

            //创建old位图
            if (m_oldbmp != null)
            {
                if (m_oldbmp as IDisposable != null)
                    (m_oldbmp as IDisposable).Dispose();
            }
            // The snapshot is taken before the arc is redrawn, so it holds the map without the
            // preview.
            m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
            // Only a node with a non-zero handle is read back.
            if (m_node != null && m_node.Handle != (System.IntPtr)0)
            {
                List<RalteTec.GeoObjects.Geometry.Dots> listdots = null;

                RalteTec.GeoObjects.Geometry.Dots dots = null;
                RalteTec.GeoObjects.Geometry.Dot dot = null;
                RalteTec.GeoObjects.Geometry.Dot dot1 = null;
                RalteTec.GeoObjects.Geometry.Dot centerdot = null;
                RalteTec.GeoObjects.Geometry.Dot begindot = null;
                RalteTec.GeoObjects.Geometry.Dot enddot = null;
                RalteTec.GeoObjects.Geometry.GeoArc tparc = null;
                NodeType nodetype = NodeType.None;

                // The tool's points are reloaded from the first dot list of the node, so the
                // preview reflects the node after the redraw.
                if (m_node.GetDots(out listdots, out nodetype) == true)
                {
                    if (listdots != null && listdots.Count > 0)
                    {
                        dots = listdots[0];
                        int cnt = dots.Count;
                        if (cnt < 1)
                        {
                            return;
                        }
                        int isclockwise = 0;
                        int startAngle = 0;
                        double radius = 0;
                        double sweep = 0;
                        // One dot gives a centre only; two give centre and begin with the end on
                        // the begin point; three or more use dots 0, 1 and 2.
                        if (cnt == 1)
                        {
                            dot = dots.GetItem(0);
                            m_center.X = dot.X;
                            m_center.Y = dot.Y;
                            m_begin.X = dot.X;
                            m_begin.Y = dot.Y;
                            m_end.X = dot.X;
                            m_end.Y = dot.Y;
                        }
                        else if (cnt == 2)
                        {
                            centerdot = dots.GetItem(0);
                            dot1 = dots.GetItem(1);
                            m_center.X = centerdot.X;
                            m_center.Y = centerdot.Y;
                            m_begin.X = dot1.X;
                            m_begin.Y = dot1.Y;
                            m_end.X = dot1.X;
                            m_end.Y = dot1.Y;
                        }
                        else
                        {
                            centerdot = dots.GetItem(0);
                            begindot = dots.GetItem(1);
                            enddot = dots.GetItem(2);
                            m_center.X = centerdot.X;
                            m_center.Y = centerdot.Y;
                            m_begin.X = begindot.X;
                            m_begin.Y = begindot.Y;
                            m_end.X = enddot.X;
                            m_end.Y = enddot.Y;

                        }
                        // The arc is drawn while drawing is running, or whenever the node already
                        // has three dots.
                        if (m_bDraw == ToolState.Running || cnt > 2)
                        {
                            DrawXorArc(m_center, m_begin, m_end, false, false);
                        }
                    }
                }
            }
            if (m_drawcross != null)
            {
                if (m_control.BigCrossCursor == true)
                    m_drawcross.SetDrawFlag(false);
            }
            // The snap marker is redrawn once and m_snapType is cleared, so later mouse moves draw
            // the preview again until the next snap.
            if (m_snapType > 0 && m_snaptool != null)
            {
                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                m_snaptool.PostRefresh();
                m_snapType = 0;
            }
        }

        /// <summary>
        /// The disposing flag only chooses the path; both paths run DisposePropertyResources and
        /// then the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // try/finally ensures the base Dispose still runs if the tool's own cleanup
                // throws.
                try
                {
                    this.DisposeNoPropertyResources();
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
                    this.DisposePropertyResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        //点击mouseMove时的事件
        public override int OnMouseMove(object sender, MouseEventArgs e)
        {
            // A reusable 3-D point for the cursor position in map units, later also used to write
            // dots to the node.
            RalteTec.GeoObjects.Geometry.Dot3D dot = null;
            System.Drawing.Point tempdot;
            if (m_bStart == false)
            {
                return 0;
            }
            if (m_disp == null || m_control == null)
            {
                return 0;
            }
            // The snap tool's result is what this handler returns; 1 when there is no snap tool.
            int result = 1;
            if (m_snaptool != null)
            {
                result = m_snaptool.OnMouseMove(sender, e);
            }
            // Geometry changes only while drawing; when a snap is active, tool_Snapted updates the
            // preview instead.
            if (m_bDraw == ToolState.Running)
            {
                // The preview needs at least a centre; with m_snapType above 0 the snap handler
                // owns the drawing.
                if (m_dotcnt > 0 && m_snapType <= 0)
                {
                    double x = (double)e.X, y = (double)e.Y;
                    dot = new RalteTec.GeoObjects.Geometry.Dot3D(0, 0, 0);
                    CommCls.WpToMp(m_trans, e.X, e.Y, ref x, ref y);
                    dot.X = x;
                    dot.Y = y;
                    // In centre-move mode the raw mouse location is converted straight into
                    // m_center, and begin and end keep their angles and radius.
                    if (m_dotcnt == 3 && m_bChangeCircle == true && m_nOnPoint == 1)
                    {
                        tempdot = e.Location;
                        CommCls.WpToMp(m_trans, tempdot, ref m_center);
                        m_begin.X = m_center.X + m_rad * Math.Cos(m_bang);
                        m_begin.Y = m_center.Y + m_rad * Math.Sin(m_bang);
                        m_end.X = m_center.X + m_rad * Math.Cos(m_eang);
                        m_end.Y = m_center.Y + m_rad * Math.Sin(m_eang);
                    }
                    else if (m_dotcnt == 3 && m_bChangeCircle == true && m_nOnPoint == 2)
                    {
                        // The begin point turns around the centre without changing the radius.
                        m_bang = CommCls.LineAngle(m_center.X, m_center.Y, dot.X, dot.Y);
                        m_begin.X = m_center.X + m_rad * Math.Cos(m_bang);
                        m_begin.Y = m_center.Y + m_rad * Math.Sin(m_bang);
                    }
                    else if (m_dotcnt == 3 && m_bChangeCircle == true && m_nOnPoint == 3)
                    {
                        // The end point turns around the centre without changing the radius.
                        m_eang = CommCls.LineAngle(m_center.X, m_center.Y, dot.X, dot.Y);
                        m_end.X = m_center.X + m_rad * Math.Cos(m_eang);
                        m_end.Y = m_center.Y + m_rad * Math.Sin(m_eang);
                    }
                    else if (m_dotcnt == 1)
                    {
                        // Before the second click the radius stretches with the cursor and begin
                        // and end coincide, so DrawXorArc shows only the dashed radius.
                        m_begin.X = dot.X;
                        m_begin.Y = dot.Y;
                        m_end.X = dot.X;
                        m_end.Y = dot.Y;
                        m_bang = CommCls.LineAngle(m_center.X, m_center.Y, m_begin.X, m_begin.Y);
                        m_rad = CommCls.LineLength(m_center.X, m_center.Y, m_begin.X, m_begin.Y);
                    }
                    else if (m_dotcnt == 2)
                    {
                        // Before the third click the end follows the cursor's direction but stays
                        // on the circle.
                        m_eang = CommCls.LineAngle(m_center.X, m_center.Y, dot.X, dot.Y);
                        m_end.X = m_center.X + m_rad * Math.Cos(m_eang);
                        m_end.Y = m_center.Y + m_rad * Math.Sin(m_eang);
                    }

                    // While editing, the node is updated on every move, so its dots always match
                    // the preview.
                    if (m_dotcnt == 3 && m_bChangeCircle == true)
                    {
                        dot.X = m_center.X;
                        dot.Y = m_center.Y;
                        m_node.UpdateDot(0, dot);
                        dot.X = m_begin.X;
                        dot.Y = m_begin.Y;
                        m_node.UpdateDot(1, dot);
                        dot.X = m_end.X;
                        dot.Y = m_end.Y;
                        m_node.UpdateDot(2, dot);
                    }
                    // A fixed, unedited arc is not redrawn on mouse move; every other state
                    // refreshes the preview.
                    if (m_dotcnt != 3 || m_bChangeCircle != false)
                    {
                        if (m_snapType <= 0)
                        {
                            this.ResetParam();
                            DrawXorArc(m_center, m_begin, m_end, true, false);
                            if (m_drawcross != null)
                            {
                                if (m_control.BigCrossCursor == true)
                                    m_drawcross.SetDrawFlag(false);
                            }
                            if (m_snapType > 0)
                            {
                                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                            }
                        }
                    }
                }
            }
            // The big cross follows the raw mouse position even when no arc is being drawn.
            if (m_drawcross != null)
            {
                if (m_control.BigCrossCursor == true)
                {
                    tempdot = new System.Drawing.Point(e.X, e.Y);
                    m_drawcross.Draw(tempdot);
                }
            }
            // Returns 1 without a snap tool, otherwise the snap tool's own result.
            return result;
        }
    }
}
