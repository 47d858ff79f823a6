using System;
using System.Drawing;
using System.Runtime.InteropServices;
using RalteTec.GeoMap;
using RalteTec.GeoMap.EditUtility;

namespace RalteTec.GISControl
{
	public partial class CrossDrawTool : IDisposable
	{
		/// <summary>
		/// Draws the big cross of the given map control; nothing is drawn until the draw flag is
		/// set.
		/// </summary>
		public CrossDrawTool(MapControl control)
		{
			m_control = control;
			m_env = control == null ? null : control.GisEnvironment;
			m_bdraw = false;
			m_old = new Point(-1, -1);
		}

		private void DisposeUnmanagedResources()
		{
			this.DisposeManagedResources();
		}

		/// <summary>
		/// A cross still on screen is erased before the references go.
		/// </summary>
		private void DisposeManagedResources()
		{
			if (m_control != null && m_old.X >= 0)
			{
				DrawCross(m_old);
			}
			m_old = new Point(-1, -1);
			if (m_drawobj != null)
			{
				m_drawobj.Dispose();
				m_drawobj = null;
			}
			m_disp = null;
			m_env = null;
			m_control = null;
		}

		/// <summary>
		/// Erases the cross drawn last, then, while the draw flag is on, draws it through pt
		/// (window coordinates of the control). The lines are drawn reversibly, so drawing a
		/// cross twice at one place erases it.
		/// </summary>
		public virtual void Draw(Point pt)
		{
			if (m_control == null)
				return;
			if (m_old.X >= 0)
			{
				DrawCross(m_old);
				m_old = new Point(-1, -1);
			}
			if (m_bdraw)
			{
				DrawCross(pt);
				m_old = pt;
			}
		}

		/// <summary>
		/// One horizontal and one vertical line across the whole control through pt.
		/// </summary>
		private void DrawCross(Point pt)
		{
			Rectangle rc = m_control.RectangleToScreen(m_control.ClientRectangle);
			Point sp = m_control.PointToScreen(pt);
			System.Windows.Forms.ControlPaint.DrawReversibleLine(new Point(rc.Left, sp.Y), new Point(rc.Right, sp.Y), m_control.BackColor);
			System.Windows.Forms.ControlPaint.DrawReversibleLine(new Point(sp.X, rc.Top), new Point(sp.X, rc.Bottom), m_control.BackColor);
		}

		/// <summary>
		/// Turns cross-hair drawing on or off; m_bdraw keeps the value.
		/// </summary>
		public virtual void SetDrawFlag([MarshalAs(UnmanagedType.U1)] bool flag)
		{
			this.m_bdraw = flag;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DisposeUnmanagedResources();
			}
			else
			{
				DisposeManagedResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private MapControl m_control;

		private GisEnvironment m_env;

		private EditXORDraw m_drawobj;

		private ScreenDisplay m_disp;

		private unsafe CGScreenDisplay* m_ptDisp;

		private unsafe CGWindowDevice* m_device;

		private bool m_bdraw;

		private Point m_old;
	}
}
