/*
 * Reports where a moved element was and where it went, reading both positions fresh on every get
 * through Module1.gdz and Module1.gdy. When the handle holds no pointer both properties return -1,
 * which therefore means no data. Disposing forwards to the handle.
 */
using System;

namespace RalteTec.GeoMap
{
	/// <summary><para>文档改变文档中的元素事件参数</para></summary>
	public partial class ChangeElementOrderArgs : IDisposable
	{
		private readonly ChangeElementOrderArgsHandle m_native;
		/// <summary><para>移动的元素原来的序号。</para></summary>
		public unsafe int OldOrder
		{
			get
			{
				// -1 is returned without calling Module1 when the handle's pointer is null, for
				// example after a Detach.
				int result;
				if ((CGChangeElementOrderArgs*)this.m_native == null)
				{
					result = -1;
				}
				else
				{
					result = Module1.gdz(ChangeElementOrderArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
		}

		/// <summary><para>移动的元素调整后的序号。</para></summary>
		public unsafe int NewOrder
		{
			get
			{
				int result;
				if ((CGChangeElementOrderArgs*)this.m_native == null)
				{
					result = -1;
				}
				else
				{
					result = Module1.gdy(ChangeElementOrderArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
		}

		public void ReleaseManagedState()
		{
		}

		/// <summary>
		/// The finally makes m_native.Dispose run even if ReleaseManagedState throws; with
		/// disposing false nothing is released.
		/// </summary>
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
