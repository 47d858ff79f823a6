namespace RalteTec.Scene3D
{
	using RalteTec.GeoDataBase;
	using RalteTec.GeoMap;
	using RalteTec.GeoObjects.Geometry;
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	public partial class G3DLayer : DocumentItem
	{
		/// <summary>
		/// Binds an existing native layer and subscribes its listener to the layer's native event
		/// source.
		/// </summary>
		public unsafe G3DLayer(int handle)
		{
			bool flag = false;
			try
			{
				// A null handle returns early with flag already set, so the object stays alive
				// without a native layer.
				m_native = (CGDocumentItem*)handle;
				if (m_native == null)
				{
					flag = true;
					return;
				}

				m_isFree = false;
				// The callback is set before the listener is enabled and attached, so no event can
				// arrive without a handler.
				RegisterLayerCallback();
				Module1.EnableListener(m_listener, true);
				// The event source is read at a fixed offset of 12 bytes into the native document
				// item.
				Module1.AppendEventListener((CGEvents*)((nint)m_native + 12), (GListener*)m_listener);
				flag = true;
			}
			finally
			{
				// flag is still false only if an earlier step threw, and then the partly built
				// object is disposed.
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		public override object GetProperty(string name)
		{
			object result;
			if (name == null)
			{
				result = null;
			}
			else
			{
				object p_0 = null;
				GetProperty(name, ref p_0);
				result = p_0;
			}
			return result;
		}

		public virtual unsafe Terrain GetTerrain(Rect rc)
		{
			Terrain result;
			// Returns null for a missing layer, listener or rectangle, and also when the listener
			// is disabled.
			if (m_native == null || m_listener == null || (object)rc == null)
			{
				result = null;
			}
			else if (!Module1.IsListenerEnabled(m_listener))
			{
				result = null;
			}
			else
			{
				result = null;
			}
			return result;
		}

		public event PropertyChangeHandle PropertyChanged
		{
			// Synchronized accessors stop concurrent subscribe and unsubscribe calls from losing
			// each other's handlers.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_propertyChangedHandler = (PropertyChangeHandle)System.Delegate.Combine(m_propertyChangedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_propertyChangedHandler = (PropertyChangeHandle)System.Delegate.Remove(m_propertyChangedHandler, value);
			}
		}

		[SpecialName]
		protected void raise_PropertyChanged(object value0, G3DLayerEventArgs value1)
		{
			PropertyChangeHandle propertyChangeHandle = null;
			// Copying the field to a local first means a handler removed in between cannot cause a
			// null call.
			propertyChangeHandle = m_propertyChangedHandler;
			if (propertyChangeHandle != null)
			{
				propertyChangeHandle(value0, value1);
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		private unsafe bool RegisterLayerCallback()
		{
			EventHandle eventHandle = null;
			bool result;
			IntPtr intPtr = new(0);
			eventHandle = null;
			eventHandle = OnPropertyChanged;
			if (eventHandle == null)
			{
				result = false;
			}
			else
			{
				// The GCHandle keeps the delegate alive while native code holds its function
				// pointer.
				m_hDelegatePropertyChanged = System.Runtime.InteropServices.GCHandle.Alloc(eventHandle);
				intPtr = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(eventHandle);
				if (intPtr == IntPtr.Zero)
				{
					result = false;
				}
				else
				{
					Module1.SetListenerCallback(m_listener, intPtr.ToPointer(), global::EventType.LayerPropertyChanged);
					result = true;
				}
			}
			return result;
		}

		private void OnPropertyChanged(int lParam)
		{
			// A zero lParam carries no event data, so nothing is raised for it.
			if (lParam != 0)
			{
				raise_PropertyChanged(this, new G3DLayerEventArgs(lParam));
			}
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// The layer is destroyed only on explicit disposal, and the finally block
					// still releases the base.
					DestroyLayer();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
