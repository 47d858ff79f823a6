/*
 * Lets the user draw a polyline on the map control. Each left click commits a vertex, mouse
 * movement drags a preview segment from the last vertex, and a right-button release finishes the
 * line and raises Finish with the collected geometry. Vertices are kept twice: as window pixels in
 * m_pnts for drawing, and as map coordinates in the sketch node; PostRefresh rebuilds the pixel
 * list from the node after each map redraw. Previews are composed in an off-screen buffer over a
 * saved copy of the screen (m_oldbmp) and then copied to the window, and each redraw reports the
 * segment angle and lengths through RealTimeInfo. While Ctrl is held the preview segment is forced
 * onto the nearest multiple of 45 degrees, and while a snap target is active the snap tool's
 * Snapted event drives the preview instead of OnMouseMove.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using RalteTec.GeoMap;
using RalteTec.GeoMap.EditUtility;
using RalteTec.GeoObjects.Geometry;
using Font = System.Drawing.Font;

namespace RalteTec.GISControl.IATool
{
    /// <summary>
    /// Polyline tool built on IABasTool. The base supplies the drawing state used throughout
    /// (m_graphi, m_memgraphi, m_oldbmp, m_pen, m_node, m_snaptool, m_bDraw, m_bStart and the snap
    /// fields). The mouse and key handlers return 0 and do nothing until m_bStart is set, which
    /// Start does.
    /// </summary>
    public class IALine : IABasTool
    {
        /// <summary>
        /// Signature for RealTimeInfo. DrawXorLine raises it after each preview redraw with the
        /// last segment's angle in degrees, that segment's pixel length and the summed pixel length
        /// of all drawn segments.
        /// </summary>
        public delegate void RealTimeInfoHandler(object sender, IALineEventArgs e);
        public event RealTimeInfoHandler RealTimeInfo;

        /// <summary>
        /// Committed vertices in window pixels, in click order. Null until the first left click of
        /// a sketch, and set back to null when the sketch finishes or is cancelled.
        /// </summary>
        List<Point> m_pnts;
        /// <summary>
        /// Window position of the last committed vertex. The preview segment and the Ctrl
        /// constraint are both measured from this point.
        /// </summary>
        Point m_begin;
        /// <summary>
        /// Window position of the preview end point. It follows the cursor or the snap point, and
        /// it is constrained while Ctrl is held.
        /// </summary>
        Point m_end;
        Point m_bigdraw;
        /// <summary>
        /// True while Ctrl is held: OnKeyDown sets it and OnKeyUp clears it.
        /// </summary>
        bool m_bShift;
        /// <summary>
        /// Sum of segment pixel lengths from the most recent DrawXorLine call; reset to zero at the
        /// start of each call.
        /// </summary>
        double m_totallen;

        /// <summary>
        /// Only resets this class's drawing fields; the node, transformation, sketch list and snap
        /// option go to the base. The hasFinish flag is set last, so an exception before it makes
        /// the finally block release the base through Dispose(true).
        /// </summary>
        public IALine(MapControl control, SketchNode node, [MarshalAs(UnmanagedType.U1)]bool erasewhenfinish, Transformation trans, GisSketchList sketchlist, [MarshalAs(UnmanagedType.U1)]bool canSnap)
            : base(control, node, erasewhenfinish, trans, sketchlist, canSnap)
        {
            bool hasFinish = false;
            try
            {
                m_totallen = 0;
                m_bShift = false;
                m_pnts = null;
                hasFinish = true;
            }
            finally
            {
                if (false == hasFinish)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Shared teardown for both Dispose paths. It calls Free, detaches and disposes the snap
        /// tool, and unhooks the resize handler. Unlike Cancel, it leaves the sketch node in the
        /// sketch list.
        /// </summary>
        private void M_mydisposeCore()
        {
            this.Free();

            if (null != m_snaptool)
            {
                // Unsubscribing before disposal means the snap tool's Snapted event no longer
                // holds a reference to this instance.
                m_snaptool.Snapted -= tool_Snapted;
                if (m_snaptool is IDisposable)
                    (m_snaptool as IDisposable).Dispose();
                m_snaptool = null;
            }
            if (null != m_control)
            {
                m_control.SizeChanged -= control_SizeChanged;
            }
        }

        private void M_mymydipose()
        {
            this.M_mydisposeCore();
        }

        /// <summary>
        /// The delegate is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot leave a null to invoke.
        /// </summary>
        protected void raise_RealTimeInfo(object sender, IALineEventArgs e)
        {
            RealTimeInfoHandler handler = RealTimeInfo;
            if (null != handler)
            {
                handler(sender, e);
            }
        }

        #region Member

        /// <summary>
        /// Commits one vertex per left click and returns 1. It returns 0 and does nothing before
        /// Start, for other buttons, or when the control, display or transformation is missing. The
        /// vertex is the snapped dot if the snap tool returns one; otherwise it is the raw click
        /// converted to map coordinates. It is appended to m_pnts in window pixels and to the
        /// sketch node in map coordinates with Z set to 0.
        /// </summary>
        public override int OnMouseDown(object sender, MouseEventArgs e)
        {
            int retval = 0;
            double xx, yy;
            Dot sketchdot = null;
            int X, Y;
            Dot3D newdot;
            double logicX;
            double logicY;

            if (false == m_bStart)
            {
                return retval;
            }
            if (e.Button != MouseButtons.Left)
            {
                return retval;
            }
            if ((null == m_control) || (null == m_disp) || (null == m_trans))
            {
                return retval;
            }
            // The context menu is turned off once clicking begins, because a right-button release
            // finishes the line. OnMouseUp, Pause and Cancel restore the saved setting.
            m_control.ShowContextMenu = false;
            logicY = 0;
            logicX = 0;
            X = e.X; Y = e.Y;
            sketchdot = null;
            if (null != m_snaptool)
            {
                sketchdot = m_snaptool.OnMouseDown(sender, e);
            }
            // With Ctrl held and a snapped dot available, the dot is moved onto the nearest
            // 45-degree direction from the last vertex before being committed. Without a snapped
            // dot this block is skipped and the raw click is used as it is.
            if (m_bShift && null != sketchdot)
            {
                xx = m_end.X;
                yy = m_end.Y;
                double tempxx = xx; double tempyy = yy;
                // Map to logical to window pixels. The constraint below works in window pixels,
                // the same space as m_begin.
                m_trans.MpToLp(sketchdot.X, sketchdot.Y, ref tempxx, ref tempyy);
                int wx = 0, wy = 0;
                m_trans.LpToWp(tempxx, tempyy, ref wx, ref wy);
                xx = wx; yy = wy;
                double angle = CommCls.LineAngle(m_begin.X, m_begin.Y, xx, yy);
                // Euclidean pixel distance from the last vertex; for example, a point 3 px across
                // and 4 px down gives 5.
                double len = (double)(Math.Sqrt((m_begin.X - xx) * (m_begin.X - xx) + (m_begin.Y - yy) * (m_begin.Y - yy)));
                // Eight sectors, each pi/4 wide and centred on a multiple of pi/4. Within pi/8 of
                // 0 or pi, the point keeps its x and takes the last vertex's y, which gives a
                // horizontal segment.
                if (angle < Math.PI / 8 || angle >= Math.PI * 15 / 8 || (angle >= Math.PI * 7 / 8 && angle < Math.PI * 9 / 8))
                {
                    yy = m_begin.Y;
                }
                else if ((angle >= Math.PI * 3 / 8 && angle < Math.PI * 5 / 8) || (angle >= Math.PI * 11 / 8 && angle < Math.PI * 13 / 8))
                {
                    // Within pi/8 of pi/2 or 3pi/2, the point takes the last vertex's x and keeps
                    // its own y, which gives a vertical segment.
                    xx = m_begin.X;
                }
                else if (angle >= Math.PI / 8 && angle < Math.PI * 3 / 8)
                {
                    // Diagonal sector: the distance is projected onto the pi/4 direction (len
                    // times the cosine of the angle difference), and the point is placed that far
                    // along it. For len 10 and angle 3pi/16, the projection is about 9.81 and each
                    // offset about 6.94.
                    len = len * (Math.Cos(angle - Math.PI / 4));
                    xx = m_begin.X + len * Math.Cos(Math.PI / 4);
                    yy = m_begin.Y + len * Math.Sin(Math.PI / 4);
                }
                else if (angle >= Math.PI * 5 / 8 && angle < Math.PI * 7 / 8)
                {
                    // Same projection onto the 3pi/4 diagonal. The two sectors below use 5pi/4 and
                    // 7pi/4 in the same way.
                    len = len * (Math.Cos(angle - Math.PI * 3 / 4));
                    xx = m_begin.X + len * Math.Cos(Math.PI * 3 / 4);
                    yy = m_begin.Y + len * Math.Sin(Math.PI * 3 / 4);
                }
                else if (angle >= Math.PI * 9 / 8 && angle < Math.PI * 11 / 8)
                {
                    len = len * (Math.Cos(angle - Math.PI * 5 / 4));
                    xx = m_begin.X + len * Math.Cos(Math.PI * 5 / 4);
                    yy = m_begin.Y + len * Math.Sin(Math.PI * 5 / 4);
                }
                else if (angle >= Math.PI * 13 / 8 && angle < Math.PI * 15 / 8)
                {
                    len = len * (Math.Cos(angle - Math.PI * 7 / 4));
                    xx = m_begin.X + len * Math.Cos(Math.PI * 7 / 4);
                    yy = m_begin.Y + len * Math.Sin(Math.PI * 7 / 4);
                }
                // The constrained point is truncated to whole pixels and becomes the preview end.
                // It is then converted back to map coordinates, because the node stores map
                // coordinates.
                m_end.X = (int)xx;
                m_end.Y = (int)yy;
                CommCls.WpToMp(m_trans, (int)xx, (int)yy, ref xx, ref yy);
                sketchdot = new Dot(xx, yy);
            }
            // Both branches move m_begin and m_end onto the new vertex, so the next preview
            // segment starts there.
            if (null != sketchdot)
            {
                // The snapped (or constrained) dot is converted to window pixels so it can be
                // recorded in m_begin.
                m_trans.MpToLp(sketchdot.X, sketchdot.Y, ref logicX, ref logicY);
                m_trans.LpToWp(logicX, logicY, ref X, ref Y);
                m_begin.X = X;
                m_begin.Y = Y;
                m_end = m_begin;
            }
            else
            {
                m_begin.X = e.X;
                m_begin.Y = e.Y;
                m_end = m_begin;
                // No snapped dot: the clicked pixel itself becomes the vertex and is converted to
                // map coordinates for the node.
                CommCls.WpToMp(m_trans, e.X, e.Y, ref logicX, ref logicY);
                sketchdot = new Dot(logicX, logicY);
            }

            // First click of a sketch: switch to Running and repaint the saved background to clear
            // earlier overlays, then redraw the current snap marker if one is active.
            if (m_bDraw != ToolState.Running)
            {
                m_bDraw = ToolState.Running;
                m_graphi.DrawImage(m_oldbmp, 0, 0);
                if (m_snapType > (int)eSketchSnapType.enumSketchNoSnap)
                {
                    this.ResetParam();
                    CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                }
            }
            if (null == m_pnts)
            {
                m_pnts = new List<Point>();
            }
            // m_end equals the new vertex at this point.
            m_pnts.Add(m_end);
            // Without a node the vertex is held only in pixels, and OnMouseUp will then return
            // without finishing the line.
            if (null != m_node)
            {
                newdot = new Dot3D();
                newdot.X = sketchdot.X;
                newdot.Y = sketchdot.Y;
                newdot.Z = 0;
                m_node.AppendDot(newdot);
            }

            retval = 1;
            return retval;
        }

        /// <summary>
        /// Moves the preview end point with the cursor and returns the snap tool's result, or 1
        /// without a snap tool. Before the first vertex of a sketch it only moves the large cross
        /// cursor.
        /// </summary>
        public override int OnMouseMove(object sender, MouseEventArgs e)
        {
            int retval = 0;
            List<Point> xorpnts = null;
            double angle;
            double len;

            if (false == m_bStart)
            {
                return retval;
            }
            if ((null == m_disp) || (null == m_control))
            {
                return retval;
            }
            int snap = 1;
            if (null != m_snaptool)
            {
                snap = m_snaptool.OnMouseMove(sender, e);
            }

            // The preview is drawn only while a sketch is Running and has at least one committed
            // vertex.
            if ((m_bDraw == ToolState.Running) && (null != m_pnts) && (m_pnts.Count > 0))
            {
                this.ResetParam();
                // Same eight-sector constraint as in OnMouseDown, applied to the raw cursor
                // position instead of a snapped dot.
                if (m_bShift)
                {
                    angle = CommCls.LineAngle(m_begin.X, m_begin.Y, e.X, e.Y);
                    len = (double)(Math.Sqrt((m_begin.X - e.X) * (m_begin.X - e.X) + (m_begin.Y - e.Y) * (m_begin.Y - e.Y)));
                    if (angle < Math.PI / 8 || angle >= Math.PI * 15 / 8 || (angle >= Math.PI * 7 / 8 && angle < Math.PI * 9 / 8))
                    {
                        m_end.X = e.X;
                        m_end.Y = m_begin.Y;
                    }
                    else if ((angle >= Math.PI * 3 / 8 && angle < Math.PI * 5 / 8) || (angle >= Math.PI * 11 / 8 && angle < Math.PI * 13 / 8))
                    {
                        m_end.X = m_begin.X;
                        m_end.Y = e.Y;
                    }
                    else if (angle >= Math.PI / 8 && angle < Math.PI * 3 / 8)
                    {
                        len = len * (Math.Cos(angle - Math.PI / 4));
                        m_end.X = (int)(m_begin.X + len * Math.Cos(Math.PI / 4));
                        m_end.Y = (int)(m_begin.Y + len * Math.Sin(Math.PI / 4));
                    }
                    else if (angle >= Math.PI * 5 / 8 && angle < Math.PI * 7 / 8)
                    {
                        len = len * (Math.Cos(angle - Math.PI * 3 / 4));
                        m_end.X = (int)(m_begin.X + len * Math.Cos(Math.PI * 3 / 4));
                        m_end.Y = (int)(m_begin.Y + len * Math.Sin(Math.PI * 3 / 4));
                    }
                    else if (angle >= Math.PI * 9 / 8 && angle < Math.PI * 11 / 8)
                    {
                        len = len * (Math.Cos(angle - Math.PI * 5 / 4));
                        m_end.X = (int)(m_begin.X + len * Math.Cos(Math.PI * 5 / 4));
                        m_end.Y = (int)(m_begin.Y + len * Math.Sin(Math.PI * 5 / 4));
                    }
                    else if (angle >= Math.PI * 13 / 8 && angle < Math.PI * 15 / 8)
                    {
                        len = len * (Math.Cos(angle - Math.PI * 7 / 4));
                        m_end.X = (int)(m_begin.X + len * Math.Cos(Math.PI * 7 / 4));
                        m_end.Y = (int)(m_begin.Y + len * Math.Sin(Math.PI * 7 / 4));
                    }
                }
                else
                {
                    m_end.X = e.X;
                    m_end.Y = e.Y;
                }
                // While a snap target is active, tool_Snapted draws the preview at the snapped
                // point. The cursor-based preview is therefore drawn here only when no snap is
                // active.
                if (m_snapType <= (int)eSketchSnapType.enumSketchNoSnap)
                {
                    // The committed vertices plus the moving end point, so the last segment is the
                    // one that follows the cursor.
                    xorpnts = new List<Point>(m_pnts);
                    xorpnts.Add(m_end);
                    DrawXorLine(xorpnts, false);
                    if (m_snapType > (int)eSketchSnapType.enumSketchNoSnap)
                    {
                        CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                    }
                    if (null != m_drawcross && m_control.BigCrossCursor)
                    {
                        m_drawcross.SetDrawFlag(false);
                        // The cross is drawn at the constrained end point, not at the raw cursor.
                        m_drawcross.Draw(m_end);
                    }
                }
            }
            else
            {
                // No sketch in progress: the cross follows the raw cursor.
                if ((null != m_drawcross) && m_control.BigCrossCursor)
                {
                    Point p = new Point(e.X, e.Y);
                    m_drawcross.Draw(p);
                }
            }
            retval = snap;
            return retval;
        }

        /// <summary>
        /// A right-button release finishes the sketch and returns 1. It returns 0 for other
        /// buttons, before Start, with no vertex list, when not Running, or without a node.
        /// </summary>
        public override int OnMouseUp(object sender, MouseEventArgs e)
        {
            int retval = 0;
            List<Dots> pntslist = null;
            GeoVarLine geoline = null;
            ToolEventArgs args = null;

            if (false == m_bStart)
            {
                return retval;
            }
            if (e.Button != MouseButtons.Right)
            {
                return 0;
            }
            if (null == m_control)
            {
                return retval;
            }
            if (null == m_pnts)
            {
                return retval;
            }
            if (m_bDraw != ToolState.Running)
            {
                return retval;
            }
            if (null == m_node)
            {
                return retval;
            }
            #region m_bDraw == ToolState.Running

            geoline = null;
            // A count below 2 means only one click was made. Nothing usable is built: the node is
            // emptied, the screen is restored, and Finish is still raised below with a null
            // geometry.
            int count = m_pnts.Count;
            if (count < 2)
            {
                m_node.ClearDots();
                m_graphi.DrawImage(m_oldbmp, 0, 0);
            }
            else
            {
                pntslist = null;
                NodeType tp = NodeType.Brokenline;
                // The geometry comes from the node's map coordinates, not from the pixel list, and
                // only the node's first dot set is inserted into the line.
                m_node.GetDots(out pntslist, out tp);
                geoline = new GeoVarLine();
                if ((null != pntslist) && (pntslist.Count > 0))
                {
                    geoline.Insert(0, pntslist[0]);
                }
                // With erase-on-finish, the saved background is repainted and the line disappears.
                // Otherwise the committed vertices are drawn without the cursor segment, so the
                // line stays on screen.
                if (m_erasewhenfinish)
                {
                    m_graphi.DrawImage(m_oldbmp, 0, 0);
                }
                else
                {
                    DrawXorLine(m_pnts, false);
                }
                // A node that Start created for this tool is emptied for the next sketch. A node
                // supplied by the caller keeps its dots.
                if (m_innerNode)
                {
                    m_node.ClearDots();
                }
            }
            if (null != m_drawcross)
            {
                if (m_control.BigCrossCursor) m_drawcross.SetDrawFlag(false);
            }
            m_control.inner_ReDrawBigCross();
            // Back to Unstart, so the next left click begins a new sketch in OnMouseDown.
            m_bDraw = ToolState.Unstart;
            m_pnts.Clear();
            m_pnts = null;
            m_control.ShowContextMenu = m_showcontexmenu;

            if (null != m_oldbmp)
            {
                if (m_oldbmp is IDisposable)
                    (m_oldbmp as IDisposable).Dispose();
            }
            // The screen becomes the new saved background for the next sketch; it includes the
            // finished line when that line was kept.
            m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
            // Finish reports an append edit with the built line, or with null when fewer than two
            // vertices were clicked.
            args = new ToolEventArgs((int)eSketchEditType.enumSketchAppend, geoline);
            raise_Finish(this, args);
            if (null != m_snaptool)
            {
                m_snaptool.ResetState();
            }
            if (m_snapType > (int)eSketchSnapType.enumSketchNoSnap)
            {
                this.ResetParam();
                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
            }

            #endregion


            retval = 1;
            return retval;

        }
        /// <summary>
        /// Releasing Ctrl ends the 45-degree constraint and returns 1; any other key returns 0.
        /// </summary>
        public override int OnKeyUp(object sender, KeyEventArgs e)
        {
            int retval = 0;
            if (false == m_bStart)
            {
                return retval;
            }
            if (e.KeyCode == Keys.ControlKey)
            {
                m_bShift = false;
                retval = 1;
            }
            else
            {
                retval = 0;
            }
            return retval;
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
            // Escape acts only while a sketch is Running; otherwise it falls through and returns
            // 0.
            if (e.KeyCode == Keys.Escape && m_bDraw == ToolState.Running)
            {
                if (m_pnts != null) m_pnts.Clear();
                AbandonSketch();
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Always returns 0 and ignores the position.
        /// </summary>
        public override int OnContextMenu(int X, int Y)
        {
            int retval = 0;
            return retval;
        }
        #endregion

        #region ITool Member

        /// <summary>
        /// The first call that finds m_bInit false runs Init and prepares the node, snap tool,
        /// resize handler and map bitmap; if Init fails, the next call tries again. Every call
        /// while initialized reloads the pen colour, snap font and snap-display flag from the
        /// environment. The saved background is captured only when no sketch is underway, and a
        /// paused sketch resumes as Running.
        /// </summary>
        public override void Start()
        {
            GisEnvironment disp = null;
            SnapDefParam snapparam = null;
            ColorLibrary defcolorlib;
            RalteTec.GeoMap.Color xorcolor = null;
            RalteTec.GeoMap.Color snapcolor = null;
            SystemLibrarys syslibs;
            SystemLibrary syslib;
            byte r, g, b;
            byte srorigin, sgorigin, sborigin;

            if (null != m_control)
            {
                if (false == m_bInit)
                {
                    m_bInit = this.Init();
                    // With m_innerNode, the tool creates its own brokenline node in the control's
                    // sketch list; Cancel deletes it again.
                    if (m_innerNode)
                    {
                        m_node = m_control.SketchList.CreateNode(RalteTec.GeoMap.NodeType.Brokenline);
                    }
                    if (null != m_node)
                    {
                        m_node.ClearDots();
                        // The node is an open line, so filling is turned off.
                        m_node.SetProperty("IsFill", false);
                    }
                    if (m_bSnap)
                    {
                        m_snaptool = new SnapTool(m_control, m_sketchlist);
                        m_snaptool.Snapted += tool_Snapted;
                    }
                    // Resizing rebuilds the off-screen buffer and window graphics in
                    // control_SizeChanged.
                    m_control.SizeChanged += control_SizeChanged;
                    if (null != m_membmp)
                    {
                        if (m_membmp is IDisposable)
                            (m_membmp as IDisposable).Dispose();
                    }
                    m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
                }
                if (true == m_bInit)
                {
                    disp = m_control.GisEnvironment;
                    // If the control has no environment, a new one supplies the edit and snap
                    // parameters.
                    if (null == disp) disp = new GisEnvironment();
                    EditDefParam defparama = new EditDefParam();
                    disp.GetEditParam(ref defparama);

                    snapparam = new SnapDefParam();
                    disp.GetSnapParam(ref snapparam);

                    // Fallback preview colour, used when the colour lookup below fails. The snap
                    // label colour falls back to black.
                    r = 9;
                    g = 0x80;
                    b = 0xdb;
                    srorigin = 0;
                    sgorigin = 0;
                    sborigin = 0;

                    // The edit and snap parameters hold colours as numbers into the system colour
                    // library; they are converted to RGB here.
                    syslibs = SystemLibrarys.GetSystemLibrarys();
                    if (null != syslibs)
                    {
                        syslib = syslibs.GetSystemLibrary(Guid.Empty);
                        if (null != syslib)
                        {
                            defcolorlib = syslib.GetColorLibrary();
                            if (null != defcolorlib)
                            {
                                xorcolor = defcolorlib.GetColorByNo(defparama.XorColor);
                                if (null != xorcolor)
                                {
                                    xorcolor.GetRGB(out r, out g, out b);
                                }
                                snapcolor = defcolorlib.GetColorByNo(snapparam.FontColor);
                                if (null != snapcolor)
                                {
                                    snapcolor.GetRGB(out srorigin, out sgorigin, out sborigin);
                                }
                            }
                        }
                    }
                    System.Drawing.Color maincolor1 = System.Drawing.Color.FromArgb(255, r, g, b);
                    m_pen.Color = maincolor1;
                    // The snap label font size is taken in pixels.
                    m_font = new Font(snapparam.FontFamilyName, (float)snapparam.FontSize, GraphicsUnit.Pixel);
                    System.Drawing.Color fontcolor = System.Drawing.Color.FromArgb(255, srorigin, sgorigin, sborigin);
                    m_color = fontcolor;
                    m_drawsnapinfo = snapparam.IsShowSnapInfo;

                    // A paused sketch keeps the background captured before the pause. Pause drew
                    // the committed vertices on screen, so recapturing now would bake them into
                    // the background.
                    if (m_bDraw == ToolState.Unstart)
                    {
                        if (null != m_oldbmp)
                        {
                            if (m_oldbmp is IDisposable)
                                (m_oldbmp as IDisposable).Dispose();
                        }
                        m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
                    }
                    m_bStart = true;
                    // Resuming a paused sketch saves the current context-menu setting and turns
                    // the menu off until the sketch ends.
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
        /// Abandons the tool. It repaints the saved background, restores the context menu, removes
        /// a tool-created node from the sketch list, and releases the pixel list, the snap tool and
        /// the resize handler. It does nothing if the tool was never initialized.
        /// </summary>
        public override void Cancel()
        {
            if (false == m_bInit)
            {
                return;
            }

            if (null != m_graphi)
            {
                if (null != m_oldbmp)
                {
                    m_graphi.DrawImage(m_oldbmp, 0, 0);
                }
            }

            if (null != m_control)
            {
                m_control.ShowContextMenu = m_showcontexmenu;
            }

            if (null != m_node)
            {
                if (m_innerNode)
                {
                    m_node.ClearDots();
                    if ((null != m_control) && (null != m_control.SketchList))
                        m_control.SketchList.DeleteNode(m_node);
                    m_node = null;
                }
            }

            this.Free();
            m_pnts = null;

            if (null != m_snaptool)
            {
                m_snaptool.Snapted -= tool_Snapted;
                if (m_snaptool is IDisposable)
                    (m_snaptool as IDisposable).Dispose();
                m_snaptool = null;
            }

            if (null != m_control)
            {
                m_control.SizeChanged -= control_SizeChanged;
            }
        }

        /// <summary>
        /// Suspends a running sketch without losing it. The context menu is restored, the screen
        /// shows the committed vertices (or just the background when there is a single vertex), and
        /// the state stays Pause until Start resumes it.
        /// </summary>
        public override void Pause()
        {
            if (false == m_bStart)
            {
                return;
            }
            if (null != m_control)
            {
                m_control.ShowContextMenu = m_showcontexmenu;
            }
            if (m_bDraw == ToolState.Running)
            {
                if (null != m_pnts)
                {
                    if (m_pnts.Count < 2)
                    {
                        m_graphi.DrawImage(m_oldbmp, 0, 0);
                    }
                    else
                    {
                        // Only the committed vertices are drawn, without the cursor segment.
                        DrawXorLine(m_pnts, false);
                    }
                }
                m_bDraw = ToolState.Pause;
            }
        }

        /// <summary>
        /// Runs after the map is redrawn. It rebuilds the map image, draws the other sketch nodes
        /// over it, recaptures the background, then converts the node's map coordinates back into
        /// m_pnts so the sketch follows pans and zooms, and redraws it. It also clears any active
        /// snap state.
        /// </summary>
        public override void PostRefresh()
        {
            List<Dots> pntslist = null;
            Dots pnts;
            SketchNode[] UnDrawedNodes;
            bool bDrawed;
            List<Point> xorpnts;
            Point p;
            List<Point> redodepoints = null;
            int i;
            double xx, yy;
            int X, Y;
            bool bFind;

            if (false == m_bStart)
            {
                return;
            }
            if ((null == m_control) || (null == m_disp) || (null == m_trans))
            {
                return;
            }

            this.ResetParam();

            if (null != m_membmp)
            {
                if (m_membmp is IDisposable)
                    (m_membmp as IDisposable).Dispose();
            }
            m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
            // The compose buffer is cleared to opaque white before the map image is painted on it.
            System.Drawing.Color transparencycolor = System.Drawing.Color.FromArgb(255, 255, 255, 255);

            m_memgraphi.Clear(transparencycolor);
            m_memgraphi.DrawImage(m_membmp, 0, 0);

            // The tool's own node is excluded here because it is redrawn from m_pnts below.
            UnDrawedNodes = null;
            redodepoints = null;
            if (null != m_node)
            {
                UnDrawedNodes = new SketchNode[1];
                UnDrawedNodes[0] = m_node;
            }
            bDrawed = CommCls.DrawSketchList(m_memgraphi, m_control.SketchList, m_trans, m_pen, null, UnDrawedNodes, ref redodepoints);
            if (true == bDrawed)
            {
                // The buffer is copied to the window only when DrawSketchList reports that it
                // drew.
                m_graphi.DrawImage(m_membitmap, 0, 0);
            }
            if (null != m_oldbmp)
            {
                if (m_oldbmp is IDisposable)
                    (m_oldbmp as IDisposable).Dispose();
            }
            // The background is captured before this sketch is redrawn below, so it holds the map
            // and other sketches but not this one.
            m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
            if (null != m_node)
            {
                // A node without a native handle is skipped.
                if (m_node.Handle != IntPtr.Zero)
                {
                    if (null != m_pnts)
                    {
                        pntslist = null;
                        NodeType tp = NodeType.None;
                        bFind = m_node.GetDots(out pntslist, out tp);
                        if (true == bFind)
                        {
                            if ((null != pntslist) && (pntslist.Count > 0))
                            {
                                pnts = pntslist[0];
                                int count = pnts.Count;
                                X = 0;
                                Y = 0;
                                xx = 0;
                                yy = 0;
                                // Pixel positions depend on the current transformation, so they
                                // are recomputed from the node's map coordinates rather than
                                // reused.
                                m_pnts.Clear();
                                for (i = 0; i < count; i++)
                                {
                                    m_trans.MpToLp(pnts.GetItem(i).X, pnts.GetItem(i).Y, ref xx, ref yy);
                                    m_trans.LpToWp(xx, yy, ref X, ref Y);
                                    p = new Point(X, Y);
                                    m_pnts.Add(p);
                                }
                                if (m_pnts.Count > 0)
                                {
                                    // The last vertex becomes the anchor for the next preview
                                    // segment.
                                    m_begin = m_pnts[m_pnts.Count - 1];
                                    m_end = m_begin;
                                }
                                // While Running, the end point (equal to the last vertex here) is
                                // appended, so the last segment has zero length until the mouse
                                // moves. When paused, only the vertices are drawn.
                                if (m_bDraw == ToolState.Running)
                                {
                                    xorpnts = new List<Point>(m_pnts);
                                    xorpnts.Add(m_end);
                                    DrawXorLine(xorpnts, false);
                                }
                                else
                                {
                                    xorpnts = new List<Point>(m_pnts);
                                    DrawXorLine(xorpnts, false);
                                }
                            }
                        }
                    }
                }
            }

            if (null != m_drawcross)
            {
                if (m_control.BigCrossCursor) m_drawcross.SetDrawFlag(false);
            }
            // An active snap marker is redrawn and the snap tool refreshed. The snap type is then
            // cleared, so the next Snapted call with a target counts as a change and redraws.
            if (m_snapType > (int)eSketchSnapType.enumSketchNoSnap)
            {
                if (null != m_snaptool)
                {
                    CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                    m_snaptool.PostRefresh();
                    m_snapType = (int)eSketchSnapType.enumSketchNoSnap;
                }
            }
        }
        #endregion

        /// <summary>
        /// This runs whenever the snap tool finds or loses a target. The previous type and point
        /// are kept first so the preview is redrawn only when the snap changes.
        /// </summary>
        void tool_Snapted(object sender, SnapEventArgs e)
        {
            double angle;
            int X, Y, xsn;
            List<Point> xorpnts;
            Dot snapdot = null;
            Point oldsnapdot;
            double len;
            Font sfont = null;
            System.Drawing.Color fontcolor;
            bool snapinfo;

            if ((null == m_graphi) || (null == m_memgraphi))
            {
                return;
            }

            xsn = m_snapType;
            oldsnapdot = m_snapdot;
            m_snapType = e.SnapType;
            snapdot = e.SnapDot;
            // When the snap is lost nothing is drawn here. The next OnMouseMove draws the
            // cursor-based preview, because m_snapType is then no longer above NoSnap.
            if (m_snapType > (int)eSketchSnapType.enumSketchNoSnap && null != m_trans)
            {
                X = 0;
                Y = 0;
                double tempx = 0;
                double tempy = 0;
                // The snap point arrives in map coordinates and is stored in m_snapdot as window
                // pixels.
                m_trans.MpToLp(snapdot.X, snapdot.Y, ref tempx, ref tempy);
                m_trans.LpToWp(tempx, tempy, ref X, ref Y);
                m_snapdot.X = X;
                m_snapdot.Y = Y;

                // During a running sketch, the preview end moves to the snap point, constrained as
                // in OnMouseMove while Ctrl is held.
                if (m_bDraw == ToolState.Running && m_pnts != null && m_pnts.Count > 0)
                {
                    if (m_bShift)
                    {
                        angle = CommCls.LineAngle(m_begin.X, m_begin.Y, X, Y);
                        len = (double)(Math.Sqrt((m_begin.X - X) * (m_begin.X - X) + (m_begin.Y - Y) * (m_begin.Y - Y)));
                        if (angle < Math.PI / 8 || angle >= Math.PI * 15 / 8 || (angle >= Math.PI * 7 / 8 && angle < Math.PI * 9 / 8))
                        {
                            m_end.X = X;
                            m_end.Y = m_begin.Y;
                        }
                        else if ((angle >= Math.PI * 3 / 8 && angle < Math.PI * 5 / 8) || (angle >= Math.PI * 11 / 8 && angle < Math.PI * 13 / 8))
                        {
                            m_end.X = m_begin.X;
                            m_end.Y = Y;
                        }
                        else if (angle >= Math.PI / 8 && angle < Math.PI * 3 / 8)
                        {
                            len = len * (Math.Cos(angle - Math.PI / 4));
                            m_end.X = (int)(m_begin.X + len * Math.Cos(Math.PI / 4));
                            m_end.Y = (int)(m_begin.Y + len * Math.Sin(Math.PI / 4));
                        }
                        else if (angle >= Math.PI * 5 / 8 && angle < Math.PI * 7 / 8)
                        {
                            len = len * (Math.Cos(angle - Math.PI * 3 / 4));
                            m_end.X = (int)(m_begin.X + len * Math.Cos(Math.PI * 3 / 4));
                            m_end.Y = (int)(m_begin.Y + len * Math.Sin(Math.PI * 3 / 4));
                        }
                        else if (angle >= Math.PI * 9 / 8 && angle < Math.PI * 11 / 8)
                        {
                            len = len * (Math.Cos(angle - Math.PI * 5 / 4));
                            m_end.X = (int)(m_begin.X + len * Math.Cos(Math.PI * 5 / 4));
                            m_end.Y = (int)(m_begin.Y + len * Math.Sin(Math.PI * 5 / 4));
                        }
                        else if (angle >= Math.PI * 13 / 8 && angle < Math.PI * 15 / 8)
                        {
                            len = len * (Math.Cos(angle - Math.PI * 7 / 4));
                            m_end.X = (int)(m_begin.X + len * Math.Cos(Math.PI * 7 / 4));
                            m_end.Y = (int)(m_begin.Y + len * Math.Sin(Math.PI * 7 / 4));
                        }
                    }
                    else
                    {
                        // Without Ctrl, the preview ends exactly on the snapped pixel.
                        m_end = m_snapdot;
                    }
                    if (oldsnapdot != m_snapdot || xsn != m_snapType)
                    {
                        // Font, colour and flag are copied before ResetParam runs, and those
                        // copies are what DrawSnapedInfo receives.
                        sfont = m_font;
                        fontcolor = m_color;
                        snapinfo = m_drawsnapinfo;
                        this.ResetParam();
                        xorpnts = new List<Point>(m_pnts);
                        xorpnts.Add(m_end);
                        DrawXorLine(xorpnts, false);
                        if (null != m_drawcross)
                        {
                            if (m_control.BigCrossCursor)
                            { m_drawcross.SetDrawFlag(false); m_drawcross.Draw(m_end); }
                        }
                        if (m_snapType > (int)eSketchSnapType.enumSketchNoSnap)
                        {
                            CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, sfont, fontcolor, snapinfo);
                        }
                    }
                }
                else
                {
                    // No sketch running: only the large cross moves, to the snap point.
                    if (null != m_drawcross)
                    {
                        if (m_control.BigCrossCursor)
                            m_drawcross.Draw(m_snapdot);
                    }
                }
            }
        }

        /// <summary>
        /// Recreates the off-screen compose bitmap at the new view size together with its graphics,
        /// and the window graphics from the display's window handle, both with antialiasing. Sizes
        /// of zero or below return early, because a Bitmap cannot be created with them.
        /// </summary>
        void control_SizeChanged(object sender, EventArgs e)
        {
            if (null != m_control)
            {
                if ((m_control.ViewWidth <= 0) || (m_control.ViewHeight <= 0))
                {
                    return;
                }
                // The old bitmap and graphics are disposed before their replacements are made.
                if (null != m_membitmap)
                {
                    if (m_membitmap is IDisposable)
                        (m_membitmap as IDisposable).Dispose();
                    m_membitmap = null;
                }
                if (null != m_memgraphi)
                {
                    if (m_memgraphi is IDisposable)
                        (m_memgraphi as IDisposable).Dispose();
                    m_memgraphi = null;
                }
                m_membitmap = new Bitmap(m_control.ViewWidth, m_control.ViewHeight);
                m_memgraphi = Graphics.FromImage(m_membitmap);
                m_memgraphi.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                if (null != m_graphi)
                {
                    if (m_graphi is IDisposable)
                        (m_graphi as IDisposable).Dispose();
                    m_graphi = null;
                }
                IntPtr hwnd = m_disp.HWnd;
                m_graphi = Graphics.FromHwnd(hwnd);
                m_graphi.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            }
        }

        #region private

        /// <summary>
        /// Composes a polyline on the off-screen buffer and copies it to the window. The buffer is
        /// first reset to the saved background, so each call erases the previous preview. Fewer
        /// than two points draw nothing and raise no event.
        /// </summary>
        void DrawXorLine(List<Point> pnts, [MarshalAs(UnmanagedType.U1)]bool drawradinfo)
        {
            if (pnts == null)
            {
                return;
            }
            int count = pnts.Count;
            if (count < 2)
            {
                return;
            }
            System.Drawing.Color transparencycolor = System.Drawing.Color.FromArgb(255, 255, 255, 255);

            m_memgraphi.Clear(transparencycolor);
            m_memgraphi.DrawImage(m_oldbmp, 0, 0);

            double angle = 0;
            double len = 0;
            // The total restarts on each call, so it covers only the points passed in.
            m_totallen = 0;
            Point pt;
            Point np;
            for (int i = 0; i < count - 1; i++)
            {
                np = pnts[i + 1];
                pt = pnts[i];
                m_memgraphi.DrawLine(m_pen, pt, np);
                np = pnts[i + 1];
                pt = pnts[i];
                // Segment lengths are in window pixels.
                len = CommCls.LineLength(pt.X, pt.Y, np.X, np.Y);
                m_totallen += len;
                // Only the last segment's angle is kept and reported.
                if (i == count - 2)
                {
                    np = pnts[i + 1];
                    pt = pnts[i];
                    // The angle is mirrored as 2*pi minus the LineAngle value, then converted to
                    // degrees. For example, a LineAngle of pi/2 becomes 3pi/2, reported as 270.
                    angle = Math.PI * 2 - CommCls.LineAngle(pt.X, pt.Y, np.X, np.Y);
                    angle = angle * 180 / Math.PI;
                    if (drawradinfo)
                    {
                        Pen XorPen1 = new Pen(System.Drawing.Color.FromArgb(255, 120, 120, 120), 1);
                        Font rlenfont = new Font("宋体", 9);
                        SolidBrush solibrush = new SolidBrush(System.Drawing.Color.FromArgb(255, 120, 120, 120));
                        XorPen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        double dy = CommCls.GetLogicalLength(m_trans, (int)len);
                        double angleResult = angle;
                        double rlenresult = dy;
                        m_memgraphi.DrawString("L:" + rlenresult.ToString("f2"), rlenfont, solibrush, (float)np.X, (float)(np.Y - 11));
                        m_memgraphi.DrawLine(XorPen1, np.X, np.Y, np.X + 40, np.Y);
                        double aresult = angleResult;
                        m_memgraphi.DrawString("A:" + aresult.ToString("f2"), rlenfont, solibrush, (float)np.X, (float)(np.Y + 1));
                        if (XorPen1 is IDisposable)
                            XorPen1.Dispose();
                        if (rlenfont is IDisposable)
                            rlenfont.Dispose();
                        if (solibrush is IDisposable)
                            solibrush.Dispose();
                    }
                }
            }

            // The event carries the last segment's angle in degrees and pixel length, together
            // with the pixel total of all segments.
            IALineEventArgs realTime = null;
            realTime = new IALineEventArgs(angle, len, m_totallen);
            raise_RealTimeInfo(this, realTime);
            // The finished frame is copied to the window in one DrawImage call.
            m_graphi.DrawImage(m_membitmap, 0, 0);
        }

        #endregion

        #region IDisposable Member

        /// <summary>
        /// Both paths run the same teardown and call the base in a finally block, so base cleanup
        /// still happens if the teardown throws. The flag passed to the base matches the one
        /// received.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.M_mymydipose();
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
                    this.M_mydisposeCore();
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
