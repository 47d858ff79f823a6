/*
 * Gives a handler the Layout that an element event came from, built on demand from the pointer
 * that Module1.geb returns.
 */
using System;

namespace RalteTec.GeoMap
{
	/// <summary><para>Element相关的事件参数类。</para></summary>
	public partial class ElementEventArgs : IDisposable
	{
		private readonly ElementArgsHandle m_native;
		/// <summary><para>返回发生事件的Layout。</para></summary>
		public unsafe Layout Layout
		{
			get
			{
				// Null is returned both for an empty handle and for a null geb result; otherwise
				// each get creates a new Layout and passes this args object as its second
				// argument.
				Layout result;
				CGLayout* native = null;
				if ((CGElementArgs*)this.m_native == null)
				{
					result = null;
				}
				else if ((native = Module1.geb(ElementArgsHandle.op_MemberSelection(this.m_native))) == null)
				{
					result = null;
				}
				else
				{
					IntPtr handle = new IntPtr((void*)native);
					result = new Layout(handle, this);
				}
				return result;
			}
		}

		public void ReleaseManagedState()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseManagedState();
				}
				finally
				{
					this.m_native.Dispose();
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
