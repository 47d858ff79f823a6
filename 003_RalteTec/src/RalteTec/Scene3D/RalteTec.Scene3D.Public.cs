/*
 * Wraps native 3D scene layers in managed classes derived from G3DLayer. G3DLayer's constructor
 * gives the native listener a function pointer to OnPropertyChanged. The PropertyChanged event
 * keeps a native subscription only while at least one managed handler is attached, and native
 * callbacks reach subscribers through OnPropertyChanged and raise_PropertyChanged. The subclasses
 * forward their getters and setters to Module1 functions on m_native_inner, and return null,
 * false, 0 or a default member when that pointer is null. On dispose, every subclass releases its
 * native object before calling G3DLayer.Dispose with the same flag.
 */
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.Scene3D
{
	public partial class G3DLayer : RalteTec.GeoMap.DocumentItem
	{
		/// <summary>
		/// If any step throws, the finally block calls base.Dispose(true), so the partly built
		/// object is torn down before the exception leaves the constructor.
		/// </summary>
		protected unsafe G3DLayer()
		{
			bool _bSuccess = false;
			try
			{
				m_PropertyChanged = null;
				RegisterLayerCallback();
				Module1.cyg(m_listener, true);
				_bSuccess = true;
			}
			finally
			{
				if (!_bSuccess)
					base.Dispose(true);
			}
		}
		/// <summary>
		/// A null name returns null without a query. Otherwise the result is whatever the ref
		/// overload stores in val, which stays null if nothing is stored.
		/// </summary>
		public override object GetProperty(string name)
		{
			if (name == null)
				return null;
			object val = null;
			GetProperty(name, ref val);
			return val;
		}
		public virtual unsafe Terrain GetTerrain(RalteTec.GeoObjects.Geometry.Rect rc)
		{
			if (m_native == null || m_listener == null || rc == null)
				return null;
			if (!Module1.cyf(m_listener))
				return null;
			G3DBaseLayer* pClsLayer = (G3DBaseLayer*)m_native;
			return null;
		}
		/// <summary>
		/// The native subscription follows the managed handler list. add subscribes before
		/// combining, but only when the list was empty. remove unsubscribes after removing, but
		/// only when the list has become empty. For example, adding A subscribes, adding B makes no
		/// native call, removing A keeps the subscription, and removing B ends it. Both native
		/// calls also need a non-null m_listener for which Module1.cyf returns true.
		/// </summary>
		public event PropertyChangeHandle PropertyChanged
		{
			add
			{
				unsafe
				{
					if (m_PropertyChanged == null && m_listener != null && Module1.cyf(m_listener))
						Module1.ebp(((CGEvents*)((byte*)m_native + (uint)12)), (GListener*)m_listener, EventType.EVENT_3DLayer_PropertyChanged);
					m_PropertyChanged = (PropertyChangeHandle)System.Delegate.Combine(m_PropertyChanged, value);
				}
			}
			remove
			{
				unsafe
				{
					m_PropertyChanged = (PropertyChangeHandle)System.Delegate.Remove(m_PropertyChanged, value);
					if (m_PropertyChanged == null && m_listener != null && Module1.cyf(m_listener))
						Module1.ebo(((CGEvents*)((byte*)m_native + (uint)12)), (GListener*)m_listener, EventType.EVENT_3DLayer_PropertyChanged);
				}
			}
		}
		/// <summary>
		/// SpecialName marks this method as the event's raise accessor. It invokes the handlers
		/// only when at least one is attached.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		void raise_PropertyChanged(object sender, G3DLayerEventArgs e) { if (m_PropertyChanged != null) m_PropertyChanged(sender, e); }
		/// <summary>
		/// The GCHandle kept in m_hDelegatePropertyChanged holds the delegate alive, because a
		/// function pointer taken from a delegate is valid only while the delegate has not been
		/// collected. If no pointer is obtained, the method returns false without registering.
		/// Otherwise it passes the pointer to m_listener for EVENT_3DLayer_PropertyChanged and
		/// returns true.
		/// </summary>
		unsafe private bool RegisterLayerCallback()
		{
			RalteTec.GeoMap.DocumentItem.EventHandle _handle = new RalteTec.GeoMap.DocumentItem.EventHandle(OnPropertyChanged);
			if (_handle == null)
				return false;
			m_hDelegatePropertyChanged = System.Runtime.InteropServices.GCHandle.Alloc(_handle);
			System.IntPtr ptr = System.IntPtr.Zero;
			ptr = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_handle);
			if (ptr == System.IntPtr.Zero)
				return false;
			Module1.cyh(m_listener, ptr.ToPointer(), EventType.EVENT_3DLayer_PropertyChanged);
			return true;
		}
		/// <summary>
		/// This is the entry point for the native callback. A null lParam is dropped, and any other
		/// pointer is wrapped in G3DLayerEventArgs and raised with this layer as sender.
		/// </summary>
		unsafe void OnPropertyChanged(void* lParam)
		{
			if (lParam == null)
				return;
			System.IntPtr Value = new System.IntPtr(lParam);
			raise_PropertyChanged(this, new G3DLayerEventArgs(Value));
		}
		/// <summary>
		/// On the disposing path, base.Dispose(true) runs even if InternalDispose throws. The
		/// finalizer path skips InternalDispose and only calls base.Dispose(false).
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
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

	public partial class ModelLayer : G3DLayer
	{
		private void InternalDispose()
		{
			ReleaseNative();
		}
		/// <summary>
		/// Returns null when there is no inner native object or the native call yields no label.
		/// Otherwise each call builds a new Label3D around the returned pointer.
		/// </summary>
		public virtual unsafe Label3D GetLabel()
		{
			if (m_native_inner == null)
				return null;
			CG3DLabel* pLabel = Module1.ihw((CGModelLayer*)m_native_inner);
			if (pLabel == null)
				return null;
			System.IntPtr ptr = new System.IntPtr(pLabel);
			return new Label3D(ptr);
		}
		/// <summary>
		/// The enum is narrowed to sbyte for the native call, which holds both defined values 0 and
		/// 1. Returns the native result, or 0 when there is no inner native object.
		/// </summary>
		public unsafe int SetRenderType(ModelRenderType renderType)
		{
			if (m_native_inner == null)
				return 0;
			return Module1.ihv((CGModelLayer*)m_native_inner, (sbyte)(int)renderType);
		}
		/// <summary>
		/// Falls back to RenderCommon (0) when there is no inner native object. A native value
		/// other than 0 or 1 comes back as an unnamed ModelRenderType.
		/// </summary>
		public unsafe ModelRenderType GetRenderType()
		{
			if (m_native_inner == null)
				return ModelRenderType.RenderCommon;
			return (ModelRenderType)Module1.ihu((CGModelLayer*)m_native_inner);
		}
		public unsafe int SetRenderGridSize(int row, int col)
		{
			if (m_native_inner == null)
				return 0;
			return Module1.iht((CGModelLayer*)m_native_inner, row, col);
		}
		/// <summary>
		/// Both paths release the native object: the disposing path goes through InternalDispose,
		/// and the finalizer path calls ReleaseNative directly. In either case base.Dispose runs in
		/// a finally block.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	public partial class Vector3DLayer : G3DLayer
	{
		private void InternalDispose()
		{
			ReleaseNative();
		}
		public virtual unsafe Label3D GetLabel()
		{
			if (m_native_inner == null)
				return null;
			CG3DLabel* pLabel = Module1.igw((CGVector3DLayer*)m_native_inner);
			if (pLabel == null)
				return null;
			System.IntPtr ptr = new System.IntPtr(pLabel);
			return new Label3D(ptr);
		}
		/// <summary>
		/// Returns true only for a positive native result, and false when there is no inner native
		/// object.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool SetGlobeStretch([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bStretch)
		{
			if (m_native_inner == null)
				return false;
			return Module1.igv((CGVector3DLayer*)m_native_inner, bStretch) > 0;
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool GetGlobeStretch()
		{
			if (m_native_inner == null)
				return false;
			return Module1.igu((CGVector3DLayer*)m_native_inner);
		}
		/// <summary>
		/// Converts the expression to an unmanaged ANSI string, and returns false if that
		/// conversion yields null. Any nonzero native result counts as success, while
		/// SetGlobeStretch needs a positive one, so a result of -1 gives true here but false there.
		/// The result is read before the converted buffer is passed to Module1.dic.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool SetStretchExpr(string strExpression)
		{
			if (m_native_inner == null)
				return false;
			sbyte* unmanagedStringA = Module1.ManagedString2UnmanagedStringA(strExpression);
			if (unmanagedStringA == null)
				return false;
			bool ret = Module1.igt((CGVector3DLayer*)m_native_inner, unmanagedStringA) != 0;
			Module1.dic(unmanagedStringA);
			return ret;
		}
		/// <summary>
		/// Returns null when there is no inner native object. Otherwise it converts the native ANSI
		/// string to a managed string.
		/// </summary>
		public unsafe string GetStretchExpr()
		{
			if (m_native_inner == null)
				return null;
			sbyte* unmanagedStringA = Module1.igs((CGVector3DLayer*)m_native_inner);
			return Module1.UnManagedString2ManagedStringA(unmanagedStringA);
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool SetRenderMode([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bIsVectorMode)
		{
			if (m_native_inner == null)
				return false;
			return Module1.igr((CGVector3DLayer*)m_native_inner, bIsVectorMode) > 0;
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool GetRenderMode()
		{
			if (m_native_inner == null)
				return false;
			return Module1.igq((CGVector3DLayer*)m_native_inner);
		}
		/// <summary>
		/// Unlike GetLabel, this method wraps the native pointer without a null check, so a
		/// Themes3D is returned whenever the inner native object exists.
		/// </summary>
		public unsafe Themes3D Get3DThemes()
		{
			CG3DThemes* pThemes = null;
			if (m_native_inner == null)
				return null;
			pThemes = Module1.igy((CGVector3DLayer*)m_native_inner);
			System.IntPtr ptr = new System.IntPtr(pThemes);
			return new Themes3D(ptr);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	public partial class TerrainLayer : G3DLayer
	{
		private void InternalDispose()
		{
			ReleaseNative();
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool AttachData(RalteTec.GeoDataBase.IBasCls bascls)
		{
			bool bRet = false;
			return bRet;
		}
		/// <summary>
		/// Returns 0 if there is no inner native object, if dots is null, or if its handle is zero.
		/// Otherwise the native object behind dots is read through Module1.dlr and Module1.dlq, and
		/// both results go to the terrain layer, the second as a D_3DOT pointer. The native int
		/// result is returned.
		/// </summary>
		public unsafe int GetAltitude(RalteTec.GeoObjects.Geometry.Dots3D dots)
		{
			if (m_native_inner == null)
				return 0;
			if (dots == null)
				return 0;
			CVarLine* pDots = (CVarLine*)dots.Handle.ToPointer();
			if (pDots != null)
				return
					Module1.iho((CGTerrainLayer*)m_native_inner, Module1.dlr(pDots), (D_3DOT*)Module1.dlq(pDots));
			return 0;
		}
		/// <summary>
		/// Uses the same disposal order as ModelLayer, releasing the native object on both paths.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	public partial class CloudLayer : G3DLayer
	{
		private void InternalDispose()
		{
			ReleaseNative();
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool AttachData(RalteTec.GeoDataBase.IBasCls bascls)
		{
			bool bRet = false;
			return bRet;
		}
		public override RalteTec.GeoDataBase.IBasCls GetData()
		{
			RalteTec.GeoDataBase.IBasCls bascls = null;
			return bascls;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	public partial class LabelLayer : G3DLayer
	{
		private void InternalDispose()
		{
			ReleaseNative();
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool AttachData(RalteTec.GeoDataBase.IBasCls bascls)
		{
			bool bRet = false;
			return bRet;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	public partial class PanoramaLayer : G3DLayer
	{
		private void InternalDispose()
		{
			ReleaseNative();
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool AttachData(RalteTec.GeoDataBase.IBasCls bascls)
		{
			bool bRet = false;
			return bRet;
		}
		public override RalteTec.GeoDataBase.IBasCls GetData()
		{
			RalteTec.GeoDataBase.IBasCls bascls = null;
			return bascls;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	public partial class MapRefLayer : G3DLayer
	{
		private void InternalDispose()
		{
			ReleaseNative();
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public override bool AttachData(RalteTec.GeoDataBase.IBasCls bascls)
		{
			bool bRet = false;
			return bRet;
		}
		public override RalteTec.GeoDataBase.IBasCls GetData()
		{
			RalteTec.GeoDataBase.IBasCls bascls = null;
			return bascls;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}

	public partial class Server3DLayer : G3DLayer
	{
		private void InternalDispose()
		{
			ReleaseNative();
		}
		/// <summary>
		/// Returns 0 when there is no inner native object, otherwise the native result.
		/// </summary>
		public unsafe int GetZoom()
		{
			if (m_native_inner == null)
				return 0;
			return Module1.ige((CGServer3DLayer*)m_native_inner);
		}
		/// <summary>
		/// trans must not be null. A zero Handle returns false before any native call. Otherwise
		/// the method returns true only for a positive native result.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool AdjustDisplayScale(RalteTec.GeoMap.Transformation trans, int dx, int dy, int ux, int uy, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bUseMouseWheel, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bRestore)
		{
			if (m_native_inner == null)
				return false;
			CGTransformation* native_trans = (CGTransformation*)trans.Handle.ToPointer();
			if (native_trans == null)
				return false;
			return Module1.ify((CGServer3DLayer*)m_native_inner, native_trans, dx, dy, ux, uy, bUseMouseWheel, bRestore) > 0;
		}
		/// <summary>
		/// True only when the native setter returns a positive value, and false when there is no
		/// inner native object.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool SetShowGrid([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bShow)
		{
			if (m_native_inner == null)
				return false;
			return Module1.igd((CGServer3DLayer*)m_native_inner, bShow) > 0;
		}
		/// <summary>
		/// Also reports false when there is no inner native object, so a false result alone doesn't
		/// show that the grid is hidden.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsShowGrid()
		{
			if (m_native_inner == null)
				return false;
			return Module1.igc((CGServer3DLayer*)m_native_inner);
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool SetShowCopyright([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bShow)
		{
			if (m_native_inner == null)
				return false;
			return Module1.igb((CGServer3DLayer*)m_native_inner, bShow) > 0;
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsShowCopyright()
		{
			if (m_native_inner == null)
				return false;
			return Module1.iga((CGServer3DLayer*)m_native_inner);
		}
		/// <summary>
		/// Releases the native object on both paths before base.Dispose, in the same order as the
		/// other layer classes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					InternalDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
