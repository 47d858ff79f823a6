/*
 * Implements an interactive map tool that sketches a double line: each left click adds a vertex,
 * and a centre line plus two lines offset half a width to either side are previewed and kept as
 * map dots in three sketch nodes. Start must run first to create missing nodes, the snap tool, the
 * size handler and a screen snapshot; the mouse and key handlers then act only while m_bStart is
 * set. DrawXOrDoubleLine draws each preview frame by repainting m_memgraphi from the snapshot
 * m_oldbmp, drawing the lines into it and copying the result to the window, so the moving segment
 * leaves no trail. A right click packs the nodes' dots into a GeoLines and raises Finish; snap
 * events, PostRefresh and Pause redraw the same preview through DrawXOrDoubleLine.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalteTec.GeoMap;
using RalteTec.GeoMap.EditUtility;
using RalteTec.GeoObjects.Geometry;
using Font = System.Drawing.Font;
namespace RalteTec.GISControl.IATool
{
    public class IADoubleLine : IABasTool
    {
        /// <summary>
        /// Window pixels of the vertices clicked so far, in click order; null until the first click
        /// and set to null again when a right click finishes the shape.
        /// </summary>
        private List<Point> m_pnts;
        /// <summary>
        /// Set while Ctrl is held down, by OnKeyDown and OnKeyUp.
        /// </summary>
        private bool m_bShift;
        private bool m_drawmidline;
        /// <summary>
        /// Full distance between the two side lines, passed to CommCls.GetDeviceLength; each side
        /// is offset by half of the value that call returns.
        /// </summary>
        private double m_dLpLinWidth;
        /// <summary>
        /// Last cursor pixel seen by OnMouseMove, used as the trailing vertex of the preview.
        /// </summary>
        private Point m_end;
        /// <summary>
        /// Centre-line node, which gets one map dot per click; m_node2 and m_node3 hold the two
        /// side lines and are rebuilt on each click by SetSideNodes.
        /// </summary>
        private SketchNode m_node1;
        private SketchNode m_node2;
        private SketchNode m_node3;
        /// <summary>
        /// True when the matching node was passed in as null, so the tool creates it in Start,
        /// clears it after each shape and deletes it in Cancel; nodes passed in by the caller are
        /// never deleted here.
        /// </summary>
        private bool m_innerNode1;
        private bool m_innerNode2;
        private bool m_innerNode3;

        public IADoubleLine(MapControl control, SketchNode node1, SketchNode node2, SketchNode node3, double dLpLinWidth, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool drawmidline, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool erasewhenfinish, Transformation trans, GisSketchList sketchlist, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool canSnap)
            : base(control, null, erasewhenfinish, trans, sketchlist, canSnap)
        {
            // Marks a completed constructor; if any assignment below throws, the finally block
            // disposes the base part before the exception leaves.
            bool b = false;
            try
            {
                this.m_pnts = null;
                this.m_bShift = false;
                this.m_dLpLinWidth = dLpLinWidth;
                this.m_drawmidline = drawmidline;
                this.m_innerNode3 = false;
                this.m_innerNode2 = false;
                this.m_innerNode1 = false;
                this.m_node1 = node1;
                // A null node means the tool owns it, and Start creates it later in the control's
                // sketch list.
                if (this.m_node1 == null)
                {
                    this.m_innerNode1 = true;
                }
                this.m_node2 = node2;
                if (this.m_node2 == null)
                {
                    this.m_innerNode2 = true;
                }
                this.m_node3 = node3;
                if (this.m_node3 == null)
                {
                    this.m_innerNode3 = true;
                }
                b = true;
            }
            finally
            {
                if (!b)
                {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Shared by both Dispose paths. It clears dots only on tool-owned nodes, drops every node
        /// reference, and detaches the snap handler and the SizeChanged handler so the control
        /// stops calling back into a disposed tool.
        /// </summary>
        private void ReleaseResources()
        {
            Free();
            if (this.m_node1 != null && this.m_innerNode1)
            {
                this.m_node1.ClearDots();
            }
            if (this.m_node2 != null && this.m_innerNode2)
            {
                this.m_node2.ClearDots();
            }
            if (this.m_node3 != null && this.m_innerNode3)
            {
                this.m_node3.ClearDots();
            }
            this.m_node3 = null;
            this.m_node2 = null;
            this.m_node1 = null;
            if (this.m_snaptool != null)
            {
                this.m_snaptool.Snapted -= tool_Snapted;
                ((IDisposable)this.m_snaptool).Dispose();
                this.m_snaptool = null;
            }
            if (this.m_control != null)
            {
                // Removing with a new delegate works because delegates compare equal when their
                // target and method match.
                this.m_control.SizeChanged -= new EventHandler(control_SizeChanged);
            }
        }
        private void DisposeManaged()
        {
            this.ReleaseResources();
        }
        /// <summary>
        /// Both branches release this tool's resources first, and the finally block still calls the
        /// base Dispose when that release throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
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
                    this.ReleaseResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// A left click adds a vertex: its window pixel goes to m_pnts, its map dot to the centre-line
        /// node m_node1, and the side nodes m_node2 and m_node3 are rebuilt from the new vertices. A
        /// right click finishes (OnMouseUp).
        /// </summary>
        public override int OnMouseDown(object sender, MouseEventArgs e)
        {
            if (!this.m_bStart || e.Button != MouseButtons.Left)
                return 0;
            // m_node1 is required because every click appends to it; the side nodes are optional,
            // and SetSideNodes does nothing when either is missing.
            if (this.m_control == null || this.m_disp == null || this.m_trans == null || this.m_node1 == null)
                return 0;
            this.m_control.ShowContextMenu = false;
            Dot dot = null;
            // A snapped dot takes priority; otherwise the click pixel is converted to map
            // coordinates.
            if (this.m_snaptool != null)
                dot = this.m_snaptool.OnMouseDown(sender, e);
            if (dot == null)
            {
                double x = 0.0, y = 0.0;
                CommCls.WpToMp(this.m_trans, e.X, e.Y, ref x, ref y);
                dot = new Dot(x, y);
            }
            if (this.m_pnts == null)
                this.m_pnts = new List<Point>();
            // First click of a new shape: enter Running, drop old pixels and repaint the saved
            // snapshot so that no earlier preview stays visible.
            if (this.m_bDraw != ToolState.Running)
            {
                this.m_bDraw = ToolState.Running;
                this.m_pnts.Clear();
                this.m_graphi.DrawImage(this.m_oldbmp, 0, 0);
            }
            // The pixel is recomputed from the map dot, so a snapped vertex lands on the snapped
            // pixel rather than on the raw click point.
            this.m_pnts.Add(CommCls.MpToWp(this.m_trans, dot));
            this.m_node1.AppendDot(new Dot3D(dot.X, dot.Y, 0));
            this.SetSideNodes();
            return 1;
        }

        /// <summary>
        /// Puts the two sides into m_node2 and m_node3 in map coordinates, offset half the line width to
        /// either side of the vertices in m_pnts, the same way DrawXOrDoubleLine offsets them on screen.
        /// </summary>
        private unsafe void SetSideNodes()
        {
            // There is nothing to offset until there are two vertices; after the first click only
            // m_node1 has a dot.
            int num = this.m_pnts.Count;
            if (num < 2 || this.m_node2 == null || this.m_node3 == null)
                return;
            // Unmanaged buffer of num D_DOT records of 16 bytes each, with X as a double at offset
            // 0 and Y at offset 8; g_Parallel_l shifts them in place, and the loop below reads
            // them back.
            D_DOT* ptr = (D_DOT*)Marshal.AllocHGlobal(num * 16).ToPointer();
            for (int i = 0; i < num; i++)
            {
                *(double*)((byte*)ptr + i * 16) = (double)this.m_pnts[i].X;
                *(double*)((byte*)ptr + i * 16 + 8) = (double)this.m_pnts[i].Y;
            }
            double deviceLength = CommCls.GetDeviceLength(this.m_trans, this.m_dLpLinWidth);
            SketchNode[] sides = new SketchNode[] { this.m_node2, this.m_node3 };
            // The buffer is not refilled between the two passes, so the second offset applies to
            // the already shifted points: +w/2 and then -w leaves the second side at -w/2 from the
            // vertices. With w = 10, each side sits 5 device units from the centre line.
            double[] offsets = new double[] { deviceLength / 2.0, -deviceLength };
            for (int k = 0; k < 2; k++)
            {
                Module1.g_Parallel_l(ptr, num, offsets[k], 1);
                sides[k].ClearDots();
                for (int i = 0; i < num; i++)
                {
                    double x = 0.0, y = 0.0;
                    // The shifted coordinates are truncated to whole pixels before conversion, so
                    // the side dots have pixel precision rather than the precision of the clicked
                    // map dots.
                    CommCls.WpToMp(this.m_trans, (int)(*(double*)((byte*)ptr + i * 16)), (int)(*(double*)((byte*)ptr + i * 16 + 8)), ref x, ref y);
                    sides[k].AppendDot(new Dot3D(x, y, 0));
                }
            }
            Marshal.FreeHGlobal(new IntPtr((void*)ptr));
        }

        public override int OnMouseMove(object sender, MouseEventArgs e)
        {
            int result;
            List<Point> list = null;
            if (!this.m_bStart)
            {
                result = 0;
            }
            else
            {
                if (this.m_disp == null || this.m_control == null)
                {
                    result = 0;
                }
                else
                {
                    // The preview needs the Running state and at least one committed vertex; the
                    // cursor then forms the final vertex.
                    if (this.m_bDraw == ToolState.Running && this.m_pnts != null && this.m_pnts.Count > 0)
                    {
                        ResetParam();
                        this.m_end.X = e.X;
                        this.m_end.Y = e.Y;
                        // This runs only when nothing is snapped; while a snap is active,
                        // tool_Snapted draws the preview ending at the snap point instead.
                        if (this.m_snapType <= 0)
                        {
                            // A copy, so the cursor point never enters m_pnts.
                            list = new List<Point>(this.m_pnts);
                            list.Add(this.m_end);
                            DrawXOrDoubleLine(list);
                            if (this.m_snapType > 0)
                            {
                                CommCls.DrawSnapedInfo(this.m_control, this.m_snapdot, this.m_snapType, this.m_font, this.m_color, this.m_drawsnapinfo);
                            }
                            if (this.m_drawcross != null && this.m_control.BigCrossCursor)
                            {
                                this.m_drawcross.SetDrawFlag(false);
                                this.m_drawcross.Draw(this.m_end);
                            }
                        }
                    }
                    else
                    {
                        // When no shape is being drawn, only the big cross cursor follows the
                        // mouse.
                        if (this.m_drawcross != null && this.m_control.BigCrossCursor)
                        {
                            Point point = new Point(e.X, e.Y);
                            this.m_drawcross.Draw(point);
                        }
                    }
                    // The snap tool runs after the preview is drawn, and its return value becomes
                    // this handler's result; it may raise Snapted, which redraws the preview
                    // toward the snapped point.
                    if (this.m_snaptool != null)
                    {
                        result = this.m_snaptool.OnMouseMove(sender, e);
                    }
                    else
                    {
                        result = 0;
                    }
                }
            }
            return result;
        }
        public override int OnMouseUp(object sender, MouseEventArgs e)
        {
            List<Dots> list = null;
            int result;
            if (!this.m_bStart)
            {
                result = 0;
            }
            else
            {
                // Only the right button finishes a shape; left clicks are handled in OnMouseDown,
                // and other buttons return 0 here.
                if (e.Button == MouseButtons.Right)
                {
                    if (this.m_control != null && this.m_pnts != null)
                    {
                        // Finishing needs a running shape and all three nodes; otherwise the click
                        // falls through and returns 0.
                        if (this.m_bDraw == ToolState.Running && this.m_node1 != null && this.m_node2 != null && this.m_node3 != null)
                        {
                            ResetParam();
                            GeoLines geometry = null;
                            int num = this.m_pnts.Count;
                            // Fewer than two vertices give no line: all three nodes are cleared,
                            // caller-supplied ones included, the snapshot is repainted, and Finish
                            // is still raised below with a null geometry.
                            if (num < 2)
                            {
                                this.m_node1.ClearDots();
                                this.m_node2.ClearDots();
                                this.m_node3.ClearDots();
                                this.m_graphi.DrawImage(this.m_oldbmp, 0, 0);
                            }
                            else
                            {
                                NodeType nodeType = NodeType.Polygon;
                                List<Dots> list2 = null;
                                GeoVarLine geoVarLine = null;
                                GeoVarLine geoVarLine2 = null;
                                list = null;
                                geometry = new GeoLines();
                                // Without a centre line, m_node1's dots are discarded and only the
                                // two sides go into the geometry.
                                if (!this.m_drawmidline)
                                {
                                    this.m_node1.ClearDots();
                                }
                                else
                                {
                                    // Only the first Dots of each node's list becomes a
                                    // GeoVarLine, so the geometry holds up to three parts: the
                                    // centre line first when present, then m_node2's side, then
                                    // m_node3's side.
                                    this.m_node1.GetDots(out list, out nodeType);
                                    if (list != null && list.Count > 0)
                                    {
                                        GeoVarLine geoVarLine1 = new GeoVarLine();
                                        geoVarLine1.Insert(0, list[0]);
                                        geometry.Append(geoVarLine1);
                                    }
                                }
                                this.m_node2.GetDots(out list2, out nodeType);
                                if (list2 != null && list2.Count > 0)
                                {
                                    geoVarLine = new GeoVarLine();
                                    geoVarLine.Insert(0, list2[0]);
                                    geometry.Append(geoVarLine);
                                }
                                this.m_node3.GetDots(out list2, out nodeType);
                                if (list2 != null && list2.Count > 0)
                                {
                                    geoVarLine2 = new GeoVarLine();
                                    geoVarLine2.Insert(0, list2[0]);
                                    geometry.Append(geoVarLine2);
                                }
                                // Either erase the preview by repainting the snapshot, or redraw
                                // the committed vertices without the cursor segment so they stay
                                // on screen.
                                if (this.m_erasewhenfinish)
                                {
                                    this.m_graphi.DrawImage(this.m_oldbmp, 0, 0);
                                }
                                else
                                {
                                    this.DrawXOrDoubleLine(this.m_pnts);
                                }
                                // Only tool-owned nodes are cleared; caller nodes keep the
                                // finished shape's dots.
                                if (this.m_innerNode1)
                                {
                                    this.m_node1.ClearDots();
                                }
                                if (this.m_innerNode2)
                                {
                                    this.m_node2.ClearDots();
                                }
                                if (this.m_innerNode3)
                                {
                                    this.m_node3.ClearDots();
                                }
                            }
                            if (this.m_drawcross != null && this.m_control.BigCrossCursor)
                            {
                                this.m_drawcross.SetDrawFlag(false);
                            }
                            this.m_control.inner_ReDrawBigCross();
                            // Reset to Unstart so the next left click starts a fresh shape in
                            // OnMouseDown.
                            this.m_bDraw = ToolState.Unstart;
                            this.m_pnts.Clear();
                            this.m_pnts = null;
                            this.m_control.ShowContextMenu = this.m_showcontexmenu;
                            if (this.m_oldbmp != null)
                            {
                                this.m_oldbmp.Dispose();
                            }
                            // Takes a new snapshot of the window as it now looks, so later
                            // previews draw over the finished lines when they were kept.
                            this.m_oldbmp = CommCls.FromGraphics(this.m_graphi, this.m_control.ViewWidth, this.m_control.ViewHeight);
                            // Raised after the reset, so Finish handlers see m_pnts already null
                            // and the tool in Unstart.
                            ToolEventArgs value = new ToolEventArgs(0, geometry);
                            this.raise_Finish(this, value);
                            if (this.m_snaptool != null)
                            {
                                this.m_snaptool.ResetState();
                            }
                            // Redraws the snap information at the last snap point while a snap is
                            // still active.
                            if (this.m_snapType > 0)
                            {
                                CommCls.DrawSnapedInfo(this.m_control, this.m_snapdot, this.m_snapType, this.m_font, this.m_color, this.m_drawsnapinfo);
                            }
                            result = 1;
                            return result;
                        }
                    }
                    result = 0;
                }
                else
                {
                    result = 0;
                }
            }
            return result;
        }
        public override int OnKeyUp(object sender, KeyEventArgs e)
        {
            int result;
            if (!this.m_bStart)
            {
                result = 0;
            }
            else
            {
                // Releasing Ctrl clears m_bShift, and the key is reported as handled only in that
                // case.
                if (e.KeyCode == Keys.ControlKey)
                {
                    this.m_bShift = false;
                    result = 1;
                }
                else
                {
                    result = 0;
                }
            }
            return result;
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
            // Escape clears the pixel list and every node, owned or caller-supplied, before
            // AbandonSketch runs; outside the Running state Escape is ignored.
            if (e.KeyCode == Keys.Escape && m_bDraw == ToolState.Running)
            {
                if (m_pnts != null) m_pnts.Clear();
                if (m_node1 != null) m_node1.ClearDots();
                if (m_node2 != null) m_node2.ClearDots();
                if (m_node3 != null) m_node3.ClearDots();
                AbandonSketch();
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Always returns 0, so this tool never claims a context-menu request.
        /// </summary>
        public override int OnContextMenu(int X, int Y)
        {
            return 0;
        }

        /// <summary>
        /// Does first-time setup while m_bInit is false; on every call where m_bInit is true it
        /// reloads the pen colour, snap font and snap colour, marks the tool started and resumes a
        /// paused shape.
        /// </summary>
        public override void Start()
        {
            if (this.m_control != null)
            {
                if (!this.m_bInit)
                {
                    this.m_bInit = Init();
                    // Tool-owned nodes are created as Polygon nodes in the control's sketch list,
                    // and every node, owned or passed in, starts empty.
                    if (this.m_innerNode1)
                    {
                        this.m_node1 = this.m_control.SketchList.CreateNode(RalteTec.GeoMap.NodeType.Polygon);
                    }
                    if (this.m_node1 != null)
                    {
                        this.m_node1.ClearDots();
                    }
                    if (this.m_innerNode2)
                    {
                        this.m_node2 = this.m_control.SketchList.CreateNode(RalteTec.GeoMap.NodeType.Polygon);
                    }
                    if (this.m_node2 != null)
                    {
                        this.m_node2.ClearDots();
                    }
                    if (this.m_innerNode3)
                    {
                        this.m_node3 = this.m_control.SketchList.CreateNode(RalteTec.GeoMap.NodeType.Polygon);
                    }
                    if (this.m_node3 != null)
                    {
                        this.m_node3.ClearDots();
                    }
                    // The snap tool exists only when snapping was enabled at construction, and its
                    // Snapted event drives tool_Snapted.
                    if (this.m_bSnap)
                    {
                        this.m_snaptool = new SnapTool(this.m_control, this.m_sketchlist);
                        this.m_snaptool.Snapted += tool_Snapted;
                    }
                    // Keeps m_membitmap, m_memgraphi and m_graphi sized to the view through
                    // control_SizeChanged.
                    this.m_control.SizeChanged += new EventHandler(this.control_SizeChanged);
                    if (this.m_membmp != null)
                    {
                        this.m_membmp.Dispose();
                    }
                    this.m_membmp = CommCls.GetMemBitMap(this.m_disp, this.m_control.ViewWidth, this.m_control.ViewHeight);
                }
                if (this.m_bInit)
                {
                    GisEnvironment gisEnvironment = this.m_control.GisEnvironment;
                    if (gisEnvironment == null)
                    {
                        gisEnvironment = new GisEnvironment();
                    }
                    RalteTec.GeoMap.EditUtility.EditDefParam editDefParam = new RalteTec.GeoMap.EditUtility.EditDefParam();
                    gisEnvironment.GetEditParam(ref editDefParam);
                    RalteTec.GeoMap.EditUtility.SnapDefParam snapDefParam = new RalteTec.GeoMap.EditUtility.SnapDefParam();
                    gisEnvironment.GetSnapParam(ref snapDefParam);
                    // Fallback RGB bytes for the pen and the snap font, used when the colour
                    // library or the colour-number lookups return null; alpha is always 255.
                    byte b = 9;
                    byte b2 = 128;
                    byte b3 = 219;
                    byte b4 = 0;
                    byte b5 = 0;
                    byte b6 = 0;
                    SystemLibrarys systemLibrarys = SystemLibrarys.GetSystemLibrarys();
                    if (systemLibrarys != null)
                    {
                        SystemLibrary systemLibrary = systemLibrarys.GetSystemLibrary(new Guid());
                        if (systemLibrary != null)
                        {
                            ColorLibrary colorLibrary = systemLibrary.GetColorLibrary();
                            if (colorLibrary != null)
                            {
                                RalteTec.GeoMap.Color colorByNo = colorLibrary.GetColorByNo(editDefParam.XorColor);
                                if (colorByNo != null)
                                {
                                    colorByNo.GetRGB(out b, out b2, out b3);
                                }
                                RalteTec.GeoMap.Color colorByNo2 = colorLibrary.GetColorByNo(snapDefParam.FontColor);
                                if (colorByNo2 != null)
                                {
                                    colorByNo2.GetRGB(out b4, out b5, out b6);
                                }
                            }
                        }
                    }
                    System.Drawing.Color color = System.Drawing.Color.FromArgb(255, (int)b, (int)b2, (int)b3);
                    this.m_pen.Color = color;
                    this.m_font = new System.Drawing.Font(snapDefParam.FontFamilyName, (float)snapDefParam.FontSize, GraphicsUnit.Pixel);
                    System.Drawing.Color color2 = System.Drawing.Color.FromArgb(255, (int)b4, (int)b5, (int)b6);
                    this.m_color = color2;
                    this.m_drawsnapinfo = snapDefParam.IsShowSnapInfo;
                    // A snapshot is taken only when no shape is in progress, so a paused shape
                    // keeps the snapshot taken before it began.
                    if (this.m_bDraw == ToolState.Unstart)
                    {
                        if (this.m_oldbmp != null)
                        {
                            this.m_oldbmp.Dispose();
                        }
                        this.m_oldbmp = CommCls.FromGraphics(this.m_graphi, this.m_control.ViewWidth, this.m_control.ViewHeight);
                    }
                    this.m_bStart = true;
                    // Resuming from Pause saves the control's context-menu setting, which
                    // OnMouseUp, Pause and Cancel later restore, and hides the menu while drawing.
                    if (this.m_bDraw == ToolState.Pause)
                    {
                        this.m_bDraw = ToolState.Running;
                        this.m_showcontexmenu = this.m_control.ShowContextMenu;
                        this.m_control.ShowContextMenu = false;
                    }
                }
            }
        }
        /// <summary>
        /// Restores the window from the snapshot and undoes Start's setup: tool-owned nodes are
        /// cleared and deleted from the sketch list, the snap tool is disposed and the size handler
        /// removed. Caller-supplied nodes are left untouched.
        /// </summary>
        public override void Cancel()
        {
            if (this.m_bInit)
            {
                if (this.m_graphi != null && this.m_oldbmp != null)
                {
                    this.m_graphi.DrawImage(this.m_oldbmp, 0, 0);
                }
                if (this.m_control != null)
                {
                    this.m_control.ShowContextMenu = this.m_showcontexmenu;
                }
                if (this.m_node1 != null && this.m_innerNode1)
                {
                    this.m_node1.ClearDots();
                    if (this.m_control != null && this.m_control.SketchList != null)
                    {
                        this.m_control.SketchList.DeleteNode(this.m_node1);
                    }
                    this.m_node1 = null;
                }
                if (this.m_node2 != null && this.m_innerNode2)
                {
                    this.m_node2.ClearDots();
                    if (this.m_control != null && this.m_control.SketchList != null)
                    {
                        this.m_control.SketchList.DeleteNode(this.m_node2);
                    }
                    this.m_node2 = null;
                }
                if (this.m_node3 != null && this.m_innerNode3)
                {
                    this.m_node3.ClearDots();
                    if (this.m_control != null && this.m_control.SketchList != null)
                    {
                        this.m_control.SketchList.DeleteNode(this.m_node3);
                    }
                    this.m_node3 = null;
                }
                Free();
                if (this.m_snaptool != null)
                {
                    this.m_snaptool.Snapted -= tool_Snapted;
                    ((IDisposable)this.m_snaptool).Dispose();
                    this.m_snaptool = null;
                }
                if (this.m_control != null)
                {
                    this.m_control.SizeChanged -= new EventHandler(this.control_SizeChanged);
                }
            }
        }

        /// <summary>
        /// Stops drawing without losing vertices: the preview is redrawn from m_pnts alone, which
        /// drops the cursor segment, and m_bDraw becomes Pause so the next Start switches back to
        /// Running.
        /// </summary>
        public override void Pause()
        {
            if (this.m_bStart)
            {
                if (this.m_control != null)
                {
                    this.m_control.ShowContextMenu = this.m_showcontexmenu;
                }
                if (this.m_bDraw == ToolState.Running && this.m_pnts != null)
                {
                    this.ResetParam();
                    // With fewer than two vertices DrawXOrDoubleLine draws nothing, so the
                    // snapshot is repainted instead.
                    if (this.m_pnts.Count < 2)
                    {
                        this.m_graphi.DrawImage(this.m_oldbmp, 0, 0);
                    }
                    else
                    {
                        this.DrawXOrDoubleLine(this.m_pnts);
                    }
                    if (this.m_drawcross != null && this.m_control.BigCrossCursor)
                    {
                        this.m_drawcross.SetDrawFlag(false);
                    }
                    this.m_bDraw = ToolState.Pause;
                }
            }
        }

        /// <summary>
        /// Runs after the map is redrawn. It rebuilds the memory surface from the display, passes
        /// the sketch list and this tool's three nodes to CommCls.DrawSketchList, and takes a fresh
        /// snapshot. It then recomputes m_pnts from m_node1's map dots and redraws the preview over
        /// that snapshot.
        /// </summary>
        public override void PostRefresh()
        {
            if (this.m_bStart)
            {
                if (this.m_control != null && this.m_disp != null && this.m_trans != null)
                {
                    this.ResetParam();
                    if (this.m_membmp != null)
                    {
                        this.m_membmp.Dispose();
                    }
                    // The memory bitmap is fetched again from the display because the refresh
                    // changed what the display shows.
                    this.m_membmp = CommCls.GetMemBitMap(this.m_disp, this.m_control.ViewWidth, this.m_control.ViewHeight);
                    List<Point> list = new List<Point>();
                    System.Drawing.Color color = System.Drawing.Color.FromArgb(255, 255, 255, 255);
                    this.m_memgraphi.Clear(color);
                    this.m_memgraphi.DrawImage(this.m_membmp, 0, 0);
                    SketchNode[] nodes = new SketchNode[]
					{
						null,
						null,
						null
					};
                    if (this.m_node1 != null)
                    {
                        nodes[0] = this.m_node1;
                    }
                    if (this.m_node2 != null)
                    {
                        nodes[1] = this.m_node2;
                    }
                    if (this.m_node3 != null)
                    {
                        nodes[2] = this.m_node3;
                    }
                    // The window is updated only when DrawSketchList returns true, but the
                    // snapshot below is taken from the window either way.
                    bool flag = CommCls.DrawSketchList(this.m_memgraphi, this.m_control.SketchList, this.m_trans, this.m_pen, this.m_brush, nodes, ref list);
                    if (flag)
                    {
                        this.m_graphi.DrawImage(this.m_membitmap, 0, 0);
                    }
                    if (this.m_oldbmp != null)
                    {
                        this.m_oldbmp.Dispose();
                    }
                    this.m_oldbmp = CommCls.FromGraphics(this.m_graphi, this.m_control.ViewWidth, this.m_control.ViewHeight);
                    List<Dots> list2 = null;
                    // Pixel positions are rebuilt from the stored map dots, going from map to
                    // logical to window coordinates, so they match the current transformation; the
                    // side nodes are not recomputed here.
                    if (this.m_node1 != null && this.m_node1.Handle != IntPtr.Zero && this.m_pnts != null)
                    {
                        NodeType nodeType = NodeType.None;
                        bool dots = this.m_node1.GetDots(out list2, out nodeType);
                        if (dots && list2 != null && list2.Count > 0)
                        {
                            Dots dots2 = list2[0];
                            int count = dots2.Count;
                            int num = 0;
                            int num2 = 0;
                            double deviceX = 0.0;
                            double deviceY = 0.0;
                            this.m_pnts.Clear();
                            for (int i = 0; i < count; i++)
                            {
                                this.m_trans.MpToLp(dots2.GetItem(i).X, dots2.GetItem(i).Y, ref deviceX, ref deviceY);
                                this.m_trans.LpToWp(deviceX, deviceY, ref num, ref num2);
                                Point item = new Point(num, num2);
                                this.m_pnts.Add(item);
                            }
                            this.DrawXOrDoubleLine(this.m_pnts);
                        }
                    }
                    if (this.m_drawcross != null && this.m_control.BigCrossCursor)
                    {
                        this.m_drawcross.SetDrawFlag(false);
                    }
                    // Redraws the snap info and resets m_snapType, so OnMouseMove draws the
                    // preview itself until the snap tool reports again.
                    if (this.m_snapType > 0 && this.m_snaptool != null)
                    {
                        CommCls.DrawSnapedInfo(this.m_control, this.m_snapdot, this.m_snapType, this.m_font, this.m_color, this.m_drawsnapinfo);
                        this.m_snaptool.PostRefresh();
                        this.m_snapType = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Converts the snap dot from map to window pixels. While drawing, and when the snap point
        /// or type changed, it redraws the preview ending at the snap point and draws the previous
        /// snap info again at its old pixel, using the font, colour and flag copied before
        /// ResetParam.
        /// </summary>
        private void tool_Snapted(object sender, SnapEventArgs e)
        {
            if (this.m_graphi != null && this.m_memgraphi != null)
            {
                // The previous values are kept so a change can be detected and the old snap info
                // redrawn.
                int snapType = this.m_snapType;
                Point point = this.m_snapdot;
                this.m_snapType = e.SnapType;
                Dot snapDot = e.SnapDot;
                // A SnapType of 0 or less means no snap: m_snapType is updated but nothing is
                // drawn, and OnMouseMove takes over the preview again.
                if (this.m_snapType > 0 && this.m_trans != null)
                {
                    int num = 0;
                    int num2 = 0;
                    double mapX = 0.0;
                    double mapY = 0.0;
                    this.m_trans.MpToLp(snapDot.X, snapDot.Y, ref mapX, ref mapY);
                    this.m_trans.LpToWp(mapX, mapY, ref num, ref num2);
                    this.m_snapdot.X = num;
                    this.m_snapdot.Y = num2;
                    if (this.m_bDraw == ToolState.Running && this.m_pnts != null && (point != this.m_snapdot || snapType != this.m_snapType))
                    {
                        Font font = this.m_font;
                        System.Drawing.Color color = this.m_color;
                        bool drawsnapinfo = this.m_drawsnapinfo;
                        this.ResetParam();
                        List<Point> list = new List<Point>(this.m_pnts);
                        list.Add(this.m_snapdot);
                        this.DrawXOrDoubleLine(list);
                        if (this.m_drawcross != null && this.m_control.BigCrossCursor)
                        {
                            this.m_drawcross.SetDrawFlag(false);
                        }
                        if (snapType > 0)
                        {
                            CommCls.DrawSnapedInfo(this.m_control, point, snapType, font, color, drawsnapinfo);
                        }
                    }
                    if (this.m_drawcross != null && this.m_control.BigCrossCursor)
                    {
                        this.m_drawcross.Draw(this.m_snapdot);
                    }
                }
            }
        }

        /// <summary>
        /// The last of three points is refused when it equals the middle one or turns straight back
        /// along the previous segment, since the two sides cannot be offset there.
        /// </summary>
        private bool IsDataValid(Point pnt1, Point pnt2, Point pnt3)
        {
            if (pnt2 == pnt3)
                return false;
            // A zero cross product means the two segments are collinear, and a negative dot
            // product means they point in opposite directions. Example: (0,0), (10,0), (5,0) gives
            // dx1=10, dy1=0, dx2=-5 and dy2=0, so the cross product is 0 and the dot product -50,
            // and the result is false; (0,0), (10,0), (20,0) gives a dot product of 100 and
            // passes.
            long dx1 = pnt2.X - pnt1.X, dy1 = pnt2.Y - pnt1.Y;
            long dx2 = pnt3.X - pnt2.X, dy2 = pnt3.Y - pnt2.Y;
            return !(dx1 * dy2 - dy1 * dx2 == 0 && dx1 * dx2 + dy1 * dy2 < 0);
        }

        /// <summary>
        /// Recreates the off-screen bitmap and both Graphics objects at the new view size, so later
        /// frames are composed and copied at matching size. A zero width or height is skipped,
        /// since a Bitmap cannot have a zero dimension.
        /// </summary>
        private void control_SizeChanged(object sender, EventArgs e)
        {
            if (this.m_control != null)
            {
                if (this.m_control.ViewWidth > 0 && this.m_control.ViewHeight > 0)
                {
                    if (this.m_membitmap != null)
                    {
                        ((IDisposable)this.m_membitmap).Dispose();
                        this.m_membitmap = null;
                    }
                    if (this.m_memgraphi != null)
                    {
                        ((IDisposable)this.m_memgraphi).Dispose();
                        this.m_memgraphi = null;
                    }
                    this.m_membitmap = new Bitmap(this.m_control.ViewWidth, this.m_control.ViewHeight);
                    this.m_memgraphi = Graphics.FromImage(this.m_membitmap);
                    this.m_memgraphi.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    if (this.m_graphi != null)
                    {
                        ((IDisposable)this.m_graphi).Dispose();
                        this.m_graphi = null;
                    }
                    // The window Graphics is rebuilt from the display's window handle.
                    IntPtr hWnd = this.m_disp.HWnd;
                    this.m_graphi = Graphics.FromHwnd(hWnd);
                    this.m_graphi.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                }
            }
        }

        /// <summary>
        /// Draws one preview frame: clears the memory surface, paints the snapshot m_oldbmp, draws
        /// the centre line when enabled and the two offset sides, then copies the memory bitmap to
        /// the window. pnts is only read, and fewer than two points draw nothing.
        /// </summary>
        private void DrawXOrDoubleLine(List<Point> pnts)
        {
            unsafe
            {
                D_DOT* ptr = null;
                int num = 0;
                Point[] array = null;
                if (pnts != null)
                {
                    num = pnts.Count;
                }
                if (num >= 2)
                {
                    ptr = null;
                    System.Drawing.Color color = System.Drawing.Color.FromArgb(255, 255, 255, 255);
                    this.m_memgraphi.Clear(color);
                    this.m_memgraphi.DrawImage(this.m_oldbmp, 0, 0);
                    uint value = (uint)num;
                    uint num2;
                    // The byte size is the count times 16; 268435455 is the largest count whose
                    // product still fits in a uint (268435455 * 16 = 4294967280), and larger
                    // counts request uint.MaxValue bytes.
                    if (value <= 268435455u)
                    {
                        num2 = value * 16u;
                    }
                    else
                    {
                        num2 = uint.MaxValue;
                    }
                    ptr = (D_DOT*)Marshal.AllocHGlobal(new IntPtr((long)num2)).ToPointer();
                    double deviceLength = CommCls.GetDeviceLength(this.m_trans, this.m_dLpLinWidth);
                    for (int i = 0; i < num; i++)
                    {
                        *(double*)((byte*)ptr + i * 16) = (double)pnts[i].X;
                        *(double*)((byte*)ptr + i * 16 + 8) = (double)pnts[i].Y;
                    }
                    // Two points make a single segment, drawn with DrawLine from the first two
                    // D_DOT records after each offset pass; as in SetSideNodes, the second pass
                    // shifts the already shifted copy.
                    if (num == 2)
                    {
                        if (this.m_drawmidline)
                        {
                            this.m_memgraphi.DrawLine(this.m_pen, pnts[0].X, pnts[0].Y, pnts[1].X, pnts[1].Y);
                        }
                        Module1.g_Parallel_l(ptr, 2, deviceLength / 2.0, 1);
                        this.m_memgraphi.DrawLine(this.m_pen, (float)(*(double*)ptr), (float)(*(double*)((byte*)ptr + 8)), (float)(*(double*)((byte*)ptr + 16)), (float)(*(double*)((byte*)ptr + 24)));
                        Module1.g_Parallel_l(ptr, 2, -deviceLength, 1);
                        this.m_memgraphi.DrawLine(this.m_pen, (float)(*(double*)ptr), (float)(*(double*)((byte*)ptr + 8)), (float)(*(double*)((byte*)ptr + 16)), (float)(*(double*)((byte*)ptr + 24)));
                    }
                    else
                    {
                        // With three or more points, the last one (the cursor when called from
                        // OnMouseMove) is kept only if it differs from the point before it and
                        // IsDataValid accepts the final turn; otherwise the frame uses the first
                        // num - 1 points.
                        bool flag = false;
                        if (pnts[num - 2].X != pnts[num - 1].X || pnts[num - 2].Y != pnts[num - 1].Y)
                        {
                            flag = this.IsDataValid(pnts[num - 3], pnts[num - 2], pnts[num - 1]);
                        }
                        array = null;
                        if (flag)
                        {
                            array = new Point[num];
                            if (this.m_drawmidline)
                            {
                                // The same array first carries the centre line and is then
                                // overwritten with each offset side in turn.
                                pnts.CopyTo(0, array, 0, num);
                                this.m_memgraphi.DrawLines(this.m_pen, array);
                            }
                            Module1.g_Parallel_l(ptr, num, deviceLength / 2.0, 1);
                            for (int j = 0; j < num; j++)
                            {
                                array[j].X = (int)(*(double*)((byte*)ptr + j * 16));
                                array[j].Y = (int)(*(double*)((byte*)ptr + j * 16 + 8));
                            }
                            this.m_memgraphi.DrawLines(this.m_pen, array);
                            Module1.g_Parallel_l(ptr, num, -deviceLength, 1);
                            for (int j = 0; j < num; j++)
                            {
                                array[j].X = (int)(*(double*)((byte*)ptr + j * 16));
                                array[j].Y = (int)(*(double*)((byte*)ptr + j * 16 + 8));
                            }
                            this.m_memgraphi.DrawLines(this.m_pen, array);
                        }
                        else
                        {
                            // The buffer holds all num points, but g_Parallel_l is given num - 1,
                            // so the rejected last point is ignored; num is at least 3 here, so at
                            // least two points remain.
                            array = new Point[num - 1];
                            if (this.m_drawmidline)
                            {
                                pnts.CopyTo(0, array, 0, num - 1);
                                this.m_memgraphi.DrawLines(this.m_pen, array);
                            }
                            Module1.g_Parallel_l(ptr, num - 1, deviceLength / 2.0, 1);
                            for (int j = 0; j < num - 1; j++)
                            {
                                array[j].X = (int)(*(double*)((byte*)ptr + j * 16));
                                array[j].Y = (int)(*(double*)((byte*)ptr + j * 16 + 8));
                            }
                            this.m_memgraphi.DrawLines(this.m_pen, array);
                            Module1.g_Parallel_l(ptr, num - 1, -deviceLength, 1);
                            for (int j = 0; j < num - 1; j++)
                            {
                                array[j].X = (int)(*(double*)((byte*)ptr + j * 16));
                                array[j].Y = (int)(*(double*)((byte*)ptr + j * 16 + 8));
                            }
                            this.m_memgraphi.DrawLines(this.m_pen, array);
                        }
                    }
                    if (ptr != null)
                    {
                        Marshal.FreeHGlobal(new IntPtr((void*)ptr));
                    }
                    // A single copy to the window replaces the previous frame in one step.
                    this.m_graphi.DrawImage(this.m_membitmap, 0, 0);
                }
            }
        }
    }
}
