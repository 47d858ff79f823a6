/*
 * Describes one step of tile prefetching and lets the handler stop it. Read-only getters return
 * the extent, the zoom range, the current zoom, the tile count and the grid size, and IsContinue
 * and IsCancel can be both read and written. Every access converts m_native to its
 * CGPrefetchTileImageEventArgs pointer and calls a separate Module1 accessor, so nothing is
 * cached. An empty handle makes the numeric getters return 0, Extent null and the flags false, and
 * makes the setters do nothing.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// 预加载切片事件参数
	/// </summary>
	public class PrefetchTileImageEventArgs : IDisposable
	{
		private readonly PrefetchTileImageEventArgsHandle m_native;
		private void ReleaseManagedState()
		{
		}

		/// <summary><para>当前正在预加载的切片区域的地理范围。</para></summary>
		public unsafe Rect Extent
		{
			get
			{
				// A new Rect is allocated first, and its Handle is handed to gcw as a D_RECT* to
				// be filled in. The Rect is returned only when gcw reports a count above 0: a
				// return of 0 or -1 drops it and gives null. Every get allocates a fresh Rect.
				Rect result;
				Rect r = null;
				if ((CGPrefetchTileImageEventArgs*)this.m_native == null)
				{
					result = null;
				}
				else
				{
					r = new Rect();
					IntPtr handle = r.Handle;
					D_RECT* arect = (D_RECT*)((void*)handle);
					int anum;
					if ((anum = Module1.gcw(PrefetchTileImageEventArgsHandle.op_MemberSelection(this.m_native), arect)) > 0)
					{
						result = r;
					}
					else
					{
						result = null;
					}
				}
				return result;
			}
		}

		/// <summary><para>该切片区域预加载的最小地图层级。</para></summary>
		public unsafe int MinZoom
		{
			get
			{
				// 0 doubles as the empty-handle value, so a MinZoom or MaxZoom of 0 can mean
				// either no data or a real level 0.
				int result;
				if ((CGPrefetchTileImageEventArgs*)this.m_native == null)
				{
					result = 0;
				}
				else
				{
					result = Module1.gcv(PrefetchTileImageEventArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
		}

		/// <summary><para>该切片区域预加载的最大地图层级。</para></summary>
		public unsafe int MaxZoom
		{
			get
			{
				int result;
				if ((CGPrefetchTileImageEventArgs*)this.m_native == null)
				{
					result = 0;
				}
				else
				{
					result = Module1.gcu(PrefetchTileImageEventArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
		}

		/// <summary><para>当前正预加载的地图层级。</para></summary>
		public unsafe int Zoom
		{
			get
			{
				int result;
				if ((CGPrefetchTileImageEventArgs*)this.m_native == null)
				{
					result = 0;
				}
				else
				{
					result = Module1.gct(PrefetchTileImageEventArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
		}

		/// <summary><para>该层级的切片总数量。</para></summary>
		public unsafe long TileCount
		{
			get
			{
				// The count is a long, unlike Row and Col, and is returned exactly as gcs gives
				// it.
				long result;
				if ((CGPrefetchTileImageEventArgs*)this.m_native == null)
				{
					result = 0;
				}
				else
				{
					result = Module1.gcs(PrefetchTileImageEventArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
		}

		/// <summary><para>总的切片行数。</para></summary>
		public unsafe int Row
		{
			get
			{
				int result;
				if ((CGPrefetchTileImageEventArgs*)this.m_native == null)
				{
					result = 0;
				}
				else
				{
					result = Module1.gcr(PrefetchTileImageEventArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
		}

		/// <summary><para>总的切片列数。</para></summary>
		public unsafe int Col
		{
			get
			{
				int result;
				if ((CGPrefetchTileImageEventArgs*)this.m_native == null)
				{
					result = 0;
				}
				else
				{
					result = Module1.gcq(PrefetchTileImageEventArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
		}

		/// <summary>
		/// <para>设置或获取是否继续预加载。设置此属性为false时或者通过参数IsCancel设置为取消时终止预加载。</para>
		/// <para>预加载切片事件参数有效</para>
		/// </summary>
		/// <remarks>
		/// <para>预加载切片事件参数有效</para>
		/// </remarks>
		public unsafe bool IsContinue
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// The getter reads gcp and the setter passes the value to gco; these are separate
				// native calls, and nothing here ties IsContinue to IsCancel.
				bool result;
				if ((CGPrefetchTileImageEventArgs*)this.m_native == null)
				{
					result = false;
				}
				else
				{
					result = Module1.gcp(PrefetchTileImageEventArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if ((CGPrefetchTileImageEventArgs*)this.m_native == null)
				{
					return;
				}
				Module1.gco(PrefetchTileImageEventArgsHandle.op_MemberSelection(this.m_native), value);
			}
		}

		/// <summary>
		/// <para>设置或获取是否取消操作，true表示取消操作，false表示正常操作。</para>
		/// <para>预加载切片事件参数有效</para>
		/// </summary>
		/// <remarks>
		/// <para>预加载切片事件参数有效</para>
		/// </remarks>
		public unsafe bool IsCancel
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// IsCancel uses its own pair of accessors, gcn to read and gcm to write; with an
				// empty handle a set is dropped without error.
				bool result;
				if ((CGPrefetchTileImageEventArgs*)this.m_native == null)
				{
					result = false;
				}
				else
				{
					result = Module1.gcn(PrefetchTileImageEventArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if ((CGPrefetchTileImageEventArgs*)this.m_native == null)
				{
					return;
				}
				Module1.gcm(PrefetchTileImageEventArgsHandle.op_MemberSelection(this.m_native), value);
			}
		}

		/// <summary>
		/// The finally block still disposes m_native if ReleaseManagedState throws; with disposing
		/// false nothing is released.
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
