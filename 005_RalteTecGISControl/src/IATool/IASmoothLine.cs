/*
 * Lets the user sketch a smooth curve on the map control. Each left click adds a map dot, using
 * the snap tool's dot when it supplies one. Mouse moves and snap events preview a GDI+ curve
 * through the stored dots plus the cursor, and a right-button release turns the dots into a
 * GeoVarLine that is handed out through the Finish event. Previews are drawn on a memory bitmap
 * over the saved background m_oldbmp and then copied to the window in one step, so each redraw
 * replaces the last one instead of stacking on it. Start must run first: it sets up the sketch
 * node, snap tool, resize handler, pen and snap font, and captures the background; the mouse and
 * key handlers ignore input until m_bStart is set. m_bDraw goes from Unstart to Running on the
 * first click, to Pause through Pause and back to Running through Start, and to Unstart when the
 * line is finished.
 */
using System.Drawing;
using System;
using RalteTec.GISControl.IATool;
using System.Windows.Forms;
using Geo = RalteTec.GeoObjects;
using CSGeo = RalteTec.GeoObjects.Geometry;
using RalteTec.GeoMap;
using System.Collections.Generic;
using Font = System.Drawing.Font;

namespace RalteTec.GISControl.IATool
{
    /// <summary>
    /// 平滑线交互工具类
    /// 类型ID:IASmoothLine
    /// </summary>
    public class IASmoothLine : IABasTool
    {
        /// <summary>
        /// Map dots fixed by left clicks, in click order. The cursor dot is never stored here; it
        /// is appended to a copy when previewing. PostRefresh refills this list from the node.
        /// </summary>
        private List<RalteTec.GeoObjects.Geometry.Dot> m_pnts;

        private RalteTec.GeoObjects.Geometry.Dot m_begin;
        private RalteTec.GeoObjects.Geometry.Dot m_end;

        private int m_dotcnt;
        /// <summary>
        /// Written to the node's SmoothStep property in Start; the preview curve drawn in
        /// DrawXorSmoothLine does not use it.
        /// </summary>
        private double m_smoothstep;
        //当前轨迹总长度
        private double m_totallen;

        /// <summary>
        /// smoothstep is only stored here and later passed to the node in Start; the other
        /// arguments go to IABasTool. Start must still be called before the tool responds to input.
        /// </summary>
        public IASmoothLine(RalteTec.GISControl.MapControl control, RalteTec.GeoMap.SketchNode node, bool erasewhenfinish,
                            double smoothstep, RalteTec.GeoMap.Transformation trans, RalteTec.GeoMap.GisSketchList sketchlist, bool canSnap)
            : base(control, node, erasewhenfinish, trans, sketchlist, canSnap)
        {
            m_totallen = 0;
            m_dotcnt = 0;
            m_smoothstep = smoothstep;
            m_pnts = new List<RalteTec.GeoObjects.Geometry.Dot>();
            m_begin = new RalteTec.GeoObjects.Geometry.Dot();
            m_end = new RalteTec.GeoObjects.Geometry.Dot();
        }

        //中断函数
        private void brk()
        {
            // Shared teardown: releases base resources through Free, unhooks and disposes the snap
            // tool, and detaches the resize handler. Unsubscribing with a newly built delegate
            // works because delegate equality compares target and method.
            Free();
            if (m_snaptool != null)
            {
                m_snaptool.Snapted -= new RalteTec.GeoMap.SnapEventHandler(tool_Snapted);
                if (m_snaptool != null)
                {
                    m_snaptool.Dispose();
                }
                m_snaptool = null;
            }
            if (m_control != null)
            {
                m_control.SizeChanged -= new System.EventHandler(this.control_SizeChanged);
            }
        }

        //中断,引发终结
        private void brl()
        {
            brk();
        }

        /// <summary>
        /// 处理鼠标点击消息的函数。
        /// </summary>
        /// <param name="sender">触发事件的对象。</param>
        /// <param name="e">鼠标事件的参数。</param>
        /// <returns>默认返回0，表示没有处理。</returns>
        public override int OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Clicks before Start or without a display are ignored and reported as unhandled (0).
            if (false == this.m_bStart || null == m_disp)
            {
                return 0;
            }
            //当前点击鼠标
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (null == m_control ||
                    null == m_disp ||
                    null == m_trans)
                {
                    return 0;
                }

                double xx = 0;
                double yy = 0;
                // The context menu is turned off once clicking starts; OnMouseUp, Cancel and Pause
                // restore it from m_showcontexmenu.
                m_control.ShowContextMenu = false;

                Geo.Geometry.Dot pSnap = null;
                if (m_snaptool != null)
                {
                    // A dot returned by the snap tool takes precedence over the raw cursor
                    // position.
                    pSnap = m_snaptool.OnMouseDown(sender, e);
                }

                if (null == pSnap)
                {
                    // Converts window pixels to map coordinates; the pair comes back as (yy, xx)
                    // and is passed to Dot in that same order.
                    CommCls.WpToMp(m_trans, e.X, e.Y, ref yy, ref xx);

                    pSnap = new RalteTec.GeoObjects.Geometry.Dot(yy, xx);
                }

                //记下终点
                m_end.X = pSnap.X; m_end.Y = pSnap.Y;

                //第一次点下时不用绘制
                if (this.m_bDraw != ToolState.Running)
                {
                    // On the first click the saved background is painted over any leftover
                    // preview, and an active snap marker is drawn again on top. No curve is drawn
                    // yet, since one dot makes no line.
                    m_bDraw = ToolState.Running;

                    this.m_graphi.DrawImage(this.m_oldbmp, 0, 0);
                    if (m_snapType > 0)
                    {
                        ResetParam();                  
                        CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                    }
                }

                //重新定义要点
                if (null == m_pnts)
                {
                    m_pnts = new List<RalteTec.GeoObjects.Geometry.Dot>();
                }

                // A new Dot is stored because m_end is overwritten in place by later moves and
                // snaps.
                m_pnts.Add(new RalteTec.GeoObjects.Geometry.Dot(m_end.X, m_end.Y));

                if (null != m_node)
                {
                    // The node receives the same dot with Z = 0, so node and m_pnts grow together;
                    // PostRefresh relies on this when it reloads m_pnts from the node.
                    RalteTec.GeoObjects.Geometry.Dot3D pt = new RalteTec.GeoObjects.Geometry.Dot3D();
                    pt.X = pSnap.X; pt.Y = pSnap.Y; pt.Z = 0;
                    //绘制pt
                    m_node.AppendDot(pt);
                }
                return 1;
            }
                //右键菜单
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 处理鼠标移动消息的函数
        /// </summary>
        /// <param name="sender">触发事件的对象。</param>
        /// <param name="e">鼠标事件的参数。</param>
        /// <returns>默认返回0，表示没有处理。</returns>
        public override int OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (false == this.m_bStart || null == m_disp
                || null == m_control)
            {
                return 0;
            }

            // When a snap tool is present its result becomes the return value; otherwise the move
            // is reported as handled.
            int ret = 1;
            if (m_snaptool != null)
            {
                ret = m_snaptool.OnMouseMove(sender, e);
            }

            // The live preview runs only while drawing, with at least one fixed dot and no active
            // snap; while a snap is active, tool_Snapted draws the preview toward the snap point
            // instead. With one fixed dot the preview has two dots and shows a straight segment to
            // the cursor.
            if (this.m_bDraw == ToolState.Running && null != m_pnts && m_pnts.Count > 0 && m_snapType <= 0)
            {
                ResetParam();

                System.Drawing.Point pt = new System.Drawing.Point(e.X, e.Y);
                RalteTec.GeoObjects.Geometry.Dot dot = CommCls.WpToMp(m_trans, pt);

                //记下终点
                m_end.X = dot.X;
                m_end.Y = dot.Y;

                if (m_snapType <= 0)
                {
                    // The stored dots are copied into a fresh list so the cursor dot can be
                    // appended without changing m_pnts. Example: after clicks at A and B, a move
                    // to C draws the curve A-B-C; the next move replaces C.
                    List<RalteTec.GeoObjects.Geometry.Dot> pnts = new List<RalteTec.GeoObjects.Geometry.Dot>();
                    for (int i = 0; i < m_pnts.Count; i++)
                    {
                        RalteTec.GeoObjects.Geometry.Dot pt1 = this.m_pnts[i];
                        pnts.Add(new RalteTec.GeoObjects.Geometry.Dot(pt1.X, pt1.Y));
                    }
                    pnts.Add(new RalteTec.GeoObjects.Geometry.Dot(dot.X, dot.Y));

                    DrawXorSmoothLine(pnts);

                    if (m_snapType > 0)
                    {
                        CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                    }

                    if (m_drawcross != null && m_control.BigCrossCursor)
                    {
                        m_drawcross.SetDrawFlag(false);
                    }
                }
            }

            // The big cross cursor follows the mouse even when no line is being drawn.
            if (m_drawcross != null && m_control.BigCrossCursor)
            {
                System.Drawing.Point pt = new System.Drawing.Point(e.X, e.Y);
                m_drawcross.Draw(pt);
            }
            return ret;
        }

        /// <summary>
        /// A right click finishes the line through the clicked dots; the node keeps its smoothing
        /// properties (IsSmoothLine, SmoothStep). With fewer than two dots there is no line: the node is
        /// emptied and Finish carries null.
        /// </summary>
        public override int OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only a right-button release while drawing finishes the shape; any other release
            // returns 0.
            if (false == this.m_bStart || e.Button != MouseButtons.Right)
                return 0;
            if (m_control == null || m_pnts == null || m_node == null || this.m_bDraw != ToolState.Running)
                return 0;
            ResetParam();
            CSGeo.GeoVarLine line = null;
            // A single click leaves no line: the node's dot is removed and the background
            // restored, and Finish still fires with a null geometry.
            if (m_pnts.Count < 2)
            {
                m_node.ClearDots();
                m_graphi.DrawImage(m_oldbmp, 0, 0);
            }
            else
            {
                line = new CSGeo.GeoVarLine();
                for (int i = 0; i < m_pnts.Count; i++)
                {
                    line.Append(m_pnts[i]);
                }
                // m_erasewhenfinish decides whether the curve is wiped or left on screen; if it is
                // left, it becomes part of the background captured below.
                if (m_erasewhenfinish)
                    m_graphi.DrawImage(m_oldbmp, 0, 0);
                else
                    DrawXorSmoothLine(m_pnts);
                // An inner node is emptied once its dots are copied into the line; a node supplied
                // from outside keeps them.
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
            m_dotcnt = 0;
            m_control.ShowContextMenu = m_showcontexmenu;
            if (m_oldbmp != null)
                m_oldbmp.Dispose();
            // The background is recaptured after the final drawing, so the next shape's previews
            // are laid over the screen as it now stands.
            m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
            raise_Finish(this, new ToolEventArgs(0, line));
            // After Finish the snap tool's state is reset, and an active snap marker is drawn
            // again over the new screen.
            if (m_snaptool != null)
                m_snaptool.ResetState();
            if (m_snapType > 0)
                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
            return 1;
        }

        /// <summary>
        /// 处理键盘击完消息的函数。
        /// </summary>
        /// <param name="sender">触发事件的对象。</param>
        /// <param name="e">键盘事件的参数。</param>
        /// <returns>默认返回0，表示没有处理。</returns>
        public override int OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Key releases are never handled.
            return 0;
        }

        /// <summary>
        /// Escape drops the shape being drawn; the next left click starts a new one.
        /// </summary>
        public override int OnKeyDown(object sender, KeyEventArgs e)
        {
            if (!m_bStart)
                return 0;
            // Escape acts only while a shape is in progress; the dots are cleared here before
            // AbandonSketch is called.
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
        /// Context-menu requests are never handled by this tool.
        /// </summary>
        public override int OnContextMenu(int X, int Y)
        {
            //鼠标右键菜单响应
            return 0;
        }

        /// <summary>
        /// 开始函数
        /// </summary>
        public override void Start()
        {
            if (m_control != null)
            {
                //第一次进来初始化
                if (false == this.m_bInit)
                {
                    m_bInit = Init();

                    //创建图形结点
                    if (m_innerNode)
                    {
                        // The node is created with the Polygon node type but marked unfilled and
                        // smooth, with the step given to the constructor.
                        m_node = m_control.SketchList.CreateNode(RalteTec.GeoMap.NodeType.Polygon);
                    }
                    //清空结点
                    if (m_node != null)
                    {
                        m_node.ClearDots();

                        m_node.SetProperty("IsFill", false);
                        m_node.SetProperty("IsSmoothLine", true);
                        m_node.SetProperty("SmoothStep", m_smoothstep);
                    }

                    if (m_bSnap)
                    {
                        m_snaptool = new SnapTool(m_control, m_sketchlist);
                        m_snaptool.Snapted += new RalteTec.GeoMap.SnapEventHandler(tool_Snapted);
                    }
                    // Resizing recreates the drawing surfaces; brk and Cancel detach this handler.
                    m_control.SizeChanged += new System.EventHandler(control_SizeChanged);

                    if (null != m_membmp)
                    {
                        //释放掉
                        m_membmp.Dispose();
                    }
                    // m_membmp holds a copy of the map display; PostRefresh replaces it after each
                    // redraw.
                    m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
                }
                if (false == m_bInit)
                {
                    return;
                }

                // Colours and font are read again on every Start, so changed edit or snap settings
                // take effect on resume. A missing environment is replaced by a default one.
                RalteTec.GeoMap.EditUtility.GisEnvironment gisEvn = m_control.GisEnvironment;
                if (null == gisEvn)
                {
                    gisEvn = new RalteTec.GeoMap.EditUtility.GisEnvironment();
                }

                RalteTec.GeoMap.EditUtility.EditDefParam tempEdit = new RalteTec.GeoMap.EditUtility.EditDefParam();
                gisEvn.GetEditParam(ref tempEdit);

                RalteTec.GeoMap.EditUtility.SnapDefParam snapParam = new RalteTec.GeoMap.EditUtility.SnapDefParam();
                gisEvn.GetSnapParam(ref snapParam);

                // Fallback colours: the preview pen is RGB (9,128,219) and the snap text is black
                // when the system library, colour library or colour number cannot be resolved.
                Byte byR = 9, byG = 128, byB = 219;
                Byte byR1 = 0, byG1 = 0, byB1 = 0;

                //获取系统颜色库
                RalteTec.GeoMap.SystemLibrarys sl = RalteTec.GeoMap.SystemLibrarys.GetSystemLibrarys();
                if (sl != null)
                {
                    RalteTec.GeoMap.SystemLibrary syslib = sl.GetSystemLibrary(System.Guid.Empty);

                    if (null != syslib)
                    {
                        RalteTec.GeoMap.ColorLibrary colorlib = syslib.GetColorLibrary();
                        if (null != colorlib)
                        {
                            RalteTec.GeoMap.Color color = colorlib.GetColorByNo(tempEdit.XorColor);

                            if (color != null)
                            {
                                color.GetRGB(out byR, out byG, out byB);
                            }

                            RalteTec.GeoMap.Color color1 = colorlib.GetColorByNo(snapParam.FontColor);
                            if (color1 != null)
                            {
                                color1.GetRGB(out byR1, out byG1, out byB1);
                            }
                        }
                    }
                }

                System.Drawing.Color c = System.Drawing.Color.FromArgb(255, byR, byG, byB);
                m_pen.Color = c;

                // The snap label font size is taken in pixels.
                m_font = new Font(snapParam.FontFamilyName, (float)snapParam.FontSize, GraphicsUnit.Pixel);
                System.Drawing.Color c1 = System.Drawing.Color.FromArgb(255, byR1, byG1, byB1);
                m_color = c1;

                m_drawsnapinfo = snapParam.IsShowSnapInfo;

                // The background is captured only before a shape starts; a paused shape keeps the
                // background it began on.
                if (m_bDraw == ToolState.Unstart)
                {
                    if (m_oldbmp != null)
                    {
                        m_oldbmp.Dispose();
                    }
                    m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
                }
                this.m_bStart = true;
                // Resuming from Pause continues with the existing dots, saves the current
                // context-menu setting and turns the menu off again.
                if (m_bDraw == ToolState.Pause)
                {
                    m_bDraw = ToolState.Running;
                    m_showcontexmenu = m_control.ShowContextMenu;
                    m_control.ShowContextMenu = false;
                }
            }
        }

        /// <summary>
        /// 取消工具交互
        /// </summary>
        public override void Cancel()
        {
            // Cancel before initialization does nothing.
            if (false == this.m_bInit)
            {
                return;
            }
            if (null != m_graphi && null != m_oldbmp)
            {
                // Painting the saved background removes the preview from the window.
                m_graphi.DrawImage(m_oldbmp, 0, 0);
            }

            if (m_control != null)
            {
                m_control.ShowContextMenu = m_showcontexmenu;
            }

            // Only an inner node is removed from the sketch list; a node supplied from outside is
            // left as it was.
            if (null != this.m_node && m_innerNode)
            {
                this.m_node.ClearDots();

                if (this.m_control != null && m_control.SketchList != null)
                {
                    //从当前活动记录删除
                    m_control.SketchList.DeleteNode(this.m_node);
                }
                this.m_node = null;
            }
            // Besides clearing the dots, Cancel does the same teardown as brk: Free, snap tool
            // release and resize handler removal.
            Free();
            m_pnts.Clear();
            if (m_snaptool != null)
            {
                m_snaptool.Snapted -= new RalteTec.GeoMap.SnapEventHandler(tool_Snapted);
                if (m_snaptool != null)
                {
                    m_snaptool.Dispose();
                }
                m_snaptool = null;
            }
            if (m_control != null)
            {
                m_control.SizeChanged -= new System.EventHandler(this.control_SizeChanged);
            }
        }

        /// <summary>
        ///  暂停函数
        /// </summary>
        public override void Pause()
        {
            // Pausing keeps the dots and sets m_bDraw to Pause, so Start can resume the same
            // shape.
            if (false == this.m_bStart)
            {
                return;
            }
            if (m_control != null)
            {
                m_control.ShowContextMenu = m_showcontexmenu;
            }

            if (this.m_bDraw == ToolState.Running)
            {
                if (null != m_pnts)
                {
                    ResetParam();
                    // With two or fewer dots the screen is reset to the background; with three or
                    // more, the curve through the fixed dots is redrawn without the cursor dot.
                    if (m_pnts.Count < 3)
                    {
                        m_graphi.DrawImage(m_oldbmp, 0, 0);
                    }
                    else
                    {
                        DrawXorSmoothLine(m_pnts);
                    }

                    if (m_drawcross != null && m_control.BigCrossCursor)
                    {
                        m_drawcross.SetDrawFlag(false);
                    }
                }
                this.m_bDraw = ToolState.Pause;
            }
        }

        /// <summary>
        /// Runs after the map is redrawn: it composes the map image and sketches in the memory
        /// bitmap, shows them, makes that image the new background, then redraws the preview on
        /// top.
        /// </summary>
        public override void PostRefresh()
        {
            if (false == this.m_bStart)
            {
                return;
            }
            if (null == m_control || null == m_disp || null == m_trans)
            {
                return;
            }
            ResetParam();

            if (null != m_membmp)
            {
                m_membmp.Dispose();
            }
            //这里取绝对的控件大小
            m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
            List<System.Drawing.Point> pntslist = new List<System.Drawing.Point>();


            // The memory surface is cleared to opaque white before the map copy is painted into
            // it.
            System.Drawing.Color c1 = System.Drawing.Color.FromArgb(255, 255, 255, 255);
            m_memgraphi.Clear(c1);
            m_memgraphi.DrawImage(m_membmp, 0, 0);

            // The tool's own node is passed to DrawSketchList as the nodes array; the array stays
            // null when there is no node.
            RalteTec.GeoMap.SketchNode[] nodes = null;
            if (null != m_node)
            {
                nodes = new RalteTec.GeoMap.SketchNode[1];
                nodes[0] = m_node;
            }
          
            bool bDrawed = CommCls.DrawSketchList(m_memgraphi, m_control.SketchList, m_trans, m_pen, m_brush,nodes, ref pntslist);

            // The memory bitmap reaches the window only when DrawSketchList reports that it drew
            // something.
            if (bDrawed)
            {
                m_graphi.DrawImage(m_membitmap, 0, 0);
            }


            //释放掉            
            if (m_oldbmp != null)
            {
                m_oldbmp.Dispose();
            }
            // The background is recaptured after the window update, so later previews are laid
            // over the refreshed map.
            m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
            // When the node yields a non-empty dot set, m_pnts is rebuilt from its first set, so
            // the node's dots are the ones used from here on. Example: a node holding P1 and P2
            // while drawing gives the preview P1-P2-m_end.
            if (null != m_node && m_node.Handle != IntPtr.Zero && null != m_pnts)
            {
                List<Geo.Geometry.Dots> dotsetlist = null;
                NodeType nodeType = 0;
                bool bget = m_node.GetDots(out dotsetlist, out nodeType);
                if (bget && null != dotsetlist && dotsetlist.Count > 0)
                {
                    CSGeo.Dots childdots = dotsetlist[0];
                    int cnt = childdots.Count;
                    RalteTec.GeoObjects.Geometry.Dot pnt = null;

                    m_pnts.Clear();
                    for (int i = 0; i < cnt; i++)
                    {
                        pnt = childdots.GetItem(i);
                        m_pnts.Add(new RalteTec.GeoObjects.Geometry.Dot(pnt.X, pnt.Y));
                    }

                    List<RalteTec.GeoObjects.Geometry.Dot> pnts = new List<RalteTec.GeoObjects.Geometry.Dot>();
                    for (int i = 0; i < m_pnts.Count; i++)
                    {
                        RalteTec.GeoObjects.Geometry.Dot pt = this.m_pnts[i];
                        pnts.Add(new RalteTec.GeoObjects.Geometry.Dot(pt.X, pt.Y));
                    }

                    if (m_bDraw == ToolState.Running)
                    {
                        pnts.Add(new RalteTec.GeoObjects.Geometry.Dot(m_end.X, m_end.Y));
                    }
                    // While paused the cursor dot is not appended, so the curve ends at the last
                    // fixed dot.
                    DrawXorSmoothLine(pnts);
                }
            }

            if (m_drawcross != null && m_control.BigCrossCursor)
            {
                m_drawcross.SetDrawFlag(false);
            }

            // After the marker is redrawn the snap tool refreshes too. m_snapType is reset to 0,
            // so OnMouseMove draws the preview again until the next snap event.
            if (m_snapType > 0 && m_snaptool != null)
            {
                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                m_snaptool.PostRefresh();
                m_snapType = 0;
            }
        }

        /// <summary>
        /// 捕捉时候的响应
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">捕捉事件参数</param>
        private void tool_Snapted(object sender, SnapEventArgs e)
        {
            // Both the window and memory graphics are needed; before they exist, snap events are
            // ignored.
            if (null == this.m_graphi || null == m_memgraphi)
            {
                return;
            }

            RalteTec.GeoObjects.Geometry.Dot pSnap = null;

            // The previous snap type and screen position are kept so the preview is redrawn only
            // when the snap actually changes, and the new snap marker can be drawn with the
            // font, colour and flag captured before ResetParam.
            int lastsnaptype = m_snapType;
            Point lastsnapdot = m_snapdot;

            // A snap type of 0 or less only clears the stored type, which lets OnMouseMove resume
            // previewing; nothing else is done then.
            m_snapType = e.SnapType;

            pSnap = e.SnapDot;

            if (m_snapType > 0 && null != m_trans)
            {
                double xx = 0; double yy = 0;
                // The snap dot goes from map to logical to window coordinates; m_snapdot holds the
                // window pixel used for the marker and the big cross.
                m_trans.MpToLp(pSnap.X, pSnap.Y, ref yy, ref xx);

                int x = 0; int y = 0;
                m_trans.LpToWp(yy, xx, ref x, ref y);

                //修改原来的点x、y值
                m_snapdot.X = x;
                m_snapdot.Y = y;

                //记下终点
                m_end.X = pSnap.X;
                m_end.Y = pSnap.Y;
                if (m_bDraw == ToolState.Running && null != m_pnts && m_pnts.Count > 0)
                {
                    // Repeated events for the same point and type skip the redraw, so hovering
                    // over one snap target does not repaint on every event.
                    if (lastsnapdot != m_snapdot
                        || lastsnaptype != m_snapType)
                    {
                        Font f = m_font;
                        System.Drawing.Color c = m_color;
                        bool b = this.m_drawsnapinfo;

                        ResetParam();

                        List<RalteTec.GeoObjects.Geometry.Dot> pnts = new List<RalteTec.GeoObjects.Geometry.Dot>();
                        for (int i = 0; i < m_pnts.Count; i++)
                        {
                            RalteTec.GeoObjects.Geometry.Dot pt = this.m_pnts[i];
                            pnts.Add(new RalteTec.GeoObjects.Geometry.Dot(pt.X, pt.Y));
                        }
                        pnts.Add(new RalteTec.GeoObjects.Geometry.Dot(pSnap.X, pSnap.Y));
                        DrawXorSmoothLine(pnts);

                        if (m_drawcross != null && m_control.BigCrossCursor)
                        {
                            m_drawcross.SetDrawFlag(false);
                        }
                        // The marker is drawn only when showing snap info is switched on.
                        if (b && m_snapType > 0)
                        {
                            CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, f, c, b);
                        }
                    }
                }
                // The big cross moves to the snap point, not to the mouse position.
                if (m_drawcross != null && m_control.BigCrossCursor)
                {
                    m_drawcross.Draw(m_snapdot);
                }
            }
        }


        /// <summary>
        /// Draws the smooth curve through the given map dots on the saved background in the memory
        /// bitmap, then copies it to the window in one step. Fewer than two dots draw nothing.
        /// </summary>
        private void DrawXorSmoothLine(List<CSGeo.Dot> pnts)
        {
            if (pnts == null || pnts.Count < 2)
                return;
            m_memgraphi.Clear(System.Drawing.Color.FromArgb(255, 255, 255, 255));
            m_memgraphi.DrawImage(m_oldbmp, 0, 0);
            // Graphics.DrawCurve draws a cardinal spline with the default tension through every
            // converted window point, so the curve passes through each clicked dot.
            m_memgraphi.DrawCurve(m_pen, CommCls.MpToWp(m_trans, pnts).ToArray());
            m_graphi.DrawImage(m_membitmap, 0, 0);
        }

        private void control_SizeChanged(object sender, EventArgs e)
        {
            if (null != this.m_control)
            {
                // A zero width or height keeps the old surfaces, since a Bitmap cannot be created
                // with a zero size.
                if (m_control.ViewWidth > 0 && m_control.ViewHeight > 0)
                {
                    //释放掉
                    if (null != m_membitmap)
                    {
                        m_membitmap.Dispose();
                        m_membitmap = null;
                    }
                    //释放掉
                    if (m_memgraphi != null)
                    {
                        m_memgraphi.Dispose();
                        m_memgraphi = null;
                    }

                    // The memory bitmap and its Graphics are recreated at the new view size; both
                    // the memory and window surfaces use antialiasing.
                    m_membitmap = new System.Drawing.Bitmap(m_control.ViewWidth, m_control.ViewHeight);
                    m_memgraphi = System.Drawing.Graphics.FromImage(m_membitmap);
                    m_memgraphi.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    //释放掉
                    if (m_graphi != null)
                    {
                        m_graphi.Dispose();
                        m_graphi = null;
                    }
                    //获取显示窗口
                    IntPtr hWnd = this.m_disp.HWnd;
                    m_graphi = System.Drawing.Graphics.FromHwnd(hWnd);
                    m_graphi.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    
                }
            }
        }

        /// <summary>
        /// 释放内部创建的对象
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Both branches run the same teardown, since brl only calls brk; the finally blocks
            // make base.Dispose run even if the teardown throws.
            if (disposing)
            {
                try
                {
                    brl();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                try
                {
                    brk();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
    }
}
