/*
 * Wraps a native 3D layer and turns its property-change notifications into a managed event. Both
 * constructors register OnPropertyChanged as a native callback through a delegate held by a
 * GCHandle, then enable the listener. The handle constructor also appends the listener to the
 * event list at offset 12 of the native item. The PropertyChanged event calls dsz when its first
 * handler arrives and dsy when its last handler leaves, so notifications flow through
 * OnPropertyChanged and raise_PropertyChanged to the subscribers. Explicit Dispose repeats that
 * dsy call if handlers remain and frees the GCHandle before the base disposes the item.
 */
namespace RalteTec.Scene3D
{
	using System;
	using System.Runtime.InteropServices;
	
	using RalteTec.GeoObjects.Geometry;
	using RalteTec.GeoMap;
	using RalteTec.GeoDataBase;
	using RalteTec.GeoObjects;
	
	public partial class G3DLayer : RalteTec.GeoMap.DocumentItem
	{
		/// <summary>
		/// Registration, subscription and unsubscription all pass this same value, so the three
		/// calls must agree on it.
		/// </summary>
		private const global::EventType PropertyChangedEventType = (global::EventType) 94;

		public delegate void PropertyChangeHandle(object sender, G3DLayerEventArgs e);

		private PropertyChangeHandle m_PropertyChanged;

		/// <summary>
		/// Keeps the callback delegate alive while native code holds its function pointer.
		/// </summary>
		protected System.Runtime.InteropServices.GCHandle m_hDelegatePropertyChanged;

		/// <summary>
		/// Wraps a native layer pointer in a layer that does not own it; a zero handle gives null.
		/// </summary>
		internal static G3DLayer GetLayerInstance(System.IntPtr handle)
		{
			if (handle == System.IntPtr.Zero)
				return null;
			// Each call builds a new wrapper, so two calls with the same handle give distinct
			// objects, and each of them registers its own callback.
			return new G3DLayer(handle.ToInt32());
		}

		/// <summary>
		/// The managed layer binds no data class; the layer types that override this refuse data too.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool AttachData(RalteTec.GeoDataBase.IBasCls bascls)
		{
			return false;
		}

		public virtual RalteTec.GeoDataBase.IBasCls GetData()
		{
			return null;
		}

		/// <summary>
		/// Detaches the native observer while handlers are still attached, then frees the GC handle
		/// that keeps the callback delegate alive, so native code cannot call a collected delegate.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			// This check mirrors the remove accessor: dsy runs only while a subscription made by
			// add is still live, so the native side is never unsubscribed twice.
			if (m_native != null && m_listener != null && Module1.czb(m_listener) && m_PropertyChanged != null)
				Module1.dsy((CGEvents*)((sbyte*)m_native + 12), (GListener*)m_listener, PropertyChangedEventType);
			if (m_hDelegatePropertyChanged.IsAllocated)
				m_hDelegatePropertyChanged.Free();
		}

		protected unsafe G3DLayer()
			: base()
		{
			bool succeeded = false;
			try
			{
				m_PropertyChanged = null;
				// This constructor has no native item, so it only registers the callback and
				// enables the listener. It appends nothing to an event list.
				RegisterLayerCallback();
				Module1.czc(m_listener, true);
				succeeded = true;
			}
			finally
			{ // Start of Finalization for Constructor
				// If registration throws, the partly built object goes to base.Dispose(true)
				// before the exception propagates.
				if (!succeeded)
				{
					base.Dispose(true);
				}
			}
		}
		
		public unsafe G3DLayer(int handle)
		{
			bool flag = false;
			try
			{
				m_native = (GDocumentItem*)handle;
				// A zero handle leaves an empty wrapper. The flag is set so the finally block does
				// not dispose it, and no callback is registered.
				if (m_native == null)
				{
					flag = true;
					return;
				}

				m_isFree = false;
				RegisterLayerCallback();
				Module1.EnableListener(m_listener, true);
				// Appending needs a valid m_native, which is why only this constructor does it.
				Module1.AppendEventListener((CGEvents*)((nint)m_native + 12), (GListener*)m_listener);
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		public override object GetProperty(string name)
		{
			object result;
			// A null name returns null without calling the two-argument lookup.
			if (name == null)
				result = null;
			else
			{
				object propertyValue = null;
				GetProperty(name, out propertyValue);
				result = propertyValue;
			}
			
			return result;
		}
		
		public virtual unsafe Terrain GetTerrain(RalteTec.GeoObjects.Geometry.Rect rc)
		{
			Terrain result;
			G3DBaseLayer* pLayer = ((G3DBaseLayer*) 0);
			// Any missing piece, or czb reporting false for the listener, gives null before the
			// native layer is touched.
			if (m_native == null || m_listener == null || rc == null)
				result = null;
			else if (Module1.czb(m_listener) == false)
				result = null;
			else
			{
				pLayer = ((G3DBaseLayer*) m_native);
				result = null;
			}
			
			return result;
		}
		
        #region Properties

		public unsafe event PropertyChangeHandle PropertyChanged
		{
			add
			{
				// Only the first handler triggers dsz; later handlers are just combined into the
				// delegate list.
				if (m_PropertyChanged == null && m_listener != null && Module1.czb(m_listener) == true)
				{
					Module1.dsz(((CGEvents*) (((sbyte*) m_native) + 12)), ((GListener*) m_listener), PropertyChangedEventType);
				}
				m_PropertyChanged = ((PropertyChangeHandle) System.Delegate.Combine(m_PropertyChanged, value));
			}
			remove
			{
				// Removal runs first, so the null test sees the list after this handler is gone.
				// Removing a handler that was never added leaves both the list and the native
				// state unchanged.
				m_PropertyChanged = ((PropertyChangeHandle) System.Delegate.Remove(m_PropertyChanged, value));
				if (m_PropertyChanged == null && m_listener != null && Module1.czb(m_listener) == true)
				{
					Module1.dsy(((CGEvents*) (((sbyte*) m_native) + 12)), ((GListener*) m_listener), PropertyChangedEventType);
				}
			}
		}
		
		// OnPropertyChanged event
		[System.Runtime.CompilerServices.SpecialName]
		private void raise_PropertyChanged(object sender, G3DLayerEventArgs e)
		{
			if (m_PropertyChanged != null)
			{
				m_PropertyChanged(sender, e);
			}
		}
		
		
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe private bool RegisterLayerCallback()
		{
			// 注册回调
			RalteTec.GeoMap.DocumentItem.EventHandle callback = null;
			bool result;
			System.IntPtr pDelegate = System.IntPtr.Zero;
			
			callback = null;
			callback = new EventHandle(OnPropertyChanged);
			
			if (callback == null)
				result = false;
			else
			{
				// The handle is kept in a field so that ReleaseNative can free it. Without it, the
				// delegate could be collected while native code still holds pDelegate.
				System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(callback);
				m_hDelegatePropertyChanged = handle;
				pDelegate = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(callback);
				if (pDelegate == System.IntPtr.Zero)
					result = false;
				else
				{
					Module1.czd(m_listener, pDelegate.ToPointer(), PropertyChangedEventType);
					result = true;
				}
			}
			
			return result;
		}
		
		unsafe void OnPropertyChanged(void* lParam)
		{
			// A null payload is dropped, so handlers never receive an event whose value is
			// IntPtr.Zero.
			if (lParam == null)
				return;
			System.IntPtr Value = new System.IntPtr(lParam);
			raise_PropertyChanged(this, new G3DLayerEventArgs(Value));
		}
		
		protected override void Dispose([MarshalAs(UnmanagedType.U1)]
			bool disposing)
		{
			if (disposing)
			{
				// Dispose managed resources.
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// The finalizer path skips ReleaseNative, so the native detach and the freeing of
				// the GCHandle happen only on explicit disposal.
				base.Dispose(false);
				// Call Dispose in the base class.
			}
		}
        #endregion
	}
}
