/*
 * Interactive map tool for drawing a parallelogram with the mouse. The first left click fixes the
 * first corner and the second left click fixes the next one. The third corner then follows the
 * pointer until a further left click or a right click closes the shape. Clicked corners are kept
 * in map coordinates in three dots and appended to a sketch node. Each preview is composed in an
 * off-screen bitmap over a saved screen capture (m_oldbmp) and then copied to the window. A snap
 * tool, when enabled, supplies snapped points through OnMouseDown and its Snapted event. Holding
 * Ctrl bends the moving corner onto the nearest horizontal, vertical or diagonal line through the
 * first corner. Start must run before any input is handled. Pause, PostRefresh and Cancel restore
 * or rebuild the screen, and OnMouseUp raises Finish with the resulting polygon.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using RalteTec.GeoMap;
using RalteTec.GeoObjects.Geometry;
using System.Runtime.InteropServices;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;

namespace RalteTec.GISControl.IATool
{
    //绘制平行四边形
    #region 平行四边形
    // 平行四边形
    public class IAParallelogram : IABasTool
    {
        #region property
        /// <summary>
        /// The Ctrl constraint splits the circle around the first corner into eight sectors of
        /// width PI/4. Each sector is centred on a multiple of PI/4, and their boundaries lie at
        /// odd multiples of PI/8.
        /// </summary>
        private const double PI = Math.PI;
        /// <summary>
        /// First placed corner, in map coordinates. It is also the origin that the Ctrl direction
        /// constraint measures angles and distances from.
        /// </summary>
        private Dot m_begin = null;
        /// <summary>
        /// Second corner. Until the second click it follows the pointer together with m_end, so the
        /// preview is a single line from m_begin.
        /// </summary>
        private Dot m_mid = null;
        /// <summary>
        /// Third corner, taken from the latest move or snap. OnMouseUp uses it as it stands, so the
        /// finishing click does not move it unless that click came through the snap tool with Ctrl
        /// held.
        /// </summary>
        private Dot m_end = null;
        /// <summary>
        /// Number of dots appended to the node by clicks, from 0 to 2. It decides whether the
        /// pointer drives both m_mid and m_end or only m_end.
        /// </summary>
        private int m_dotcnt = 0;
        private double m_totallen = 0;
        /// <summary>
        /// When true, the preview polygon is filled with m_brush before its outline is drawn. Start
        /// also stores it on the node as the IsFill property.
        /// </summary>
        private bool m_isfill = false;
        /// <summary>
        /// This flag tracks the Ctrl key rather than Shift: OnKeyDown sets it and OnKeyUp clears
        /// it.
        /// </summary>
        private bool m_bShift = false;
        #endregion
        #region Init
        /// <summary>
        /// Stores the fill choice and creates the three corner dots; the base class receives the
        /// control, node, transformation and snap options.
        /// </summary>
        public IAParallelogram(MapControl control, SketchNode node, bool isfill,bool erasewhenfinish, Transformation trans, GisSketchList sketchlist, bool canSnap)
            : base(control, node, erasewhenfinish, trans, sketchlist, canSnap)
        {
            try
            {
                m_totallen = 0;
                m_isfill = isfill;
                m_dotcnt = 0;
                m_bShift = false;
                m_begin = new Dot();
                m_mid = new Dot();
                m_end = new Dot();
            }
            catch (Exception ex)
            {
                // Dispose tolerates a null snap tool, and removing a handler that was never
                // attached does nothing, so it can run on a half-built instance.
                Dispose();
                throw (ex);
            }
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Shared release path for both Dispose branches: it frees base resources through Free,
        /// detaches and disposes the snap tool, and stops listening to resize events. Removing a
        /// newly created delegate works because removal matches on target and method.
        /// </summary>
        private void DisposeFunc()
        {
            Free();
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
        private void ManagedDispose()
        {
            DisposeFunc();
        }
        #endregion
        #region override
        /// <summary>
        /// Handles left clicks only while the tool is started, returning 1 when the click is
        /// consumed and 0 otherwise. The first click of a shape switches the tool to Running and
        /// pins all three corners to that point. The first two clicks append dots to the node. Any
        /// later click, or any click when there is no node, is forwarded to OnMouseUp as a right
        /// click, which closes the shape.
        /// </summary>
        public override int OnMouseDown(object sender, MouseEventArgs e)
        {
            Dot mouse_dot = null;
            double x, y;
            Dot3D dot3d = null;
            if (m_bStart == false)
            {
                return 0;
            }
            if (e.Button != MouseButtons.Left)
            {
                return 0;
            }
            if (m_control != null && m_disp != null && m_trans != null)
            {
                // The context menu stays suppressed while drawing; OnMouseUp, Pause and Cancel put
                // back the saved setting.
                m_control.ShowContextMenu = false;
                double wx = 0;
                double wy = 0;
                wy = 0;
                int mx = e.X;
                int my = e.Y;
                mouse_dot = null;
                // With a snap tool, the point comes from that tool and may be snapped. Without
                // one, the window position is converted straight to map coordinates and the Ctrl
                // constraint is not applied.
                if (m_snaptool != null)
                {
                    //捕捉工具的鼠标键按下事件
                    mouse_dot = m_snaptool.OnMouseDown(sender, e);
                    //正交
                    if (m_bShift && mouse_dot != null)
                    {
                        x = mouse_dot.X;
                        y = mouse_dot.Y;
                        // Example: first corner (0,0) and raw point (3,4). The angle is about
                        // 0.927 rad, which lies in [PI/8, 3PI/8), and r1 is 5. Then 5·cos(0.927 −
                        // PI/4) is about 4.95, which gives (3.5, 3.5): the projection of the point
                        // onto the 45° line.
                        double angle = CommCls.LineAngle(m_begin.X, m_begin.Y, x, y);
                        double r1 = Math.Sqrt((m_begin.X - x) * (m_begin.X - x) + (m_begin.Y - y) * (m_begin.Y - y));
                        // Horizontal sectors, within PI/8 of 0 or PI: x is kept and y is taken
                        // from the first corner.
                        if (angle < (PI / 8) || angle >= (PI * 2 - PI / 8) || (angle >= (PI / 8 * 7) && angle < (PI / 8 * 9)))
                        {
                            y = m_begin.Y;
                        }
                        else if ((angle >= (PI / 8 * 3) && angle < (PI / 8 * 5)) || (angle >= (PI / 8 * 11) && angle < (PI / 8 * 13)))
                        {
                            // Vertical sectors, within PI/8 of PI/2 or 3PI/2: y is kept and x is
                            // taken from the first corner.
                            x = m_begin.X;
                        }
                        else if (angle >= PI / 8 && angle < PI / 8 * 3)
                        {
                            // In a diagonal sector, r1 is shortened to the projection onto the
                            // PI/4 ray and the point is placed on that ray. The three branches
                            // below do the same for 3PI/4, 5PI/4 and 7PI/4.
                            r1 = r1 * Math.Cos(angle - PI / 4);
                            x = m_begin.X + r1 * Math.Cos(PI / 4);
                            y = m_begin.Y + r1 * Math.Sin(PI / 4);
                        }
                        else if (angle >= PI / 8 * 5 && angle < PI / 8 * 7)
                        {
                            r1 = r1 * Math.Cos(angle - PI / 4 * 3);
                            x = m_begin.X + r1 * Math.Cos(PI / 4 * 3);
                            y = m_begin.Y + r1 * Math.Sin(PI / 4 * 3);
                        }
                        else if (angle >= PI / 8 * 9 && angle < PI / 8 * 11)
                        {
                            r1 = r1 * Math.Cos(angle - PI / 4 * 5);
                            x = m_begin.X + r1 * Math.Cos(PI / 4 * 5);
                            y = m_begin.Y + r1 * Math.Sin(PI / 4 * 5);
                        }
                        else if (angle >= PI / 8 * 13 && angle < PI / 8 * 15)
                        {
                            r1 = r1 * Math.Cos(angle - PI / 4 * 7);
                            x = m_begin.X + r1 * Math.Cos(PI / 4 * 7);
                            y = m_begin.Y + r1 * Math.Sin(PI / 4 * 7);
                        }
                        // The constrained point is written into m_end and also back into the snap
                        // tool's dot, so the dot appended to the node below is the constrained
                        // one.
                        m_end.X = x;
                        m_end.Y = y;
                        mouse_dot.X = x;
                        mouse_dot.Y = y;
                    }
                }
                else
                {
                    // Window pixel to map coordinates through the tool's transformation.
                    CommCls.WpToMp(m_trans, e.X, e.Y, ref wx, ref wy);
                    mouse_dot = new Dot(wx, wy);
                }
                if (m_bDraw != ToolState.Running)
                {
                    m_bDraw = ToolState.Running;
                    m_begin.X = mouse_dot.X;
                    m_begin.Y = mouse_dot.Y;
                    m_mid.X = mouse_dot.X;
                    m_mid.Y = mouse_dot.Y;
                    m_end.X = mouse_dot.X;
                    m_end.Y = mouse_dot.Y;
                    // The saved background is drawn over the window to wipe any leftover preview
                    // before a new shape begins. A snap marker that is showing is then drawn again
                    // on top.
                    m_graphi.DrawImage(m_oldbmp, 0, 0);
                    if (m_snapType > 0)
                    {
                        ResetParam();
                        CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font,m_color, m_drawsnapinfo);
                    }
                }
                // Only the first two clicks become node dots; m_end and the derived fourth corner
                // are appended later in OnMouseUp.
                if (m_node != null && m_dotcnt < 2)
                {
                    dot3d = new Dot3D();
                    dot3d.X = mouse_dot.X;
                    dot3d.Y = mouse_dot.Y;
                    dot3d.Z = 0;
                    m_node.AppendDot(dot3d);
                    m_dotcnt++;
                }
                else
                {
                    // The click is re-sent as a right button so that OnMouseUp's right-button
                    // check accepts it and finishes the shape.
                    OnMouseUp(this, new MouseEventArgs(MouseButtons.Right, e.Clicks, e.X, e.Y, e.Delta));
                }
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Passes the move to the snap tool, whose return value becomes this method's result. While
        /// a shape is in progress and no snap is showing, it moves the free corner and redraws the
        /// preview. When a snap is showing, tool_Snapted updates the preview instead, and here only
        /// the big cross follows the raw pointer.
        /// </summary>
        public override int OnMouseMove(object sender, MouseEventArgs e)
        {
            if (m_bStart == false)
            {
                return 0;
            }
            if (m_disp == null || m_control == null)
            {
                return 0;
            }
            int ret = 1;
            if (m_snaptool != null)
            {
                ret = m_snaptool.OnMouseMove(sender, e);
            }
            Dot mouse_dot = null;
            if (m_bDraw == ToolState.Running && m_dotcnt > 0 && m_snapType <= 0)
            {
                ResetParam();
                mouse_dot = new Dot();
                Point p = e.Location;
                CommCls.WpToMp(m_trans, p, ref mouse_dot);
                //正交
                if (m_bShift)
                {
                    // Same Ctrl constraint as in OnMouseDown, applied to the converted pointer
                    // position.
                    double angle = CommCls.LineAngle(m_begin.X, m_begin.Y, mouse_dot.X, mouse_dot.Y);
                    double r1 = Math.Sqrt((m_begin.X - mouse_dot.X) * (m_begin.X - mouse_dot.X) + (m_begin.Y - mouse_dot.Y) * (m_begin.Y - mouse_dot.Y));
                    if (angle < (PI / 8) || angle >= (PI * 2 - PI / 8) || (angle >= (PI / 8 * 7) && angle < (PI / 8 * 9)))
                    {
                        mouse_dot.Y = m_begin.Y;
                    }
                    else if ((angle >= (PI / 8 * 3) && angle < (PI / 8 * 5)) || (angle >= (PI / 8 * 11) && angle < (PI / 8 * 13)))
                    {
                        mouse_dot.X = m_begin.X;
                    }
                    else if (angle >= PI / 8 && angle < PI / 8 * 3)
                    {
                        r1 = r1 * Math.Cos(angle - PI / 4);
                        mouse_dot.X = m_begin.X + r1 * Math.Cos(PI / 4);
                        mouse_dot.Y = m_begin.Y + r1 * Math.Sin(PI / 4);
                    }
                    else if (angle >= PI / 8 * 5 && angle < PI / 8 * 7)
                    {
                        r1 = r1 * Math.Cos(angle - PI / 4 * 3);
                        mouse_dot.X = m_begin.X + r1 * Math.Cos(PI / 4 * 3);
                        mouse_dot.Y = m_begin.Y + r1 * Math.Sin(PI / 4 * 3);
                    }
                    else if (angle >= PI / 8 * 9 && angle < PI / 8 * 11)
                    {
                        r1 = r1 * Math.Cos(angle - PI / 4 * 5);
                        mouse_dot.X = m_begin.X + r1 * Math.Cos(PI / 4 * 5);
                        mouse_dot.Y = m_begin.Y + r1 * Math.Sin(PI / 4 * 5);
                    }
                    else if (angle >= PI / 8 * 13 && angle < PI / 8 * 15)
                    {
                        r1 = r1 * Math.Cos(angle - PI / 4 * 7);
                        mouse_dot.X = m_begin.X + r1 * Math.Cos(PI / 4 * 7);
                        mouse_dot.Y = m_begin.Y + r1 * Math.Sin(PI / 4 * 7);
                    }
                }
                // With one dot placed, mid and end move together, which the preview draws as a
                // single line. With two dots placed, only end moves and the full parallelogram is
                // shown.
                if (m_dotcnt == 1)
                {
                    m_mid.X = mouse_dot.X;
                    m_mid.Y = mouse_dot.Y;
                    m_end.X = mouse_dot.X;
                    m_end.Y = mouse_dot.Y;
                }
                else if (m_dotcnt == 2)
                {
                    m_end.X = mouse_dot.X;
                    m_end.Y = mouse_dot.Y;
                }
                if(m_snapType<=0)
                {
                    DrawXorParallelogram(false);
                    if (m_snapType > 0)
                    {
                        CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font,m_color,m_drawsnapinfo);
                    }
                    // The big cross is drawn at the constrained corner rather than the raw
                    // pointer, so it lines up with the preview.
                    if (m_drawcross != null && m_control.BigCrossCursor)
                    {
                        m_drawcross.SetDrawFlag(false);
                        Dot d = new Dot(m_end.X, m_end.Y);
                        Point crossPt = CommCls.MpToWp(m_trans, d);
                        m_drawcross.Draw(crossPt);
                    }
                }
            }else
            {
                // Not drawing, or a snap is showing: the cross simply follows the pointer.
                if (m_drawcross != null && m_control.BigCrossCursor)
                {
                    Point dot = new Point(e.X, e.Y);
                    m_drawcross.Draw(dot);
                }
            }
            return ret;
        }

        /// <summary>
        /// A right click (or a third left click, which OnMouseDown forwards here) finishes the
        /// parallelogram: begin, mid, end and the fourth vertex derived from them, as a polygon. With
        /// fewer than two placed dots there is no shape: the node is emptied and Finish carries null.
        /// </summary>
        public override int OnMouseUp(object sender, MouseEventArgs e)
        {
            if (m_bStart == false || e.Button != MouseButtons.Right)
                return 0;
            if (m_control == null || m_disp == null || m_trans == null || m_node == null || m_bDraw != ToolState.Running || m_dotcnt <= 0)
                return 0;
            ResetParam();
            GeoPolygon polygon = null;
            // With only one dot there is nothing to close. The node loses its dot, the saved
            // background wipes the line preview, and the polygon stays null.
            if (m_dotcnt < 2)
            {
                m_node.ClearDots();
                m_graphi.DrawImage(m_oldbmp, 0, 0);
            }
            else
            {
                // The node already holds begin and mid from the clicks. End and the derived fourth
                // corner complete it in the same order as the ring.
                Dot fourth = CommCls.GetParallelogramPoint(m_begin, m_mid, m_end);
                m_node.AppendDot(new Dot3D(m_end.X, m_end.Y, 0));
                m_node.AppendDot(new Dot3D(fourth.X, fourth.Y, 0));
                Dots ring = new Dots();
                ring.Append(m_begin);
                ring.Append(m_mid);
                ring.Append(m_end);
                ring.Append(fourth);
                polygon = CommCls.MakePolygon(ring);
                // Depending on the tool's setting, the shape is either wiped from the screen or
                // left drawn as the final preview.
                if (m_erasewhenfinish)
                    m_graphi.DrawImage(m_oldbmp, 0, 0);
                else
                    DrawXorParallelogram(false);
                // A node the tool created itself is emptied once the shape is reported. A node
                // supplied by the caller keeps all four dots, which PostRefresh later draws again.
                if (m_innerNode)
                    m_node.ClearDots();
            }
            if (m_drawcross != null && m_control.BigCrossCursor)
                m_drawcross.SetDrawFlag(false);
            m_control.inner_ReDrawBigCross();
            // The state is reset before Finish is raised, so a handler that starts a new shape sees a
            // clean tool.
            m_bDraw = ToolState.Unstart;
            m_dotcnt = 0;
            m_control.ShowContextMenu = m_showcontexmenu;
            if (m_oldbmp != null)
                m_oldbmp.Dispose();
            // The screen is captured again so that later previews start from what is now shown,
            // including the finished outline when it was not erased.
            m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
            raise_Finish(this, new ToolEventArgs(0, polygon));
            // The snap tool is reset only after handlers of Finish have run.
            if (m_snaptool != null)
                m_snaptool.ResetState();
            if (m_snapType > 0)
                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
            return 1;
        }

        public override int OnKeyUp(object sender, KeyEventArgs e)
        {
            // Releasing Ctrl ends the direction constraint; other keys are left unhandled.
            if (!m_bStart) return 0;
            switch (e.KeyCode)
            {
                case Keys.ControlKey:
                    {
                        m_bShift = false;
                        return 1;
                    }
                default:
                    return 0;
            }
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
            if (e.KeyCode == Keys.Escape && m_bDraw == ToolState.Running)
            {
                // The click counter is cleared so that a new shape counts from zero; the rest of
                // the abandonment is left to AbandonSketch.
                m_dotcnt = 0;
                AbandonSketch();
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Returns 0: this tool never handles context menu requests.
        /// </summary>
        public override int OnContextMenu(int X, int Y)
        {
            int ret = 0;
            return ret;
        }

        /// <summary>
        /// Prepares the tool and switches it on. The first successful call runs Init, creates a
        /// tool-owned node when needed, creates the snap tool when snapping is enabled, subscribes
        /// to resizing and builds the memory bitmap; later calls skip all of that. Every call
        /// reloads the pen colour, snap font, snap colour and snap-info flag from the environment.
        /// It also captures the screen as the preview background when no shape is under way, and
        /// resumes a paused shape.
        /// </summary>
        public override void Start()
        {
            RalteTec.GeoMap.EditUtility.SnapDefParam snapparam = null;
            RalteTec.GeoMap.EditUtility.GisEnvironment env = null;
            RalteTec.GeoMap.ColorLibrary clib;
            RalteTec.GeoMap.Color col;
            RalteTec.GeoMap.Color col1;
            RalteTec.GeoMap.SystemLibrary syslib;
            RalteTec.GeoMap.SystemLibrarys syslibs;
            RalteTec.GeoMap.EditUtility.EditDefParam editparam = null;
            snapparam = null;
            syslibs = null;
            syslib = null;
            clib = null;
            col1 = null;
            col = null;
            byte r1, r2, g1, g2, b1, b2;
            if (m_control == null) return;
            if (m_bInit == false)
            {
                m_bInit = Init();
                if (m_innerNode)
                {
                    // A node the tool owns is created as a Brokenline node; Cancel deletes it
                    // again.
                    m_node = m_control.SketchList.CreateNode(RalteTec.GeoMap.NodeType.Brokenline);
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
                    m_membmp.Dispose();
                }
                m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
            }
            // If Init failed, the method returns before m_bStart is set, so the input handlers
            // return 0.
            if (m_bInit == false) return;
            env = m_control.GisEnvironment;
            if (env == null)
            {
                // When the control has no environment, a default GisEnvironment supplies the edit
                // and snap parameters.
                env = new RalteTec.GeoMap.EditUtility.GisEnvironment();
            }
            editparam = new RalteTec.GeoMap.EditUtility.EditDefParam();
            env.GetEditParam(ref editparam);
            snapparam = new RalteTec.GeoMap.EditUtility.SnapDefParam();
            env.GetSnapParam(ref snapparam);
            // Fallback colours, kept when the colour library or the numbered colour is not found:
            // 9,128,219 for the pen and black for the snap text.
            r1 = 9; r2 = 0;
            g1 = 128; g2 = 0;
            b1 = 219; b2 = 0;
            syslibs = RalteTec.GeoMap.SystemLibrarys.GetSystemLibrarys();
            if (syslibs != null)
            {
                syslib = syslibs.GetSystemLibrary(Guid.Empty);
                if (syslib != null)
                {
                    clib = syslib.GetColorLibrary();
                    if (clib != null)
                    {
                        col = clib.GetColorByNo(editparam.XorColor);
                        if (col != null)
                        {
                            col.GetRGB(out r1, out g1, out b1);
                        }
                        col1 = clib.GetColorByNo(snapparam.FontColor);
                        if (col1 != null)
                        {
                            col1.GetRGB(out r2, out g2, out b2);
                        }
                    }
                }
            }
            Color clr = Color.FromArgb(255, (int)r1, (int)g1, (int)b1);
            m_pen.Color = clr;
            // The snap font size is interpreted in pixels.
            m_font = new Font(snapparam.FontFamilyName, (float)snapparam.FontSize, GraphicsUnit.Pixel);
            Color clr1 = Color.FromArgb(255, (int)r2, (int)g2, (int)b2);
            m_color = clr1;
            m_drawsnapinfo = snapparam.IsShowSnapInfo;

            // Only a fresh shape takes a new background capture. A paused shape keeps its capture,
            // so the resumed preview draws over the same image.
            if (m_bDraw == ToolState.Unstart)
            {
                
                if (m_oldbmp != null)
                {
                    m_oldbmp.Dispose();
                }
                m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
            }
            m_bStart = true;
            // On resuming, the current context-menu setting is saved into m_showcontexmenu and the
            // menu is suppressed until the shape ends.
            if (m_bDraw == ToolState.Pause)
            {
                m_bDraw = ToolState.Running;
                m_showcontexmenu = m_control.ShowContextMenu;
                m_control.ShowContextMenu = false;
            }
        }
        /// <summary>
        /// Shuts the tool down if it was initialised. It restores the saved screen and the
        /// context-menu setting, and deletes the node only if the tool created it, leaving a
        /// caller's node untouched. It then releases the same resources as DisposeFunc.
        /// </summary>
        public override void Cancel()
        {
            if (m_bInit == false) return;
            if (m_graphi != null && m_oldbmp != null)
            {
                m_graphi.DrawImage(m_oldbmp, 0, 0);
            }
            if (m_control != null)
            {
                m_control.ShowContextMenu = m_showcontexmenu;
            }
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
        /// Suspends drawing but keeps the placed dots and m_dotcnt, so Start can resume the same
        /// shape. With fewer than two dots the screen shows the plain background; otherwise it
        /// shows the current preview. The state then becomes Pause.
        /// </summary>
        public override void Pause()
        {
            if (m_bStart == false) return;
            if (m_control != null)
            {
                m_control.ShowContextMenu = m_showcontexmenu;
            }
            if (m_bDraw == ToolState.Running)
            {
                ResetParam();
                if (m_dotcnt < 2)
                {
                    m_graphi.DrawImage(m_oldbmp, 0, 0);
                }
                else
                {
                    DrawXorParallelogram(false);
                }
                if (m_drawcross != null && m_control.BigCrossCursor)
                {
                    m_drawcross.SetDrawFlag(false);
                }
                m_bDraw = ToolState.Pause;
            }
        }
        /// <summary>
        /// Rebuilds the picture after the map has been redrawn. It composes the display image and
        /// the sketch list in the buffer, copies the buffer to the window, and captures that as the
        /// new preview background. It then reloads the corners from the node and draws the preview
        /// over it. Pending snap information is drawn once, after which the snap type is cleared.
        /// </summary>
        public override void PostRefresh()
        {
            if (m_bStart == false) return;
            if (m_control == null || m_disp == null || m_trans == null) return;
            ResetParam();
            if (m_membmp != null)
            {
                m_membmp.Dispose();
            }
            m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
            List<Point> SketchPts = new List<Point>();
            Color clear_clr = Color.FromArgb(255, 255, 255, 255);
            // The buffer is cleared to opaque white before the display image is copied in, so any
            // area the image does not cover shows white.
            m_memgraphi.Clear(clear_clr);
            m_memgraphi.DrawImage(m_membmp, 0, 0);
            SketchNode[] nodes = null;
            if (m_node != null)
            {
                nodes = new SketchNode[1];
                nodes[0] = m_node;
            }
            // The buffer reaches the window only when drawing the sketch list reports success.
            bool ret = CommCls.DrawSketchList(m_memgraphi, m_control.SketchList,m_trans, m_pen, m_brush, nodes, ref SketchPts);
            if (ret == true)
            {
                m_graphi.DrawImage(m_membitmap, 0, 0);
            }
            if (m_oldbmp != null)
            {
                m_oldbmp.Dispose();
            }
            // The capture is taken after the sketch list but before the preview, so later previews
            // draw over the refreshed map without stacking older outlines.
            m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
            //重绘绘制的图元信息
            if (m_node != null && m_node.Handle != IntPtr.Zero)
            {
                List<Dots> dotss = null;
                NodeType nodetype;
                // Only the first dot list is read. One dot sets all three corners to it. Two dots
                // put mid and end on the second, matching the state after the second click. With
                // three or more, the first three are used and a stored fourth corner is ignored
                // because it is derived.
                bool ret1 = m_node.GetDots(out dotss, out nodetype);
                if (ret1 && dotss != null && dotss.Count > 0)
                {
                    Dots dots = dotss[0];
                    if (dots == null) return;
                    int count = dots.Count;
                    if (count == 0) return;
                    double totallen = 0;
                    double xyangle = 0;
                    if (count == 1)
                    {
                        Dot dot = dots.GetItem(0);
                        m_begin.X = dot.X;
                        m_begin.Y = dot.Y;
                        m_mid.X = dot.X;
                        m_mid.Y = dot.Y;
                        m_end.X = dot.X;
                        m_end.Y = dot.Y;
                    }
                    else if (count == 2)
                    {
                        Dot dot0 = dots.GetItem(0);
                        Dot dot1 = dots.GetItem(1);
                        m_begin.X = dot0.X;
                        m_begin.Y = dot0.Y;
                        m_mid.X = dot1.X;
                        m_mid.Y = dot1.Y;
                        m_end.X = dot1.X;
                        m_end.Y = dot1.Y;
                    }
                    else
                    {
                        Dot dot0 = dots.GetItem(0);
                        Dot dot1 = dots.GetItem(1);
                        Dot dot2 = dots.GetItem(2);
                        m_begin.X = dot0.X;
                        m_begin.Y = dot0.Y;
                        m_mid.X = dot1.X;
                        m_mid.Y = dot1.Y;
                        m_end.X = dot2.X;
                        m_end.Y = dot2.Y;
                    }
                    // The preview is also drawn when the tool is not running if the node holds
                    // three or more dots. This happens for a finished shape kept in a
                    // caller-supplied node.
                    if (m_bDraw == ToolState.Running || count > 2)
                    {
                        DrawXorParallelogram(false);
                    }
                }
            }
            if (m_drawcross != null && m_control.BigCrossCursor)
            {
                m_drawcross.SetDrawFlag(false);
            }


            // m_snapType is cleared after the marker is redrawn, so the next refresh skips it
            // unless a new snap arrives.
            if (m_snapType > 0 && m_snaptool != null)
            {
                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                m_snaptool.PostRefresh();
                m_snapType = 0;
            }
        }
        /// <summary>
        /// Receives snap results from the snap tool and stores the snapped position, converted to
        /// window pixels, in m_snapdot. While a shape is in progress and the snap has changed, it
        /// moves the free corner to the snapped map point (with the Ctrl constraint) and redraws
        /// the preview and the snap label. While a snap is active, the big cross is moved to the
        /// snapped pixel.
        /// </summary>
        private void tool_Snapted(object sender, SnapEventArgs e)
        {
            Dot mouse_dot = null;
            double angle, len;
            if (m_graphi == null || m_memgraphi == null) return;
            // The previous snap point and type are kept so the preview is redrawn only when the
            // snap changes; the current snap label is drawn after the preview overwrites the buffer.
            int oldsnaptype = m_snapType;
            Point oldsnapdot = m_snapdot;
            m_snapType = e.SnapType;
            Dot dot = e.SnapDot;
            Font snapfont = null;
            if (m_snapType > 0 && m_trans != null)
            {
                int x = 0;
                int y = 0;
                double tmpx = 0;
                double tmpy = 0;
                // The map point is converted to logical coordinates and then to window pixels, in
                // two steps.
                m_trans.MpToLp(dot.X, dot.Y,ref tmpx, ref tmpy);
                m_trans.LpToWp(tmpx, tmpy, ref x, ref y);
                m_snapdot.X = x;
                m_snapdot.Y = y;
                if (m_bDraw == ToolState.Running && m_dotcnt > 0)
                {
                    // If the snap target and type are unchanged, the redraw is skipped, so
                    // repeated events for the same target do not repaint.
                    if (oldsnapdot != m_snapdot || oldsnaptype != m_snapType)
                    {
                        // The font, colour and flag are copied before ResetParam, so the snap
                        // label is drawn with the values that were in effect.
                        snapfont = m_font;
                        Color clr = m_color;
                        bool dr = m_drawsnapinfo;
                        ResetParam();
                        mouse_dot = new Dot();
                        mouse_dot.X = dot.X;
                        mouse_dot.Y = dot.Y;
                        //正交
                        if (m_bShift)
                        {
                            double sx = dot.X;
                            double sy = dot.Y;
                            angle = CommCls.LineAngle(m_begin.X, m_begin.Y, sx, sy);
                            len = Math.Sqrt((m_begin.X - sx) * (m_begin.X - sx) + (m_begin.Y - sy) * (m_begin.Y - sy));
                            if (angle < (PI / 8) || angle >= (PI * 2 - PI / 8) || (angle >= (PI / 8 * 7) && angle < (PI / 8 * 9)))
                            {
                                // Horizontal sector: the snapped x is kept and y is taken from the
                                // first corner, as in OnMouseMove.
                                mouse_dot.X = sx;
                                mouse_dot.Y = m_begin.Y;
                            }
                            else if ((angle >= (PI / 8 * 3) && angle < (PI / 8 * 5)) || (angle >= (PI / 8 * 11) && angle < (PI / 8 * 13)))
                            {
                                mouse_dot.X = m_begin.X;
                                mouse_dot.Y = sy;
                            }
                            else if (angle >= PI / 8 && angle < PI / 8 * 3)
                            {
                                len = len * Math.Cos(angle - PI / 4);
                                mouse_dot.X = m_begin.X + len * Math.Cos(PI / 4);
                                mouse_dot.Y = m_begin.Y + len * Math.Sin(PI / 4);
                            }
                            else if (angle >= PI / 8 * 5 && angle < PI / 8 * 7)
                            {
                                len = len * Math.Cos(angle - PI / 4 * 3);
                                mouse_dot.X = m_begin.X + len * Math.Cos(PI / 4 * 3);
                                mouse_dot.Y = m_begin.Y + len * Math.Sin(PI / 4 * 3);
                            }
                            else if (angle >= PI / 8 * 9 && angle < PI / 8 * 11)
                            {
                                len = len * Math.Cos(angle - PI / 4 * 5);
                                mouse_dot.X = m_begin.X + len * Math.Cos(PI / 4 * 5);
                                mouse_dot.Y = m_begin.Y + len * Math.Sin(PI / 4 * 5);
                            }
                            else if (angle >= PI / 8 * 13 && angle < PI / 8 * 15)
                            {
                                len = len * Math.Cos(angle - PI / 4 * 7);
                                mouse_dot.X = m_begin.X + len * Math.Cos(PI / 4 * 7);
                                mouse_dot.Y = m_begin.Y + len * Math.Sin(PI / 4 * 7);
                            }
                        }
                        // Same corner assignment as in OnMouseMove: one dot drives mid and end,
                        // two dots drive end alone.
                        if (m_dotcnt == 1)
                        {
                            m_mid.X = mouse_dot.X;
                            m_mid.Y = mouse_dot.Y;
                            m_end.X = mouse_dot.X;
                            m_end.Y = mouse_dot.Y;
                        }
                        else if (m_dotcnt == 2)
                        {
                            m_end.X = mouse_dot.X;
                            m_end.Y = mouse_dot.Y;
                        }
                        DrawXorParallelogram(false);
                        if (m_drawcross != null && m_control.BigCrossCursor)
                        {
                            m_drawcross.SetDrawFlag(false);
                        }
                        if (m_snapType > 0)
                        {
                            CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, snapfont,clr,dr);
                        }
                    }
                }
                if (m_drawcross != null && m_control.BigCrossCursor)
                {
                    m_drawcross.Draw(m_snapdot);
                }
            }
        }
        /// <summary>
        /// Recreates the off-screen bitmap and its Graphics at the new view size, plus a fresh
        /// window Graphics, so the buffer and the screen have matching dimensions. A zero or
        /// negative size is skipped because a Bitmap cannot be created with it; in that case the
        /// old objects stay in use.
        /// </summary>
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
                IntPtr ip = m_disp.HWnd;
                m_graphi = Graphics.FromHwnd(ip);
                m_graphi.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            }
        }
        /// <summary>
        /// Draws the preview with m_pen over a copy of m_oldbmp in the memory buffer, then copies
        /// the whole buffer to the window, so each call replaces the previous preview. Corners are
        /// compared in window pixels. If begin and mid coincide, nothing is drawn and the screen is
        /// untouched. If mid and end coincide, only the first edge is drawn; otherwise the
        /// four-corner polygon is drawn. Every call in this tool passes false for the label option.
        /// </summary>
        private void DrawXorParallelogram(bool drawradinfo)
        {
            Point begin = CommCls.MpToWp(m_trans, m_begin);
            Point mid = CommCls.MpToWp(m_trans, m_mid);
            Point end = CommCls.MpToWp(m_trans, m_end);
            if (begin.X == mid.X && begin.Y == mid.Y)
            {
                return;
            }
            // The buffer is cleared to white first, so any area the background capture does not
            // cover shows white.
            Color clear_clr = Color.FromArgb(255, 255, 255, 255);
            m_memgraphi.Clear(clear_clr);
            m_memgraphi.DrawImage(m_oldbmp, 0, 0);
            if (mid.X == end.X && mid.Y == end.Y)
            {
                m_memgraphi.DrawLine(m_pen, begin, mid);
                if (drawradinfo)
                {
                    Pen pen11 = new Pen(Color.FromArgb(255, 120, 120, 120), 1);
                    Font font = new Font("宋体", 9);
                    SolidBrush brush1 = new SolidBrush(Color.FromArgb(255, 120, 120, 120));
                    pen11.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    double len1 = CommCls.LineLength(begin.X, begin.Y, mid.X, mid.Y);
                    // The pixel length is truncated to an integer before it is converted to a
                    // logical length.
                    double len2 = CommCls.GetLogicalLength(m_trans, (int)len1);
                    double angle1 = CommCls.LineAngle(begin.X, begin.Y, mid.X, mid.Y);
                    m_memgraphi.DrawString("L:" + len2.ToString("f2"), font, brush1, mid.X, mid.Y - 11);
                    m_memgraphi.DrawLine(pen11, mid.X, mid.Y, mid.X + 40, mid.Y);
                    m_memgraphi.DrawString("A:" + angle1.ToString("f2"), font, brush1, mid.X, mid.Y + 1);
                    pen11.Dispose();
                    font.Dispose();
                    brush1.Dispose();
                }
            }
            else
            {
                // Pixel corners are used for drawing, in the order begin, mid, end, fourth, so
                // begin–mid and mid–end are adjacent sides and the derived corner closes the
                // shape.
                Point pt = CommCls.GetParallelogramPoint(begin, mid, end);
                Point[] points = new Point[4];
                points[0] = begin;
                points[1] = mid;
                points[2] = end;
                points[3] = pt;
                // The fill is painted first and the outline afterwards, so the outline stays
                // visible on top.
                if (m_isfill)
                {
                    m_memgraphi.FillPolygon(m_brush, points);
                    m_memgraphi.DrawPolygon(m_pen, points);
                }else
                {
                    m_memgraphi.DrawPolygon(m_pen, points);
                }
                if (drawradinfo)
                {
                    Pen pen11 = new Pen(Color.FromArgb(255, 120, 120, 120), 1);
                    Font font = new Font("宋体", 9);
                    SolidBrush brush1 = new SolidBrush(Color.FromArgb(255, 120, 120, 120));
                    pen11.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    double len1 = CommCls.LineLength(mid.X, mid.Y, end.X, end.Y);
                    double len2 = CommCls.GetLogicalLength(m_trans, (int)len1);
                    double angle1 = CommCls.LineAngle(mid.X, mid.Y, end.X, end.Y);
                    m_memgraphi.DrawString("L:" + len2.ToString("f2"), font, brush1, end.X, end.Y - 11);
                    m_memgraphi.DrawLine(pen11, end.X, end.Y, end.X + 40, end.Y);
                    m_memgraphi.DrawString("A:" + angle1.ToString("f2"), font, brush1, end.X, end.Y + 1);
                    pen11.Dispose();
                    font.Dispose();
                    brush1.Dispose();
                }
            }
            m_graphi.DrawImage(m_membitmap, 0, 0);
        }
        #endregion
        #region IDisposable Members
        /// <summary>
        /// Both branches run DisposeFunc, the managed branch through ManagedDispose, and then the
        /// base class. The base call sits in a finally block, so base cleanup still happens if
        /// releasing this tool's resources throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                try
                {
                    ManagedDispose();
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
                    DisposeFunc();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion
    }
    #endregion
}
