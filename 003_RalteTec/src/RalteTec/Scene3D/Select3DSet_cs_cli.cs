/*
 * Wraps a native 3D selection set: reads it grouped by layer, unions or clears it, and forwards
 * its change notification as a .NET event. The constructor creates a native listener whose
 * callback is a pinned delegate. Subscribing links that listener to the set's change event, and
 * removing the last handler unlinks it. Union and Clear fire the event themselves when the native
 * call succeeds. ReleaseNative unregisters and deletes the listener before any owned set is freed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RalteTec;

namespace RalteTec.Scene3D
{
	public unsafe partial class Select3DSet : IDisposable
	{
		private bool m_bFree;
		private CGSelect3DSet* m_native;
		/// <summary>
		/// Native listener that calls back into OnSelectSetChanged; created at construction and
		/// deleted in UnRegisterSelectSetCallback.
		/// </summary>
		private CSelectSetListener* m_listener;
		/// <summary>
		/// Keeps the callback delegate from being collected while native code holds its function
		/// pointer.
		/// </summary>
		private GCHandle m_hDelegateHandleSelectSetChanged;
		private SelectSetChangedHandler m_SelectSetChanged;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="handle">句柄</param>
		public Select3DSet(IntPtr handle)
		{
			m_native = (CGSelect3DSet*)handle.ToPointer();
			m_bFree = false;
			// Each wrapper registers its own listener, including the ones OnSelectSetChanged
			// creates for every notification.
			RegisterSelectSetCallback();
		}

		~Select3DSet()
		{
			Dispose(false);
		}

		private void prelim()
		{
			ReleaseNative();
		}

		/// <summary>
		/// 句柄
		/// </summary>
		public virtual IntPtr Handle
		{
			get
			{
				IntPtr ip = new IntPtr((void*)m_native);
				return ip;
			}
		}

		/// <summary>
		/// 获取选择集
		/// </summary>
		/// <returns>选择集列表</returns>
		public List<Select3DSetItem> Get()
		{
			List<Select3DSetItem> list = null;
			global::Select3DSetItem* item = null;
			Select3DSetItem mitem = null;
			list = null;
			G3DLayer pLayer = null;
			NativeSelectItem* cIDList = null;
			IntPtr ip;
			bool bIn = false;
			int ncount = 0;
			if (m_native == null)
				return null;
			// A null native list means no result, so the caller gets null rather than an empty
			// list.
			cIDList = m_native->Get();
			if (cIDList == null)
				return null;
			ncount = cIDList->GetCount();
			list = new List<Select3DSetItem>();
			if (list == null)
				return null;
			/**得到新IDlist中没有包含的图层**/
			int ncout1 = 0;
			// Groups items by layer, in order of first appearance: items (L1,5), (L2,7), (L1,9)
			// give [L1:{5,9}, L2:{7}]. Finding the layer is a linear scan of the groups built so
			// far.
			for (int j = 0; j < ncount; j++)
			{
				item = cIDList->GetByIndex(j);
				// Null entries are skipped, so the IDs across all groups can total fewer than
				// ncount.
				if (item == null)
					continue;
				bIn = false;
				ncout1 = list.Count;
				for (int i = 0; i < ncout1; i++)
				{
					pLayer = list[i].Layer;
					if (pLayer != null)
					{
						ip = pLayer.Handle;
						// Layers are matched by comparing native pointers.
						if (new IntPtr((void*)item->GetLayer()) == ip)
						{
							list[i].IDList.Add(item->GetGeoID());
							bIn = true;
							break;
						}
					}
				}
				// First ID for this layer: start a new group, resolving the managed layer object
				// from the native pointer.
				if (!bIn)
				{
					mitem = new Select3DSetItem();
					ip = new IntPtr((void*)item->GetLayer());
					mitem.Layer = G3DLayer.GetLayerInstance(ip);
					mitem.IDList = new List<long>();
					mitem.IDList.Add(item->GetGeoID());
					list.Add(mitem);
				}
			}
			return list;
		}
		/// <summary>
		/// 求并
		/// </summary>
		/// <param name="selectSet">第二个选择集</param>
		/// <param name="mode">模式</param>
		/// <returns>成功返回true,失败返回false</returns>
		public bool Union(Select3DSet selectSet, RalteTec.GeoMap.UnionMode mode)
		{
			int nval = 0;
			if (m_native == null || selectSet == null)
				return false;
			// The managed UnionMode is cast to the native enum by value, so the two enums must
			// stay numbered alike.
			nval = m_native->Union((CGSelect3DSet*)(selectSet == null ? null : selectSet.Handle.ToPointer()), (UnionMode)mode);
			// Listeners are notified only when the native union reports success.
			if (nval > 0)
				m_native->FireEvent();
			return nval > 0 ? true : false;
		}
		/// <summary>
		/// 清除
		/// </summary>
		/// <returns>true/false</returns>
		public bool Clear()
		{
			int nval = 0;
			if (m_native == null)
				return false;
			nval = m_native->Clear();
			if (nval > 0)
				m_native->FireEvent();
			return nval > 0 ? true : false;
		}

		private delegate void EventHandler(void* lParam);

		public delegate void SelectSetChangedHandler(Select3DSet e);

		public event SelectSetChangedHandler SelectSetChanged
		{
			add
			{
				// The native link is made only when the first handler arrives, and only if the
				// listener was created and is valid.
				if (m_SelectSetChanged == null && m_listener != null && m_listener->IsValid())
					((CGEvents*)m_native)->LinkListenerEvent((GListener*)m_listener, EventType.EVENT_SELECT_SET_CHANGED);
				m_SelectSetChanged = (SelectSetChangedHandler)Delegate.Combine(m_SelectSetChanged, value);
			}
			remove
			{
				m_SelectSetChanged = (SelectSetChangedHandler)Delegate.Remove(m_SelectSetChanged, value);
				// Unlinks once the last handler is gone, so native code stops calling with no one
				// to receive.
				if (m_SelectSetChanged == null && m_listener != null && m_listener->IsValid())
					((CGEvents*)m_native)->UnLinkListenerEvent((GListener*)m_listener, EventType.EVENT_SELECT_SET_CHANGED);
			}
		}
		private void raise_SelectSetChanged(Select3DSet e)
		{
			if (m_SelectSetChanged != null)
			{
				m_SelectSetChanged(e);
			}
		}
		/// <summary>
		/// Creates the native listener and sets the change callback on it. The GC handle keeps the
		/// delegate alive while native code holds its function pointer; it is freed in
		/// UnRegisterSelectSetCallback.
		/// </summary>
		private bool RegisterSelectSetCallback()
		{
			// If listener creation or delegate marshalling fails, registration stops there and
			// returns false.
			m_listener = Module1.CreateSelectSetListener();
			if (m_listener == null)
				return false;
			EventHandler handler = new EventHandler(OnSelectSetChanged);
			m_hDelegateHandleSelectSetChanged = GCHandle.Alloc(handler);
			IntPtr ip = Marshal.GetFunctionPointerForDelegate(handler);
			if (ip == IntPtr.Zero)
				return false;
			m_listener->SetCallback(ip.ToPointer(), EventType.EVENT_SELECT_SET_CHANGED);
			return true;
		}

		/// <summary>
		/// Unhooks and deletes the listener, then frees the native set only when this wrapper owns
		/// it.
		/// </summary>
		private void ReleaseNative()
		{
			// The callback is torn down first so native code cannot call into this wrapper once
			// its set is freed.
			UnRegisterSelectSetCallback();
			if (m_native != null && m_bFree)
			{
				Module1.delete(m_native);
				m_native = null;
			}
		}

		private void UnRegisterSelectSetCallback()
		{
			// Unlinks only if handlers remain, because the event add path links only when one is
			// present.
			if (m_native != null && m_listener != null && m_listener->IsValid()
				&& m_SelectSetChanged != null)
				((CGEvents*)m_native)->UnLinkListenerEvent((GListener*)m_listener, EventType.EVENT_SELECT_SET_CHANGED);
			if (m_listener != null)
			{
				Module1.Delete((void*)m_listener);
				m_listener = null;
			}
			// Freed last, after the listener that held the function pointer has been deleted.
			if (m_hDelegateHandleSelectSetChanged.IsAllocated)
			{
				m_hDelegateHandleSelectSetChanged.Free();
			}
		}
		private void OnSelectSetChanged(void* lParam)
		{
			if (lParam == null) return;
			IntPtr ip;
			CGCommonEventArgs* pArg = (CGCommonEventArgs*)lParam;
			ip = new IntPtr((void*)pArg->GetExtera());
			// The changed set arrives as a pointer in the event's extra data and is wrapped as a
			// borrowed Select3DSet for handlers.
			raise_SelectSetChanged(new Select3DSet(ip));
		}

		protected virtual void Dispose(bool bDisposing)
		{
			if (bDisposing)
			{
				prelim();
			}
			else
			{
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
