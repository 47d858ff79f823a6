/*
 * Reports a change in a group layer: the group itself, the layer inserted or removed, and the
 * indexes involved, all read on demand from the CGGroupLayerEventArgs pointer in m_native. A
 * non-null group pointer is wrapped directly as a new GroupLayer. InsertedLayer and RemovedLayer
 * instead hand their pointers to GetLayerInstance. With an empty handle the layer getters return
 * null and the three index getters return -1.
 */
using System;

namespace RalteTec.GeoMap
{
	/// <summary><para>GroupLayer相关的事件参数类。</para></summary>
	public partial class GroupLayerEventArgs : IDisposable
	{
		private readonly GroupLayerEventArgsHandle m_native;
		/// <summary><para>返回发生事件的GroupLayer。</para></summary>
		public unsafe MapLayer GroupLayer
		{
			get
			{
				// Null comes back for an empty handle and for a null geh result. Otherwise each
				// get builds a fresh GroupLayer that receives this object as its second argument,
				// so two reads give two distinct wrappers over one native layer.
				MapLayer result;
				GLayer* native = null;
				if ((CGGroupLayerEventArgs*)this.m_native == null)
				{
					result = null;
				}
				else if ((native = Module1.geh(GroupLayerEventArgsHandle.op_MemberSelection(this.m_native))) == null)
				{
					result = null;
				}
				else
				{
					IntPtr handle = new IntPtr((void*)native);
					result = new GroupLayer(handle, this);
				}
				return result;
			}
		}

		/// <summary>
		/// <para>插入的Layer。</para>
		/// <para>插入事件参数有效</para>
		/// </summary>
		/// <remarks>
		/// <para>插入事件参数有效</para>
		/// </remarks>
		public unsafe MapLayer InsertedLayer
		{
			get
			{
				// Unlike GroupLayer, the pointer from geg is passed as an IntPtr to
				// GetLayerInstance rather than to a fixed wrapper type; a null pointer never
				// reaches it. RemovedLayer follows the same path with gef.
				MapLayer result;
				GLayer* native;
				IntPtr ptrObj;
				if ((CGGroupLayerEventArgs*)this.m_native == null)
				{
					result = null;
				}
				else if ((native = Module1.geg(GroupLayerEventArgsHandle.op_MemberSelection(this.m_native))) == null)
				{
					result = null;
				}
				else
				{
					ptrObj = new IntPtr((void*)native);
					result = this.GetLayerInstance(ptrObj);
				}
				return result;
			}
		}

		/// <summary>
		/// <para>移出的Layer。</para>
		/// <para>移出事件参数有效</para>
		/// </summary>
		/// <remarks>
		/// <para>移出事件参数有效</para>
		/// </remarks>
		public unsafe MapLayer RemovedLayer
		{
			get
			{
				MapLayer result;
				GLayer* native;
				IntPtr ptrObj;
				if ((CGGroupLayerEventArgs*)this.m_native == null)
				{
					result = null;
				}
				else if ((native = Module1.gef(GroupLayerEventArgsHandle.op_MemberSelection(this.m_native))) == null)
				{
					result = null;
				}
				else
				{
					ptrObj = new IntPtr((void*)native);
					result = this.GetLayerInstance(ptrObj);
				}
				return result;
			}
		}

		/// <summary><para>插入（或移除）图层的索引。</para></summary>
		public unsafe int Index
		{
			get
			{
				// -1 marks an empty handle; any real index comes straight from Module1.gee.
				int result;
				if ((CGGroupLayerEventArgs*)this.m_native == null)
				{
					result = -1;
				}
				else
				{
					result = Module1.gee(GroupLayerEventArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
		}

		/// <summary><para>组图层中移动Layer时的原始索引。</para></summary>
		public unsafe int FromIndex
		{
			get
			{
				// FromIndex and ToIndex read the two ends of a move from ged and gec, and both
				// share Index's -1 default.
				int result;
				if ((CGGroupLayerEventArgs*)this.m_native == null)
				{
					result = -1;
				}
				else
				{
					result = Module1.ged(GroupLayerEventArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
		}

		/// <summary><para>组图层中移动Layer时的结束索引。</para></summary>
		public unsafe int ToIndex
		{
			get
			{
				int result;
				if ((CGGroupLayerEventArgs*)this.m_native == null)
				{
					result = -1;
				}
				else
				{
					result = Module1.gec(GroupLayerEventArgsHandle.op_MemberSelection(this.m_native));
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
