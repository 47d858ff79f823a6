/*
 * Implements an interactive map tool for drawing a broken line in which each vertex after the
 * second is moved so that the new segment meets the previous one at a right angle. Left clicks add
 * vertices, mouse moves and snap events draw a preview segment to the adjusted cursor point, and
 * releasing the right button finishes the line and raises Finish with a GeoVarLine built from the
 * sketch node's dots. Committed vertices are kept twice: in m_pnts, in map coordinates, and in the
 * SketchNode m_node, and PostRefresh reloads m_pnts from the node. Every preview is composed
 * off-screen by painting the saved background m_oldbmp plus the lines into m_membitmap, then
 * copying that to the window graphics m_graphi. Mouse and key handlers do nothing until Start has
 * set m_bStart, and Start, Pause and Cancel move the tool between its Unstart, Running and Pause
 * states.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoMap;

using RalteTec.GeoMap.EditUtility;
using Font = System.Drawing.Font;
namespace RalteTec.GISControl.IATool
{
    /// <summary>
    /// Vertex handling and preview drawing live here; the shared drawing objects, snap state and
    /// tool state fields come from IABasTool.
    /// </summary>
    public class IAVerticalLine : IABasTool
    {
        #region 变量
        /// <summary>
        /// Committed vertices in map coordinates. It is set to null when a line finishes and
        /// recreated by the next first click.
        /// </summary>
        private List<Dot> m_pnts;
        /// <summary>
        /// Latest raw input point in map coordinates, taken from a click, the cursor or a snap,
        /// before any perpendicular adjustment.
        /// </summary>
        private Dot m_beg;
        /// <summary>
        /// Adjusted vertex computed at a click or a snap event, and added to m_pnts when a click
        /// accepts it.
        /// </summary>
        private Dot m_newbeg;
        /// <summary>
        /// Adjusted end of the rubber-band segment computed while the mouse moves.
        /// </summary>
        private Dot m_newend;
        private double m_tolerence;
        private int m_dotcnt;
        /// <summary>
        /// Slope code of the first segment only, set when the second vertex is placed: -1 when both
        /// points coincide, -2 when the segment is parallel to the y axis, otherwise dy/dx. Later
        /// segments do not update it.
        /// </summary>
        private double m_k;
        #endregion

        #region 生成器
        public IAVerticalLine(MapControl control, SketchNode node, bool erasewhenfinish, Transformation trans, GisSketchList sketchlist, bool canSnap)
            :base(control, node, erasewhenfinish, trans, sketchlist, canSnap)
        {
            // If any allocation fails, the base resources are released before the exception is
            // rethrown, so a half-built tool holds nothing.
            try
            {
                m_pnts = new List<Dot>();
                m_dotcnt = 0;
                m_tolerence = 0;
                m_beg = new Dot();
                m_newbeg = new Dot();
                m_newend = new Dot();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }
        #endregion

        #region 析构
        /// <summary>
        /// Shared by both Dispose paths: frees the base drawing resources, then detaches and
        /// disposes the snap tool and unhooks the size handler that Start attached.
        /// </summary>
        private void Releases()
        {
            Free();

            if (m_snaptool != null)
            {
                // Unsubscribing with a new delegate works because delegate equality compares
                // target and method.
                m_snaptool.Snapted -= new SnapEventHandler(tool_Snapted);
                ((System.IDisposable)m_snaptool).Dispose();
                m_snaptool = null;
            }

            if (m_control != null)
            {
                m_control.SizeChanged -= new System.EventHandler(control_SizeChanged);
            }

        }
        private void Releasem()
        {
            Releases();
        }
        #endregion

        #region IAVerticalLine 成员

        /// <summary>
        /// Left click: the first click starts a line, the second fixes the first segment and its
        /// slope code, and each later click appends the perpendicular-adjusted point. Returns 1
        /// once a preview has been drawn and 0 otherwise, including for the very first click and
        /// for rejected points.
        /// </summary>
        public override int OnMouseDown(object sender, MouseEventArgs e)
        {
            int nRet = 0;
            if (m_bStart == false)
            {
                nRet = 0;
            }
            else
            {
                if (e.Button == MouseButtons.Left)
                {
                    if (m_control == null || m_disp == null || m_trans == null)
                    {
                        nRet = 0;
                    }
                    else
                    {
                        // Drawing parameters are reset before any drawing, as every handler in
                        // this class does.
                        ResetParam();//重置参数

                        int nCount = 0;
                        double wpX = 0, wpY = 0, dx = 0;
                        Dot dot = null;
                        Dot3D tempdot3d = null, dot3d1 = null, dot3d2 = null, newbegdot3d = null, newenddot3d = null;
                        Dot tempdot = null;
                        Dot pntbeg = null;
                        Dot pntend = null;
                        Dot newbeg = null;
                        Dot newend = null;
                        double k = 0;
                        int x = 0, y = 0;
                        // The context menu stays off while drawing, so the right button can finish
                        // the line; OnMouseUp puts back the saved setting.
                        m_control.ShowContextMenu = false;

                        wpX = 0; wpY = 0; x = e.X; y = e.Y;
                        dot = null;
                        // A snapped point, when the snap tool yields one, takes priority over the
                        // raw cursor position converted from window to map coordinates.
                        if (m_snaptool != null)
                        {
                            dot = m_snaptool.OnMouseDown(sender, e);
                        }
                        if (dot != null)
                        {
                            m_beg.X = dot.X; m_beg.Y = dot.Y;
                        }
                        else
                        {
                            CommCls.WpToMp(m_trans, e.X, e.Y, ref wpX, ref wpY);
                            dot = new Dot(wpX, wpY);
                            m_beg.X = dot.X; m_beg.Y = dot.Y;
                        }

                        // A click that arrives while no line is running starts a new one with this
                        // point as its first vertex.
                        if (m_bDraw != ToolState.Running)
                        {
                            m_bDraw = ToolState.Running;
                            //绘制图形
                            if (m_pnts == null)
                            {
                                m_pnts = new List<Dot>();
                            }
                            // The vertex is stored both in m_pnts and, with Z = 0, in the sketch
                            // node, which becomes the source of the finished geometry.
                            m_pnts.Add(new Dot(m_beg.X, m_beg.Y));
                            //更新到sketchnode中
                            if (m_node != null)
                            {
                                tempdot3d = new Dot3D();
                                tempdot3d.X = dot.X;
                                tempdot3d.Y = dot.Y;
                                tempdot3d.Z = 0.0;
                                m_node.AppendDot(tempdot3d);
                                dot3d1 = tempdot3d;
                            }

                            // Restoring the saved background clears anything previewed on screen
                            // before the line started, and the snap marker is then drawn again on
                            // top.
                            m_graphi.DrawImage(m_oldbmp, 0, 0);
                            if (m_snapType > 0)
                                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                        }
                        else
                        {
                            nCount = m_pnts.Count;
                            // The second vertex is accepted without adjustment, since there is no
                            // earlier segment to be perpendicular to.
                            if (nCount == 1)//此时确定第一个点
                            {
                                m_pnts.Add(new Dot(m_beg.X, m_beg.Y));
                                if (m_node != null)
                                {
                                    tempdot3d = new Dot3D();
                                    tempdot3d.X = dot.X;
                                    tempdot3d.Y = dot.Y;
                                    tempdot3d.Z = 0.0;
                                    m_node.AppendDot(tempdot3d);
                                    dot3d2 = tempdot3d;
                                }
                                pntbeg = m_pnts[0];
                                pntend = m_pnts[1];
                                // Coincident points leave m_k at -1 and return without drawing.
                                // Example: clicks at (5,5) and (5,5) give m_k = -1; (5,5) and
                                // (5,9) give -2; (0,0) and (2,1) give 0.5.
                                if (pntbeg.X == pntend.X && pntbeg.Y == pntend.Y)
                                {
                                    m_k = -1;
                                    return 0;
                                }
                                if (pntbeg.X == pntend.X)
                                {
                                    m_k = -2;
                                }
                                else
                                {
                                    dx = pntend.X - pntbeg.X;
                                    double dy = pntend.Y - pntbeg.Y;
                                    m_k = (dy / dx);
                                }
                            }
                            else //此时确定第二个点
                            {
                                // Third and later clicks: the point is projected so that the new
                                // segment is perpendicular to the last committed segment.
                                m_newbeg = AdjustDotToRequire(m_beg, m_pnts);
                                tempdot = m_pnts[m_pnts.Count - 1];
                                // If the projection lands on the last vertex (the click lies on
                                // the extension of the last segment), the click is ignored so no
                                // zero-length segment is added.
                                if (m_newbeg.X == tempdot.X && m_newbeg.Y == tempdot.Y)
                                {
                                    return 0;
                                }
                                // When the first segment is neither vertical nor horizontal, a
                                // point sharing an x or y value with the last vertex is rejected.
                                if (m_k != -2 && m_k != 0) //不平行于y轴也不垂直于y轴
                                {
                                    if (m_newbeg.X == tempdot.X || m_newbeg.Y == tempdot.Y)//第二个点三点共线
                                    {
                                        return 0;
                                    }
                                }

                                m_pnts.Add(new Dot(m_newbeg.X, m_newbeg.Y));
                                if (m_node != null)
                                {
                                    tempdot3d = new Dot3D();
                                    tempdot3d.X = m_newbeg.X;
                                    tempdot3d.Y = m_newbeg.Y;
                                    tempdot3d.Z = 0.0;
                                    m_node.AppendDot(tempdot3d);
                                    newbegdot3d = tempdot3d;
                                }

                            }
                            //计算垂足
                            List<Dot> pnts = new List<Dot>();
                            int i = 0;
                            Dot tempdot4;
                            for (i = 0; i < m_pnts.Count; i++)
                            {
                                tempdot4 = m_pnts[i];
                                pnts.Add(new Dot(tempdot4.X, tempdot4.Y));
                            }
                            // The preview is the committed vertices followed by the raw click
                            // point m_beg.
                            pnts.Add(new Dot(m_beg.X, m_beg.Y));
                            DrawXorVerticalLine(pnts, false);
                            return 1;
                        }
                    }
                }
            }
            return nRet;
        }

        /// <summary>
        /// Draws the rubber-band preview from the last vertex to the adjusted cursor point while a
        /// line is running; otherwise it only moves the big cross cursor. The return value is the
        /// snap tool's result, or 1 without a snap tool.
        /// </summary>
        public override int OnMouseMove(object sender, MouseEventArgs e)
        {
            int nRet = 0;
            if (m_bStart == false)
            {
                nRet = 0;
            }
            else
            {
                if (m_trans == null || m_control == null)
                {
                    return 0;
                }
                int snaptoolret = 1;
                if (m_snaptool != null)
                {
                    snaptoolret = m_snaptool.OnMouseMove(sender, e);
                }

                if (m_bDraw == ToolState.Running && m_pnts != null && m_pnts.Count > 0)
                {
                    ResetParam();//重置

                    // While a snap is active, the preview is drawn by tool_Snapted at the snapped
                    // position, so this branch is skipped.
                    if (m_snapType <= 0)
                    {
                        Point wpt = new Point();
                        Point wptemp = e.Location;
                        CommCls.WpToMp(m_trans, wptemp, ref m_beg);
                        // The cursor point is adjusted so that the rubber-band segment keeps a
                        // right angle to the last committed segment; with fewer than two vertices
                        // it is used as is.
                        m_newend = AdjustDotToRequire(m_beg, m_pnts);
                        List<Dot> draw = new List<Dot>();
                        int i = 0;
                        Dot temdot;
                        for (i = 0; i < m_pnts.Count; i++)
                        {
                            temdot = m_pnts[i];
                            draw.Add(new Dot(temdot.X, temdot.Y));
                        }
                        draw.Add(new Dot(m_newend.X, m_newend.Y));
                        DrawXorVerticalLine(draw, false);
                        if (m_snapType > 0)
                            CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);

                        // The big cross follows the adjusted end point rather than the raw cursor,
                        // so it shows where the vertex would land.
                        if (m_drawcross != null && m_control.BigCrossCursor)
                        {
                            m_drawcross.SetDrawFlag(false);
                            wpt = CommCls.MpToWp(m_trans, m_newend);
                            m_drawcross.Draw(wpt);
                        }

                    }


                }
                else
                {
                    Point pt;
                    if (m_drawcross != null && m_control.BigCrossCursor)
                    {
                        pt = new Point(e.X, e.Y);
                        m_drawcross.Draw(pt);
                    }

                }

                return snaptoolret;
            }
            return nRet;
        }

        /// <summary>
        /// Releasing the right button finishes a running line: it builds the result, resets the
        /// screen and tool state, and raises Finish. Returns 1 only when a line was finished.
        /// </summary>
        public override int OnMouseUp(object sender, MouseEventArgs e)
        {
            int nRet = 0;

            if (m_bStart == false)
            {
                nRet = 0;
            }
            else
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (m_control == null || m_pnts == null || m_trans == null)
                    {
                        return 0;
                    }

                    if (m_bDraw == ToolState.Running && m_node != null)//同时按下左右键时松开右键
                    {
                        ResetParam();

                        GeoVarLine geovarline = null;
                        List<Dots> res = null;
                        // With fewer than three vertices the sketch is discarded, the background
                        // is restored and Finish is raised with a null line.
                        if (m_pnts.Count < 3)
                        {
                            m_node.ClearDots();
                            m_graphi.DrawImage(m_oldbmp, 0, 0);
                        }
                        else
                        {
                            NodeType dotType = NodeType.Brokenline;
                            // The result is built from the first dot set stored in the node, not
                            // from m_pnts.
                            m_node.GetDots(out res, out dotType);
                            geovarline = new GeoVarLine();
                            if (res != null && res.Count > 0)
                            {
                                geovarline.Insert(0, res[0]);
                            }

                            Dot geotmpdot;
                            // When the line should stay visible, it is redrawn without the
                            // rubber-band point, so only the committed vertices remain on screen.
                            if (!m_erasewhenfinish)
                            {
                                List<Dot> pnts = new List<Dot>();
                                int i = 0;
                                for (i = 0; i < m_pnts.Count; i++)
                                {
                                    geotmpdot = m_pnts[i];
                                    pnts.Add(new Dot(geotmpdot.X, geotmpdot.Y));
                                }

                                DrawXorVerticalLine(pnts, false);
                            }
                            else
                            {
                                m_graphi.DrawImage(m_oldbmp, 0, 0);
                            }

                            // The node's dots are cleared only when this tool created the node; a
                            // node supplied from outside keeps them.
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
                        // Setting the state back to Unstart and m_pnts to null makes the next left
                        // click start a new line.
                        m_bDraw = ToolState.Unstart;//工具停止使用

                        m_pnts.Clear();
                        m_pnts = null;
                        //显示右键菜单
                        m_control.ShowContextMenu = m_showcontexmenu;
                        if (m_oldbmp != null)
                            m_oldbmp.Dispose();
                        // The current screen, which may include the finished line, becomes the new
                        // background for later previews.
                        m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
                        //抛出Finish事件 
                        ToolEventArgs args = new ToolEventArgs(0, geovarline);
                        raise_Finish(this, args);

                        if (m_snaptool != null)
                        {
                            // The snap tool is reset after Finish so that no snap state carries
                            // over into the next line.
                            m_snaptool.ResetState();
                        }
                        if (m_snapType > 0)
                            CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                        return 1;
                    }
                    return 0;
                }

                return nRet;
            }
            return nRet;
        }

        public override int OnKeyUp(object sender, KeyEventArgs e)
        {
            int nRet = 0;
            return nRet;
        }

        /// <summary>
        /// Escape drops the shape being drawn; the next left click starts a new one.
        /// </summary>
        public override int OnKeyDown(object sender, KeyEventArgs e)
        {
            // Key presses are ignored until Start has run.
            if (!m_bStart)
                return 0;
            if (e.KeyCode == Keys.Escape && m_bDraw == ToolState.Running)
            {
                if (m_pnts != null) m_pnts.Clear();
                m_dotcnt = 0;
                // The point list and the node sketch are both dropped, so a partly drawn line
                // leaves nothing behind.
                AbandonSketch();
                return 1;
            }
            return 0;
        }

        public override int OnContextMenu(int X,int Y)
        {
            int nRet = 0;
            return nRet;
        }
        /// <summary>
        /// First call: initializes the base, creates or clears the owned sketch node, creates the
        /// snap tool when snapping is enabled, hooks resizing and builds the memory bitmap. Every
        /// call then reloads pen, font and snap display settings and enables the tool. If Init
        /// fails, the method returns before enabling it.
        /// </summary>
        public override void Start()
        {
            if (m_control != null)
            {
                if (m_bInit == false)
                {
                    m_bInit = Init();
                    if (m_innerNode)
                    {
                        if (m_node == null)
                        {
                            // When the tool owns its node, it creates a broken-line node in the
                            // control's sketch list; an existing owned node is only emptied.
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
                    m_control.SizeChanged += new System.EventHandler(control_SizeChanged);
                    if (m_membmp != null)
                        m_membmp.Dispose();

                    m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
                }

                if (m_bInit == false)
                {
                    return;
                }

                GisEnvironment gisenv = m_control.GisEnvironment;
                if (gisenv == null)
                {
                    gisenv = new GisEnvironment();
                }
                RalteTec.GeoMap.EditUtility.EditDefParam editparam = new RalteTec.GeoMap.EditUtility.EditDefParam();
                gisenv.GetEditParam(ref editparam);
                RalteTec.GeoMap.EditUtility.SnapDefParam snapparam = null;
                snapparam = new RalteTec.GeoMap.EditUtility.SnapDefParam();
                gisenv.GetSnapParam(ref snapparam);
                byte cr, cg, cb;
                byte fr, fg, fb;
                // Fallback RGB values for the preview pen and snap font, used when the colour
                // library cannot supply a colour.
                cg = 128; cr = 9; cb = 219; fr = 0; fg = 0; fb = 0;

                SystemLibrarys syslibs = RalteTec.GeoMap.SystemLibrarys.GetSystemLibrarys();
                if (syslibs != null)
                {
                    SystemLibrary syslirary = syslibs.GetSystemLibrary(System.Guid.Empty);
                    if (syslirary != null)
                    {
                        ColorLibrary colorlibrary = syslirary.GetColorLibrary();
                        if (colorlibrary != null)
                        {
                            // Colour numbers from the edit and snap settings are resolved through
                            // the system colour library; a missing library or colour keeps the
                            // fallback values.
                            RalteTec.GeoMap.Color col = colorlibrary.GetColorByNo(editparam.XorColor);
                            if (col != null)
                            {
                                col.GetRGB(out cr, out cg, out cb);
                            }

                            RalteTec.GeoMap.Color color = colorlibrary.GetColorByNo(snapparam.FontColor);
                            if (color != null)
                            {
                                color.GetRGB(out fr, out fg, out fb);
                            }

                        }
                    }
                }
                System.Drawing.Color drawcolor = System.Drawing.Color.FromArgb(255, cr, cg, cb);
                m_pen.Color = drawcolor;

                //字体和颜色不受XOR颜色的影响
                m_font = new System.Drawing.Font(snapparam.FontFamilyName, (float)snapparam.FontSize, GraphicsUnit.Pixel);
                System.Drawing.Color scolor = System.Drawing.Color.FromArgb(255, fr, fg, fb);
                m_color = scolor;

                m_drawsnapinfo = snapparam.IsShowSnapInfo;

                // A fresh start captures the current screen as the background that previews are
                // drawn over.
                if (m_bDraw == ToolState.Unstart)
                {
                    if (m_oldbmp != null)
                        m_oldbmp.Dispose();
                    m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
                }
                m_bStart = true;
                // Resuming from Pause goes straight back to Running and again saves and hides the
                // context menu.
                if (m_bDraw == ToolState.Pause)
                {
                    m_bDraw = ToolState.Running;
                    m_showcontexmenu = m_control.ShowContextMenu;
                    m_control.ShowContextMenu = false;
                }
            }
        }

        /// <summary>
        /// Ends the tool completely: restores the background and the context menu setting, deletes
        /// the node if the tool owns it, frees base resources, and detaches the snap tool and size
        /// handler. Does nothing if Start never initialized the tool.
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
                m_control.ShowContextMenu = m_showcontexmenu;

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
                ((System.IDisposable)m_snaptool).Dispose();
                m_snaptool = null;
            }

            if (m_control != null)
            {
                m_control.SizeChanged -= new System.EventHandler(control_SizeChanged);
            }

        }
        /// <summary>
        /// Suspends drawing: the rubber-band segment is removed by redrawing only the committed
        /// vertices (or the plain background with fewer than two), and Start later resumes from the
        /// Pause state.
        /// </summary>
        public override void Pause()
        {
            if (m_bStart == false)//工具未启用
            {
                return;
            }

            if (m_control != null)
                m_control.ShowContextMenu = m_showcontexmenu;

            if (m_bDraw == ToolState.Running)
            {
                if (m_pnts != null)
                {
                    ResetParam();//执行XOR之前必须重置

                    if (m_pnts.Count < 2)
                    {
                        m_graphi.DrawImage(m_oldbmp, 0, 0);
                    }
                    else
                    {
                        DrawXorVerticalLine(m_pnts, false);
                    }
                    if (m_drawcross != null && m_control.BigCrossCursor)
                    {
                        m_drawcross.SetDrawFlag(false);
                    }
                }
                m_bDraw = ToolState.Pause;
            }
        }
        /// <summary>
        /// Runs after the map has been redrawn: rebuilds the background from the display and the
        /// sketch list, then redraws the committed line on top of it.
        /// </summary>
        public override void PostRefresh()
        {
            if (m_bStart == false)//工具未启用
            {
                return;
            }

            if (m_control == null || m_disp == null || m_trans == null)
            {
                return;
            }
            ResetParam();

            if (m_membmp != null)
                m_membmp.Dispose();
            // The map image is painted into the memory graphics on white, and the sketch list is
            // drawn over it, with the tool's own node passed as the edit node.
            m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
            System.Drawing.Color bc = System.Drawing.Color.FromArgb(255, 255, 255, 255);
            m_memgraphi.Clear(bc);
            m_memgraphi.DrawImage(m_membmp, 0, 0);
            SketchNode[] editnodes = null;
            List<System.Drawing.Point> wpts = null;
            if (m_node != null)
            {
                editnodes = new SketchNode[1];
                editnodes[0] = m_node;
            }
            bool ret = CommCls.DrawSketchList(m_memgraphi, m_control.SketchList, m_trans, m_pen, m_brush, editnodes, ref wpts);
            if (ret)
            {
                m_graphi.DrawImage(m_membitmap, 0, 0);
            }
            if (m_oldbmp != null)
                m_oldbmp.Dispose();
            // The refreshed screen becomes the background for later previews, so it must be
            // captured before the line is drawn over it.
            m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
            // Vertices are reloaded from the node's first dot set, so m_pnts matches what the node
            // holds even if the node was changed elsewhere.
            if (m_node != null && m_node.Handle != System.IntPtr.Zero && m_pnts != null)
            {
                List<Dots> vardots = null; int count;
                bool issucceed;
                Dots dots = null;
                NodeType dotstyletype = NodeType.None;
                issucceed = m_node.GetDots(out vardots, out dotstyletype);
                if (issucceed == true && vardots != null && vardots.Count > 0)
                {
                    dots = vardots[0];
                    count = dots.Count;
                    int x = 0, y = 0;
                    double dx = 0, dy = 0;
                    m_pnts.Clear();
                    int i = 0;
                    for (i = 0; i < count; i++)
                    {
                        m_pnts.Add(new Dot(dots.GetItem(i).X, dots.GetItem(i).Y));
                    }

                    List<Dot> pnts = new List<Dot>();
                    Dot dot;
                    for (i = 0; i < m_pnts.Count; i++)
                    {
                        dot = m_pnts[i];
                        pnts.Add(new Dot(dot.X, dot.Y));
                    }
                    DrawXorVerticalLine(pnts, false);
                }

            }
            if (m_drawcross != null && m_control.BigCrossCursor)
            {
                m_drawcross.SetDrawFlag(false);
            }
            // A pending snap marker is drawn once more, and m_snapType is cleared so the next
            // mouse move draws the preview itself.
            if (m_snaptool != null && m_snapType > 0)
            {
                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                m_snaptool.PostRefresh();
                m_snapType = 0;
            }
        }

        /// <summary>
        /// Snap tool callback: stores the snap type and the snap point in window coordinates (map
        /// to logical to window), and while a line is running redraws the preview ending at the
        /// adjusted snap point.
        /// </summary>
        private void tool_Snapted(object sender, SnapEventArgs e)
        {
            Dot snapdot = null;
            if (m_graphi == null || m_memgraphi == null)
            {
                return;
            }
            int oldsnaptype = m_snapType;
            Point oldsnapdot = m_snapdot;
            m_snapType = e.SnapType;
            snapdot = e.SnapDot;
            if (m_snapType > 0 && m_trans != null)
            {
                double lpx = 0, lpy = 0;
                int x = 0, y = 0;
                m_trans.MpToLp(snapdot.X, snapdot.Y, ref lpx, ref lpy);
                m_trans.LpToWp(lpx, lpy, ref x, ref y);
                m_snapdot.X = x;
                m_snapdot.Y = y;

                if (m_bDraw == ToolState.Running && m_pnts != null)
                {
                    // Redrawing happens only when the snap position or type has changed, which
                    // avoids repainting on every mouse move over the same snap.
                    if (oldsnapdot != m_snapdot || oldsnaptype != m_snapType)
                    {
                        // The font, colour and flag are captured before ResetParam,
                        // because the snap marker is drawn with them below.
                        Font preFont = m_font;
                        System.Drawing.Color preColor = m_color;
                        bool preShow = m_drawsnapinfo;

                        ResetParam();//重置

                        m_beg.X = snapdot.X;
                        m_beg.Y = snapdot.Y;
                        int count = m_pnts.Count;
                        if (count > 0)
                        {
                            // The snap point goes through the same perpendicular adjustment as a
                            // cursor point, so a snapped vertex still keeps the right angle.
                            m_newbeg = AdjustDotToRequire(snapdot, m_pnts);
                            List<Dot> pnts = new List<Dot>();
                            int i = 0;
                            Dot dot;
                            for (i = 0; i < m_pnts.Count; i++)
                            {
                                dot = m_pnts[i];
                                pnts.Add(new Dot(dot.X, dot.Y));
                            }
                            pnts.Add(new Dot(m_newbeg.X, m_newbeg.Y));
                            DrawXorVerticalLine(pnts, false);
                            if (m_drawcross != null && m_control.BigCrossCursor)
                            {
                                m_drawcross.SetDrawFlag(false);
                            }

                            if (m_snapType > 0)
                            {
                                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, preFont, preColor, preShow);
                            }
                        }
                    }
                }
                // The big cross is drawn at the snap point whenever a snap is active, whether or
                // not a line is running.
                if (m_drawcross != null && m_control.BigCrossCursor)
                {
                    m_drawcross.Draw(m_snapdot);
                }

            }
        }
        /// <summary>
        /// Recreates the memory bitmap, its graphics and the window graphics at the new view size.
        /// Zero sizes are skipped because Bitmap cannot be created with a zero dimension.
        /// </summary>
        void control_SizeChanged(object sender, System.EventArgs e)
        {
            if (m_control != null)
            {
                if (m_control.ViewWidth > 0 && m_control.ViewHeight > 0)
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
                    m_membitmap = new Bitmap(m_control.ViewWidth, m_control.ViewHeight);
                    m_memgraphi = Graphics.FromImage(m_membitmap);
                    m_memgraphi.SmoothingMode = SmoothingMode.AntiAlias;

                    if (m_graphi != null)
                    {
                        m_graphi.Dispose();
                        m_graphi = null;
                    }
                    // The window graphics are rebuilt from the display handle, since the old
                    // Graphics was tied to the previous window size.
                    System.IntPtr handle = m_disp.HWnd;
                    m_graphi = Graphics.FromHwnd(handle);
                    m_graphi.SmoothingMode = SmoothingMode.AntiAlias;
                }
            }
        }

        /// <summary>
        /// The foot of the perpendicular from dot onto the line through the last vertex that is
        /// perpendicular to the last segment, so the new segment meets the last one at a right angle.
        /// With fewer than two vertices, or a last segment of zero length, dot itself is returned.
        /// </summary>
        private Dot AdjustDotToRequire(Dot dot, List<Dot> pnts)
        {
            // Working on copies means callers never alias the input or a stored vertex.
            if (pnts == null || pnts.Count < 2)
                return new Dot(dot.X, dot.Y);
            Dot last = pnts[pnts.Count - 1];
            Dot prev = pnts[pnts.Count - 2];
            // (nx, ny) is the last segment's direction turned by 90 degrees, and the result is
            // last + t·(nx, ny), where t is the scalar projection of dot - last onto it. Example:
            // prev (0,0), last (2,2), dot (3,5) gives (nx, ny) = (-2,2), nn = 8, t = (1·-2 +
            // 3·2)/8 = 0.5, result (1,3).
            double nx = -(last.Y - prev.Y), ny = last.X - prev.X;
            double nn = nx * nx + ny * ny;
            if (nn == 0)
                return new Dot(dot.X, dot.Y);
            double t = ((dot.X - last.X) * nx + (dot.Y - last.Y) * ny) / nn;
            return new Dot(last.X + t * nx, last.Y + t * ny);
        }

        /// <summary>
        /// Composes the background, the polyline through pnts and an optional label into the memory
        /// bitmap, then copies it to the window in one step. Fewer than two points draw nothing.
        /// </summary>
        private void DrawXorVerticalLine(List<Dot> pnts, bool drawradinfo)
        {
            int count = 0;
            if (pnts != null)
            {
                count = pnts.Count;
            }
            if (count < 2)
            {
                return;
            }

            // The memory bitmap is cleared to white before the saved background is painted, so the
            // area m_oldbmp leaves uncovered shows white.
            m_memgraphi.Clear(System.Drawing.Color.FromArgb(255, 255, 255, 255));
            m_memgraphi.DrawImage(m_oldbmp, 0, 0);

            Point tempPnt;
            if (count == 2)
            {
                // Two points are drawn as a single line; three or more go through DrawLines, which
                // joins consecutive points.
                Point pt2 = CommCls.MpToWp(m_trans, pnts[1]);
                Point pt1 = CommCls.MpToWp(m_trans, pnts[0]);
                m_memgraphi.DrawLine(m_pen, pt1, pt2);

            }
            else
            {
                Point[] wpts = CommCls.MpToWp(m_trans, pnts).ToArray();
                m_memgraphi.DrawLines(m_pen, wpts);
            }

            // The label shows the last segment's length, converted from window pixels to logical
            // units, and its angle, both to two decimals, beside the final point with a 40-pixel
            // dashed tick.
            if (drawradinfo)
            {
                tempPnt = CommCls.MpToWp(m_trans, pnts[count - 1]);
                Point endPnt = CommCls.MpToWp(m_trans, pnts[count - 2]);
                Pen blackpen = new Pen(System.Drawing.Color.FromArgb(255, 120, 120, 120), 1);
                Font font = new Font("宋体", 9);
                SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(255, 120, 120, 120));
                blackpen.DashStyle = DashStyle.Dash;
                
                double endLength = CommCls.LineLength(tempPnt.X, tempPnt.Y, endPnt.X, endPnt.Y);
                double endLen = CommCls.GetLogicalLength(m_trans, (int)endLength);

                double angle = CommCls.LineAngle(endPnt.X, endPnt.Y, tempPnt.X, tempPnt.Y);

                m_memgraphi.DrawString("L:" + endLen.ToString("f2"), font, brush, tempPnt.X, tempPnt.Y - 11);
                m_memgraphi.DrawLine(blackpen, tempPnt.X, tempPnt.Y, tempPnt.X + 40, tempPnt.Y);
                m_memgraphi.DrawString("A:" + angle.ToString("f2"), font, brush, tempPnt.X, tempPnt.Y + 1);

                if (blackpen != null)
                    blackpen.Dispose();
                if (font != null)
                    font.Dispose();
                if (brush != null)
                    brush.Dispose();
            }

            m_graphi.DrawImage(m_membitmap, 0, 0);
        }
        /// <summary>
        /// Takes a segment and one of the slope codes stored in m_k and writes a point into temdot.
        /// It returns 0 only for coincident points marked by k == -1, and 1 for the vertical,
        /// zero-slope and general branches.
        /// </summary>
        private int GetVerPntAsideLine(Dot pntbeg, Dot pntend, out Dot temdot, double k)
        {
            int nRet = 0;
            Dot dot = null;
            dot = new Dot();
            temdot = new Dot();
            if (k == -1 && pntbeg.X == pntend.X && pntbeg.Y == pntend.Y)
            {
                temdot.X = dot.X;
                temdot.Y = dot.Y;
                return 0;
            }
            else
            {
                if (k == -2 && pntbeg.X == pntend.X)
                {
                    dot.X = pntend.Y - pntbeg.Y;
                    dot.Y = pntend.Y;
                    temdot.X = dot.X;
                    temdot.Y = dot.Y;
                    return 1;
                }
                else if (k == 0)
                {
                    dot.X = pntend.X;
                    dot.Y = pntend.X - pntbeg.X;
                    temdot.X = dot.X;
                    temdot.Y = dot.Y;
                    return 1;
                }
                else
                {
                    // In the general branch the perpendicular slope is -1/k, and the point is on
                    // the line with that slope through pntend, evaluated at pntbeg.X.
                    double temk = -1 / k;
                    dot.X = pntbeg.X;
                    dot.Y = temk * (pntbeg.X - pntend.X) + pntend.Y;
                    temdot.X = dot.X;
                    temdot.Y = dot.Y;
                    return 1;
                }
            }
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Both paths run the same release steps; the finally blocks make sure base disposal still
        /// happens if releasing throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Releasem();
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
                    Releases();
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
