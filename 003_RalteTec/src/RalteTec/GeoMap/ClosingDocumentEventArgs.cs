/*
 * Lets a handler of a closing document read or set a cancel flag that lives in native memory.
 * IsCancel converts the handle to its CGCommonEventArgs pointer, gets a byte address from
 * Module1.ebl and reads or writes the byte there on each access. A null pointer makes reads return
 * false and writes do nothing. Disposing forwards to the handle once ReleaseManagedState has run.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
	/// <summary><para>关闭文档事件参数</para></summary>
	public partial class ClosingDocumentEventArgs : IDisposable
	{
		private readonly CommonEventArgsHandle m_native;
		/// <summary>
		/// <para>是否取消操作，true表示取消操作，false表示正常操作。</para>
		/// <para>文档正在被关闭时事件参数有效</para>
		/// </summary>
		/// <remarks>
		/// <para>文档正在被关闭时事件参数有效</para>
		/// </remarks>
		public unsafe bool IsCancel
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Zero reads as false and any other byte reads as true, so a native value of 2
				// also reports a cancel.
				bool result;
				if ((CGCommonEventArgs*)this.m_native == null)
				{
					result = false;
				}
				else if (Module1.ebl(CommonEventArgsHandle.op_MemberSelection(this.m_native))[0] == 0)
				{
					result = false;
				}
				else
				{
					result = true;
				}
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				bool _true = true;
				if ((CGCommonEventArgs*)this.m_native == null)
				{
					return;
				}
				// Only 1 or 0 is ever written, so the value read back matches the one set.
				if (value == _true)
				{
					Module1.ebl(CommonEventArgsHandle.op_MemberSelection(this.m_native))[0] = 1;
					return;
				}
				Module1.ebl(CommonEventArgsHandle.op_MemberSelection(this.m_native))[0] = 0;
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
