/*
 * Lets a user drag out an axis-aligned rectangle on a MapControl and passes the result, as a
 * GeoRect in map coordinates, to its SketchNode and to the Finish event. Start sets up pens,
 * fonts, the snap tool and the background snapshot m_oldbmp. A first left click fixes one corner;
 * mouse moves, or the SnapTool's Snapted events, move the opposite corner; a right click or a
 * second left click finishes. Each corner is kept twice: as window pixels (m_begin, m_end) for
 * drawing, and as map coordinates (m_beginDot, m_endDot) for the result, converted through
 * Transformation via logical coordinates. Each frame paints m_oldbmp plus the rectangle into an
 * off-screen bitmap and then copies that bitmap to the window in one step.
 */
namespace RalteTec.GISControl.IATool
{
    using RalteTec.GeoMap;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Color = System.Drawing.Color;
    using Font = System.Drawing.Font;

    /// <summary>
    /// m_bDraw goes from Unstart to Running on the first left click, from Running to Pause through
    /// Pause and back through Start, and back to Unstart when OnMouseUp finishes. m_bStart, set by
    /// Start, gates the mouse and key-down handlers, Pause and PostRefresh.
    /// </summary>
    public class IARect : IABasTool
    {
        // Events
        public event RealTimeInfoHandler RealTimeInfo;

        // Methods
        public IARect(MapControl control, SketchNode node, bool isfill, bool erasewhenfinish, Transformation trans, GisSketchList sketchlist, bool canSnap) : base(control, node, erasewhenfinish, trans, sketchlist, canSnap)
        {
            // flag becomes true only after every assignment succeeds, so if one throws, the
            // finally block disposes the partly built tool before the exception leaves the
            // constructor.
            bool flag = false;
            try
            {
                this.m_totallen = 0.0;
                // Chooses between fill plus outline and outline only in DrawXorRect; Start also
                // stores it on the node as the IsFill property.
                this.m_isfill = isfill;
                // m_pnts stays null until the first left click, and the handlers test it for null
                // to tell whether a rectangle is in progress.
                this.m_pnts = null;
                this.m_beginDot = new RalteTec.GeoObjects.Geometry.Dot();
                this.m_endDot = new RalteTec.GeoObjects.Geometry.Dot();
                this.m_allowMove = true;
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

        protected void raise_RealTimeInfo(object sender, IARectEventArgs e)
        {
            // Copying the delegate to a local means a handler removed on another thread between
            // the null check and the call cannot turn the call into a null invocation.
            RealTimeInfoHandler handler = this.RealTimeInfo;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        private void Dispose_D()
        {
            this.Free();
            // The Snapted handler is removed before the snap tool is disposed, so no snap event
            // can call back into this tool afterward; Cancel repeats these same steps.
            if (this.m_snaptool != null)
            {
                this.m_snaptool.Snapted -= new SnapEventHandler(this.tool_Snapted);
                if (this.m_snaptool != null)
                {
                    this.m_snaptool.Dispose();
                }
                this.m_snaptool = null;
            }
            if (this.m_control != null)
            {
                // Unhooking SizeChanged stops the control from calling control_SizeChanged on a
                // disposed tool and from keeping a reference to it.
                this.m_control.SizeChanged -= new EventHandler(this.control_SizeChanged);
            }
        }

        private void Dispose_N()
        {
            this.Dispose_D();
        }

        private void DrawXorRect(Point[] pnts, bool drawradinfo)
        {
            Pen pen = null;
            SolidBrush brush = null;
            Font font = null;
            // A null array or one with fewer than four points leaves the screen unchanged.
            if ((pnts != null) && (pnts.Length >= 4))
            {
                // Clearing to opaque white and then painting m_oldbmp erases the previous frame's
                // rectangle, so the outline does not smear as the corner moves.
                Color color = Color.FromArgb(0xff, 0xff, 0xff, 0xff);
                this.m_memgraphi.Clear(color);
                this.m_memgraphi.DrawImage(this.m_oldbmp, 0, 0);
                if (this.m_isfill)
                {
                    // The fill goes first and the outline after it, so the border stays visible on
                    // top of the fill.
                    this.m_memgraphi.FillPolygon(this.m_brush, pnts);
                    this.m_memgraphi.DrawPolygon(this.m_pen, pnts);
                }
                else
                {
                    this.m_memgraphi.DrawPolygon(this.m_pen, pnts);
                }
                // Optional size labels. Width and height are measured in pixels between corners
                // and converted to logical lengths through m_trans.
                if (drawradinfo)
                {
                    pen = new Pen(Color.FromArgb(0xff, 120, 120, 120), 1f);
                    font = new Font("宋体", 9f);
                    brush = new SolidBrush(Color.FromArgb(0xff, 120, 120, 120));
                    pen.DashStyle = DashStyle.Dash;
                    // pnts[1] to pnts[2] is the side along end.Y, which is the width. For corners
                    // (10,20) and (50,80) it is 40 pixels. That value, converted and printed with
                    // two decimals, goes just right of pnts[2] after a short horizontal tick.
                    int num = (int)CommCls.LineLength(pnts[1].X, pnts[1].Y, pnts[2].X, pnts[2].Y);
                    double logicalLength = CommCls.GetLogicalLength(this.m_trans, num);
                    double d = logicalLength;
                    this.m_memgraphi.DrawLine(pen, pnts[2].X + 2, pnts[2].Y, pnts[2].X + 10, pnts[2].Y);
                    this.m_memgraphi.DrawString(d.ToString("f2"), font, brush, (float)(pnts[2].X + 11), (float)(pnts[2].Y - 4));
                    // pnts[0] to pnts[1] is the side along begin.X, which is the height: 60 pixels
                    // in the same example, printed below pnts[2] after a short vertical tick.
                    num = (int)CommCls.LineLength(pnts[0].X, pnts[0].Y, pnts[1].X, pnts[1].Y);
                    logicalLength = CommCls.GetLogicalLength(this.m_trans, num);
                    d = logicalLength;
                    this.m_memgraphi.DrawLine(pen, pnts[2].X + 2, pnts[2].Y, pnts[2].X + 2, pnts[2].Y + 8);
                    this.m_memgraphi.DrawString(d.ToString("f2"), font, brush, (float)pnts[2].X, (float)(pnts[2].Y + 8));
                    // These pens, fonts and brushes are created on each call and released here;
                    // m_pen and m_brush are fields and stay alive.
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
                // The finished frame reaches the window in one DrawImage, so the window never
                // shows a half-drawn frame.
                this.m_graphi.DrawImage(this.m_membitmap, 0, 0);
            }
        }

        private void tool_Snapted(object sender, SnapEventArgs e)
        {
            Font font = null;
            if ((this.m_graphi != null) && (this.m_memgraphi != null))
            {
                // The previous snap type and pixel position are kept so the rectangle is redrawn
                // only when the snap actually changes.
                int snapType = this.m_snapType;
                Point snapdot = this.m_snapdot;
                this.m_snapType = e.SnapType;
                RalteTec.GeoObjects.Geometry.Dot snapDot = e.SnapDot;
                // A snap type of zero or less means no snap. Nothing is done here then, and
                // OnMouseMove follows the raw mouse instead.
                if ((this.m_snapType > 0) && (this.m_trans != null))
                {
                    int num;
                    int num2;
                    int num5 = 0;
                    int num6 = 0;
                    double num7 = 0.0;
                    double num8 = 0.0;
                    // Map to logical to window pixels gives the screen position of the snapped
                    // point.
                    this.m_trans.MpToLp(snapDot.X, snapDot.Y, ref num7, ref num8);
                    this.m_trans.LpToWp(num7, num8, ref num5, ref num6);
                    this.m_snapdot.X = num5;
                    this.m_snapdot.Y = num6;
                    if ((this.m_bDraw == ToolState.Running) && (this.m_pnts != null))
                    {
                        if ((snapdot != this.m_snapdot) || (snapType != this.m_snapType))
                        {
                            // The end-to-begin offsets are taken before end moves, so that Ctrl
                            // can shift the whole rectangle to the snapped point without changing
                            // its size.
                            double num9 = this.m_beginDot.X - this.m_endDot.X;
                            double num10 = this.m_beginDot.Y - this.m_endDot.Y;
                            num = this.m_begin.X - this.m_end.X;
                            num2 = this.m_begin.Y - this.m_end.Y;
                            // Font, color and the show-info flag are copied before ResetParam
                            // runs, and these copies are what the snap marker below is drawn with.
                            font = this.m_font;
                            Color color = this.m_color;
                            bool flag = this.m_drawsnapinfo;
                            this.ResetParam();
                            this.m_end = this.m_snapdot;
                            // endDot takes the snap's exact map coordinates rather than a
                            // conversion back from pixels, so the finished rectangle lands on the
                            // snapped position.
                            this.m_endDot.X = snapDot.X;
                            this.m_endDot.Y = snapDot.Y;
                            // Equality with Keys.Control means Ctrl alone moves the rectangle;
                            // Ctrl with Shift or Alt resizes as usual.
                            if (Control.ModifierKeys == Keys.Control)
                            {
                                this.m_begin.X = this.m_end.X + num;
                                this.m_begin.Y = this.m_end.Y + num2;
                                this.m_beginDot.X = this.m_endDot.X + num9;
                                this.m_beginDot.Y = this.m_endDot.Y + num10;
                            }
                            // The ring is begin, (begin.X, end.Y), end, (end.X, begin.Y), then
                            // begin again to close the polygon.
                            this.m_pnts[0] = this.m_begin;
                            Point point = new Point(this.m_begin.X, this.m_end.Y);
                            this.m_pnts[1] = point;
                            this.m_pnts[2] = this.m_end;
                            Point point2 = new Point(this.m_end.X, this.m_begin.Y);
                            this.m_pnts[3] = point2;
                            this.m_pnts[4] = this.m_begin;
                            this.DrawXorRect(this.m_pnts, false);
                            if ((this.m_drawcross != null) && this.m_control.BigCrossCursor)
                            {
                                this.m_drawcross.SetDrawFlag(false);
                                this.m_drawcross.Draw(this.m_end);
                            }
                            // The marker for the current snap is drawn at the current snap
                            // position.
                            if (this.m_snapType > 0)
                            {
                                CommCls.DrawSnapedInfo(this.m_control, this.m_snapdot, this.m_snapType, font, color, flag);
                            }
                        }
                    }
                    else if ((this.m_drawcross != null) && this.m_control.BigCrossCursor)
                    {
                        this.m_drawcross.Draw(this.m_snapdot);
                    }
                }
            }
        }

        private void control_SizeChanged(object sender, EventArgs e)
        {
            if (this.m_control != null)
            {
                // A zero-sized view, as when minimised, is skipped because Bitmap rejects a zero
                // width or height.
                if ((this.m_control.ViewWidth <= 0) || (this.m_control.ViewHeight <= 0))
                {
                    return;
                }
                if (this.m_membitmap != null)
                {
                    if (this.m_membitmap != null)
                    {
                        this.m_membitmap.Dispose();
                    }
                    this.m_membitmap = null;
                }
                if (this.m_memgraphi != null)
                {
                    if (this.m_memgraphi != null)
                    {
                        this.m_memgraphi.Dispose();
                    }
                    this.m_memgraphi = null;
                }
                // The off-screen buffer is rebuilt at the new view size so that the copy in
                // DrawXorRect covers the whole window.
                this.m_membitmap = new Bitmap(this.m_control.ViewWidth, this.m_control.ViewHeight);
                this.m_memgraphi = Graphics.FromImage(this.m_membitmap);
                this.m_memgraphi.SmoothingMode = SmoothingMode.AntiAlias;
                if (this.m_graphi != null)
                {
                    if (this.m_graphi != null)
                    {
                        this.m_graphi.Dispose();
                    }
                    this.m_graphi = null;
                }
                // The on-screen Graphics is recreated from the display's window handle along with
                // the buffer.
                IntPtr hWnd = (IntPtr)this.m_disp.HWnd;
                this.m_graphi = Graphics.FromHwnd(hWnd);
                this.m_graphi.SmoothingMode = SmoothingMode.AntiAlias;
            }
        }

        public override int OnKeyUp(object sender, KeyEventArgs e)
        {
            // Key-up is ignored; 0 is what the handlers here return when they take no action.
            int num = 0;
            return num;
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
                // Clearing m_pnts first makes OnMouseMove and tool_Snapted stop drawing the
                // rectangle, since both require it to be non-null.
                m_pnts = null;
                AbandonSketch();
                return 1;
            }
            return 0;
        }

        public override int OnMouseDown(object sender, MouseEventArgs e)
        {
            RalteTec.GeoObjects.Geometry.Dot dot = null;
            RalteTec.GeoObjects.Geometry.Dot3D dimension = null;
            int num;
            if (!this.m_bStart)
            {
                num = 0;
            }
            else if (e.Button == MouseButtons.Left)
            {
                // Without a control, a display and a transformation no point can be converted, so
                // the click is not taken.
                if (((this.m_control == null) || (this.m_disp == null)) || (this.m_trans == null))
                {
                    return 0;
                }
                // The context menu is turned off so that a right click finishes the rectangle
                // instead of opening the menu; OnMouseUp, Pause and Cancel restore
                // m_showcontexmenu.
                this.m_control.ShowContextMenu = false;
                double num4 = 0.0;
                double wpX = 0.0;
                double wpY = 0.0;
                int num2 = e.X;
                int num3 = e.Y;
                dot = null;
                // A snapped dot from the snap tool is preferred; otherwise the click is converted
                // from window pixels to map coordinates.
                if (this.m_snaptool != null)
                {
                    dot = this.m_snaptool.OnMouseDown(sender, e);
                }
                if (dot == null)
                {
                    CommCls.WpToMp(this.m_trans, e.X, e.Y, ref wpX, ref wpY);
                    dot = new RalteTec.GeoObjects.Geometry.Dot(wpX, wpY);
                }
                if (this.m_pnts == null)
                {
                    // Five slots hold four corners plus the first corner repeated to close the
                    // polygon.
                    this.m_pnts = new Point[5];
                }
                if (this.m_bDraw != ToolState.Running)
                {
                    this.m_bDraw = ToolState.Running;
                    num4 = 0.0;
                    double lpY = 0.0;
                    // The starting pixel comes from the map dot rather than e.X and e.Y, so a
                    // snapped click starts exactly on the snapped point.
                    this.m_trans.MpToLp(dot.X, dot.Y, ref num4, ref lpY);
                    this.m_trans.LpToWp(num4, lpY, ref num2, ref num3);
                    this.m_begin.X = num2;
                    this.m_begin.Y = num3;
                    this.m_end = this.m_begin;
                    this.m_beginDot.X = dot.X;
                    this.m_beginDot.Y = dot.Y;
                    this.m_endDot.X = dot.X;
                    this.m_endDot.Y = dot.Y;
                    // All five points collapse onto begin, giving a zero-size rectangle until the
                    // mouse moves.
                    this.m_pnts[0] = this.m_begin;
                    this.m_pnts[1] = this.m_pnts[0];
                    this.m_pnts[2] = this.m_pnts[1];
                    this.m_pnts[3] = this.m_pnts[2];
                    this.m_pnts[4] = this.m_pnts[3];
                    // Repainting m_oldbmp removes anything left on screen from an earlier frame.
                    this.m_graphi.DrawImage(this.m_oldbmp, 0, 0);
                    if (this.m_snapType > 0)
                    {
                        this.ResetParam();
                        CommCls.DrawSnapedInfo(this.m_control, this.m_snapdot, this.m_snapType, this.m_font, this.m_color, this.m_drawsnapinfo);
                    }
                    // The first corner is recorded on the node at once; OnMouseUp later appends
                    // the minimum and maximum corners.
                    if (this.m_node != null)
                    {
                        dimension = new RalteTec.GeoObjects.Geometry.Dot3D();
                        dimension.X = dot.X;
                        dimension.Y = dot.Y;
                        dimension.Z = 0.0;
                        this.m_node.AppendDot(dimension);
                    }
                }
                else
                {
                    // A second left click finishes the same way a right click does, by passing a
                    // right-button event at the same position to OnMouseUp.
                    this.OnMouseUp(this, new MouseEventArgs(MouseButtons.Right, e.Clicks, e.X, e.Y, e.Delta));
                }
                num = 1;
            }
            else
            {
                num = 0;
            }
            return num;
        }

        public override int OnMouseMove(object sender, MouseEventArgs e)
        {
            int num;
            if (!this.m_bStart)
            {
                num = 0;
            }
            else if ((this.m_disp == null) || (this.m_control == null))
            {
                num = 0;
            }
            else
            {
                int num3;
                // The offsets are taken before end changes. With begin (10,20) and end (50,80)
                // they are (-40,-60). If Ctrl is held and the mouse reaches (70,100), begin
                // becomes (30,40), so the 40 by 60 size is kept.
                double num4 = this.m_beginDot.X - this.m_endDot.X;
                double num5 = this.m_beginDot.Y - this.m_endDot.Y;
                int num6 = this.m_begin.X - this.m_end.X;
                int num7 = this.m_begin.Y - this.m_end.Y;
                int num8 = 1;
                // When a snap tool exists, its result becomes this method's return value;
                // otherwise 1 is returned.
                if (this.m_snaptool != null)
                {
                    num8 = this.m_snaptool.OnMouseMove(sender, e);
                }
                if ((this.m_bDraw == ToolState.Running) && (this.m_pnts != null))
                {
                    this.ResetParam();
                    // While a snap is active, the moving corner is left to tool_Snapted, which
                    // places it on the snapped point.
                    if (this.m_snapType <= 0)
                    {
                        this.m_end.X = e.X;
                        this.m_end.Y = e.Y;
                        double wpX = 0.0;
                        double wpY = 0.0;
                        CommCls.WpToMp(this.m_trans, e.X, e.Y, ref wpX, ref wpY);
                        this.m_endDot.X = wpX;
                        this.m_endDot.Y = wpY;
                    }
                    // Clearing m_allowMove turns off the Ctrl move here, so the corner resizes
                    // even with Ctrl held.
                    if ((Control.ModifierKeys == Keys.Control) && this.m_allowMove)
                    {
                        this.m_begin.X = this.m_end.X + num6;
                        this.m_begin.Y = this.m_end.Y + num7;
                        this.m_beginDot.X = this.m_endDot.X + num4;
                        this.m_beginDot.Y = this.m_endDot.Y + num5;
                    }
                    this.m_pnts[0] = this.m_begin;
                    Point point = new Point(this.m_begin.X, this.m_end.Y);
                    this.m_pnts[1] = point;
                    this.m_pnts[2] = this.m_end;
                    Point point2 = new Point(this.m_end.X, this.m_begin.Y);
                    this.m_pnts[3] = point2;
                    this.m_pnts[4] = this.m_begin;
                    // When snapped, drawing is skipped here because tool_Snapted has already drawn
                    // the frame for the snapped corner.
                    if (this.m_snapType <= 0)
                    {
                        this.DrawXorRect(this.m_pnts, false);
                        if ((this.m_drawcross != null) && this.m_control.BigCrossCursor)
                        {
                            this.m_drawcross.SetDrawFlag(false);
                            this.m_drawcross.Draw(this.m_end);
                        }
                    }
                }
                else if ((this.m_drawcross != null) && this.m_control.BigCrossCursor)
                {
                    // With no rectangle in progress, the big cross cursor simply follows the
                    // mouse.
                    Point to = new Point(e.X, e.Y);
                    this.m_drawcross.Draw(to);
                }
                num3 = num8;
                num = num3;
            }
            return num;
        }
        public override int OnMouseUp(object sender, MouseEventArgs e)
        {
            RalteTec.GeoObjects.Geometry.Dot3D dimension = null;

            if (!this.m_bStart)
            {
                return 0;
            }

            // Only a right button finishes, and only while Running with a control, display,
            // transformation, node and points all present; anything else returns 0.
            if (((e.Button == MouseButtons.Right) && (this.m_control != null)
                 && ((this.m_disp != null) && (this.m_trans != null))) && ((this.m_bDraw == ToolState.Running)
                                                                           && ((this.m_node != null) && (this.m_pnts != null))))
            {
                this.ResetParam();
                dimension = new RalteTec.GeoObjects.Geometry.Dot3D();

                // The corners are normalised to the minimum and the maximum. Begin (5,9) and end
                // (2,12) give (2,9) and (5,12), so the GeoRect is the same whichever direction the
                // user dragged.
                double num = this.m_beginDot.X;
                double num2 = this.m_beginDot.Y;
                double num3 = this.m_endDot.X;
                double num4 = this.m_endDot.Y;
                dimension.X = Math.Min(num, num3);
                dimension.Y = Math.Min(num2, num4);
                dimension.Z = 0.0;
                this.m_node.AppendDot(dimension);
                RalteTec.GeoObjects.Geometry.Dot dot = new RalteTec.GeoObjects.Geometry.Dot(dimension.X, dimension.Y);
                dimension.X = Math.Max(num, num3);
                dimension.Y = Math.Max(num2, num4);
                dimension.Z = 0.0;
                this.m_node.AppendDot(dimension);
                RalteTec.GeoObjects.Geometry.Dot dot2 = new RalteTec.GeoObjects.Geometry.Dot(dimension.X, dimension.Y);
                RalteTec.GeoObjects.Geometry.GeoRect anlyarc = new RalteTec.GeoObjects.Geometry.GeoRect();
                anlyarc.Set(dot, dot2, 0.0);
                // m_erasewhenfinish restores the clean background; otherwise the final rectangle
                // is drawn and left on screen.
                if (this.m_erasewhenfinish)
                {
                    this.m_graphi.DrawImage(this.m_oldbmp, 0, 0);
                }
                else
                {
                    this.DrawXorRect(this.m_pnts, false);
                }
                // A node that Start created through CreateNode only has its dots cleared; a node
                // supplied from outside receives the GeoRect.
                if (this.m_innerNode)
                {
                    this.m_node.ClearDots();
                }
                else
                {
                    this.m_node.SetAnlyarc(anlyarc);
                }
                if ((this.m_drawcross != null) && this.m_control.BigCrossCursor)
                {
                    this.m_drawcross.SetDrawFlag(false);
                }
                this.m_control.inner_ReDrawBigCross();
                // The drag state is reset so that the next left click starts a new rectangle.
                this.m_bDraw = ToolState.Unstart;
                Array.Clear(this.m_pnts, 0, this.m_pnts.Length);
                this.m_pnts = null;
                this.m_control.ShowContextMenu = this.m_showcontexmenu;
                if (this.m_oldbmp != null)
                {
                    if (this.m_oldbmp != null)
                    {
                        this.m_oldbmp.Dispose();
                    }
                }
                // The snapshot is retaken after the final drawing, so the next rectangle's
                // background shows or omits this one as m_erasewhenfinish decided.
                this.m_oldbmp = CommCls.FromGraphics(this.m_graphi, this.m_control.ViewWidth, this.m_control.ViewHeight);
                ToolEventArgs e2 = new ToolEventArgs(0, anlyarc);
                // Finish carries the GeoRect with code 0.
                this.raise_Finish(this, e2);
                if (this.m_snaptool != null)
                {
                    this.m_snaptool.ResetState();
                }
                // The snap marker is drawn again because the repaints above covered it.
                if (this.m_snapType > 0)
                {
                    CommCls.DrawSnapedInfo(this.m_control, this.m_snapdot, this.m_snapType, this.m_font, this.m_color, this.m_drawsnapinfo);
                }
                return 1;
            }
            return 0;
        }

        protected override void Dispose(bool d)
        {
            // Both branches run Dispose_D. With d true, the return inside try still runs the
            // finally block, so base.Dispose(true) always follows; with d false, the base is told
            // false.
            if (d)
            {
                try
                {
                    this.Dispose_N();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                this.Dispose_D();
            }
            finally
            {
                base.Dispose(false);
            }
        }

        public override int OnContextMenu(int X, int Y)
        {
            // This tool has no context-menu action and returns 0.
            int num = 0;
            return num;
        }

        public override void PostRefresh()
        {
            int num;
            int num2;
            if (this.m_bStart)
            {
                RalteTec.GeoObjects.Geometry.Dots item = null;
                if ((this.m_control != null) && ((this.m_disp != null) && (this.m_trans != null)))
                {
                    // The off-screen buffer is refilled with the display's freshly drawn map, and
                    // the sketch list is drawn over it.
                    this.ResetParam();
                    if (this.m_membmp != null)
                    {
                        if (this.m_membmp != null)
                        {
                            this.m_membmp.Dispose();
                        }
                    }
                    this.m_membmp = CommCls.GetMemBitMap(this.m_disp, this.m_control.ViewWidth, this.m_control.ViewHeight);
                    Color color = Color.FromArgb(0xff, 0xff, 0xff, 0xff);
                    this.m_memgraphi.Clear(color);
                    this.m_memgraphi.DrawImage(this.m_membmp, 0, 0);
                    SketchNode[] nodes = null;
                    List<Point> lineinfo = null;
                    if (this.m_node != null)
                    {
                        nodes = new SketchNode[1];
                        nodes[0] = this.m_node;
                    }
                    // The screen is updated only when DrawSketchList reports true; lineinfo is not
                    // used afterward.
                    bool flag = CommCls.DrawSketchList(this.m_memgraphi, this.m_control.SketchList, this.m_trans, this.m_pen, null, nodes, ref lineinfo);
                    if (flag)
                    {
                        this.m_graphi.DrawImage(this.m_membitmap, 0, 0);
                    }
                    if (this.m_oldbmp != null)
                    {
                        if (this.m_oldbmp != null)
                        {
                            this.m_oldbmp.Dispose();
                        }
                    }
                    // m_oldbmp is retaken from the screen so later frames erase back to the
                    // refreshed map.
                    this.m_oldbmp = CommCls.FromGraphics(this.m_graphi, this.m_control.ViewWidth, this.m_control.ViewHeight);
                    // The rectangle is rebuilt from the node's stored map dots through the current
                    // transformation, so after a pan or zoom it follows the map.
                    if (((this.m_node != null) && (this.m_node.Handle != IntPtr.Zero)) && (this.m_pnts != null))
                    {
                        List<RalteTec.GeoObjects.Geometry.Dots> list2 = null;
                        global::NodeType type;
                        bool dots = this.m_node.GetDots(out list2, out type);
                        if ((dots && (list2 != null)) && (list2.Count > 0))
                        {
                            item = list2[0];
                            num = item.Count;
                            // With no dots the method returns here, and the snap marker step at
                            // the end is skipped.
                            if (num < 1)
                            {
                                return;
                            }
                            num2 = 0;
                            int wpY = 0;
                            if (this.m_pnts == null)
                            {
                                this.m_pnts = new Point[5];
                            }
                            // A single dot means only the first click has happened, so all five
                            // points collapse onto it.
                            if (num == 1)
                            {
                                double num5 = 0.0;
                                double lpY = 0.0;
                                this.m_trans.MpToLp(item.GetItem(0).X, item.GetItem(0).Y, ref num5, ref lpY);
                                this.m_trans.LpToWp(num5, lpY, ref num2, ref wpY);
                                Point point = new Point(num2, wpY);
                                this.m_pnts[0] = point;
                                this.m_pnts[1] = this.m_pnts[0];
                                this.m_pnts[2] = this.m_pnts[1];
                                this.m_pnts[3] = this.m_pnts[2];
                                this.m_pnts[4] = this.m_pnts[3];
                            }
                            else
                            {
                                // With two or more dots, dots 0 and 1 are used as opposite
                                // corners, and the other two corners are formed by crossing their
                                // X and Y values.
                                double num7 = 0.0;
                                double num8 = 0.0;
                                this.m_trans.MpToLp(item.GetItem(0).X, item.GetItem(0).Y, ref num7, ref num8);
                                this.m_trans.LpToWp(num7, num8, ref num2, ref wpY);
                                Point point2 = new Point(num2, wpY);
                                this.m_pnts[0] = point2;
                                this.m_trans.MpToLp(item.GetItem(1).X, item.GetItem(1).Y, ref num7, ref num8);
                                this.m_trans.LpToWp(num7, num8, ref num2, ref wpY);
                                Point point4 = new Point(this.m_pnts[0].X, wpY);
                                this.m_pnts[1] = point4;
                                Point point3 = new Point(num2, wpY);
                                this.m_pnts[2] = point3;
                                Point point5 = new Point(num2, this.m_pnts[0].Y);
                                this.m_pnts[3] = point5;
                                this.m_pnts[4] = this.m_pnts[0];
                            }
                            this.m_begin = this.m_pnts[0];
                            // A lone dot is drawn only while Running; two or more dots are always
                            // drawn.
                            if ((this.m_bDraw == ToolState.Running) || (num > 1))
                            {
                                this.DrawXorRect(this.m_pnts, false);
                            }
                        }
                    }
                    if ((this.m_drawcross != null) && this.m_control.BigCrossCursor)
                    {
                        this.m_drawcross.SetDrawFlag(false);
                    }
                    // After the marker is redrawn, m_snapType is set to 0, so OnMouseMove follows
                    // the raw mouse until the next Snapted event.
                    if ((this.m_snapType > 0) && (this.m_snaptool != null))
                    {
                        CommCls.DrawSnapedInfo(this.m_control, this.m_snapdot, this.m_snapType, this.m_font, this.m_color, this.m_drawsnapinfo);
                        this.m_snaptool.PostRefresh();
                        this.m_snapType = 0;
                    }
                }
            }
        }

        public override void Cancel()
        {
            // Cancel does nothing unless Start has initialised the tool.
            if (this.m_bInit)
            {
                if ((this.m_graphi != null) && (this.m_oldbmp != null))
                {
                    this.m_graphi.DrawImage(this.m_oldbmp, 0, 0);
                }
                if (this.m_control != null)
                {
                    this.m_control.ShowContextMenu = this.m_showcontexmenu;
                }
                // A node created by this tool is cleared and removed from the sketch list; a node
                // supplied from outside is left in place.
                if ((this.m_node != null) && this.m_innerNode)
                {
                    this.m_node.ClearDots();
                    if ((this.m_control != null) && (this.m_control.SketchList != null))
                    {
                        this.m_control.SketchList.DeleteNode(this.m_node);
                    }
                    this.m_node = null;
                }
                // These are the same cleanup steps as Dispose_D, so the tool no longer receives
                // snap or resize events.
                this.Free();
                if (this.m_snaptool != null)
                {
                    this.m_snaptool.Snapted -= new SnapEventHandler(this.tool_Snapted);
                    if (this.m_snaptool != null)
                    {
                        this.m_snaptool.Dispose();
                    }
                    this.m_snaptool = null;
                }
                if (this.m_control != null)
                {
                    this.m_control.SizeChanged -= new EventHandler(this.control_SizeChanged);
                }
            }
        }

        public override void Pause()
        {
            if (this.m_bStart)
            {
                if (this.m_control != null)
                {
                    this.m_control.ShowContextMenu = this.m_showcontexmenu;
                }
                if (this.m_bDraw == ToolState.Running)
                {
                    this.ResetParam();
                    if (this.m_pnts != null)
                    {
                        // The current rectangle is drawn over the background so it stays visible
                        // while paused.
                        this.DrawXorRect(this.m_pnts, false);
                    }
                    if ((this.m_drawcross != null) && this.m_control.BigCrossCursor)
                    {
                        this.m_drawcross.SetDrawFlag(false);
                    }
                    this.m_bDraw = ToolState.Pause;
                }
            }
        }

        public override void Start()
        {
            RalteTec.GeoMap.EditUtility.SnapDefParam param = null;
            RalteTec.GeoMap.EditUtility.GisEnvironment gisEnvironment = null;
            SystemLibrary library = null;
            SystemLibrarys systemLibrarys = null;
            ColorLibrary library3 = null;
            RalteTec.GeoMap.Color color = null;
            RalteTec.GeoMap.Color color2 = null;
            if (this.m_control != null)
            {
                // One-time set-up: the node, the snap tool, the SizeChanged hook and m_membmp are
                // created only on the first successful Start.
                if (!this.m_bInit)
                {
                    this.m_bInit = this.Init();
                    if (this.m_innerNode)
                    {
                        this.m_node = this.m_control.SketchList.CreateNode(NodeType.Rect);
                    }
                    if (this.m_node != null)
                    {
                        this.m_node.ClearDots();
                        this.m_node.SetProperty("IsFill", this.m_isfill);
                    }
                    // The snap tool is created only when snapping was enabled, and its Snapted
                    // event drives tool_Snapted.
                    if (this.m_bSnap)
                    {
                        this.m_snaptool = new SnapTool(this.m_control, this.m_sketchlist);
                        this.m_snaptool.Snapted += new SnapEventHandler(this.tool_Snapted);
                    }
                    this.m_control.SizeChanged += new EventHandler(this.control_SizeChanged);
                    if (this.m_membmp != null)
                    {
                        if (this.m_membmp != null)
                        {
                            this.m_membmp.Dispose();
                        }
                    }
                    this.m_membmp = CommCls.GetMemBitMap(this.m_disp, this.m_control.ViewWidth, this.m_control.ViewHeight);
                }
                // Runs on every Start, so pen and font settings are reread each time the tool is
                // started or resumed.
                if (this.m_bInit)
                {
                    gisEnvironment = this.m_control.GisEnvironment;
                    if (gisEnvironment == null)
                    {
                        gisEnvironment = new RalteTec.GeoMap.EditUtility.GisEnvironment();
                    }
                    RalteTec.GeoMap.EditUtility.EditDefParam param2 = new RalteTec.GeoMap.EditUtility.EditDefParam();
                    gisEnvironment.GetEditParam(ref param2);
                    param = new RalteTec.GeoMap.EditUtility.SnapDefParam();
                    gisEnvironment.GetSnapParam(ref param);
                    // These are fallback RGB components, used when a color lookup fails; the font
                    // color falls back to black.
                    byte b = 9;
                    byte num4 = 0x80;
                    byte num5 = 0xdb;
                    byte num6 = 0;
                    byte num7 = 0;
                    byte num8 = 0;
                    systemLibrarys = SystemLibrarys.GetSystemLibrarys();
                    if (systemLibrarys != null)
                    {
                        library = systemLibrarys.GetSystemLibrary(Guid.Empty);
                        if (library != null)
                        {
                            library3 = library.GetColorLibrary();
                            if (library3 != null)
                            {
                                // XorColor and FontColor are color numbers that are looked up in
                                // the system color library.
                                color = library3.GetColorByNo(param2.XorColor);
                                if (color != null)
                                {
                                    color.GetRGB(out b, out num4, out num5);
                                }
                                color2 = library3.GetColorByNo(param.FontColor);
                                if (color2 != null)
                                {
                                    color2.GetRGB(out num6, out num7, out num8);
                                }
                            }
                        }
                    }
                    Color color3 = Color.FromArgb(0xff, b, num4, num5);
                    this.m_pen.Color = color3;
                    // The font size is given in pixels, matching the pixel coordinates used for
                    // drawing.
                    this.m_font = new Font(param.FontFamilyName, (float)param.FontSize, GraphicsUnit.Pixel);
                    Color color4 = Color.FromArgb(0xff, num6, num7, num8);
                    this.m_color = color4;
                    this.m_drawsnapinfo = param.IsShowSnapInfo;
                    // The snapshot is taken only outside a drag. After Pause has drawn the
                    // rectangle, a resumed Start keeps the earlier background instead of baking
                    // the rectangle into it.
                    if (this.m_bDraw == ToolState.Unstart)
                    {
                        if (this.m_oldbmp != null)
                        {
                            if (this.m_oldbmp != null)
                            {
                                this.m_oldbmp.Dispose();
                            }
                        }
                        this.m_oldbmp = CommCls.FromGraphics(this.m_graphi, this.m_control.ViewWidth, this.m_control.ViewHeight);
                    }
                    this.m_bStart = true;
                    // Resuming from Pause returns to Running, saves the control's current
                    // context-menu setting and turns the menu off again for the rest of the drag.
                    if (this.m_bDraw == ToolState.Pause)
                    {
                        this.m_bDraw = ToolState.Running;
                        this.m_showcontexmenu = this.m_control.ShowContextMenu;
                        this.m_control.ShowContextMenu = false;
                    }
                }
            }
        }

        // Nested Types
        public delegate void RealTimeInfoHandler(object sender, IARectEventArgs e);
        // Fields
        public bool m_allowMove;

        /// <summary>
        /// Map coordinates of the moving corner; OnMouseUp builds the result from m_beginDot and
        /// m_endDot, not from pixels.
        /// </summary>
        private RalteTec.GeoObjects.Geometry.Dot m_endDot;
        private RalteTec.GeoObjects.Geometry.Dot m_beginDot;
        /// <summary>
        /// Window-pixel corners, used only for drawing and for the Ctrl-move offsets.
        /// </summary>
        private Point m_begin;
        private Point m_end;
        /// <summary>
        /// Five-point closed ring handed to DrawXorRect; it is null whenever no rectangle is in
        /// progress.
        /// </summary>
        private Point[] m_pnts;
        private bool m_isfill;
        private double m_totallen;
    }
}
