/*
 * Finds snap points for a sketch list under the cursor through a native snaptor and draws a marker
 * for the last one found. OnMouseMove queries the snaptor, remembers a hit in window coordinates
 * with its type, raises Snapted and sets a flag. The next PostRefresh rereads the snap settings,
 * draws the marker and clears that flag, so a hit is drawn by one refresh. OnMouseDown only
 * returns the snapped dot in map coordinates and changes no state, and Dispose frees the snaptor.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalteTec.GISControl.IATool;
using RalteTec.GeoMap;
using RalteTec.GeoMap.EditUtility;
using Font = System.Drawing.Font;

namespace RalteTec.GISControl
{
	public class SnapTool : IDisposable
	{
		/// <summary>
		/// Snaps to the nodes of the given sketch list on the given control: a native snaptor is
		/// made for the control's transformation and the list. The marker is drawn in red with a
		/// 9-point font until the environment's snap settings are read (ResetParam).
		/// </summary>
		public unsafe SnapTool(MapControl control, GisSketchList sketchlist)
		{
			m_control = control;
			m_env = (control == null) ? null : control.GisEnvironment;
			Transformation trans = (control == null) ? null : control.Transformation;
			// Only the raw native pointers behind the Transformation and sketch-list wrappers are
			// kept; the wrappers themselves are not referenced by this tool.
			m_ptTrans = (trans == null) ? null : (CGTransformation*)trans.Handle.ToPointer();
			m_ptSketchList = (sketchlist == null) ? null : (CGGisSketchList*)sketchlist.Handle.ToPointer();
			// Raw memory the size of CGSnaptor, set up by SNAP_Init and released by DestroySnaptor
			// in DisposeUnmanagedResources.
			m_ptSnaptor = (CGSnaptor*)Module1.@new((uint)sizeof(CGSnaptor));
			Module1.SNAP_Init(m_ptSnaptor, m_ptTrans, m_ptSketchList);
			m_color = System.Drawing.Color.FromArgb(255, 0xFF, 0, 0);
			m_font = new Font("宋体", 9);
			m_drawsnapinfo = true;
			m_snapparam = null;
			m_issnap = false;
			ResetState();
		}

		/// <summary>
		/// Looks for a snap point under the cursor. When there is one, it is remembered for
		/// PostRefresh, Snapted is raised and 1 returned; otherwise an earlier snap is forgotten and
		/// 0 returned.
		/// </summary>
		public virtual unsafe int OnMouseMove(object sender, MouseEventArgs e)
		{
			if (m_ptSnaptor == null || m_control == null)
			{
				return 0;
			}
			CGSnapEventArgs* args = Module1.SNAP_Snap(m_ptSnaptor, e.X, e.Y);
			if (args == null)
			{
				// Clearing the flag means the next PostRefresh draws no marker.
				m_oldsnapdot = new Point(-1, -1);
				m_oldtype = 0;
				m_issnap = false;
				return 0;
			}
			SnapEventArgs snapArgs = new SnapEventArgs(new IntPtr(args));
			Transformation trans = m_control.Transformation;
			RalteTec.GeoObjects.Geometry.Dot dot = snapArgs.SnapDot;
			// Without a transformation or dot the previous window point is kept, yet the flag is
			// still set, so PostRefresh draws at that older point, or at (-1, -1) when there was
			// none.
			if (trans != null && dot != null)
			{
				m_oldsnapdot = CommCls.MpToWp(trans, dot);
			}
			m_oldtype = (short)snapArgs.SnapType;
			m_issnap = true;
			raise_Snapted(this, snapArgs);
			return 1;
		}

		/// <summary>
		/// The snapped dot, in map coordinates, when the press is on a snap point; null otherwise.
		/// </summary>
		public virtual unsafe RalteTec.GeoObjects.Geometry.Dot OnMouseDown(object sender, MouseEventArgs e)
		{
			if (m_ptSnaptor == null || m_control == null)
			{
				return null;
			}
			// Unlike OnMouseMove, the remembered point, type and flag are left untouched and
			// Snapted is not raised.
			CGSnapEventArgs* args = Module1.SNAP_Snap(m_ptSnaptor, e.X, e.Y);
			if (args == null)
			{
				return null;
			}
			SnapEventArgs snapArgs = new SnapEventArgs(new IntPtr(args));
			return snapArgs.SnapDot;
		}

		public event SnapEventHandler Snapted;

		[SpecialName]
		protected void raise_Snapted(object value0, SnapEventArgs value1)
		{
			SnapEventHandler snapEventHandler = null;
			snapEventHandler = this.Snapted;
			bool flag = snapEventHandler != null;
			if (flag)
			{
				snapEventHandler(value0, value1);
			}
		}

		private unsafe void DisposeUnmanagedResources()
		{
			bool flag = this.m_ptSnaptor != null;
			if (flag)
			{
				// Nulling the pointer makes a repeated Dispose skip the destroy call.
				Module1.DestroySnaptor(this.m_ptSnaptor, 1U);
				this.m_ptSnaptor = null;
			}
		}

		private void DisposeManagedResources()
		{
			this.DisposeUnmanagedResources();
		}

		public virtual int OnMouseUp(object sender, MouseEventArgs e)
		{
			return 0;
		}

		public virtual int OnKeyUp(object sender, KeyEventArgs e)
		{
			return 0;
		}

		public virtual void PostRefresh()
		{
			bool flag = this.m_control != null && this.m_issnap;
			if (flag)
			{
				// Settings are reread before every draw, so changes made in the environment show
				// on the next marker.
				this.ResetParam();
				CommCls.DrawSnapedInfo(this.m_control, this.m_oldsnapdot, (int)this.m_oldtype, this.m_font, this.m_color, this.m_drawsnapinfo);
				this.m_issnap = false;
			}
		}

		public void ResetState()
		{
			this.m_oldsnapdot = new Point(-1, -1);
			this.m_oldtype = 0;
			bool flag = this.m_control != null;
			if (flag)
			{
				this.m_cursor = this.m_control.Cursor;
			}
		}

		public void TurnRefresh()
		{
			// Forces one draw at the remembered point even without a fresh snap, then restores the
			// flag; a flag that was true before stays true, so a pending marker is still drawn by
			// the next PostRefresh.
			bool issnap = this.m_issnap;
			this.m_issnap = true;
			this.PostRefresh();
			this.m_issnap = issnap;
		}

		protected void ResetParam()
		{
			GisEnvironment gisEnvironment = null;
			SnapDefParam snapDefParam = null;
			SystemLibrarys systemLibrarys = null;
			SystemLibrary systemLibrary = null;
			ColorLibrary colorLibrary = null;
			RalteTec.GeoMap.Color color = null;
			gisEnvironment = this.m_control.GisEnvironment;
			bool flag = gisEnvironment != null;
			if (flag)
			{
				snapDefParam = new SnapDefParam();
				gisEnvironment.GetSnapParam(ref snapDefParam);
				bool flag2 = false;
				bool flag3 = false;
				// On the first call nothing is stored yet, so colour and font keep the
				// constructor's values while the show-info setting and the settings themselves are
				// still taken; later calls rebuild colour or font only when they differ from the
				// stored ones.
				bool flag4 = this.m_snapparam != null;
				if (flag4)
				{
					flag2 = (snapDefParam.FontColor != this.m_snapparam.FontColor);
					// Family names compare case-insensitively; a size change alone also rebuilds
					// the font.
					flag3 = (string.Compare(snapDefParam.FontFamilyName, this.m_snapparam.FontFamilyName, true) != 0 || snapDefParam.FontSize != this.m_snapparam.FontSize);
				}
				// The channels stay 0 when any lookup in the chain returns null, giving opaque
				// black.
				byte b4 = 0;
				byte b5 = 0;
				byte b6 = 0;
				bool flag5 = flag2;
				if (flag5)
				{
					systemLibrarys = SystemLibrarys.GetSystemLibrarys();
					bool flag6 = systemLibrarys != null;
					if (flag6)
					{
						systemLibrary = systemLibrarys.GetSystemLibrary(Guid.Empty);
						bool flag7 = systemLibrary != null;
						if (flag7)
						{
							colorLibrary = systemLibrary.GetColorLibrary();
							bool flag8 = colorLibrary != null && flag2;
							if (flag8)
							{
								color = colorLibrary.GetColorByNo(snapDefParam.FontColor);
								bool flag9 = color != null;
								if (flag9)
								{
									color.GetRGB(out b4, out b5, out b6);
								}
							}
						}
					}
				}
				this.m_drawsnapinfo = snapDefParam.IsShowSnapInfo;
				bool flag10 = flag2;
				if (flag10)
				{
					this.m_color = System.Drawing.Color.FromArgb(255, (int)b4, (int)b5, (int)b6);
				}
				bool flag11 = flag3;
				if (flag11)
				{
					// This size is in pixels, while the constructor's 9 is in points.
					this.m_font = new Font(snapDefParam.FontFamilyName, (float)snapDefParam.FontSize, GraphicsUnit.Pixel);
				}
				this.m_snapparam = snapDefParam;
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DisposeManagedResources();
			}
			else
			{
				DisposeUnmanagedResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe CGSnaptor* m_ptSnaptor;

		private unsafe CGTransformation* m_ptTrans;

		private MapControl m_control;

		private unsafe CGGisSketchList* m_ptSketchList;

		private GisEnvironment m_env;

		private ScreenDisplay m_disp;

		private Point m_oldsnapdot;

		private short m_oldtype;

		private bool m_issnap;

		private System.Drawing.Color m_color;

		private Font m_font;

		private bool m_drawsnapinfo;

		private SnapDefParam m_snapparam;

		private Cursor m_cursor;
	}
}
