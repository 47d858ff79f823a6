/*
 * Runs an interactive circle-drawing tool on a map control, turning mouse and key events into a
 * circle sketch node and a finished GeoCir. The first left click fixes the centre and the second
 * fixes a circumference point; after that, left clicks pick up and put down either point, and a
 * right-button release finishes. Positions are kept twice: window pixels (m_begin, m_end, m_rad)
 * for drawing, and map coordinates (m_beginDot, m_endDot) for the node and the result. Drawing
 * composites the saved screen background m_oldbmp with the circle in the offscreen m_memgraphi and
 * copies it to the window. Start must run before any handler does work, because each handler
 * returns early until m_bStart is set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoDataBase;
using RalteTec.GeoMap.EditUtility;
using RalteTec.GeoMap;

using Color = System.Drawing.Color;
using Font = System.Drawing.Font;

namespace RalteTec.GISControl.IATool
{
	/// <summary>
	/// 交互画圆工具。
	/// </summary>
	public class IACircle : IABasTool
	{
		// New event raise
		public delegate void RealTimeInfoHandler(object sender, IACircleEventArgs e);

		/// <summary>
		/// Declared for real-time circle info; subscribers are reached only through
		/// raise_RealTimeInfo.
		/// </summary>
		public event RealTimeInfoHandler RealTimeInfo;

		//绘制的圆坐标
		Point m_begin;
		Point m_end;
		/// <summary>
		/// Map-coordinate twins of m_begin and m_end; the node's dots and the final GeoCir are
		/// built from these, not from the pixel points.
		/// </summary>
		Dot m_beginDot;
		Dot m_endDot;//新增，屏幕转地理的坐标，用于显示map中的范围

		bool m_isfill;

		bool m_bChangeCircle;					// 判断是否已经画完圆心
		bool m_bOnCenter;						// 判断鼠标当前位置是否落在圆心上

		/// <summary>
		/// Radius in window pixels, used only for drawing; the code raises it to 1 wherever it
		/// could fall below.
		/// </summary>
		int m_rad;			//半径

		double m_totallen;
		//绘制的线点数
		int m_dotcnt;

		/// <summary>
		/// The done flag lets the finally block dispose the base only when the field setup throws
		/// partway.
		/// </summary>
		public IACircle(MapControl control, SketchNode node, bool isfill, bool erasewhenfinish, Transformation trans, GisSketchList sketchlist, bool canSnap)
			: base(control, node, erasewhenfinish, trans, sketchlist, canSnap)
		{
			bool done = false;
			try
			{
				m_totallen = 0;
				m_dotcnt = 0;
				m_isfill = isfill;
				m_rad = 1;

				m_bChangeCircle = false;
				m_bOnCenter = false;

				m_beginDot = new RalteTec.GeoObjects.Geometry.Dot();
				//新增，屏幕转地理的坐标，用于显示map中的范围
				m_endDot = new RalteTec.GeoObjects.Geometry.Dot();
				done = true;
			}
			finally
			{
				if (!done)
					base.Dispose(true);
			}
		}

		#region  free
		// 释放内存
		private void CNFree()
		{
			// Releases base resources first, then unhooks and disposes the snap tool and the
			// resize handler that Start attached.
			this.Free();

			if (m_snaptool != null)
			{
				// delte event handler
				m_snaptool.Snapted -= new SnapEventHandler(tool_Snapted);
				//释放资源
				if (m_snaptool != null)
				{
					m_snaptool.Dispose();
					m_snaptool = null;
				}
			}
			if (m_control != null)
				m_control.SizeChanged -= new EventHandler(control_SizeChanged);

		}

		// 析构函数
		private void Finalize()
		{
			this.CNFree();
		}
		#endregion

		protected void raise_RealTimeInfo(object sender, IACircleEventArgs e)
		{
			// Copying the delegate to a local keeps a subscriber that unsubscribes between the
			// null test and the call from causing a null invocation.
			RealTimeInfoHandler handler = RealTimeInfo;
			if (handler != null)
				handler(sender, e);
		}

		#region IATool 接口

		/// <summary>
		/// The first left click places the centre, the second the circumference point. Once both stand,
		/// a left click picks up the centre (when it falls on it) or the circumference point to move
		/// with the mouse, and the next left click puts it down again. A right click finishes (OnMouseUp).
		/// </summary>
		public override int OnMouseDown(object sender, MouseEventArgs e)
		{
			// Only left clicks on a started tool are handled here; right clicks are handled on
			// release in OnMouseUp.
			if (!m_bStart || e.Button != MouseButtons.Left)
				return 0;
			if (m_control == null || m_disp == null || m_trans == null || m_node == null)
				return 0;
			m_control.ShowContextMenu = false;

			Dot dot = null;
			if (m_snaptool != null)
				dot = m_snaptool.OnMouseDown(sender, e);
			if (dot == null)
			{
				double x = 0, y = 0;
				CommCls.WpToMp(m_trans, e.X, e.Y, ref x, ref y);
				dot = new Dot(x, y);
			}
			// The window point comes back from the map point, so a snapped position is drawn
			// exactly where it snapped.
			Point pnt = CommCls.MpToWp(m_trans, dot);

			// A fresh start restores the clean background and puts both points on the click,
			// giving a degenerate circle of radius 1 until the mouse moves.
			if (m_bDraw != ToolState.Running || m_dotcnt == 0)
			{
				m_bDraw = ToolState.Running;
				m_graphi.DrawImage(m_oldbmp, 0, 0);
				m_begin = pnt;
				m_end = pnt;
				m_rad = 1;
				m_beginDot.X = dot.X;
				m_beginDot.Y = dot.Y;
				m_endDot.X = dot.X;
				m_endDot.Y = dot.Y;
				m_node.AppendDot(new Dot3D(dot.X, dot.Y, 0));
				m_dotcnt = 1;
			}
			else if (m_dotcnt == 1)
			{
				m_end = pnt;
				// Pixel distance truncated to int; e.g. centre (100,100) and click (103,104) give
				// a radius of 5.
				m_rad = (int)CommCls.LineLength(m_begin.X, m_begin.Y, m_end.X, m_end.Y);
				if (m_rad < 1)
					m_rad = 1;
				m_endDot.X = dot.X;
				m_endDot.Y = dot.Y;
				m_node.AppendDot(new Dot3D(dot.X, dot.Y, 0));
				m_dotcnt = 2;
			}
			else if (!m_bChangeCircle)
			{
				// Picks whichever point is nearer the raw mouse position, with ties going to the
				// centre; e.g. centre (100,100), edge (130,100), click (112,100): 12 ≤ 18, so the
				// centre moves.
				m_bOnCenter = CommCls.LineLength(m_begin.X, m_begin.Y, e.X, e.Y) <= CommCls.LineLength(m_end.X, m_end.Y, e.X, e.Y);
				m_bChangeCircle = true;
			}
			else
			{
				// Second click while editing drops the moved point where it is; the node dots were
				// already updated during the move.
				m_bChangeCircle = false;
				m_bOnCenter = false;
			}
			return 1;
		}

		/// <summary>
		/// 响应鼠标移动事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		public override int OnMouseMove(object sender, MouseEventArgs e)
		{
			if (!m_bStart)
				return 0;

			if (m_disp == null || m_control == null)
				return 0;

			int reslut = 1;
			// 捕捉处理

			double dx = m_beginDot.X - m_endDot.X;
			// Together with dx, holds the centre-minus-circumference offset in map units, taken
			// before any update; e.g. beginDot (10,20), endDot (15,20) gives dx=-5, dy=0.
			double dy = m_beginDot.Y - m_endDot.Y;

			if (m_snaptool != null)
				reslut = m_snaptool.OnMouseMove(sender, e);

			if (m_bDraw == ToolState.Running && (m_node != null) && m_dotcnt > 0)
			{
				double x, y;
				Dot3D tempdot = null;

				x = (double)e.X;
				y = (double)e.Y;
				// Three cases follow: dragging the centre, dragging the circumference point, or
				// rubber-banding the second point. The first two only run while no snap is active
				// (m_snapType ≤ 0), leaving snapped moves to tool_Snapted.
				tempdot = new Dot3D();

				// 更改圆心判断
				if (m_dotcnt == 2 && m_bChangeCircle && m_bOnCenter && m_snapType <= 0)
				{
					// 更改圆心时
					m_begin.X = e.X;
					m_begin.Y = e.Y;
					// The pixel radius stays the same while the centre moves, so the circle is
					// translated rather than resized.
					m_end.X = m_begin.X + m_rad;
					// 点转换
					CommCls.WpToMp(m_trans, m_begin.X, m_begin.Y, ref x, ref y);
					m_beginDot.X = x;
					m_beginDot.Y = y;
					tempdot.X = x;
					tempdot.Y = y;
					m_node.UpdateDot(0, tempdot);

					// xx 获取地理坐标
					m_endDot.X = m_beginDot.X - dx;
					// Reapplies the saved offset so the radius in map units is kept; with dx=-5,
					// dy=0 and a new centre (40,50), the edge becomes (45,50).
					m_endDot.Y = m_beginDot.Y - dy;
					tempdot.X = m_endDot.X;
					tempdot.Y = m_endDot.Y;
					m_node.UpdateDot(1, tempdot);
				}
				else if (m_dotcnt == 2 && m_bChangeCircle && !m_bOnCenter && m_snapType <= 0)
				{
					// 更改自由点时
					m_end.X = e.X;
					m_end.Y = e.Y;
					// Dragging the circumference point resizes the circle around a fixed centre,
					// and only node dot 1 changes.
					m_rad = (int)CommCls.LineLength(m_begin.X, m_begin.Y, m_end.X, m_end.Y);
					// 点转换
					CommCls.WpToMp(m_trans, m_end.X, m_end.Y, ref x, ref y);
					// xx 获取地理坐标
					m_endDot.X = x;
					m_endDot.Y = y;
					tempdot.X = x;
					tempdot.Y = y;
					m_node.UpdateDot(1, tempdot);
				}
				else
				{
					// 窗口坐标
					if (m_dotcnt == 1 && m_snapType <= 0)
					{
						// With one dot placed, the node holds only the centre, so the moving end
						// is tracked in fields and appended on finish.
						m_end.X = e.X;
						m_end.Y = e.Y;
						m_rad = (int)CommCls.LineLength(m_begin.X, m_begin.Y, m_end.X, m_end.Y);
						// 点转换
						CommCls.WpToMp(m_trans, m_end.X, m_end.Y, ref x, ref y);
						// xx 获取地理坐标
						m_endDot.X = x;
						m_endDot.Y = y;
					}
				}

				if (m_rad < 1)
					m_rad = 1;

				// A finished circle that is not being edited is not redrawn on mouse moves.
				if (m_dotcnt != 2 || m_bChangeCircle)
				{
					if (m_snapType <= 0)
					{
						ResetParam();
						DrawXorCircle(m_begin, m_rad, false);
						if(m_drawcross != null && m_control.BigCrossCursor)
							m_drawcross.SetDrawFlag(false);
						if (m_snapType > 0)
							CommCls.DrawSnapedInfo(m_control,m_snapdot, m_snapType,m_font,m_color,m_drawsnapinfo);
					}

				}
			}
			// The big cross cursor follows the raw mouse position whether or not a circle is being
			// drawn.
			if(m_drawcross != null && m_control.BigCrossCursor)
			{
				Point dotcros=new Point(e.X,e.Y);
				m_drawcross.Draw(dotcros);
			}
			return reslut;
		}

		/// <summary>
		/// 响应鼠标弹起事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		public override int OnMouseUp(object sender, MouseEventArgs e)
		{
			if (!m_bStart)
				return 0;

			// Right-button release finishes the circle; other buttons fall through and return 0.
			if (e.Button == MouseButtons.Right)
			{
				if (m_control == null || m_disp == null || m_trans == null)
					return 0;

				if (m_bDraw == ToolState.Running && (m_node != null) && m_dotcnt > 0)
				{
					ResetParam();

					GeoCir anlyarc = null;

					Dot3D dot = null;

					// With only the centre placed, the circumference point is added now: from the
					// snap tool if there is one, otherwise from m_end, the last position tracked
					// by OnMouseMove.
					if (m_dotcnt < 2)
					{
						// 右键弹起后，终点信息不应该是捕捉坐上一个位置
						dot = new Dot3D();
						double x, y;
						if (m_snaptool != null)
						{
							Dot tmpdot;
							tmpdot = m_snaptool.OnMouseDown(sender, e);
							dot.X = tmpdot.X;
							dot.Y = tmpdot.Y;
						}
						else
						{
							x = (double)e.X;
							y = (double)e.Y;
							// The click coordinates placed in x and y are overwritten here; the
							// converted m_end is used instead.
							CommCls.WpToMp(m_trans, m_end.X, m_end.Y, ref x, ref y);
							dot.X = x;
							dot.Y = y;
						}
						// xx 记录终点地理坐标
						m_endDot.X = dot.X;
						m_endDot.Y = dot.Y;
						m_node.AppendDot(dot);
					}

					anlyarc = new RalteTec.GeoObjects.Geometry.GeoCir();
					// The radius of the result is the map-unit distance between the two stored map
					// points, not the pixel radius.
					anlyarc.Set(m_beginDot, CommCls.LineLength(m_beginDot.X, m_beginDot.Y, m_endDot.X, m_endDot.Y));
					// Either restores the clean background or leaves the circle drawn on screen;
					// the background snapshot taken below then includes whatever is shown.
					if (m_erasewhenfinish)
					{
						m_graphi.DrawImage(m_oldbmp, 0, 0);
					}
					else
					{
						DrawXorCircle(m_begin, m_rad, false);
					}

					// A node the tool created for itself is emptied; a caller-supplied node
					// instead receives the finished circle.
					if (m_innerNode)
						m_node.ClearDots();
					else
						m_node.SetAnlyarc(anlyarc);

					if(m_drawcross != null && m_control.BigCrossCursor)
						m_drawcross.SetDrawFlag(false);
					m_control.inner_ReDrawBigCross();

					// Resetting the state lets the next left click start a new circle.
					m_bDraw = ToolState.Unstart;
					m_dotcnt = 0;
					m_rad = 0;
					m_bOnCenter = false;
					m_bChangeCircle = false;

					m_control.ShowContextMenu = m_showcontexmenu;

					if (m_oldbmp != null)
						m_oldbmp.Dispose();
					// A new snapshot is taken so later drawing composites over the current screen
					// contents.
					m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);


					ToolEventArgs tEvent = new ToolEventArgs(0, anlyarc);
					// Finish listeners get the GeoCir built above, after the node and the state
					// are already reset.
					raise_Finish(this, tEvent);

					if (m_snaptool != null)
						m_snaptool.ResetState();
					if (m_snapType > 0)
						CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);


					return 1;
				}
			}
			return 0;
		}
		/// <summary>
		/// 响应按键弹起事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		public override int OnKeyUp(object sender, KeyEventArgs e)
		{
			return 0;
		}

		/// <summary>
		/// Escape drops the shape being drawn; the next left click starts a new one.
		/// </summary>
		public override int OnKeyDown(object sender, KeyEventArgs e)
		{
			if (!m_bStart)
				return 0;
			// Escape only acts while a circle is in progress; the counters are cleared before the
			// base discards the sketch.
			if (e.KeyCode == Keys.Escape && m_bDraw == ToolState.Running)
			{
				m_dotcnt = 0;
				m_rad = 0;
				m_bOnCenter = false;
				m_bChangeCircle = false;
				AbandonSketch();
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// 响应右键菜单事件
		/// </summary>
		/// <param name="X">X坐标</param>
		/// <param name="Y">Y坐标</param>
		/// <returns></returns>
		public override int OnContextMenu(int X, int Y)
		{
			return 0;
		}

		/// <summary>
		/// 激活工具
		/// </summary>
		public override void Start()
		{
			if (m_control != null)
			{
                // One-time setup: after a successful Init, later Start calls skip node creation,
                // snap wiring and handler registration.
                if (!m_bInit)
                {
                    m_bInit = Init();
                    // 创建草图节点
                    if (m_innerNode)
                        m_node = m_control.SketchList.CreateNode(RalteTec.GeoMap.NodeType.Cicle);

                    if (m_node != null)
                    {
                        m_node.ClearDots();
                        // The fill flag is stored on the node as a property, separately from the
                        // on-screen preview, which uses m_isfill.
                        m_node.SetProperty("IsFill", m_isfill);
                    }

                    //创建SNAP对象
                    if (m_bSnap)
                    {
                        m_snaptool = new SnapTool(m_control, m_sketchlist);
                        m_snaptool.Snapted += new SnapEventHandler(tool_Snapted);
                    }
                    // 窗口大小发生改变
                    m_control.SizeChanged += new EventHandler(control_SizeChanged);
                    if (m_membmp != null)
                        m_membmp.Dispose();
                    m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);

                }
                if (!m_bInit)
                    return;

                // A missing environment is replaced by a default one so the parameter reads below
                // still run.
                GisEnvironment environment = m_control.GisEnvironment;
                if (environment == null)
                {
                    environment = new RalteTec.GeoMap.EditUtility.GisEnvironment();
                }
                // 参数读取出错,则使用默认值

                EditDefParam edparam = new EditDefParam();
                environment.GetEditParam(ref edparam);
                SnapDefParam snapparam = new SnapDefParam();
                environment.GetSnapParam(ref snapparam);

                // Fallback colours used when the color library or a color number cannot be
                // resolved: this RGB for the pen and black for snap markers.
                byte RXORColor = 9;
                byte GXORColor = 128;
                byte BXORColor = 219;
                byte RSnapColor = 0, GSnapColor = 0, BSnapColor = 0;
                RalteTec.GeoMap.Color SnapmarkerColor;
                RalteTec.GeoMap.Color XORColor;

                SystemLibrary syslib;
                RalteTec.GeoMap.ColorLibrary clorlib;
                RalteTec.GeoMap.SystemLibrarys syslibs = RalteTec.GeoMap.SystemLibrarys.GetSystemLibrarys();
                if (syslibs != null)
                {
                    // 读取系统颜色库
                    syslib = syslibs.GetSystemLibrary(Guid.Empty);

                    if (syslib != null)
                    {
                        clorlib = syslib.GetColorLibrary();
                        // 画笔颜色设置
                        if (clorlib != null)
                        {
                            // Colours are looked up by their number in the system color library
                            // for Guid.Empty.
                            XORColor = clorlib.GetColorByNo(edparam.XorColor);

                            if (XORColor != null)
                            {
                                XORColor.GetRGB(out RXORColor, out GXORColor, out BXORColor);
                            }
                            SnapmarkerColor = clorlib.GetColorByNo(snapparam.FontColor);
                            if (SnapmarkerColor != null)
                            {
                                SnapmarkerColor.GetRGB(out RSnapColor, out GSnapColor, out BSnapColor);
                            }
                        }
                    }
                }

                Color pColor = Color.FromArgb(255, RXORColor, GXORColor, BXORColor);
                m_pen.Color = pColor;
                // Font size is given in pixels, so snap labels keep their size regardless of
                // screen DPI.
                m_font = new Font(snapparam.FontFamilyName, (float)(snapparam.FontSize), GraphicsUnit.Pixel);
                Color ncolor = Color.FromArgb(255, RSnapColor, GSnapColor, BSnapColor);
                m_color = ncolor;
                m_drawsnapinfo = snapparam.IsShowSnapInfo;

                // The background is captured only when no drawing is in progress, so a paused
                // sketch keeps its original background.
                if (m_bDraw == ToolState.Unstart)
                {
                    if (m_oldbmp != null)
                        m_oldbmp.Dispose();
                    m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);
                }
                m_bStart = true;
                // Resuming from Pause returns to Running and takes over the context menu again,
                // saving its previous setting for later restore.
                if (m_bDraw == ToolState.Pause) //从暂停->移动工具
                {
                    m_bDraw = ToolState.Running;                    //恢复到正常状态
                    m_showcontexmenu = m_control.ShowContextMenu;	//save old value
                    m_control.ShowContextMenu = false;				//设置成当前不进行菜单弹出，将事件交给工具处理
                }
            }
		}

		/// <summary>
		/// 退激活工具
		/// </summary>
		public override void Cancel()
		{
			if (!m_bInit)
				return ;

			// Restoring the saved background removes any preview circle from the screen.
			if (m_graphi != null && m_oldbmp != null)
				m_graphi.DrawImage(m_oldbmp, 0, 0);

			if (m_control != null)
				m_control.ShowContextMenu = m_showcontexmenu;

			// Only a node the tool created itself is deleted from the sketch list; a
			// caller-supplied node is left untouched.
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
                if (m_snaptool != null)
				{
					m_snaptool.Dispose();
					m_snaptool = null;
				}
			}
			if (m_control != null)
				m_control.SizeChanged -= new EventHandler(control_SizeChanged);
		}

		/// <summary>
		/// 暂停工具
		/// </summary>
		public override void Pause()
		{
			if (!m_bStart)
				return;

			if (m_control != null)
				m_control.ShowContextMenu = m_showcontexmenu;

			if (m_bDraw == ToolState.Running)
			{
				ResetParam();

				// With dots placed, the circle stays drawn over the background; otherwise the
				// background alone is restored.
				if (m_dotcnt > 0)
				{
					DrawXorCircle(m_begin, m_rad, false);
				}
				else
				{
					m_graphi.DrawImage(m_oldbmp, 0, 0);
				}
				if(m_drawcross != null && m_control.BigCrossCursor)
					m_drawcross.SetDrawFlag(false);
				m_bDraw = ToolState.Pause;
			}
		}

		/// <summary>
		/// 重绘
		/// </summary>
		public override void PostRefresh()
		{
			if (!m_bStart)
				return;

			if ((m_control == null || m_disp == null || m_trans == null))
			{
				return;
			}

			ResetParam();

			if (m_membmp != null)
				m_membmp.Dispose();
			// Rebuilds the view after the map redraws: a fresh map image, then every other sketch
			// node on top. The tool's own node is excluded because this method draws it itself.
			m_membmp = CommCls.GetMemBitMap(m_disp, m_control.ViewWidth, m_control.ViewHeight);


			List<Point> ptlist = new List<Point>();
			Color col  = Color.FromArgb(255, 255, 255, 255);
			m_memgraphi.Clear(col);
			m_memgraphi.DrawImage(m_membmp, 0, 0);

			SketchNode[] ignorenodes = null;
			if (m_node != null)
			{
				ignorenodes = new RalteTec.GeoMap.SketchNode[1];
				ignorenodes[0] = m_node;
			}

			// The composite is copied to the screen only when the sketch drawing reports that
			// something was drawn.
			bool dirty = CommCls.DrawSketchList(m_memgraphi, m_control.SketchList, m_trans, m_pen, m_brush, ignorenodes, ref ptlist);
			if (dirty)
			{
				m_graphi.DrawImage(m_membitmap, 0, 0);
			}

			if (m_oldbmp != null)
				m_oldbmp.Dispose();
			// The refreshed screen becomes the new background for later circle drawing.
			m_oldbmp = CommCls.FromGraphics(m_graphi, m_control.ViewWidth, m_control.ViewHeight);

			if (m_node != null && m_node.Handle != IntPtr.Zero)
			{
				List<Dots> dotss = null;
				NodeType ntype = default(NodeType);
				bool res = m_node.GetDots(out dotss, out ntype);
				if (res && dotss != null && dotss.Count > 0)
				{
					int cnt, x, y;
					Dots dots;
					double tempX = 0, tempY = 0;

					dots = dotss[0];

					cnt = dots.Count;

					if (cnt < 1)
						return;

					x = 0;
					y = 0;
					// The centre's pixel position is recomputed from node dot 0 through logical
					// coordinates, so it follows pans and zooms.
					m_trans.MpToLp(dots.GetItem(0).X, dots.GetItem(0).Y, ref tempX, ref tempY);
					m_trans.LpToWp(tempX, tempY, ref x, ref y);
					m_begin.X = x;
					m_begin.Y = y;

					// The circle is redrawn while drawing is in progress, or when the node holds
					// both points.
					if (m_bDraw == ToolState.Running || cnt > 1)
						DrawXorCircle(m_begin, m_rad, false);					
				}
			}
			if(m_drawcross != null && m_control.BigCrossCursor)
				m_drawcross.SetDrawFlag(false);

			// After a refresh the snap marker is redrawn once, and the snap type is cleared so it
			// is not drawn again.
			if (m_snapType > 0 && m_snaptool != null)
			{
				CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
				m_snaptool.PostRefresh();
				m_snapType = 0;
			}
		}

		#endregion

		private void tool_Snapted(object sender, SnapEventArgs e)
		{
			if (m_graphi == null || m_memgraphi == null)
				return;

			Dot dot = null;
			int type;
			Dot3D tempdot = null;

			// dx, dy 为圆心与圆周点的地理坐标差
			double dx = m_beginDot.X - m_endDot.X;
			double dy = m_beginDot.Y - m_endDot.Y;
			Point tempP;
			tempdot = null;
			// The previous snap point and type are kept so the old marker can be redrawn after the
			// circle is.
			type = m_snapType;
			tempP = m_snapdot;
			m_snapType = e.SnapType;
			dot	= e.SnapDot;

			// Snaps with a type of 0 or less change nothing, so OnMouseMove keeps handling the
			// move.
			if (m_snapType > 0 && m_trans != null)
			{
				// 屏幕坐标
				int x, y;
				double tx, ty;

				x = 0;
				y = 0;
				tx = 0.0;
				ty = 0.0;

				m_trans.MpToLp(dot.X, dot.Y, ref tx, ref ty);
				m_trans.LpToWp(tx, ty, ref x, ref y);
				m_snapdot.X = x;
				m_snapdot.Y = y;
				//画捕捉线
				if (m_bDraw == ToolState.Running && m_dotcnt > 0)
				{
					// 已经画完
					if (m_dotcnt == 2 && !m_bChangeCircle)
						return;

					// Redraws only when the snapped pixel or the snap type actually changed, which
					// avoids repainting on every mouse event over the same snap.
					if (tempP != m_snapdot || type != m_snapType)
					{
						// Font, colour and the info flag are copied before ResetParam so the old
						// marker is drawn with the values it had.
						Font tfont = m_font;
						Color tcolor = m_color;
						bool tbool = m_drawsnapinfo;
						ResetParam();
						tempdot = new Dot3D(dot.X, dot.Y, 0);

						// 根据圆心 进行判断
						if (m_dotcnt == 2 && m_bChangeCircle && m_bOnCenter)
						{
							//m_begin是窗口坐标
							m_begin = m_snapdot;
							// 移动半径
							m_end.X = m_begin.X + m_rad;
							// 保存修改数据后的圆心地理坐标
							m_beginDot.X = dot.X;
							// The snapped centre moves the circumference point by the same map
							// offset, as in OnMouseMove.
							m_beginDot.Y = dot.Y;
							// 按原偏移更新圆周点的地理坐标
							m_endDot.X = m_beginDot.X - dx;
							m_endDot.Y = m_beginDot.Y - dy;
							m_node.UpdateDot(0, tempdot);

							tempdot.X = m_endDot.X;
							tempdot.Y = m_endDot.Y;
							m_node.UpdateDot(1, tempdot);
						}
						else
						{
							// 单点控制
							m_end = m_snapdot;
							m_rad = (int)CommCls.LineLength(m_begin.X, m_begin.Y, m_end.X, m_end.Y);
							// xx 记录地理坐标
							m_endDot.X = dot.X;
							m_endDot.Y = dot.Y;
							// With one dot, the node has no second dot to update yet; the end is
							// appended when the circle is finished.
							if (m_dotcnt == 2)
								m_node.UpdateDot(1, tempdot);
						}

						if (m_rad < 1)
						{
							m_rad = 1;
						}
						DrawXorCircle(m_begin, m_rad, false);
						// 画十字丝
						if(m_drawcross != null && m_control.BigCrossCursor)
							m_drawcross.SetDrawFlag(false);

						// 画捕捉符
						if (type > 0)
						{
							// Redraws the previous marker at its old position and type.
							CommCls.DrawSnapedInfo(m_control, tempP, type,tfont,tcolor,tbool);
						}
					}
				}
				//在原来位置上画十字丝
				if(m_drawcross != null && m_control.BigCrossCursor)
					m_drawcross.Draw(m_snapdot);
			}
		}

		private void control_SizeChanged(object sender, EventArgs e)
		{
			if (m_control == null)
				return;
			// A minimized or empty view is ignored, since a Bitmap cannot be created with zero
			// size.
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

			// The offscreen bitmap and its Graphics are recreated at the new view size;
			// DrawXorCircle and PostRefresh composite into them.
			m_membitmap = new Bitmap(m_control.ViewWidth, m_control.ViewHeight);
			m_memgraphi = Graphics.FromImage(m_membitmap);
			m_memgraphi.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            if (m_graphi != null)
            {
                m_graphi.Dispose();
                m_graphi = null;
            }
			// The window Graphics is recreated from the display's window handle, so drawing goes
			// to the resized surface.
			IntPtr hdc = m_disp.HWnd; 
			m_graphi = Graphics.FromHwnd(hdc);
			m_graphi.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
		}

		private void DrawXorCircle(Point pnt, int rad, bool drawradinfo)
		{
			Pen tempPen = null;
			SolidBrush tempBrush = null;
			Font tempfont = null;
			Color c = Color.FromArgb(255,255,255,255);
			// Each call starts from the saved background, so the previous preview disappears
			// without being erased separately.
			m_memgraphi.Clear(c);
			m_memgraphi.DrawImage(m_oldbmp, 0, 0);
			double dx;
			if (rad <= 0)
			{
				rad = 1;
			}
			
			// 圆是否填充
			if (m_isfill)
			{
				// Bounding box of the circle; e.g. centre (100,80) with radius 30 gives x=70,
				// y=50, width and height 60.
				Rectangle rect = new Rectangle(pnt.X-rad, pnt.Y-rad, rad*2, rad*2);
				m_memgraphi.FillEllipse(m_brush, rect);
                
				Rectangle drect = new Rectangle(pnt.X-rad, pnt.Y-rad, rad*2, rad*2);
				m_memgraphi.DrawArc(m_pen, drect, 0, 360);
			}
			else
			{
				Rectangle rect = new Rectangle(pnt.X-rad, pnt.Y-rad, rad*2, rad*2);
				m_memgraphi.DrawArc(m_pen, rect, 0, 360);
			}

			// A 14-pixel cross marks the centre.
			m_memgraphi.DrawLine(m_pen, pnt.X - 7, pnt.Y,
				pnt.X + 7, pnt.Y);
			m_memgraphi.DrawLine(m_pen, pnt.X, pnt.Y - 7,
				pnt.X, pnt.Y + 7);
			if (drawradinfo)
			{
                tempPen = new Pen(Color.FromArgb(255, 120, 120, 120), 1.0f);
				tempfont = new Font("宋体",9f);
                tempBrush = new SolidBrush(Color.FromArgb(255, 120, 120, 120));
				tempPen.DashStyle = DashStyle.Dash;
				m_memgraphi.DrawLine(tempPen, pnt.X, pnt.Y,
					pnt.X + rad, pnt.Y);

				// When requested, draws a dashed radius line and labels it with the radius in
				// logical units to two decimals.
				dx = CommCls.GetLogicalLength(this.m_trans,rad);
				// xx 显示地理单位
				double datas = dx;
				m_memgraphi.DrawString("R:" + datas.ToString("f2"), tempfont, tempBrush, pnt.X + rad/2, pnt.Y - 11);

				// Free
				if (tempPen != null)
				{
					tempPen.Dispose();
					tempPen = null;
				}
				if( tempfont	!= null)
				{
					tempfont.Dispose();
					tempfont = null;
				}
				if( tempBrush	!= null )
				{
					tempBrush.Dispose();
					tempBrush = null;
				}
			}
			// The finished composite is copied to the window in a single call.
			m_graphi.DrawImage(m_membitmap, 0, 0);
		}

		#region IDisposable 成员
		protected override void Dispose(Boolean disposing)
		{
			// Both branches run CNFree and then pass the same flag to the base; the finally blocks
			// make the base disposal run even if CNFree throws.
			if (disposing)
			{
				try
				{
					this.Finalize();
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
					// Release unmanaged resoucrces
					this.CNFree();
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
