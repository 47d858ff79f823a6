/*
 * Lets the user sketch a polygon on a MapControl: left clicks add vertices, the mouse drags a
 * rubber-band edge to the cursor, a right click finishes the shape and Escape abandons it. Each
 * click stores the vertex twice, as a window point in m_pnts for drawing and as a map dot in the
 * SketchNode, and PostRefresh rebuilds the window points from the node's dots after the view
 * changes. Previews are drawn into an off-screen bitmap over a saved copy of the screen (m_oldbmp)
 * and then copied to the window, so each frame erases the one before it. A SnapTool, when enabled,
 * sees mouse events first and reports snaps through tool_Snapted. Start must run before the mouse
 * handlers act, since they return 0 until m_bStart is set.
 */
using System;
using System.Collections.Generic;
using RalteTec.GISControl;
using RalteTec.GeoMap;
using RalteTec.GeoObjects;
using System.Windows.Forms;
using System.Drawing;
using RalteTec.GeoObjects.Geometry;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;

namespace RalteTec.GISControl.IATool
{
    /// <summary>
    /// The drawing state goes from Unstart to Running on a left click, to Pause through Pause and
    /// back to Running through Start, and to Unstart again when a right click finishes the shape.
    /// </summary>
    public class IAPolygon 
      : IABasTool
    {
        public delegate void RealTimeInfoHandler(object sender, 
          IALineEventArgs e);
        private IAPolygon.RealTimeInfoHandler RealTimeInfoEvent = null;
        public event IAPolygon.RealTimeInfoHandler RealTimeInfo
        {
            add
            {
                RealTimeInfoEvent += value;
            }
            remove
            {
                RealTimeInfoEvent -= value;
            }
        }
        /// <summary>
        /// The delegate is copied to a local before the null test, so a handler removed on another
        /// thread between the test and the call cannot cause a NullReferenceException.
        /// </summary>
        protected void raise_RealTimeInfo(Object value0, 
          IALineEventArgs value1)
        {
            IAPolygon.RealTimeInfoHandler theEventHandlerLocalCopy = null;
            theEventHandlerLocalCopy = RealTimeInfoEvent;
            if (theEventHandlerLocalCopy != null)
            {
                theEventHandlerLocalCopy(value0, value1);
            }
        }

        /// <summary>
        /// The constructor only initialises drawing state; the snap tool, node and bitmaps are
        /// created later by Start. If anything here throws, the base is disposed before the
        /// exception propagates, so a half-built tool releases what the base constructor took.
        /// </summary>
        public IAPolygon(MapControl control, SketchNode node, 
            bool isfill, bool erasewhenfinish,
            RalteTec.GeoMap.Transformation trans, 
            GisSketchList sketchlist, bool canSnap)
            : 
            base(control, node, erasewhenfinish, trans, 
            sketchlist, canSnap)
        {
            try
            {
                m_totallen = 0;
                m_dotcnt = 0;
                m_isfill = isfill;
                m_pnts = null;
                m_bShift = false;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// This is the shared teardown for both Dispose paths: it releases base resources through
        /// Free, then detaches and disposes the snap tool and stops listening for resizes, so the
        /// control's event no longer references this tool.
        /// </summary>
        private void ReleaseTool()
        {
            Free();
            if (m_snaptool != null)
            {
                // Removing a newly built delegate works because delegates compare equal when they
                // share the same target and method.
                m_snaptool.Snapted -=
                  new SnapEventHandler(tool_Snapted);
                IDisposable wrappedObject = m_snaptool;
                if (wrappedObject != null)
                {
                    wrappedObject.Dispose();
                }
                m_snaptool = null;
            }
            if (m_control != null)
            {
                m_control.SizeChanged -= control_SizeChanged;
            }
        }

        private void DisposeTool()
        {
            ReleaseTool();
        }

        /// <summary>
        /// Moves the preview's end to the snapped position reported by the snap tool. The snap dot
        /// arrives in map units and is turned into window pixels through logical coordinates, the
        /// same chain OnMouseDown uses. When the snap type is 0 or less this handler draws nothing,
        /// and OnMouseMove draws the preview instead.
        /// </summary>
        void tool_Snapted(object sender, SnapEventArgs e)
        {
            // Nothing is drawn until both the window Graphics and the off-screen Graphics exist.
            if (m_graphi == null || m_memgraphi == null)
                return;

            // The previous snap point and type are saved before being overwritten, so the preview
            // is redrawn only when the snap changes.
            int oldsnaptype = m_snapType;
            Point oldsnapdot = m_snapdot;
            Font oldfont = null;
            List<Point> pnts = null;

            m_snapType = e.SnapType;
            Dot snapdot = e.SnapDot;
            if (m_snapType > 0)
            {
                int dotx = 0;
                int doty = 0;
                double dx = 0.0f;
                double dy = 0.0f;

                m_trans.MpToLp(snapdot.X, snapdot.Y, ref dx, ref dy);
                m_trans.LpToWp(dx, dy, ref dotx, ref doty);
                m_snapdot.X = dotx;
                m_snapdot.Y = doty;
                if (m_bDraw == ToolState.Running &&
                    m_pnts != null && m_pnts.Count > 0)
                {
                    if (oldsnapdot != m_snapdot || oldsnaptype != m_snapType)
                    {
                        // The font, colour and flag are captured before ResetParam, so the hint
                        // is drawn with the settings that were in effect.
                        oldfont = m_font;
                        Color oldcolor = m_color;
                        bool drawsnapinfo = m_drawsnapinfo;
                        ResetParam();

                        // The preview uses the committed vertices plus the snapped point as its
                        // moving end; m_pnts and m_end are left unchanged, so a click still takes
                        // its position from the snap tool's OnMouseDown.
                        pnts = new List<Point>(m_pnts);
                        pnts.Add(m_snapdot);
                        this.DrawXorPolygon(pnts,
                            false);
                        if (m_drawcross != null &&
                            m_control.BigCrossCursor == true)
                        {
                            m_drawcross.SetDrawFlag(false);
                        }
                        if (m_drawsnapinfo == true && m_snapType > 0)
                        {
                            CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType,
                              oldfont, oldcolor, drawsnapinfo);
                        }
                    }
                }
                // The large cross follows the snap point even when no shape is open.
                if (m_drawcross != null &&
                               m_control.BigCrossCursor == true)
                {
                    m_drawcross.Draw(m_snapdot);
                }
            }
        }

        /// <summary>
        /// Rebuilds the off-screen bitmap at the new view size and reopens the window Graphics, so
        /// previews cover the whole resized view.
        /// </summary>
        void control_SizeChanged(object sender, EventArgs e)
        {
            if (m_control == null)
                return;
            // A Bitmap cannot be created with a zero or negative dimension, so for such a view the
            // old surfaces are kept.
            if (m_control.ViewWidth <= 0 || m_control.ViewHeight <= 0)
                return;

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
            m_membitmap = new Bitmap(m_control.ViewWidth, m_control.ViewHeight);
            m_memgraphi = Graphics.FromImage(m_membitmap);
            m_memgraphi.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            if (m_graphi != null)
            {
                m_graphi.Dispose();
                m_graphi = null;
            }
            // m_graphi is created from the display's window handle, so drawing to it paints the
            // map window directly.
            IntPtr hwnd = m_disp.HWnd;
            m_graphi = Graphics.FromHwnd(hwnd);
            m_graphi.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        }

        /// <summary>
        /// Paints one preview frame: the off-screen surface is cleared, the saved background
        /// m_oldbmp is laid down, the shape is drawn on top, and the result is copied to the window
        /// in one DrawImage. Two points give a single line, and three or more give a closed
        /// polygon, filled with m_brush first when m_isfill is set so that the outline stays
        /// visible on top. With null or fewer than two points the method returns before touching
        /// anything, leaving the screen as it was.
        /// </summary>
        private void DrawXorPolygon(List<Point> pnts,
            bool drawradinfo)
        {
            int cnt = 0;
            Point[] mypnts = null;

            if (pnts != null)
            {
                cnt = pnts.Count;
                if (cnt < 2)
                    return;
            }
            else
            {
                return;
            }
            m_memgraphi.Clear(Color.FromArgb(255, 255, 255, 255));
            m_memgraphi.DrawImage(m_oldbmp, 0, 0);
            if (cnt == 2)
            {
                Point pnt1 = pnts[1];
                Point pnt0 = pnts[0];
                m_memgraphi.DrawLine(m_pen, pnt0, pnt1);
            }
            else
            {
                mypnts = new Point[cnt];
                pnts.CopyTo(0, mypnts, 0, cnt);
                if (m_isfill)
                {
                    m_memgraphi.FillPolygon(m_brush, mypnts);
                    m_memgraphi.DrawPolygon(m_pen, mypnts);
                }
                else
                {
                    m_memgraphi.DrawPolygon(m_pen, mypnts);
                }
            }
            // When drawradinfo is set, the last edge, from pnts[cnt - 2] to pnts[cnt - 1], is
            // labelled at its end point: its logical length with two decimals above the point, a
            // 40-pixel dashed gray tick to the right, and its angle below it.
            if (drawradinfo == true)
            {
                Pen radpen = new Pen(Color.FromArgb(255, 120, 120, 120), 1);
                Font radfont = new Font("宋体", 9);
                SolidBrush radval = new SolidBrush(Color.FromArgb(255, 120, 120, 120));
                radpen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                //显示辅助线的长度与辅助角度信息
                //显示长度
                Point pnt = pnts[cnt - 1];
                Point pnt1 = pnts[cnt - 1];
                Point pnt2 = pnts[cnt - 2];
                Point pnt3 = pnts[cnt - 2];
                double wplen = CommCls.LineLength(pnt3.X, pnt2.Y,
                  pnt1.X, pnt.Y);
                // The pixel length is truncated before the conversion, so 10.7 pixels is converted
                // as 10.
                double logicallen = CommCls.GetLogicalLength(m_trans, (int)wplen);
                Point pnt4 = pnts[cnt - 1];
                Point pnt5 = pnts[cnt - 1];
                Point pnt6 = pnts[cnt - 2];
                Point pnt7 = pnts[cnt - 2];
                double angle = CommCls.LineAngle(pnt7.X, pnt6.Y, pnt5.X, pnt4.Y);
                Point pnt8 = pnts[cnt - 1];
                Point pnt9 = pnts[cnt - 1];

                m_memgraphi.DrawString("L:" + logicallen.ToString("f2"), radfont, radval,
                    pnt9.X, pnt8.Y - 11);

                Point pnt10 = pnts[cnt - 1];
                Point pnt11 = pnts[cnt - 1];
                Point pnt12 = pnts[cnt - 1];
                Point pnt13 = pnts[cnt - 1];
                m_memgraphi.DrawLine(radpen, pnt13.X, pnt12.Y, pnt11.X + 40, pnt10.Y);
                Point pnt14 = pnts[cnt - 1];
                Point pnt15 = pnts[cnt - 1];

               m_memgraphi.DrawString("A:" + angle.ToString("f2"), radfont, radval,
                               pnt15.X, pnt14.Y + 1);

                IDisposable wrappedObject = radpen;
                if (wrappedObject != null)
                {
                    wrappedObject.Dispose();
                }
                IDisposable __wrappedObject = radfont;
                if (__wrappedObject != null)
                {
                    __wrappedObject.Dispose();
                }
                IDisposable ___wrappedObject = radval;
                if (___wrappedObject != null)
                {
                    ___wrappedObject.Dispose();
                }
            }

            m_graphi.DrawImage(m_membitmap, 0, 0);
        }

        /// <summary>
        /// Adds one vertex per left click and returns 1; anything else returns 0. A snapped dot
        /// from the snap tool wins over the cursor: its map coordinates go to the node and its
        /// window position becomes m_end. Without a snap, the cursor pixel is kept for drawing and
        /// converted to map units for the node.
        /// </summary>
        public override int OnMouseDown(object sender, MouseEventArgs e)
        {
            if (m_bStart == false)
                return 0;
            if (e.Button != MouseButtons.Left)
                return 0;

            if (m_control == null || m_disp == null || m_trans == null)
                return 0;

            Dot dot = null;
            Dot3D newdot = null;
            double logiaclx = 0;
            double logiacly = 0;
            int x = 0;
            int y = 0;

            // The context menu is switched off once drawing begins; OnMouseUp, Pause and Cancel
            // put back m_showcontexmenu.
            m_control.ShowContextMenu = false;

            logiacly = 0;
            logiaclx = 0;
            x = e.X;
            y = e.Y;
            dot = null;
            if (m_snaptool != null)
            {
                dot = m_snaptool.OnMouseDown(sender, e);
            }
            if (dot != null)
            {
                m_trans.MpToLp(dot.X, dot.Y, ref logiaclx, ref logiacly);
                m_trans.LpToWp(logiaclx, logiacly, ref x, ref y);
                m_end.X = x;
                m_end.Y = y;
            }
            else
            {
                m_end.X = e.X;
                m_end.Y = e.Y;
                CommCls.WpToMp(m_trans, e.X, e.Y, ref logiaclx, ref logiacly);
                dot = new Dot(logiaclx, logiacly);
            }
            // The first vertex of a shape switches the state to Running and repaints the saved
            // background over the window, which wipes any snap marker, so the marker is drawn
            // again.
            if (m_bDraw != ToolState.Running)
            {
                m_bDraw = ToolState.Running;
                m_graphi.DrawImage(m_oldbmp, 0, 0);
                if (m_snapType > 0)
                {
                    ResetParam();
                    CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType,
                       m_font, m_color, m_drawsnapinfo);
                }
            }
            if (m_pnts == null)
            {
                m_pnts = new List<Point>();
            }
            // m_end, just set, is both the new vertex and the fixed start of the next rubber-band
            // edge.
            m_pnts.Add(m_end);

            if (m_node != null)
            {
                // Z is always 0, and the node gets map coordinates, not window pixels, so its dots
                // stay valid across pans and zooms.
                newdot = new Dot3D();
                newdot.X = dot.X;
                newdot.Y = dot.Y;
                newdot.Z = 0.0f;
                m_node.AppendDot(newdot);
            }
            return 1;
        }

        /// <summary>
        /// Returns the snap tool's result when there is a snap tool, otherwise 1 once the tool has
        /// started.
        /// </summary>
        public override int OnMouseMove(object sender, MouseEventArgs e)
        {
            int state = 1;
            
            List<Point> pnts = null;
            if (m_bStart == false)
                return 0;

            if (m_trans == null || m_control == null)
                return 0;

            state = 1;
            if (m_snaptool != null)
            {
                state = m_snaptool.OnMouseMove(sender, e);
            }
            // While a shape is open, m_end follows the cursor as the moving end of the preview;
            // otherwise only the large cross follows the cursor.
            if (m_bDraw == ToolState.Running &&
                m_pnts != null && m_pnts.Count > 0)
            {
                ResetParam();
                // With Ctrl held (m_bShift), the angle from m_end to the cursor picks one axis:
                // below π/4, above 7π/4 or between 3π/4 and 5π/4 only X follows the cursor,
                // elsewhere only Y does. For example an angle of 0.5 rad is below π/4 (about
                // 0.785), so Y keeps its value and m_end moves only along X.
                if (m_bShift == true)
                {
                    double dangle = CommCls.LineAngle(m_end.X,
                      m_end.Y, e.X, e.Y);
                    if (dangle < Math.PI * 1.0 / 4.0 ||
                        dangle > Math.PI * 7.0 / 4.0 ||
                      (dangle > Math.PI * 3.0 / 4.0 && dangle < Math.PI *
                      5.0 / 4.0))
                    {
                        m_end.X = e.X;
                    }
                    else
                    {
                        m_end.Y = e.Y;
                    }
                }
                else
                {
                    m_end.X = e.X;
                    m_end.Y = e.Y;
                }
                // While a snap is live, the preview is left to tool_Snapted, which draws it to the
                // snapped point.
                if (m_snapType <= 0)
                {
                    pnts = new List<Point>(m_pnts);
                    pnts.Add(m_end);
                    this.DrawXorPolygon(pnts, false);
                    if (m_snapType > 0)
                    {
                        CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType,
                           m_font, m_color, m_drawsnapinfo);
                    }
                    if (m_drawcross != null &&
                        m_control.BigCrossCursor == true)
                    {
                        m_drawcross.SetDrawFlag(false);
                        m_drawcross.Draw(m_end);
                    }
                }
            }
            else
            {
                if (m_drawcross != null &&
                    m_control.BigCrossCursor == true)
                {
                    Point pnt = new Point(e.X, e.Y);
                    m_drawcross.Draw(pnt);
                }
            }
            return state;
        }

        /// <summary>
        /// A right click finishes the polygon from the node's dots, the ring closed on its first dot.
        /// With fewer than three vertices there is no polygon: the node is emptied and Finish carries
        /// null.
        /// </summary>
        public override int OnMouseUp(object sender, MouseEventArgs e)
        {
            if (m_bStart == false || e.Button != MouseButtons.Right)
                return 0;
            if (m_control == null || m_pnts == null || m_node == null || m_bDraw != ToolState.Running)
                return 0;
            ResetParam();
            GeoPolygon polygon = null;
            if (m_pnts.Count < 3)
            {
                m_node.ClearDots();
                m_graphi.DrawImage(m_oldbmp, 0, 0);
            }
            else
            {
                List<Dots> pntslist = null;
                NodeType tp = NodeType.Polygon;
                m_node.GetDots(out pntslist, out tp);
                if (pntslist != null && pntslist.Count > 0)
                {
                    polygon = CommCls.MakePolygon(pntslist[0]);
                }
                // A finished shape that is kept on screen is drawn from the committed vertices
                // only, without a rubber-band point, and then becomes part of the background
                // captured below.
                if (m_erasewhenfinish)
                    m_graphi.DrawImage(m_oldbmp, 0, 0);
                else
                    DrawXorPolygon(m_pnts, false);
                // A node that the tool created itself has its dots cleared once the polygon has
                // been built; a node given to the constructor keeps them.
                if (m_innerNode)
                    m_node.ClearDots();
            }
            if (m_drawcross != null && m_control.BigCrossCursor)
                m_drawcross.SetDrawFlag(false);
            m_control.inner_ReDrawBigCross();
            // The state is reset before Finish is raised, so a handler that starts a new shape sees a
            // clean tool.
            m_bDraw = ToolState.Unstart;
            m_pnts.Clear();
            m_pnts = null;
            m_dotcnt = 0;
            m_control.ShowContextMenu = m_showcontexmenu;
            if (m_oldbmp != null)
                m_oldbmp.Dispose();
            // The new background is taken from the window as it now stands, so the previews of the
            // next shape are drawn over whatever this one left.
            m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
            raise_Finish(this, new ToolEventArgs(0, polygon));
            // The snap tool is reset only after Finish has been raised, and the snap marker is
            // drawn again over the new background.
            if (m_snaptool != null)
                m_snaptool.ResetState();
            if (m_snapType > 0)
                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
            return 1;
        }

        /// <summary>
        /// Returns 1 only when Ctrl is released, and leaves every other key unhandled.
        /// </summary>
        public override int OnKeyUp(object sender, KeyEventArgs e)
        {
            if (m_bStart == false)
                return 0;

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
            // Escape acts only while a shape is open: the committed window vertices are dropped
            // before AbandonSketch is called.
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
        /// Right-click menus are never handled by this tool; it always returns 0.
        /// </summary>
        public override int OnContextMenu(int X, int Y)
        {
            int state = 0;
            return state;
        }

        /// <summary>
        /// While m_bInit is false, Start creates the node, the snap tool, the resize subscription
        /// and the map snapshot m_membmp. Each call after a successful Init reloads the drawing
        /// settings and marks the tool as started, so Start also resumes a paused tool.
        /// </summary>
        public override void Start()
        {
            if (m_control != null)
            {
                if (m_bInit == false)
                {
                    //初始化
                    m_bInit = Init();
                    // With m_innerNode set, the tool makes its own polygon node in the control's
                    // sketch list; Cancel deletes it again.
                    if (m_innerNode == true)
                    {
                        m_node = m_control.SketchList.CreateNode(
                          RalteTec.GeoMap.NodeType.Polygon);
                    }
                    if (m_node != null)
                    {
                        m_node.ClearDots();
                        m_node.SetProperty ("IsFill", m_isfill);
                    }
                    if (m_bSnap == true)
                    {
                        m_snaptool = new SnapTool(m_control,
                          m_sketchlist);
                        m_snaptool.Snapted +=
                          new SnapEventHandler(tool_Snapted);
                    }
                    m_control.SizeChanged += new EventHandler(control_SizeChanged);
                    if (m_membmp != null)
                    {
                        m_membmp.Dispose();
                    }
                    m_membmp = CommCls.GetMemBitMap(m_disp,
                        m_control.ViewWidth, m_control.ViewHeight);
                }
                // Settings come from the control's GisEnvironment, or from a new default one when
                // the control has none.
                if (m_bInit == true)
                {
                    RalteTec.GeoMap.EditUtility.GisEnvironment env =
                        m_control.GisEnvironment;
                    if (env == null)
                        env = new RalteTec.GeoMap.EditUtility.GisEnvironment();
                    RalteTec.GeoMap.EditUtility.EditDefParam editdef =
                        new RalteTec.GeoMap.EditUtility.EditDefParam();
                    env.GetEditParam(ref editdef);
                    RalteTec.GeoMap.EditUtility.SnapDefParam snapparam =
                        new RalteTec.GeoMap.EditUtility.SnapDefParam();
                    env.GetSnapParam(ref snapparam);
                    // These literals stay in use whenever the system library, the colour library
                    // or a numbered colour cannot be found.
                    byte iordcolor, ogreen, oblue;
                    byte nord, ngreen, nblue;
                    iordcolor = 9; ogreen = 128; oblue = 219;
                    nord = 0; ngreen = 0; nblue = 0;
                    SystemLibrarys libs = SystemLibrarys.GetSystemLibrarys();
                    if (libs != null)
                    {
                        SystemLibrary library = libs.GetSystemLibrary(Guid.Empty);
                        if (library != null)
                        {
                            RalteTec.GeoMap.ColorLibrary clib = library.GetColorLibrary();
                            if (clib != null)
                            {
                                RalteTec.GeoMap.Color color = clib.GetColorByNo(editdef.XorColor);
                                if (color != null)
                                {
                                    color.GetRGB(out iordcolor, out ogreen, out oblue);
                                }
                                RalteTec.GeoMap.Color scolor = clib.GetColorByNo(snapparam.FontColor);
                                if (scolor != null)
                                {
                                    scolor.GetRGB(out nord, out ngreen, out nblue);
                                }
                            }
                        }
                    }
                    Color color1 = Color.FromArgb(255, iordcolor, ogreen, oblue);
                    m_pen.Color = color1;
                    // The snap font size is taken in pixels, not points.
                    m_font = new Font(snapparam.FontFamilyName,
                      (float)snapparam.FontSize, System.Drawing.GraphicsUnit.Pixel);
                    Color color2 = Color.FromArgb(255, nord, ngreen, nblue);
                    m_color = color2;
                    m_drawsnapinfo = snapparam.IsShowSnapInfo;

                    // A new shape needs a snapshot of the current screen as its background; a
                    // paused shape keeps the snapshot it already had.
                    if (m_bDraw == ToolState.Unstart)
                    {
                        if (m_oldbmp != null)
                        {
                            m_oldbmp.Dispose();
                        }
                        m_oldbmp = CommCls.FromGraphics(m_graphi,
                          m_control.ViewWidth, m_control.ViewHeight);
                    }
                    m_bStart = true;
                    // Resuming from Pause reopens the shape, saving the context-menu setting
                    // before hiding the menu, because Pause and OnMouseUp restore that saved
                    // value.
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
        /// Abandons the tool entirely: restores the screen from the snapshot, gives back the
        /// context menu, and deletes a node the tool created itself. It then does the same teardown
        /// as ReleaseTool, and drops m_pnts as well. Nothing happens if Start never initialised the
        /// tool.
        /// </summary>
        public override void Cancel()
        {
            if (m_bInit == false)
            {
                return;
            }

            if (m_graphi != null && m_oldbmp != null)
            {
                m_graphi.DrawImage(m_oldbmp, 0, 0);
            }
            if (m_control != null)
            {
                m_control.ShowContextMenu = m_showcontexmenu;
            }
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
            m_pnts = null;
            if (m_snaptool != null)
            {
                m_snaptool.Snapted -=
                  new SnapEventHandler(tool_Snapted);
                IDisposable wrappedObject = m_snaptool;
                if (wrappedObject != null)
                {
                    wrappedObject.Dispose();
                }
                m_snaptool = null;
            }
            if (m_control != null)
            {
                m_control.SizeChanged -= control_SizeChanged;
            }
        }

        /// <summary>
        /// Freezes an open shape: the rubber-band edge is removed by redrawing only the committed
        /// vertices, or only the background when there are fewer than three of them, and the state
        /// becomes Pause so that Start can resume it. m_bStart stays set, so mouse input is still
        /// processed.
        /// </summary>
        public override void Pause()
        {
            if (m_bStart == false)
                return;

            if (m_control != null)
            {
                m_control.ShowContextMenu = m_showcontexmenu;
            }
            if (m_bDraw == ToolState.Running)
            {
                if (m_pnts != null)
                {
                    ResetParam();
                    if (m_pnts.Count < 3)
                    {
                        m_graphi.DrawImage(m_oldbmp, 0, 0);
                    }
                    else
                    {
                        DrawXorPolygon(m_pnts, false);
                    }
                    if (m_drawcross != null &&
                        m_control.BigCrossCursor == true)
                    {
                        m_drawcross.SetDrawFlag(false);
                    }
                }
                m_bDraw = ToolState.Pause;
            }
        }

        /// <summary>
        /// Rebuilds the tool's picture after the map has been redrawn. It takes a new map snapshot,
        /// draws every other sketch over it, and saves the result as the new background. It then
        /// converts the node's map dots back to window pixels, so the open shape lines up with the
        /// new view.
        /// </summary>
        public override void PostRefresh()
        {
            if (m_bStart == false)
                return;

            if (m_control == null || m_disp == null || m_trans == null)
                return;

            Point pnt;

            ResetParam();
            if (m_membmp != null)
            {
                m_membmp.Dispose();
            }
            m_membmp = CommCls.GetMemBitMap(m_disp,
                m_control.ViewWidth, m_control.ViewHeight);

            List<Point> olddrawpnts = new List<Point>();
            Color backcolor = Color.FromArgb(255, 255, 255, 255);
            m_memgraphi.Clear(backcolor);
            m_memgraphi.DrawImage(m_membmp, 0, 0);
            // This tool's own node is excluded because its shape is redrawn below from newly
            // converted points.
            SketchNode[] excludesketchs = null;

            if (m_node != null)
            {
                excludesketchs = new SketchNode[1];
                excludesketchs[0] = m_node;
            }
            bool drawshplist = CommCls.DrawSketchList(m_memgraphi,
                m_control.SketchList, m_trans, m_pen, m_brush,
                excludesketchs, ref olddrawpnts);

            if (drawshplist == true)
            {
                m_graphi.DrawImage(m_membitmap, 0, 0);
            }
            // The background is captured from the window after the sketches have been copied
            // there, so later previews repaint over the refreshed map and sketches.
            if (m_oldbmp != null)
            {
                m_oldbmp.Dispose();
            }
            m_oldbmp = CommCls.FromGraphics(m_graphi,
              m_control.ViewWidth, m_control.ViewHeight);

            if (m_node != null && m_node.Handle != IntPtr.Zero && m_pnts != null)
            {
                List<Dots> alldots = null;
                NodeType type = NodeType.None;

                bool bret = m_node.GetDots(out alldots, out type);
                if (bret == true && alldots != null && alldots.Count > 0)
                {
                    int count = 0;
                    Dots dots = alldots[0];
                    int cnt = dots.Count;
                    int x = 0, y = 0;
                    double xl, yl;
                    xl = 0;
                    yl = 0;
                    // m_pnts is replaced point for point by the node's first dot list, which keeps
                    // the window vertices in step with the map dots.
                    m_pnts.Clear();
                    for (count = 0; count < cnt; count++)
                    {
                        m_trans.MpToLp(dots.GetItem(count).X,
                            dots.GetItem(count).Y, ref xl, ref yl);
                        m_trans.LpToWp(xl, yl, ref x, ref y);
                        pnt = new Point(x, y);
                        m_pnts.Add(pnt);
                    }
                    // A running shape also gets its rubber-band end, while a paused shape shows
                    // only its vertices.
                    if (m_bDraw == ToolState.Running)
                    {
                        List<Point> tmppnts = new List<Point>(m_pnts);
                        tmppnts.Add(m_end);
                        this.DrawXorPolygon(tmppnts, false);
                    }
                    else
                    {
                        List<Point> tmppnts = new List<Point>(m_pnts);
                        this.DrawXorPolygon(tmppnts, false);
                    }
                }
            }
            if (m_drawcross != null &&
                m_control.BigCrossCursor == true)
            {
                m_drawcross.SetDrawFlag(false);
            }
            // A pending snap marker is redrawn and the snap tool refreshes itself. m_snapType is
            // then cleared, so the next Snapted event counts as a change and repaints.
            if (m_snapType > 0 && m_snaptool != null)
            {
                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType,
                  m_font, m_color, m_drawsnapinfo);
                m_snaptool.PostRefresh();
                m_snapType = 0;
            }
        }

        /// <summary>
        /// Both branches do the same release work, because DisposeTool only calls ReleaseTool; the
        /// finally blocks make sure the base is disposed with the same flag even when the release
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                try
                {
                    DisposeTool();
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
                    ReleaseTool();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Window-pixel vertices of the open shape, one per click, in the same order as the node's
        /// dots. It is null before the first click and after a finish or cancel.
        /// </summary>
        private List<Point> m_pnts;
        private double m_totallen;
        /// <summary>
        /// Window position of the moving end: the last click, then the cursor, or its
        /// Ctrl-constrained position, while the mouse moves.
        /// </summary>
        private Point m_end;
        /// <summary>
        /// Set to zero in the constructor, when a shape is finished and on Escape.
        /// </summary>
        private int m_dotcnt;
        /// <summary>
        /// Selects filled preview drawing and is stored on the node as its IsFill property.
        /// </summary>
        private bool m_isfill;
        /// <summary>
        /// Set while Ctrl is held down; it constrains the rubber-band edge in OnMouseMove.
        /// </summary>
        private bool m_bShift;
    }
}
