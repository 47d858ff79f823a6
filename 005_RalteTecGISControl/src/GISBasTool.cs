/*
 * Base for map-control tools. Every mouse, key and context-menu handler is virtual and returns 0
 * until a subclass overrides it, and SubType is 0 as well. The lifecycle calls OnActive,
 * OnUnactive, OnFinish and OnCancel record a state and raise the matching public event.
 * OnPreRefresh and OnPostRefresh forward their events only when that state is not -1. Cancelling
 * or disposing sets the state to -1, which silences the refresh events until OnActive sets it back
 * to 1.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalteTec.GeoMap;

namespace RalteTec.GISControl
{
	public class GISBasTool : IDisposable
	{
		public GISBasTool()
		{
			// 0 marks a tool not yet activated, 1 is active, 2 inactive and -1 cancelled or
			// disposed.
			this.state = 0;
		}

		private void DisposeUnmanagedResources()
		{
			this.state = -1;
		}

		private void DisposeManagedResources()
		{
			this.DisposeUnmanagedResources();
		}

		public virtual int SubType
		{
			get
			{
				return 0;
			}
		}

		public virtual int OnMouseMove(object sender, MouseEventArgs e)
		{
			return 0;
		}

		public virtual int OnMouseUp(object sender, MouseEventArgs e)
		{
			return 0;
		}

		public virtual int OnMouseDbClick(object sender, MouseEventArgs e)
		{
			return 0;
		}

		public virtual int OnMouseDown(object sender, MouseEventArgs e)
		{
			return 0;
		}

		public virtual int OnMouseWheel(object sender, MouseEventArgs e)
		{
			return 0;
		}

		public virtual int OnKeyDown(object sender, KeyEventArgs e)
		{
			return 0;
		}

		public virtual int OnKeyUp(object sender, KeyEventArgs e)
		{
			return 0;
		}

		public virtual int OnContextMenu(int X, int Y)
		{
			return 0;
		}

		public void OnActive(object sender, GISEventArgs e)
		{
			this.state = 1;
			// The cast throws InvalidCastException when e is a GISEventArgs that is not a
			// ToolEventArgs; the same holds in the other lifecycle handlers.
			this.raise_Active(sender, (ToolEventArgs)e);
		}

		public void OnUnactive(object sender, GISEventArgs e)
		{
			this.state = 2;
			this.raise_Unactive(sender, (ToolEventArgs)e);
		}

		public void OnFinish(object sender, GISEventArgs e)
		{
			// Finishing leaves the state as it was, so refresh events keep flowing.
			this.raise_Finish(sender, (ToolEventArgs)e);
		}

		public void OnCancel(object sender, GISEventArgs e)
		{
			this.state = -1;
			this.raise_Cancel(sender, (ToolEventArgs)e);
		}

		public void OnPreRefresh(object sender, GISEventArgs e)
		{
			// Only -1 blocks the event; states 0, 1 and 2 all let it through.
			bool flag = this.state != -1;
			if (flag)
			{
				this.raise_PreRefresh(sender, (ToolEventArgs)e);
			}
		}

		public void OnPostRefresh(object sender, GISEventArgs e)
		{
			bool flag = this.state != -1;
			if (flag)
			{
				this.raise_PostRefresh(sender, (ToolEventArgs)e);
			}
		}

		public event ToolEventHandler Active;

		[SpecialName]
		protected void raise_Active(object value0, ToolEventArgs value1)
		{
			// The handler list is copied to a local first, so a handler removed between the null
			// check and the call cannot leave a null delegate to invoke; the other raise_ methods
			// work the same way.
			ToolEventHandler toolEventHandler = null;
			toolEventHandler = this.Active;
			bool flag = toolEventHandler != null;
			if (flag)
			{
				toolEventHandler(value0, value1);
			}
		}

		public event ToolEventHandler Unactive;

		[SpecialName]
		protected void raise_Unactive(object value0, ToolEventArgs value1)
		{
			ToolEventHandler toolEventHandler = null;
			toolEventHandler = this.Unactive;
			bool flag = toolEventHandler != null;
			if (flag)
			{
				toolEventHandler(value0, value1);
			}
		}

		public event ToolEventHandler Finish;

		[SpecialName]
		protected void raise_Finish(object value0, ToolEventArgs value1)
		{
			ToolEventHandler toolEventHandler = null;
			toolEventHandler = this.Finish;
			bool flag = toolEventHandler != null;
			if (flag)
			{
				toolEventHandler(value0, value1);
			}
		}

		public event ToolEventHandler Cancel;

		[SpecialName]
		protected void raise_Cancel(object value0, ToolEventArgs value1)
		{
			ToolEventHandler toolEventHandler = null;
			toolEventHandler = this.Cancel;
			bool flag = toolEventHandler != null;
			if (flag)
			{
				toolEventHandler(value0, value1);
			}
		}

		public event ToolEventHandler PreRefresh;

		[SpecialName]
		protected void raise_PreRefresh(object value0, ToolEventArgs value1)
		{
			ToolEventHandler toolEventHandler = null;
			toolEventHandler = this.PreRefresh;
			bool flag = toolEventHandler != null;
			if (flag)
			{
				toolEventHandler(value0, value1);
			}
		}

		public event ToolEventHandler PostRefresh;

		[SpecialName]
		protected void raise_PostRefresh(object value0, ToolEventArgs value1)
		{
			ToolEventHandler toolEventHandler = null;
			toolEventHandler = this.PostRefresh;
			bool flag = toolEventHandler != null;
			if (flag)
			{
				toolEventHandler(value0, value1);
			}
		}

		/// <summary>
		/// Both branches end by setting the state to -1.
		/// </summary>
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

		private int state;
	}
}
