/*
 * Lets the user place three points on the map view and previews the circle that
 * GisMath.CalInscribeCircleParam derives from them, then hands the finished GeoCir3 to listeners.
 * Each point is kept twice: as window pixels for drawing and as map coordinates for the geometry.
 * Mouse moves and snap events both move the pending or dragged point and redraw the preview. Each
 * redraw goes through an off-screen bitmap that starts from a saved copy of the screen, so earlier
 * previews disappear without redrawing the map. Start must run before any handler acts, and
 * Cancel, FreeObjs or Dispose undo the event hooks that Start adds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoMap;
using RalteTec.GeoMap.EditUtility;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;

namespace RalteTec.GISControl.IATool
{
    ///<summary>基本内切圆工具类，三点定圆方式</summary>
    public class IAThreeDotCircleIn : IABasTool
    {
        /// <summary>
        /// Window pixel position of the first point, taken from mouse or snap coordinates and used
        /// only for on-screen drawing.
        /// </summary>
        private Point m_begin;
        /// <summary>
        /// Window pixel position of the second point; while only one point is placed it follows the
        /// mouse, together with m_end.
        /// </summary>
        private Point m_center;
        /// <summary>
        /// Window pixel position of the third point; when it equals m_center, DrawXorCircle draws a
        /// line instead of a circle.
        /// </summary>
        private Point m_end;
        /// <summary>
        /// Map-coordinate twin of m_begin, converted from pixels or copied from a snap point; these
        /// three Dots are what the finished circle is built from.
        /// </summary>
        private Dot m_beginDot;
        private Dot m_centerDot;
        private Dot m_endDot;
        /// <summary>
        /// Read by DrawXorCircle to choose a filled or outlined circle, and copied to the node's
        /// "IsFill" property in Start.
        /// </summary>
        private bool m_isfill;
        /// <summary>
        /// True while all three points exist and one of them has been picked up to follow the
        /// mouse.
        /// </summary>
        private bool m_bChangeCircle;
        /// <summary>
        /// Which point is being dragged: 1 = begin, 2 = center, 3 = end, 0 = none. The node dot
        /// index updated is this value minus one.
        /// </summary>
        private int m_nOnPoint;
        /// <summary>
        /// Number of points placed so far, 0 to 3; it selects which of the points follow the mouse.
        /// </summary>
        private int m_dotcnt;

        ///<summary>构造方法</summary>
        ///<param name="control">地图显示控制器</param>
        ///<param name="node">草图结点</param>
        ///<param name="isfill">是否填充</param>
        ///<param name="erasewhenfinish">是否在工具操作完成后删除旧图形</param>
        ///<param name="trans">坐标转换类</param>
        ///<param name="sketchlist">草图链</param>
        ///<param name="canSnap">可否捕捉</param>
        public IAThreeDotCircleIn(MapControl control, RalteTec.GeoMap.SketchNode node, bool isfill, bool erasewhenfinish, RalteTec.GeoMap.Transformation trans, RalteTec.GeoMap.GisSketchList sketchlist, bool canSnap)
            : base(control, node, erasewhenfinish, trans, sketchlist, canSnap)
        {
            // Stays false if any assignment below throws, so the finally block disposes the base
            // part instead of leaving a half-built tool holding resources.
            bool done = false;
            try
            {
                m_dotcnt = 0;
                m_isfill = isfill;
                m_bChangeCircle = false;
                m_nOnPoint = 0;
                m_beginDot = new Dot();
                m_centerDot = new Dot();
                m_endDot = new Dot();
                done = true;
            }
            finally
            {
                if (!done)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Undoes what Start set up: releases base drawing objects, unhooks and disposes the snap
        /// tool, and stops listening for control resizes.
        /// </summary>
        private void FreeObjs()
        {
            Free();

            if (m_snaptool != null)
            {
                // Unsubscribe before disposing so a late snap event cannot reach this tool after
                // the snap tool is gone.
                m_snaptool.Snapted -= tool_Snapted;

                ((System.IDisposable)m_snaptool).Dispose();

                m_snaptool = null;
            }
            if (m_control != null)
            {
                m_control.SizeChanged -= control_SizeChanged;
            }
        }

        /// <summary>
        /// Used by Dispose(true); it does the same work as FreeObjs.
        /// </summary>
        private void DestroyObjs()
        {
            FreeObjs();
        }

        #region 提供事件定义
        ///<summary>实时绘制信息处理函数类型</summary>
        ///<param name="sender">事件源</param>
        ///<param name="e">事件参数</param>
        public delegate void RealTimeInfoHandler(object sender, IACircleEventArgs e);
        ///<summary>实时绘制信息事件</summary>
        public event RealTimeInfoHandler RealTimeInfo;
        ///<summary>触发实时绘制信息事件</summary>
        ///<param name="value0">事件源</param>
        ///<param name="value1">事件参数</param>
        protected void raise_RealTimeInfo(Object value0, IACircleEventArgs value1)
        {
            // Raised only when at least one handler is attached.
            if (RealTimeInfo != null) RealTimeInfo(value0, value1);
        }
        #endregion

        /// <summary>
        /// A left click places the next of the three dots. Once all three stand, a left click picks the
        /// nearest of them to move with the mouse, and the next left click puts it down again. A right
        /// click finishes (OnMouseUp).
        /// </summary>
        public override int OnMouseDown(object sender, MouseEventArgs e)
        {
            // Points, counters and drag state are passed by ref so the shared base routine can
            // place or pick points and write the results back into this tool's fields.
            return ThreeDotMouseDown(sender, e, ref m_dotcnt, ref m_begin, ref m_center, ref m_end, m_beginDot, m_centerDot, m_endDot,
                ref m_bChangeCircle, ref m_nOnPoint);
        }

        ///<summary>功能函数：鼠标移动态</summary>
        ///<param name="sender">鼠标消息来源</param>
        ///<param name="e">鼠标消息参数</param>
        ///<returns>1成功执行命令，0未成功执行命令</returns>
        public override int OnMouseMove(Object sender, MouseEventArgs e)
        {
            // Nothing happens until Start has set m_bStart, and the call then reports 0 (not
            // handled).
            if (!m_bStart) return 0;
            if (m_disp == null || m_control == null) return 0;

            Dot3D dot = null;

            int iret = 1;
            // The snap tool sees every move first; its return value becomes this method's result,
            // and it may fire tool_Snapted, which then drives the preview.
            if (m_snaptool != null)
            {
                iret = m_snaptool.OnMouseMove(sender, e);
            }

            // The preview follows the raw mouse only while no snap is active (m_snapType <= 0);
            // during a snap, tool_Snapted places the point at the snapped position instead.
            if (m_bDraw == ToolState.Running && m_node != null && m_dotcnt > 0 && m_snapType <= 0)
            {
                double x = e.X;
                double y = e.Y;

                dot = new Dot3D();
                // Converts the window pixel position to map coordinates, so each point is stored
                // in both coordinate systems.
                CommCls.WpToMp(m_trans, e.X, e.Y, ref x, ref y);

                dot.X = x;
                dot.Y = y;

                //红点显示是否能修改圆
                if (m_dotcnt == 3 && m_bChangeCircle && m_nOnPoint == 1)
                {
                    m_begin.X = e.X;
                    m_begin.Y = e.Y;
                    m_beginDot.X = dot.X;
                    m_beginDot.Y = dot.Y;
                    m_node.UpdateDot(0, dot);
                }
                else if (m_dotcnt == 3 && m_bChangeCircle && m_nOnPoint == 2)
                {
                    m_center.X = e.X;
                    m_center.Y = e.Y;
                    m_centerDot.X = dot.X;
                    m_centerDot.Y = dot.Y;
                    m_node.UpdateDot(1, dot);
                }
                else if (m_dotcnt == 3 && m_bChangeCircle && m_nOnPoint == 3)
                {
                    m_end.X = e.X;
                    m_end.Y = e.Y;
                    m_endDot.X = dot.X;
                    m_endDot.Y = dot.Y;
                    m_node.UpdateDot(2, dot);
                }
                else
                {
                    // With one point placed, center and end both follow the mouse. Example: begin
                    // (100,100), mouse (150,120) gives center = end = (150,120), so DrawXorCircle
                    // draws a line from (100,100) to (150,120).
                    if (m_dotcnt == 1)
                    {
                        m_center.X = e.X;
                        m_center.Y = e.Y;
                        m_end = m_center;
                        m_centerDot.X = dot.X;
                        m_centerDot.Y = dot.Y;
                        m_endDot.X = dot.X;
                        m_endDot.Y = dot.Y;
                    }
                    // With two points placed, only the third follows the mouse, so the preview
                    // becomes the circle from all three.
                    if (m_dotcnt == 2)
                    {
                        m_end.X = e.X;
                        m_end.Y = e.Y;
                        m_endDot.X = dot.X;
                        m_endDot.Y = dot.Y;
                    }
                }

                // With three points placed and nothing being dragged, nothing moves, so the
                // preview is not redrawn.
                if (m_dotcnt != 3 || m_bChangeCircle)
                {
                    if (m_snapType <= 0)
                    {
                        ResetParam();

                        // Redraws with the dashed triangle of assist lines while the shape is
                        // still being edited.
                        DrawXorCircle(m_begin, m_center, m_end, true, false);

                        if (m_drawcross != null && m_control.BigCrossCursor)
                        {
                            m_drawcross.SetDrawFlag(false);
                        }
                        if (m_snapType > 0)
                		{
                			CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
                		}
                    }
                }

            }
            // The large crosshair cursor follows the mouse whether or not a preview is drawn.
            if (m_drawcross != null && m_control.BigCrossCursor)
            {
                Point pt = new Point(e.X, e.Y);
                m_drawcross.Draw(pt);
            }
            return iret;
        }


        ///<summary>功能函数：鼠标按键置起</summary>
        ///<param name="sender">鼠标消息来源</param>
        ///<param name="e">鼠标消息参数</param>
        ///<returns>1成功执行命令，0未成功执行命令</returns>
        public override int OnMouseUp(Object sender, MouseEventArgs e)
        {
            if (!m_bStart) return 0;
            // Only the right button finishes the shape; other buttons return 0 here because
            // placing points is handled in OnMouseDown.
            if (e.Button == MouseButtons.Right)
            {
                if (m_control == null || m_disp == null || m_trans == null) return 0;
                if (m_bDraw == ToolState.Running && m_node != null && m_dotcnt > 0)
                {
                    ResetParam();

                    GeoCir3 cir = null;

                    // Fewer than two points cannot make a shape: the node is emptied and the saved
                    // background is painted back. cir stays null, so Finish is still raised, with
                    // null geometry.
                    if (m_dotcnt < 2)
                    {
                        m_node.ClearDots();
                        m_graphi.DrawImage(m_oldbmp, 0, 0);
                    }
                    else
                    {
                        // With exactly two points, the position currently following the mouse is
                        // appended to the node so the shape is finished with three points.
                        if (m_dotcnt < 3)
                        {
                            Dot3D dot3d = new Dot3D();
                            dot3d.X = m_endDot.X;
                            dot3d.Y = m_endDot.Y;
                            m_node.AppendDot(dot3d);
                        }
                        cir = new GeoCir3();
                        // The geometry is built from the map-coordinate points, not from the pixel
                        // positions used for drawing.
                        cir.Set(m_beginDot, m_centerDot, m_endDot);

                        // Either wipe the preview by painting back the saved background, or leave
                        // the final shape on screen without the assist lines.
                        if (m_erasewhenfinish)
                        {
                            m_graphi.DrawImage(m_oldbmp, 0, 0);
                        }
                        else
                        {
                            DrawXorCircle(m_begin, m_center, m_end, false, false);
                        }
                        // A node the tool created for itself in Start is only emptied; a node
                        // supplied by the caller receives the circle.
                        if (m_innerNode)
                        {
                            m_node.ClearDots();
                        }
                        else
                        {
                            m_node.SetAnlyarc(cir);
                        }


                        //计算内切圆圆心
                        Dot pdot = new Dot();
                        double k = 0.0f;
                        // On success the circle's dots are replaced by the computed centre plus
                        // two points on a horizontal line through it, one radius to each side.
                        // Example: centre (10,5), k = 2 gives (8,5) and (12,5). If the calculation
                        // fails, cir keeps the three input points.
                        if (GisMath.CalInscribeCircleParam(m_beginDot, m_centerDot, m_endDot, out pdot, out k))
                        {
                            cir.SetDot0(pdot);
                            cir.SetDot1(new Dot(pdot.X - k, pdot.Y));
                            cir.SetDot2(new Dot(pdot.X + k, pdot.Y));
                        }

                    }

                    if (m_drawcross != null && m_control.BigCrossCursor)
                    {
                        m_drawcross.SetDrawFlag(false);
                    }
                    m_control.inner_ReDrawBigCross();

                    // Back to the initial state, so the next left click starts a new shape.
                    m_bDraw = ToolState.Unstart;
                    m_dotcnt = 0;

                    m_bChangeCircle = false;
                    m_nOnPoint = 0;

                    //恢复原来的ContextMenu为显示状态
                    m_control.ShowContextMenu = m_showcontexmenu;

                    if (m_oldbmp != null)
                    {
                        ((IDisposable)m_oldbmp).Dispose();
                    }
                    // Re-captures the screen as it looks now, so later previews are drawn over the
                    // finished result instead of the old background.
                    m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);

                    // The geometry is null when fewer than two points were placed.
                    ToolEventArgs e1 = new ToolEventArgs(0, cir);

                    //触发完成时间
                    raise_Finish(this, e1);

                    // Clears the snap tool's current state so the next shape starts without the
                    // old snap.
                    if (m_snaptool != null)
                    {
                        m_snaptool.ResetState();

                    }

                    if (m_snapType > 0)
                    {
                        CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);

                    }

                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }

        }

        ///<summary>功能函数：键盘按键置起</summary>
        ///<param name="sender">键盘消息来源</param>
        ///<param name="e">键盘消息参数</param>
        ///<returns>1成功执行命令，0未成功执行命令</returns>
        public override int OnKeyUp(Object sender, KeyEventArgs e)
        {
            // Key releases are not handled; 0 tells the caller nothing was done.
            return 0;
        }

        /// <summary>
        /// Escape drops the shape being drawn; the next left click starts a new one.
        /// </summary>
        public override int OnKeyDown(object sender, KeyEventArgs e)
        {
            // Counters and drag state are passed by ref so the shared base routine can reset them.
            return ThreeDotKeyDown(e, ref m_dotcnt, ref m_bChangeCircle, ref m_nOnPoint);
        }

        ///<summary>功能函数：鼠标右键ContextMenu弹出</summary>
        ///<param name="X">Screen X坐标</param>
        ///<param name="Y">Screen Y坐标</param>
        ///<returns>1成功执行命令，0未成功执行命令</returns>
        public override int OnContextMenu(int X, int Y)
        {
            // The tool does not handle the context menu; the menu is hidden while drawing runs
            // (see Start).
            return 0;
        }

        ///<summary>功能函数：开始</summary>
        public override void Start()
        {
            SnapDefParam spDefParam = null;

            ColorLibrary clibrary = null;

            RalteTec.GeoMap.Color bcolor = null;
            RalteTec.GeoMap.Color scolor = null;

            RalteTec.GeoMap.SystemLibrary slibrary = null;
            RalteTec.GeoMap.SystemLibrarys slibrarys = null;

            // Fallback colours for the preview pen and the snap text, used when the colour library
            // cannot provide the configured colours.
            byte rbcolor = 9;
            byte gbcolor = 128;
            byte bbcolor = 219;
            byte rscolor = 0;
            byte gscolor = 0;
            byte bscolor = 0;
            if (m_control != null)
            {
                // One-time setup: later calls to Start, for example after Pause, skip straight to
                // refreshing colours and state.
                if (!m_bInit)
                {
                    m_bInit = Init();

                    // m_innerNode means the tool owns its sketch node; it creates the node here,
                    // and Cancel deletes it again.
                    if (m_innerNode)
                    {
                        m_node = m_control.SketchList.CreateNode(RalteTec.GeoMap.NodeType.Cicle3In);
                    }


                    if (m_node != null)
                    {
                        m_node.ClearDots();
                        m_node.SetProperty("IsFill", m_isfill);
                    }
                    // The snap tool exists only when snapping was allowed in the constructor;
                    // every use of m_snaptool checks for null.
                    if (m_bSnap)
                    {

                        m_snaptool = new SnapTool(m_control, m_sketchlist);
                        m_snaptool.Snapted += tool_Snapted;

                    }

                    // Keeps the off-screen bitmap and the screen Graphics matched to the view size
                    // (see control_SizeChanged).
                    m_control.SizeChanged += control_SizeChanged;

                    if (m_membmp != null)
                    {
                        ((IDisposable)m_membmp).Dispose();
                    }

                    m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);
                }
                // If Init failed, m_bStart stays false and every handler stays inert.
                if (!m_bInit)
                    return;

                RalteTec.GeoMap.EditUtility.GisEnvironment env = m_control.GisEnvironment;
                // Without an environment on the control, a default one supplies the edit and snap
                // parameters.
                if (env == null)
                {
                    env = new RalteTec.GeoMap.EditUtility.GisEnvironment();
                }

                EditDefParam eDefParam = new EditDefParam();
                env.GetEditParam(ref eDefParam);
                spDefParam = new SnapDefParam();
                env.GetSnapParam(ref spDefParam);

                //获取绘制状态端点、辅助线默认颜色
                rbcolor = 9;
                gbcolor = 128;
                bbcolor = 219;

                rscolor = 0;
                gscolor = 0;
                bscolor = 0;
                slibrarys = SystemLibrarys.GetSystemLibrarys();
                if (slibrarys != null)
                {
                    slibrary = slibrarys.GetSystemLibrary(Guid.Empty);
                    if (slibrary != null)
                    {
                        clibrary = slibrary.GetColorLibrary();
                        if (clibrary != null)
                        {
                            // The preview pen colour comes from the edit parameters' colour
                            // number, and the snap text colour from the snap parameters' font
                            // colour number; either lookup may fail and leave the fallback.
                            bcolor = clibrary.GetColorByNo(eDefParam.XorColor);
                            if (bcolor != null)
                            {
                                bcolor.GetRGB(out rbcolor, out gbcolor, out bbcolor);
                            }

                            scolor = clibrary.GetColorByNo(spDefParam.FontColor);
                            if (scolor != null)
                            {
                                scolor.GetRGB(out rscolor, out gscolor, out bscolor);
                            }
                        }

                    }


                }

                Color tmpcolor = Color.FromArgb(255, rbcolor, gbcolor, bbcolor);
                m_pen.Color = tmpcolor;

                // Font size is taken in pixels, so snap text keeps the same screen size at any
                // zoom.
                m_font = new Font(spDefParam.FontFamilyName, (float)spDefParam.FontSize, GraphicsUnit.Pixel);
                Color tmpcolor2 = Color.FromArgb(255, rscolor, gscolor, bscolor);

                m_color = tmpcolor2;

                m_drawsnapinfo = spDefParam.IsShowSnapInfo;

                // The background is captured only before drawing begins; when resuming from Pause,
                // the earlier copy is kept, so the paused preview is not baked into it.
                if (m_bDraw == ToolState.Unstart)
                {
                    if (m_oldbmp != null)
                    {
                        ((System.IDisposable)m_oldbmp).Dispose();
                    }
                    m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);

                }

                m_bStart = true;

                // Resuming a paused tool turns drawing back on and hides the control's context
                // menu, remembering its previous setting so Pause, Cancel and finishing can
                // restore it.
                if (m_bDraw == ToolState.Pause)
                {
                    m_bDraw = ToolState.Running;
                    //屏蔽显示ContextMenu
                    m_showcontexmenu = m_control.ShowContextMenu;
                    m_control.ShowContextMenu = false;

                }
            }
        }

        ///<summary>功能函数：强行结束，作业没有完成</summary>
        public override void Cancel()
        {
            // Nothing was set up if Start never succeeded in Init.
            if (!m_bInit) return;

            // Paints back the saved background, removing any preview still on screen.
            if (m_graphi != null && m_oldbmp != null)
            {
                m_graphi.DrawImage(m_oldbmp, 0, 0);
            }

            if (m_control != null)
            {
                m_control.ShowContextMenu = m_showcontexmenu;

            }

            // Only a node created by this tool is deleted from the sketch list; a caller-supplied
            // node is left in place.
            if (m_node != null && m_innerNode)
            {
                m_node.ClearDots();
                if (m_control != null && m_control.SketchList != null)
                {
                    m_control.SketchList.DeleteNode(m_node);
                }
                m_node = null;
            }

            // The cleanup from here on matches FreeObjs.
            Free();

            if (m_snaptool != null)
            {
                m_snaptool.Snapted -= tool_Snapted;

                ((System.IDisposable)m_snaptool).Dispose();

                m_snaptool = null;
            }

            if (m_control != null)
            {
                m_control.SizeChanged -= control_SizeChanged;
            }
        }

        ///<summary>功能函数：暂停</summary>
        public override void Pause()
        {
            // Pausing before Start does nothing.
            if (!m_bStart) return;

            if (m_control != null)
            {
                //恢复原来的ContextMenu为显示状态
                m_control.ShowContextMenu = m_showcontexmenu;
            }

            // Only a running tool changes state; the shape is redrawn without assist lines, or the
            // background is restored when no point exists yet. Start later switches Pause back to
            // Running.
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
                {
                    m_drawcross.SetDrawFlag(false);
                }


                m_bDraw = ToolState.Pause;
            }
        }

        ///<summary>功能函数：刷新工具上绘制的内容</summary>
        public override void PostRefresh()
        {
            // Called after the map view has been redrawn, to put the tool's drawing back on top of
            // it.
            if (!m_bStart) return;

            if (m_control == null || m_disp == null || m_trans == null)
                return;

            ResetParam();
            if (m_membmp != null)
            {
                ((IDisposable)(m_membmp)).Dispose();
            }
            // Starts from a fresh bitmap of the display, clears the memory surface to white, and
            // draws that bitmap and the sketch list onto it; the tool's own node is passed to
            // DrawSketchList as a separate array.
            m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);

            List<Point> pts = new List<Point>();
            Color color = Color.FromArgb(255, 255, 255, 255);
            m_memgraphi.Clear(color);

            m_memgraphi.DrawImage(m_membmp, 0, 0);

            RalteTec.GeoMap.SketchNode[] nodes = null;
            if (m_node != null)
            {
                nodes = new RalteTec.GeoMap.SketchNode[1];
                nodes[0] = m_node;
            }
            bool bDrawed = CommCls.DrawSketchList(m_memgraphi, m_control.SketchList, m_trans, m_pen, m_brush, nodes, ref pts);
            if (bDrawed)
            {
                // The combined image reaches the screen only if DrawSketchList reports that it
                // drew something.
                m_graphi.DrawImage(m_membitmap, 0, 0);
            }

            if (m_oldbmp != null)
            {
                ((IDisposable)(m_oldbmp)).Dispose();
            }
            // The new background includes the redrawn sketches, so later previews are layered over
            // them.
            m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);



            // Rebuilds the pixel positions from the node's stored map dots, because the view
            // transform may have changed since they were last drawn.
            if (m_node != null && m_node.Handle != IntPtr.Zero)
            {
                List<Dots> dotst = null;
                NodeType ntype;
                bool bGetDot = m_node.GetDots(out dotst, out ntype);
                if (bGetDot && dotst != null && dotst.Count > 0)
                {
                    Dots dots = dotst[0];
                    int cnt = dots.Count;

                    // An empty node leaves nothing to redraw; the crosshair and snap steps below
                    // are skipped as well.
                    if (cnt < 1)
                    {
                        return;
                    }
                    int wx = 0; int wy = 0;
                    double lx = 0.0f; double ly = 0.0f;
                    // One stored dot: all three positions coincide, so DrawXorCircle draws nothing
                    // (it returns when the first two points are equal).
                    if (cnt == 1)
                    {
                        Dot dot = dots.GetItem(0);
                        m_trans.MpToLp(dot.X, dot.Y, ref lx, ref ly);
                        m_trans.LpToWp(lx, ly, ref wx, ref wy);
                        m_begin.X = wx;
                        m_begin.Y = wy;

                        m_center = m_begin;
                        m_end = m_center;

                        m_beginDot.X = dot.X;
                        m_beginDot.Y = dot.Y;

                        m_centerDot.X = dot.X;
                        m_centerDot.Y = dot.Y;

                        m_endDot.X = dot.X;
                        m_endDot.Y = dot.Y;
                    }
                    else if (cnt == 2)
                    {
                        Dot dot1 = dots.GetItem(0);
                        Dot dot2 = dots.GetItem(1);
                        m_trans.MpToLp(dot1.X, dot1.Y, ref lx, ref ly);
                        m_trans.LpToWp(lx, ly, ref wx, ref wy);
                        m_begin.X = wx;
                        m_begin.Y = wy;
                        m_trans.MpToLp(dot2.X, dot2.Y, ref lx, ref ly);
                        m_trans.LpToWp(lx, ly, ref wx, ref wy);
                        m_center.X = wx;
                        m_center.Y = wy;

                        m_end = m_center;

                        m_beginDot.X = dot1.X;
                        m_beginDot.Y = dot1.Y;

                        m_centerDot.X = dot2.X;
                        m_centerDot.Y = dot2.Y;

                        m_endDot.X = dot2.X;
                        m_endDot.Y = dot2.Y;
                    }
                    else
                    {
                        Dot dot1 = dots.GetItem(0);
                        Dot dot2 = dots.GetItem(1);
                        Dot dot3 = dots.GetItem(2);
                        m_trans.MpToLp(dot1.X, dot1.Y, ref lx, ref ly);
                        m_trans.LpToWp(lx, ly, ref wx, ref wy);
                        m_begin.X = wx;
                        m_begin.Y = wy;
                        m_trans.MpToLp(dot2.X, dot2.Y, ref lx, ref ly);
                        m_trans.LpToWp(lx, ly, ref wx, ref wy);
                        m_center.X = wx;
                        m_center.Y = wy;
                        m_trans.MpToLp(dot3.X, dot3.Y, ref lx, ref ly);
                        m_trans.LpToWp(lx, ly, ref wx, ref wy);
                        m_end.X = wx;
                        m_end.Y = wy;

                        m_beginDot.X = dot1.X;
                        m_beginDot.Y = dot1.Y;

                        m_centerDot.X = dot2.X;
                        m_centerDot.Y = dot2.Y;

                        m_endDot.X = dot3.X;
                        m_endDot.Y = dot3.Y;
                    }

                    // A complete shape is redrawn even when the tool is not running, so a finished
                    // circle stays visible after a refresh.
                    if (m_bDraw == ToolState.Running || cnt > 2)
                    {
                        DrawXorCircle(m_begin, m_center, m_end, false, false);
                    }
                }
            }

            if (m_drawcross != null && m_control.BigCrossCursor)
            {
                m_drawcross.SetDrawFlag(false);
            }

            // The snap marker is redrawn once, then m_snapType is reset to 0 so OnMouseMove drives
            // the preview again until the next snap.
            if (m_snapType > 0 && m_snaptool != null)
            {
                CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);

                m_snaptool.PostRefresh();

                m_snapType = 0;
            }
        }

        /// <summary>
        /// Snap counterpart of OnMouseMove: the point being placed or dragged jumps to the snapped
        /// map position, which is stored exactly as snapped rather than converted back from pixels.
        /// </summary>
        private void tool_Snapted(object sender, SnapEventArgs e)
        {
            Dot dot = null;
            int snaptype;
            Dot3D dot3d = null;
            // Both Graphics objects are needed for drawing; without them the snap is ignored and
            // m_snapType keeps its old value.
            if (m_graphi == null || m_memgraphi == null) return;

            // The previous snap type and point are kept so the preview is redrawn only when the
            // snap changes; the current marker is drawn after the preview replaces the frame.
            snaptype = m_snapType;
            Point old_snap = m_snapdot;


            m_snapType = e.SnapType;
            dot = e.SnapDot;

            Font font = null;
            Color color = Color.Empty;
            bool drawsnap = false;

            // A snap type of 0 or less means no snap; m_snapType is still updated, which lets
            // OnMouseMove resume driving the preview.
            if (m_snapType > 0 && m_trans != null)
            {
                double lx = 0.0f, ly = 0.0f;
                int wx = 0, wy = 0;

                // Map position to window pixels in two steps: map to logical coordinates, then
                // logical to window coordinates.
                m_trans.MpToLp(dot.X, dot.Y, ref lx, ref ly);
                m_trans.LpToWp(lx, ly, ref wx, ref wy);

                m_snapdot.X = wx;
                m_snapdot.Y = wy;



                if (m_bDraw == ToolState.Running && m_dotcnt > 0)
                {

                    // A finished shape with no point being dragged has nothing to move.
                    if (m_dotcnt == 3 && !m_bChangeCircle)
                    {
                        return;
                    }
                    // The preview is redrawn only when the snap point or snap type changed, so
                    // repeated identical snaps do not cause flicker.
                    if (old_snap != m_snapdot || snaptype != m_snapType)
                    {
                        font = m_font;
                        color = m_color;
                        drawsnap = m_drawsnapinfo;

                        ResetParam();


                        dot3d = new Dot3D(dot.X, dot.Y, 0.0f);

                        // The same point rules as OnMouseMove: a dragged point also updates its
                        // node dot, while point counts 1 and 2 move the trailing positions.
                        if (m_dotcnt == 3 && m_bChangeCircle && m_nOnPoint == 1)
                        {
                            m_begin = m_snapdot;
                            m_beginDot.X = dot.X;
                            m_beginDot.Y = dot.Y;
                            m_node.UpdateDot(0, dot3d);
                        }
                        else if (m_dotcnt == 3 && m_bChangeCircle && m_nOnPoint == 2)
                        {
                            m_center = m_snapdot;
                            m_centerDot.X = dot.X;
                            m_centerDot.Y = dot.Y;
                            m_node.UpdateDot(1, dot3d);
                        }
                        else if (m_dotcnt == 3 && m_bChangeCircle && m_nOnPoint == 3)
                        {
                            m_end = m_snapdot;
                            m_endDot.X = dot.X;
                            m_endDot.Y = dot.Y;
                            m_node.UpdateDot(2, dot3d);
                        }
                        else
                        {
                            if (m_dotcnt == 1)
                            {
                                m_end = m_snapdot;
                                m_center = m_end;
                                m_centerDot.X = dot.X;
                                m_centerDot.Y = dot.Y;
                                m_endDot.X = dot.X;
                                m_endDot.Y = dot.Y;
                            }
                            if (m_dotcnt == 2)
                            {
                                m_end = m_snapdot;
                                m_endDot.X = dot.X;
                                m_endDot.Y = dot.Y;
                            }
                        }
                        DrawXorCircle(m_begin, m_center, m_end, true, false);



                        if (m_drawcross != null && m_control.BigCrossCursor)
                        {
                            m_drawcross.SetDrawFlag(false);
                        }
                        if (m_snapType > 0)
                        {
                            CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, font, color, drawsnap);

                        }
                    }
                }

                // The crosshair is moved to the snapped point whenever a snap is active, even when
                // no preview is redrawn.
                if (m_drawcross != null && m_control.BigCrossCursor)
                {
                    m_drawcross.Draw(m_snapdot);
                }
            }
        }

        private void control_SizeChanged(System.Object sender, EventArgs e)
        {
            if (m_control != null)
            {
                // A minimised or zero-sized view is skipped, because System.Drawing cannot create
                // a bitmap with zero width or height.
                if (m_control.ViewWidth <= 0 || m_control.ViewHeight <= 0)
                    return;
                if (m_membitmap != null)
                {
                    ((System.IDisposable)m_membitmap).Dispose();
                    m_membitmap = null;
                }
                if (m_memgraphi != null)
                {
                    ((System.IDisposable)m_memgraphi).Dispose();
                    m_memgraphi = null;
                }
                // Recreates the off-screen bitmap and its Graphics at the new view size, disposing
                // the old ones first.
                m_membitmap = new Bitmap(m_control.ViewWidth, m_control.ViewHeight);
                m_memgraphi = Graphics.FromImage(m_membitmap);
                m_memgraphi.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                if (m_graphi != null)
                {
                    ((System.IDisposable)m_graphi).Dispose();
                    m_graphi = null;
                }
                IntPtr hdl = m_disp.HWnd;
                // The screen Graphics is recreated from the display's window handle so drawing
                // covers the resized area.
                m_graphi = Graphics.FromHwnd(hdl);
                m_graphi.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            }
        }

        /// <summary>
        /// Composes each frame off-screen: clears the memory surface to white, paints the saved
        /// background m_oldbmp, draws the shape, then copies the whole memory bitmap to the screen.
        /// This replaces the previous preview without redrawing the map.
        /// </summary>
        private void DrawXorCircle(Point pt1, Point pt2, Point pt3, bool drawassistline, bool drawradinfo)
        {
            int r = 0;
            int x = 0, y = 0;

            Pen pAssistrLine = null;
            SolidBrush brush = null;
            Font font = null;

            // Equal first and second points make no shape; the method returns before touching
            // either surface.
            if (pt1.X == pt2.X && pt1.Y == pt2.Y)
            {
                return;
            }

            Color color = Color.FromArgb(255, 255, 255, 255);
            m_memgraphi.Clear(color);
            m_memgraphi.DrawImage(m_oldbmp, 0, 0);

            if (pt2.X == pt3.X && pt2.Y == pt3.Y)
            {
                //关键点少于三个，不能构成圆，画直线

                m_memgraphi.DrawLine(m_pen, pt1, pt2);

                if (drawradinfo)
                {
                    pAssistrLine = new Pen(Color.FromArgb(255, 120, 120, 120), 1.0f);
                    font = new Font("宋体", 9.0f);
                    brush = new SolidBrush(Color.FromArgb(255, 120, 120, 120));

                    // The label shows the line's length converted from pixels to logical units and
                    // its angle, placed just above and below the second point.
                    double dist = CommCls.LineLength(pt1.X, pt1.Y, pt2.X, pt2.Y);

                    pAssistrLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                    double len = CommCls.GetLogicalLength(m_trans, (int)(dist));

                    double angle = CommCls.LineAngle(pt1.X, pt1.Y, pt2.X, pt2.Y);


                    m_memgraphi.DrawString("L:" + len.ToString("f2"), font, brush, (float)(pt2.X), (float)(pt2.Y - 11));

                    m_memgraphi.DrawLine(pAssistrLine, pt2.X, pt2.Y, pt2.X + 40, pt2.Y);

                    m_memgraphi.DrawString("A:" + angle.ToString("f2"), font, brush, (float)(pt2.X), (float)(pt2.Y + 1));

                    if (pAssistrLine != null)
                    {
                        pAssistrLine.Dispose();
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

                m_graphi.DrawImage(m_membitmap, 0, 0);
                return;
            }
            else
            {

                // The circle is computed in pixel space from the screen positions; the map-space
                // geometry is computed separately in OnMouseUp.
                Dot pDot1 = new Dot((double)(pt1.X), (double)(pt1.Y));
                Dot pDot2 = new Dot((double)(pt2.X), (double)(pt2.Y));
                Dot pDot3 = new Dot((double)(pt3.X), (double)(pt3.Y));
                Dot pCentPot = new Dot();
                double flen = 0.0f;

                // If no circle can be computed, the method returns after clearing the memory
                // surface but before copying it, so the screen keeps its last frame.
                if (!GisMath.CalInscribeCircleParam(pDot1, pDot2, pDot3, out pCentPot, out flen))
                    return;

                // The radius is rounded and kept at least 1 so the ellipse rectangle is never
                // empty. Example: 12.4 becomes 12; 0.3 rounds to 0 and becomes 1.
                r = (int)(flen + 0.5);
                if (r < 1)
                {
                    r = 1;
                }

                // The centre is truncated to whole pixels. Example: centre (200.7,150.2) with r =
                // 12 gives the bounding rectangle (188,138,24,24).
                x = (int)pCentPot.X;
                y = (int)pCentPot.Y;


                // Filling first and outlining after keeps the outline visible on top of the fill.
                if (m_isfill)
                {
                    Rectangle rc = new Rectangle(x - r, y - r, r * 2, r * 2);
                    m_memgraphi.FillEllipse(m_brush, rc);
                    Rectangle rc2 = new Rectangle(x - r, y - r, r * 2, r * 2);
                    m_memgraphi.DrawArc(m_pen, rc2, 0.0f, 360.0f);
                }
                else
                {
                    Rectangle rc = new Rectangle(x - r, y - r, r * 2, r * 2);
                    m_memgraphi.DrawArc(m_pen, rc, 0.0f, 360.0f);
                }

                // m_pen is shared with all other drawing, so its dash style is set back to Solid
                // after the dashed triangle.
                if (drawassistline)
                {
                    //画辅助线
                    m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    m_memgraphi.DrawLine(m_pen, pt1, pt2);
                    m_memgraphi.DrawLine(m_pen, pt2, pt3);
                    m_memgraphi.DrawLine(m_pen, pt3, pt1);
                    m_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                }

                if (drawradinfo)
                {
                    //画半径
                    pAssistrLine = new Pen(Color.FromArgb(255, 120, 120, 120), 1.0f);
                    font = new Font("宋体", 9.0f);
                    brush = new SolidBrush(Color.FromArgb(255, 120, 120, 120));


                    pAssistrLine.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    m_memgraphi.DrawLine(pAssistrLine, x, y, x + r, y);

                    // The label shows the radius in logical units, placed above the midpoint of
                    // the dashed radius line.
                    double rad = CommCls.GetLogicalLength(m_trans, r);

                    m_memgraphi.DrawString("R:" + rad.ToString("f2"), font, brush, (float)(x + r / 2), (float)(y - 11));

                    if (pAssistrLine != null)
                    {
                        pAssistrLine.Dispose();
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

                // The finished frame reaches the screen in a single copy.
                m_graphi.DrawImage(m_membitmap, 0, 0);
                return;
            }
        }




        ///<summary>释放资源</summary>
        ///<param name="disposing">true释放所有资源；false释放非托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // In both paths the base Dispose runs in a finally block, so base resources are
            // released even if unhooking the events throws.
            if (disposing)
            {
                try
                {
                    DestroyObjs();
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
                    FreeObjs();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
