/*
 * Carries a change in a Maps collection into managed code. The constructor attaches the callback's
 * IntPtr to a MapsEventArgsHandle, and each getter reads through that handle: the collection, the
 * inserted or removed map, and the index. Map-valued getters wrap non-null native pointers in new
 * objects and return null otherwise. Index returns -1 when the handle is empty.
 */
using System;

namespace RalteTec.GeoMap
{
	/// <summary><para>Maps相关的事件参数类。</para></summary>
	public class MapsEventArgs : IDisposable
	{
		private readonly MapsEventArgsHandle m_native;
		/// <summary>
		/// Wraps the native event arguments handed to a callback; they belong to the native side,
		/// so the wrapper does not free them.
		/// </summary>
		public unsafe MapsEventArgs(IntPtr handle)
		{
			// handle.ToPointer() is cast directly to CGMapsArgs* without any check, so the IntPtr
			// must point to that struct.
			this.m_native = new MapsEventArgsHandle();
			this.m_native.op_Assign((CGMapsArgs*)handle.ToPointer());
			this.m_native.SetFreeFlag(false);
		}
		/// <summary><para>返回发生事件的Maps。</para></summary>
		public unsafe Maps Maps
		{
			get
			{
				// A new Maps wrapper is made on every get, with this object passed as its second
				// argument.
				Maps result;
				CGMaps* native = null;
				if ((CGMapsArgs*)this.m_native == null)
				{
					result = null;
				}
				else if ((native = Module1.gdu(MapsEventArgsHandle.op_MemberSelection(this.m_native))) == null)
				{
					result = null;
				}
				else
				{
					IntPtr handle = new IntPtr((void*)native);
					result = new Maps(handle, this);
				}
				return result;
			}
		}

		/// <summary><para>插入的Map。</para></summary>
		/// <remarks>
		/// <para>该属性是只读的。</para>
		/// <para>只有在Map被插入Maps集合后此参数才有效。</para>
		/// </remarks>
		public unsafe Map InsertedMap
		{
			get
			{
				// InsertedMap and RemovedMap differ only in their accessor, gdt or gds; a null
				// from either is returned as null rather than as an empty Map.
				Map result;
				CGMap* native = null;
				if ((CGMapsArgs*)this.m_native == null)
				{
					result = null;
				}
				else if ((native = Module1.gdt(MapsEventArgsHandle.op_MemberSelection(this.m_native))) == null)
				{
					result = null;
				}
				else
				{
					IntPtr handle = new IntPtr((void*)native);
					result = new Map(handle, this);
				}
				return result;
			}
		}

		/// <summary><para>移除的Map。</para></summary>
		/// <remarks>
		/// <para>该属性是只读的。</para>
		/// <para>只有发生Map从Maps中移走事件后该参数才有效。</para>
		/// </remarks>
		public unsafe Map RemovedMap
		{
			get
			{
				Map result;
				CGMap* native = null;
				if ((CGMapsArgs*)this.m_native == null)
				{
					result = null;
				}
				else if ((native = Module1.gds(MapsEventArgsHandle.op_MemberSelection(this.m_native))) == null)
				{
					result = null;
				}
				else
				{
					IntPtr handle = new IntPtr((void*)native);
					result = new Map(handle, this);
				}
				return result;
			}
		}

		/// <summary>
		/// <para>插入（或移除）Map的索引或位置。</para>
		/// <para>插入（或移除）Map的索引或位置。</para>
		/// </summary>
		public unsafe int Index
		{
			get
			{
				// -1 stands for an empty handle, so a real index of 0 can still be told apart from
				// no data.
				int result;
				if ((CGMapsArgs*)this.m_native == null)
				{
					result = -1;
				}
				else
				{
					result = Module1.gdr(MapsEventArgsHandle.op_MemberSelection(this.m_native));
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
