/*
 * Abstract tool that keeps the control's sketch list, or null when no control is given, and leaves
 * zooming, moving and rotating to subclasses. Disposal runs its own empty cleanup and then the
 * base class's with the same argument, which marks the tool as disposed.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoMap;

namespace RalteTec.GISControl
{
	public abstract class SketchTool : GISBasTool
	{
		public SketchTool(MapControl control)
		{
			try
			{
				bool flag = control != null;
				if (flag)
				{
					this.m_sketchlist = control.SketchList;
				}
				else
				{
					this.m_sketchlist = null;
				}
			}
			catch (Exception)
			{
				// If reading SketchList throws, the base state is set to -1 before the exception
				// goes on to the caller.
				base.Dispose(true);
				throw;
			}
		}

		private void DisposeUnmanagedResources()
		{
		}

		private void DisposeManagedResources()
		{
			this.DisposeUnmanagedResources();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool Zoom(double scale);

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool Move(int x, int y);

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool Rotate(int x, int y, double angle);

		public GisSketchList SketchList
		{
			get
			{
				GisSketchList result = this.m_sketchlist;
				return result;
			}
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.DisposeManagedResources();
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
					this.DisposeUnmanagedResources();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		private GisSketchList m_sketchlist;
	}
}
