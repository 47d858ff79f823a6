/*
 * Abstract base for the interactive map tools, holding the map control, display, transformation,
 * sketch node and the GDI+ objects that derived tools draw with. Init reads the edit and snap
 * settings from the control's environment, resolves their colour numbers through the colour
 * library, and builds the pen, brush, font, an off-screen bitmap and a window Graphics. ResetParam
 * re-reads the settings later and rebuilds only what changed, while Free disposes the drawing
 * objects and returns the state flags to their start values. The three-dot helpers share mouse and
 * Escape handling for tools that place three dots, using AbandonSketch to undo a sketch. The
 * native window device is released through Dispose or the finalizer.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using RalteTec.GISControl;
using RalteTec.GeoMap;
using RalteTec.GeoMap.EditUtility;
using Font = System.Drawing.Font;

namespace RalteTec.GISControl.IATool
{
	public abstract partial class IABasTool : IDisposable
	{
		protected RalteTec.GeoMap.ScreenDisplay m_disp;
		protected RalteTec.GeoMap.Transformation m_trans;
		protected MapControl m_control;
		protected SnapTool m_snaptool;
		/// <summary>
		/// Sketch list handed in by the creator; it is only stored here.
		/// </summary>
		protected RalteTec.GeoMap.GisSketchList m_sketchlist;
		/// <summary>
		/// Node that collects the placed dots as Dot3D values with Z set to 0; Free drops this
		/// reference.
		/// </summary>
		protected RalteTec.GeoMap.SketchNode m_node;
		protected Graphics m_graphi;
		protected Graphics m_memgraphi;
		protected Bitmap m_membitmap;
		protected Bitmap m_oldbmp;
		protected Bitmap m_membmp;
		protected System.Drawing.Color m_color;
		protected Font m_font;
		protected bool m_drawsnapinfo;
		protected Pen m_pen;
		protected SolidBrush m_brush;
		/// <summary>
		/// True when the constructor received no node.
		/// </summary>
		protected bool m_innerNode;
		protected bool m_erasewhenfinish, m_showcontexmenu;
		/// <summary>
		/// Unstart until the first click of a shape, Running while a shape is being drawn;
		/// AbandonSketch and Free set it back to Unstart.
		/// </summary>
		protected ToolState m_bDraw;
		/// <summary>
		/// While false, ThreeDotMouseDown and ThreeDotKeyDown ignore all input.
		/// </summary>
		protected bool m_bStart;
		protected bool m_bSnap;
		protected bool m_bInit;
		/// <summary>
		/// When above zero, the first click of a new shape refreshes the settings and redraws the
		/// snap information at m_snapdot.
		/// </summary>
		protected int m_snapType;
		protected Point m_snapdot;
		/// <summary>
		/// Native device pointer, released only by ReleaseUnmanaged.
		/// </summary>
		protected unsafe CGWindowDevice* m_device;
		protected CrossDrawTool m_drawcross;
		/// <summary>
		/// Settings read last, kept as the baseline that ResetParam compares against; null until
		/// Init or ResetParam fills them.
		/// </summary>
		private EditDefParam m_editparam;
		private SnapDefParam m_snapparam;

		/// <summary>
		/// 事件处理
		/// </summary>
		public abstract int OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e);
		public abstract int OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e);
		public abstract int OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e);
		public abstract int OnKeyDown(object sender, KeyEventArgs e);
		public abstract int OnKeyUp(object sender, KeyEventArgs e);
		public abstract int OnContextMenu(int X,int Y);
		/// <summary>
		/// 开始
		/// </summary>
		public abstract void Start();
		/// <summary>
		/// 取消
		/// </summary>
		public abstract void Cancel();
		public abstract void Pause();
		public abstract void PostRefresh();

		/// <summary>
		/// 构造函数
		/// </summary>
		public unsafe IABasTool(MapControl control, RalteTec.GeoMap.SketchNode node, bool erasewhenfinish, RalteTec.GeoMap.Transformation trans, RalteTec.GeoMap.GisSketchList sketchlist, bool canSnap)
		{
			// Only stores the arguments and sets flags; pen, brush, bitmaps and Graphics stay null
			// until Init creates them.
			m_control = control;
			m_sketchlist = sketchlist;
			m_memgraphi = null;
			m_graphi = null;
			m_membitmap = null;
			m_oldbmp = null;
			m_membmp = null;
			m_pen = null;
			m_brush = null;
			m_disp = null;
			m_device = null;
			m_snapType = 0;
			m_erasewhenfinish = erasewhenfinish;
			m_showcontexmenu = true;
			m_bDraw = ToolState.Unstart;
			m_bStart = false;
			m_bInit = false;
			m_bSnap = canSnap;
			m_trans = trans;
			m_node = node;
			m_drawsnapinfo = true;
			m_editparam = null;
			m_snapparam = null;
			if(m_node == null)
			{
				m_innerNode = true;
			}
			else
			{
				m_innerNode = false;
			}
			m_drawcross = null;
		}
		/// <summary>
		/// Dispose
		/// </summary>
		~IABasTool()
		{
			// Finalizer path: only the native device is freed here.
			Dispose(false);
		}

		private void DisposeManaged()
		{
			ReleaseUnmanaged();
		}

		/// <summary>
		/// Releases the native window device, when the tool holds one.
		/// </summary>
		private unsafe void ReleaseUnmanaged()
		{
			if (m_device != null)
			{
				Module1.delete((void*)m_device);
				m_device = null;
			}
		}

		public event RalteTec.GeoMap.ToolEventHandler Finish;

		protected void raise_Finish(System.Object value0, RalteTec.GeoMap.ToolEventArgs value1)
		{
			RalteTec.GeoMap.ToolEventHandler handler = null;
			// Copying the delegate to a local first keeps a handler removed between the null check
			// and the call from causing a null invocation.
			handler = Finish;
			if (handler != null)
				handler(value0, value1);
			return;
		}

		/// <summary>
		/// Escape drops the shape being drawn: the saved background is restored, the node's dots
		/// are cleared and the tool waits for a new first click. Each tool resets its own counters.
		/// </summary>
		protected void AbandonSketch()
		{
			// Painting the saved background over the window wipes out the rubber-band drawing of
			// the abandoned shape.
			if(m_graphi != null && m_oldbmp != null)
			{
				m_graphi.DrawImage(m_oldbmp, 0, 0);
			}
			if(m_node != null)
			{
				m_node.ClearDots();
			}
			if(m_snaptool != null)
			{
				m_snaptool.ResetState();
			}
			if(m_control != null)
			{
				// Restores the context-menu setting that Init captured, since ThreeDotMouseDown
				// turns the menu off while drawing.
				m_control.ShowContextMenu = m_showcontexmenu;
				if(m_drawcross != null && m_control.BigCrossCursor)
				{
					m_drawcross.SetDrawFlag(false);
				}
			}
			m_bDraw = ToolState.Unstart;
		}

		/// <summary>
		/// OnMouseDown of the three-dot tools (arc, inner and outer circle); each passes its own fields.
		/// </summary>
		protected int ThreeDotMouseDown(object sender, MouseEventArgs e, ref int m_dotcnt, ref Point m_begin, ref Point m_center, ref Point m_end,
			RalteTec.GeoObjects.Geometry.Dot m_beginDot, RalteTec.GeoObjects.Geometry.Dot m_centerDot, RalteTec.GeoObjects.Geometry.Dot m_endDot,
			ref bool m_bChangeCircle, ref int m_nOnPoint)
		{
			// Returns 0 for any click that is not handled, and 1 for a handled click.
			if (!m_bStart || e.Button != MouseButtons.Left)
				return 0;
			if (m_control == null || m_disp == null || m_trans == null || m_node == null)
				return 0;
			m_control.ShowContextMenu = false;

			RalteTec.GeoObjects.Geometry.Dot dot = null;
			// A snapped dot from the snap tool wins; without one, the click's screen position is
			// converted to map coordinates.
			if (m_snaptool != null)
				dot = m_snaptool.OnMouseDown(sender, e);
			if (dot == null)
			{
				double x = 0, y = 0;
				CommCls.WpToMp(m_trans, e.X, e.Y, ref x, ref y);
				dot = new RalteTec.GeoObjects.Geometry.Dot(x, y);
			}
			// Converting the dot back to screen space makes the stored screen point match the
			// snapped position, not the raw cursor.
			Point pnt = CommCls.MpToWp(m_trans, dot);

			// First click of a new shape: the counter restarts, the clean background is restored,
			// and snap info is redrawn with freshly read settings.
			if (m_bDraw != ToolState.Running)
			{
				m_bDraw = ToolState.Running;
				m_dotcnt = 0;
				m_graphi.DrawImage(m_oldbmp, 0, 0);
				if (m_snapType > 0)
				{
					ResetParam();
					CommCls.DrawSnapedInfo(m_control, m_snapdot, m_snapType, m_font, m_color, m_drawsnapinfo);
				}
			}
			// Trace: click P1 (count 0) sets begin, center and end to P1; click P2 (count 1) sets
			// center and end to P2; click P3 (count 2) sets only end. Each click also appends its
			// dot to the node.
			if (m_dotcnt < 3)
			{
				// The dots not yet placed follow the one just placed, as OnMouseMove moves them.
				if (m_dotcnt == 0)
				{
					m_begin = pnt;
					m_beginDot.X = dot.X;
					m_beginDot.Y = dot.Y;
				}
				if (m_dotcnt <= 1)
				{
					m_center = pnt;
					m_centerDot.X = dot.X;
					m_centerDot.Y = dot.Y;
				}
				m_end = pnt;
				m_endDot.X = dot.X;
				m_endDot.Y = dot.Y;
				m_node.AppendDot(new RalteTec.GeoObjects.Geometry.Dot3D(dot.X, dot.Y, 0));
				m_dotcnt++;
			}
			else if (!m_bChangeCircle)
			{
				// After all three dots are placed, clicks alternate between picking the point
				// nearest the click, kept in m_nOnPoint with change mode on, and leaving change
				// mode.
				m_nOnPoint = CommCls.GetNearPoint(m_begin, m_center, m_end, pnt);
				m_bChangeCircle = true;
			}
			else
			{
				m_bChangeCircle = false;
				m_nOnPoint = 0;
			}
			return 1;
		}

		/// <summary>
		/// OnKeyDown of the three-dot tools: Escape drops the shape being drawn.
		/// </summary>
		protected int ThreeDotKeyDown(KeyEventArgs e, ref int m_dotcnt, ref bool m_bChangeCircle, ref int m_nOnPoint)
		{
			if (!m_bStart)
				return 0;
			// Only Escape during a running sketch is handled; the caller's counters are reset here
			// because AbandonSketch cannot reach them.
			if (e.KeyCode == Keys.Escape && m_bDraw == ToolState.Running)
			{
				m_dotcnt = 0;
				m_bChangeCircle = false;
				m_nOnPoint = 0;
				AbandonSketch();
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// ResetParam
		/// </summary>
		protected void ResetParam()
		{
			// Re-reads the edit and snap settings and rebuilds only the pen, text colour or font
			// whose setting differs from the stored baseline.
			GisEnvironment env = null;
			EditDefParam editParam = null;
			SnapDefParam snapParam = null;
			bool fontColorChanged = false, xorColorChanged = false;
			ColorLibrary colorLib = null;
			RalteTec.GeoMap.Color fontColor = null, xorColor = null;
			SystemLibrarys sysLibs = null;
			SystemLibrary sysLib = null;
			env = m_control.GisEnvironment;
			editParam = null;
			snapParam = null;
			// Without an environment, nothing is changed and the baseline stays as it was.
			if(env != null)
			{
				editParam = new EditDefParam();
				env.GetEditParam(ref editParam);
				snapParam = new SnapDefParam();
				env.GetSnapParam(ref snapParam);

				xorColorChanged = false;
				fontColorChanged = false;
				bool fontChanged = false;
				// With no baseline yet, every change flag stays false, so this call only records
				// the settings and the snap-info flag.
				if(m_editparam != null)
				{
					xorColorChanged = editParam.XorColor != m_editparam.XorColor;
				}
				if(m_snapparam != null)
				{
					fontColorChanged = snapParam.FontColor != m_snapparam.FontColor;
					fontChanged = !((string.Compare(snapParam.FontFamilyName, m_snapparam.FontFamilyName, true) == 0) && (snapParam.FontSize == m_snapparam.FontSize));
				}
				// These defaults remain when the colour library or the numbered colour cannot be
				// found.
				byte xorR = 9, xorG = 128, xorB = 219, fontR = 0, fontG = 0, fontB = 0;
				// The library is searched only when a colour number actually changed.
				if(xorColorChanged || fontColorChanged)
				{
					sysLibs = SystemLibrarys.GetSystemLibrarys();
					if(sysLibs != null)
					{
						sysLib = sysLibs.GetSystemLibrary(System.Guid.Empty);
						if(sysLib != null)
						{
							colorLib = sysLib.GetColorLibrary();
							if(colorLib != null)
							{
								if(xorColorChanged)
								{
									xorColor = colorLib.GetColorByNo(editParam.XorColor);
									if(xorColor != null)
									{
										xorColor.GetRGB(out xorR, out xorG, out xorB);
									}
								}
								if(fontColorChanged)
								{
									fontColor = colorLib.GetColorByNo(snapParam.FontColor);
									if(fontColor != null)
									{
										fontColor.GetRGB(out fontR, out fontG, out fontB);
									}
								}
							}
						}
					}
				}
				// The big cross cursor drawing is switched off whenever settings are refreshed.
				if(m_drawcross != null)
				{
					if(m_control.BigCrossCursor)
					{
						m_drawcross.SetDrawFlag(false);
					}
				}
				m_drawsnapinfo = snapParam.IsShowSnapInfo;
				if(xorColorChanged)
				{
					// The old pen is disposed before the new one replaces it, so its GDI+ handle
					// is freed.
					if(m_pen != null)
					{
						IDisposable oldPen = m_pen;
						if(oldPen != null)
						{
							oldPen.Dispose();
						}
						m_pen = null;
					}
					System.Drawing.Color penColor = System.Drawing.Color.FromArgb(255, xorR, xorG, xorB);
					m_pen = new Pen(penColor,1);
				}
				if(fontColorChanged)
				{
					System.Drawing.Color textColor = System.Drawing.Color.FromArgb(255, fontR, fontG, fontB);
					this.m_color = textColor;
				}
				if(fontChanged)
				{
					m_font = new System.Drawing.Font(snapParam.FontFamilyName, (float)snapParam.FontSize, GraphicsUnit.Pixel);
				}
				// The new settings become the baseline for the next comparison.
				m_editparam = editParam;
				m_snapparam = snapParam;
			}
		}
		/// <summary>
		/// Init
		/// </summary>
		protected bool Init()
		{
			GisEnvironment env = null;
			ColorLibrary colorLib = null;
			RalteTec.GeoMap.Color xorColor = null, fontColor = null;
			SystemLibrary sysLib = null;
			SystemLibrarys sysLibs = null;
			// Returns false when the control or its display is missing; the drawing objects are
			// then not created.
			if(m_control == null)
			{
				return false;
			}
			else
			{
				m_disp = (RalteTec.GeoMap.ScreenDisplay)m_control.Display;
				if(m_disp == null)
				{
					return false;
				}
				else
				{
					// A transformation passed to the constructor is kept; otherwise the display's
					// own is used.
					if(m_trans == null)
					{
						m_trans = m_disp.GetTransformation();
					}
					env = m_control.GisEnvironment;
					// Without a control environment, a new GisEnvironment supplies the settings.
					if(env == null)
					{
						env = new GisEnvironment();
					}
					m_editparam = new EditDefParam();
					env.GetEditParam(ref m_editparam);
					m_snapparam = new SnapDefParam();
					env.GetSnapParam(ref m_snapparam);
					// Default RGB values, kept when a colour lookup fails.
					byte xorR = 9, xorG = 128, xorB = 219;
					byte fontR = 0, fontG = 0, fontB = 0;
					sysLibs = SystemLibrarys.GetSystemLibrarys();
					if(sysLibs != null)
					{
						sysLib = sysLibs.GetSystemLibrary(System.Guid.Empty);
						if(sysLib != null)
						{
							colorLib = sysLib.GetColorLibrary();
							if(colorLib != null)
							{
								xorColor = colorLib.GetColorByNo(m_editparam.XorColor);
								if(xorColor != null)
								{
									xorColor.GetRGB(out xorR, out xorG, out xorB);
								}
								fontColor = colorLib.GetColorByNo(m_snapparam.FontColor);
								if(fontColor != null)
								{
									fontColor.GetRGB(out fontR, out fontG, out fontB);
								}
							}
						}
					}
					System.Drawing.Color penColor = System.Drawing.Color.FromArgb(255, xorR, xorG, xorB);
					m_pen = new Pen(penColor,1);
					// Semi-transparent fill brush with fixed ARGB values, independent of the
					// settings.
					System.Drawing.Color brushColor = System.Drawing.Color.FromArgb(80, 72, 92, 234);
					m_brush = new SolidBrush(brushColor);
					if((m_pen == null) || (m_brush == null))
					{
						return false;
					}
					else
					{
						// Captures the control's context-menu flag so AbandonSketch can restore it
						// after drawing.
						m_showcontexmenu = m_control.ShowContextMenu;
						// Off-screen bitmap sized to the current view, with its own anti-aliased
						// Graphics for buffered drawing.
						m_membitmap = new Bitmap(m_control.ViewWidth, m_control.ViewHeight);
						m_memgraphi = Graphics.FromImage(m_membitmap);
						m_memgraphi.SmoothingMode = SmoothingMode.AntiAlias;
						// A second Graphics draws straight onto the display window through its
						// handle.
						IntPtr hDC = m_disp.HWnd;
						m_graphi = Graphics.FromHwnd(hDC);
						m_graphi.SmoothingMode = SmoothingMode.AntiAlias;
						// Font size is taken in pixels, so text size does not follow the screen
						// DPI.
						m_font = new System.Drawing.Font(m_snapparam.FontFamilyName, (float)m_snapparam.FontSize, GraphicsUnit.Pixel);
						System.Drawing.Color textColor = System.Drawing.Color.FromArgb(255, fontR, fontG, fontB);
						this.m_color = textColor;
						m_drawsnapinfo = m_snapparam.IsShowSnapInfo;
						return true;
					}
				}
			}
		}
		/// <summary>
		/// Free
		/// </summary>
		protected void Free()
		{
			// Each GDI+ object is disposed and its field set to null, so a later Init can create
			// fresh ones.
			IDisposable graphi, memGraphi, oldBmp, memBmp, memBitmap, brush, pen;
			if(m_pen != null)
			{
				pen = m_pen;
				if(pen != null)
				{
					pen.Dispose();
				}
				m_pen = null;
			}
			if(m_brush != null)
			{
				brush = m_brush;
				if(brush != null)
				{
					brush.Dispose();
				}
				m_brush = null;
			}
			if(m_membitmap != null)
			{
				memBitmap = m_membitmap;
				if(memBitmap != null)
				{
					memBitmap.Dispose();
				}
				m_membitmap = null;
			}
			if(m_membmp != null)
			{
				memBmp = m_membmp;
				if(memBmp != null)
				{
					memBmp.Dispose();
				}
				m_membmp = null;
			}
			if(m_oldbmp != null)
			{
				oldBmp = m_oldbmp;
				if(oldBmp != null)
				{
					oldBmp.Dispose();
				}
				m_oldbmp = null;
			}
			if(m_memgraphi != null)
			{
				memGraphi = m_memgraphi;
				if(memGraphi != null)
				{
					memGraphi.Dispose();
				}
				m_memgraphi = null;
			}
			if(m_graphi != null)
			{
				graphi = m_graphi;
				if(graphi != null)
				{
					graphi.Dispose();
				}
				m_graphi = null;
			}
			// Only the reference to the node is dropped; the node itself is not cleared.
			m_node = null;
			if(m_drawcross != null && m_control.BigCrossCursor)
			{
				m_drawcross.SetDrawFlag(false);
			}
			// State flags return to their constructor values, and the tool reads as not started.
			m_bDraw = ToolState.Unstart;
			m_bStart = false;
			m_bInit = false;
			m_snapType = 0;
		}
		/// <summary>
		/// An explicit Dispose goes through DisposeManaged, which also frees the native device; the
		/// finalizer path frees only that device.
		/// </summary>
		protected virtual void Dispose(System.Boolean disposing)
		{
			if(disposing)
			{
				DisposeManaged();
			}
			else
			{
				ReleaseUnmanaged();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			// The native device is already released, so the finalizer no longer needs to run.
			GC.SuppressFinalize(this);
		}
	}
}
