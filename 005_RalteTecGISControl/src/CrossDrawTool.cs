using System;
using System.Drawing;
using System.Runtime.InteropServices;
using RalteTec.GeoMap;
using RalteTec.GeoMap.EditUtility;

namespace RalteTec.GISControl
{
	public partial class CrossDrawTool : IDisposable
	{
		private void DisposeUnmanagedResources()
		{
			this.DisposeManagedResources();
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
