namespace RalteTec.Scene3D
{
	using System;
	using System.Runtime.InteropServices;
	
	using RalteTec.GeoObjects.Geometry;
	using RalteTec.GeoObjects.Carto3D;
	using RalteTec.GeoMap;
	using RalteTec.GeoDataBase;
	using RalteTec.GeoObjects;
	using RalteTec.Common;
	using RalteTec.Scene3D.Common;
	
	public partial class G3DLayer : RalteTec.GeoMap.DocumentItem
	{
		/// <summary>
		/// Event code under which the native listener reports property changes.
		/// </summary>
		private const RalteTec.Common.EventType PropertyChangedEventType = (RalteTec.Common.EventType) 94;

		protected unsafe G3DLayer()
			: base()
		{
			bool succeeded = false;
			try
			{
				m_PropertyChanged = null;
				RegisterLayerCallback();
				// The callback is registered before the listener is enabled, so no event arrives
				// without a handler in place.
				Module1.czc(m_listener, true);
				succeeded = true;
			}
			finally
			{ // Start of Finalization for Constructor
				// On any failure the base class releases what was already acquired, so a
				// half-built layer holds no native resources.
				if (!succeeded)
				{
					base.Dispose(true);
				}
			}
		}
		
		public override object GetProperty(string name)
		{
			object result;
			if (name == null)
				result = null;
			else
			{
				object propertyValue = null;
				GetProperty(name, ref propertyValue);
				result = propertyValue;
			}
			
			return result;
		}
		
		public virtual unsafe Terrain GetTerrain(RalteTec.GeoObjects.Geometry.Rect rc)
		{
			Terrain result;
			Scene3D.G3DBaseLayer* pLayer = ((Scene3D.G3DBaseLayer*) 0);
			// Returns null when the layer has no native object, no listener, no rectangle, or an
			// inactive listener.
			if (m_native == null || m_listener == null || rc == null)
				result = null;
			else if (Module1.czb(m_listener) == false)
				result = null;
			else
			{
				pLayer = ((Scene3D.G3DBaseLayer*) m_native);
				result = null;
			}
			
			return result;
		}
		
        #region Properties

		public unsafe event PropertyChangeHandle PropertyChanged
		{
			add
			{
				// The native subscription is made only for the first handler; later handlers just
				// join the delegate list.
				if (m_PropertyChanged == null && m_listener != null && Module1.czb(m_listener) == true)
				{
					Module1.dsz(((RalteTec.Common.CGEvents*) (((sbyte*) m_native) + 12)), ((RalteTec.Common.GListener*) m_listener), PropertyChangedEventType);
				}
				m_PropertyChanged = ((PropertyChangeHandle) System.Delegate.Combine(m_PropertyChanged, value));
			}
			remove
			{
				m_PropertyChanged = ((PropertyChangeHandle) System.Delegate.Remove(m_PropertyChanged, value));
				// The native subscription is dropped only after the last handler is removed.
				if (m_PropertyChanged == null && m_listener != null && Module1.czb(m_listener) == true)
				{
					Module1.dsy(((RalteTec.Common.CGEvents*) (((sbyte*) m_native) + 12)), ((RalteTec.Common.GListener*) m_listener), PropertyChangedEventType);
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
				// The GCHandle keeps the delegate alive while native code holds its function
				// pointer; if it were collected, a later callback would jump into freed code.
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
		
		private void OnPropertyChanged(int lParam)
		{
			// A zero argument carries no change data and raises no event.
			if (lParam == 0)
				return ;
			
			raise_PropertyChanged(this, new G3DLayerEventArgs(lParam));
		}
		
		protected override void Dispose([MarshalAs(UnmanagedType.U1)]
			bool disposing)
		{
			if (disposing)
			{
				// Dispose managed resources.
				try
				{
					// Native cleanup runs first, and the finally still releases base resources if
					// it throws.
					jdu();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
				// Call Dispose in the base class.
			}
		}
        #endregion
	}
}
