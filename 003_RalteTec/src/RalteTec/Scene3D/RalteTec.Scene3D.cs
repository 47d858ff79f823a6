using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

//**********************************************事件参数实现类********************************************

internal partial class ScenesArgsHandle : IDisposable
{
	/// <summary>
	/// The raw native event-args pointer. It is null until one is attached.
	/// </summary>
	unsafe private CGScenesArgs* _ptr;
	/// <summary>
	/// Ownership flag. SetFreeFlag can clear it so that disposing this handle leaves the native
	/// object alive.
	/// </summary>
	bool _bFree;

	/// <summary>
	/// Frees the native args only when this handle owns them, then clears the pointer so a second
	/// Dispose does nothing.
	/// </summary>
	unsafe private void ReleaseUnmanagedResources()
	{
		if (_bFree && _ptr != null)
		{
			CGScenesArgs* p = _ptr;
			Module1.delete(p);
			_ptr = null;
		}
	}

	private void ReleaseManagedResources()
	{
		ReleaseUnmanagedResources();
	}

	#region IDisposable members

	/// <summary>
	/// Both branches call ReleaseUnmanagedResources. The disposing flag only decides which path
	/// gets there.
	/// </summary>
	virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseManagedResources();
		}
		else
		{
			ReleaseUnmanagedResources();
		}
	}

	/// <summary>
	/// Releases the resources used by the CGScenesArgs object.
	/// </summary>
	/// <remarks>Call <see cref="Dispose"/> when you are finished using the <see cref="ScenesArgsHandle"/>. The
	/// <see cref="Dispose"/> method leaves the
	/// <see cref="ScenesArgsHandle"/> in an unusable state. After calling
	/// <see cref="Dispose"/>, you must release all references to the
	/// <see cref="ScenesArgsHandle"/> so the garbage collector can reclaim the memory that
	/// the <see cref="ScenesArgsHandle"/> was occupying.</remarks>
	public void Dispose()
	{
		Dispose(true /* disposing */);
		GC.SuppressFinalize(this);
	}
	#endregion

	/// <summary>
	/// CGScenesArgs的默认构造函数
	/// </summary>
	public unsafe ScenesArgsHandle()
	{
		_ptr = null;
		// Owning by default. Callers that wrap memory owned elsewhere must call
		// SetFreeFlag(false).
		_bFree = true;
	}

	[SpecialName]
	public unsafe ScenesArgsHandle op_Assign(CGScenesArgs* t)
	{
		Attach(t);
		return this;
	}

	[SpecialName]
	static unsafe public CGScenesArgs* op_MemberSelection(ScenesArgsHandle an)
	{
		CGScenesArgs* p = an._ptr;
		return  p;
	}

	static unsafe public implicit operator CGScenesArgs*(ScenesArgsHandle an)
	{
		CGScenesArgs* pThis = an._ptr;
		return pThis;
	}

	/// <summary>
	/// Gives up ownership and returns the pointer. Dispose will not release it afterwards.
	/// </summary>
	unsafe public CGScenesArgs* Detach()
	{
		CGScenesArgs* t;
		t = _ptr;
		_ptr = null;
		return t;
	}

	/// <summary>
	/// Takes the given pointer. An owned pointer that it replaces is freed first; attaching null
	/// acts as Detach.
	/// </summary>
	unsafe public void Attach(CGScenesArgs* t) => HandleGlue.Attach(_bFree, ref _ptr, t);


	/// <summary>
	/// Turning the flag off lets this wrapper expose native event data without releasing memory
	/// that belongs to something else.
	/// </summary>
	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		this._bFree = bfree;
	}



}

namespace RalteTec.Scene3D
{
	/// <summary>
	/// <para>  事件参数信息类</para>
	/// </summary>
	public class ScenesEventArgs : System.IDisposable
	{
		/// <summary>
		/// Holds the event-args handle. Dispose passes its release on to this handle.
		/// </summary>
		private readonly ScenesArgsHandle m_native;

		#region 属性重载方法
		/// <summary>
		/// <para>  场景集合对象指针</para>
		/// </summary>
		public unsafe Scenes Scenes
		{
			get
			{
				// If there is no native object, the result is null rather than an exception.
				if((CGScenesArgs*)m_native == null) return null;

				CGScenes* ptr=Module1.gdq(ScenesArgsHandle.op_MemberSelection(m_native));
				if(ptr == null) return null;

				// Each read creates a new Scenes wrapper around the same native pointer, so two
				// reads give different managed objects.
				IntPtr pInst = new IntPtr(ptr);
				return new Scenes(pInst);
			}
		}
		/// <summary>
		/// <para>  插入场景的指针</para>
		/// </summary>
		public unsafe Scene InsertedScene
		{
			get
			{
				if((CGScenesArgs*)m_native == null) return null;

				// Null means no scene was inserted by this event.
				CGScene* ptr=Module1.gdp(ScenesArgsHandle.op_MemberSelection(m_native));
				if(ptr == null) return null;

				IntPtr pInst = new IntPtr(ptr);
				return new Scene(pInst);
			}
		}
		/// <summary>
		/// <para>  移除场景的指针</para>
		/// </summary>
		public unsafe Scene RemovedScene
		{
			get
			{
				if((CGScenesArgs*)m_native == null) return null;

				// Null means no scene was removed by this event.
				CGScene* ptr=Module1.gdo(ScenesArgsHandle.op_MemberSelection(m_native));
				if(ptr == null) return null;

				IntPtr pInst = new IntPtr(ptr);
				return new Scene(pInst);
			}
		}
		/// <summary>
		/// <para>  要插入或移除的图层集合的索引</para>
		/// </summary>
		public unsafe int Index
		{
			get
			{
				// Returns -1 when there is no native object, so it cannot be mistaken for the
				// valid index 0.
				if((CGScenesArgs*)m_native == null) return -1;

				return Module1.gdn(ScenesArgsHandle.op_MemberSelection(m_native));
			}
		}
		#endregion
		
		#region 构造函数重载（类对象构造函数、析构函数）
		/// <summary>
		/// Wraps the native args that a callback receives. They belong to the native caller, so this
		/// wrapper does not free them.
		/// </summary>
		public unsafe ScenesEventArgs(IntPtr handle)
		{
			m_native = new ScenesArgsHandle();
			m_native.SetFreeFlag(false);
			m_native.Attach((CGScenesArgs*)handle.ToPointer());
		}
		#endregion
		
		#region 内部类名重载方法
		/// <summary>
		/// <para>  释放类内部所占用的内存</para>
		/// </summary>
		public void ReleaseManagedResources()
		{
			
		}
		#endregion
		
		#region IDisposable 实现
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing){
				try{
					ReleaseManagedResources();
				}finally{
					// Disposes the handle in finally, so the native args are released even if
					// ReleaseManagedResources throws.
					m_native.Dispose();

				}
		   }
		}
		
		public void Dispose()
		{
			Dispose(true /*disposing*/);
		    GC.SuppressFinalize(this);
		}
		#endregion
	}
}

internal partial class SceneArgsHandle : IDisposable
{
	/// <summary>
	/// The raw native pointer for scene property args. It is null until attached.
	/// </summary>
	unsafe private CGSceneArgs* _ptr;
	/// <summary>
	/// When this is false, Dispose leaves the pointer alone.
	/// </summary>
	bool _bFree;

	/// <summary>
	/// Frees the native args only when this handle owns them, then clears the pointer so a second
	/// Dispose does nothing.
	/// </summary>
	unsafe private void ReleaseUnmanagedResources()
	{
		if (_bFree && _ptr != null)
		{
			CGSceneArgs* p = _ptr;
			Module1.delete(p);
			_ptr = null;
		}
	}

	private void ReleaseManagedResources()
	{
		ReleaseUnmanagedResources();
	}

	#region IDisposable members

	virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseManagedResources();
		}
		else
		{
			ReleaseUnmanagedResources();
		}
	}

	/// <summary>
	/// Releases the resources used by the CGSceneArgs object.
	/// </summary>
	/// <remarks>Call <see cref="Dispose"/> when you are finished using the <see cref="SceneArgsHandle"/>. The
	/// <see cref="Dispose"/> method leaves the
	/// <see cref="SceneArgsHandle"/> in an unusable state. After calling
	/// <see cref="Dispose"/>, you must release all references to the
	/// <see cref="SceneArgsHandle"/> so the garbage collector can reclaim the memory that
	/// the <see cref="SceneArgsHandle"/> was occupying.</remarks>
	public void Dispose()
	{
		Dispose(true /* disposing */);
		GC.SuppressFinalize(this);
	}
	#endregion

	/// <summary>
	/// CGSceneArgs的默认构造函数
	/// </summary>
	public unsafe SceneArgsHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	[SpecialName]
	public unsafe SceneArgsHandle op_Assign(CGSceneArgs* t)
	{
		Attach(t);
		return this;
	}

	[SpecialName]
	static unsafe public CGSceneArgs* op_MemberSelection(SceneArgsHandle an)
	{
		CGSceneArgs* p = an._ptr;
		return  p;
	}

	static unsafe public implicit operator CGSceneArgs*(SceneArgsHandle an)
	{
		CGSceneArgs* pThis = an._ptr;
		return pThis;
	}

	unsafe public CGSceneArgs* Detach()
	{
		CGSceneArgs* t;
		t = _ptr;
		_ptr = null;
		return t;
	}

	/// <summary>
	/// Takes the given pointer. An owned pointer that it replaces is freed first; attaching null
	/// acts as Detach.
	/// </summary>
	unsafe public void Attach(CGSceneArgs* t) => HandleGlue.Attach(_bFree, ref _ptr, t);


	/// <summary>
	/// Clear this flag when the native args belong to the caller of the event.
	/// </summary>
	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		this._bFree = bfree;
	}



}

namespace RalteTec.Scene3D
{
	public class SceneArgs : System.IDisposable
	{
		private readonly SceneArgsHandle m_native;
		
		#region 属性重载方法
		
		/// <summary>
		/// The property is spelled Sence, and callers bind to that name, so renaming it breaks
		/// them.
		/// </summary>
		public unsafe Scene Sence
		{
			get {
				if((CGSceneArgs*)m_native == null) return null;

				CGScene* ptr=Module1.gdm(SceneArgsHandle.op_MemberSelection(m_native));
				if(ptr == null) return null;

				IntPtr pInst = new IntPtr(ptr);
				return new Scene(pInst);
			}
		}
		
		public unsafe string PropertyName
		{
			get {
				// Returns an empty string rather than null when there is no native object or no
				// name.
				if((CGSceneArgs*)m_native == null) return string.Empty;

				sbyte* ptr=Module1.gdl(SceneArgsHandle.op_MemberSelection(m_native));
				if(ptr == null) return string.Empty;
				// The native name is copied into a new managed string, so the result stays valid
				// after the args are released.
				return Module1.UnManagedString2ManagedStringA(ptr);
			}
		}
		#endregion
		
		#region 构造函数重载（类对象构造函数、析构函数）
		/// <summary>
		/// Wraps the native args that a callback receives. They belong to the native caller, so this
		/// wrapper does not free them.
		/// </summary>
		public unsafe SceneArgs(IntPtr handle)
		{
			m_native = new SceneArgsHandle();
			m_native.SetFreeFlag(false);
			m_native.Attach((CGSceneArgs*)handle.ToPointer());
		}
		#endregion
		
		#region 内部类名重载方法
		/// <summary>
		/// <para>  释放类内部所占用的内存</para>
		/// </summary>
		public void ReleaseManagedResources()
		{
			
		}
		#endregion
		
		#region IDisposable 实现
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing){
				try{
					ReleaseManagedResources();
				}finally{
					m_native.Dispose();

				}
		   }
		}
		
		public void Dispose()
		{
			Dispose(true /*disposing*/);
		    GC.SuppressFinalize(this);
		}
		#endregion
	}
}

internal partial class Layer3DEventArgsHandle : IDisposable
{
	/// <summary>
	/// The raw native pointer for 3D layer event args.
	/// </summary>
	unsafe private CG3DLayerEventArgs* _ptr;
	/// <summary>
	/// Decides whether Dispose releases the pointer.
	/// </summary>
	bool _bFree;

	/// <summary>
	/// Frees the native args only when this handle owns them, then clears the pointer so a second
	/// Dispose does nothing.
	/// </summary>
	unsafe private void ReleaseUnmanagedResources()
	{
		if (_bFree && _ptr != null)
		{
			CG3DLayerEventArgs* p = _ptr;
			Module1.delete(p);
			_ptr = null;
		}
	}

	private void ReleaseManagedResources()
	{
		ReleaseUnmanagedResources();
	}

	#region IDisposable members

	virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseManagedResources();
		}
		else
		{
			ReleaseUnmanagedResources();
		}
	}

	/// <summary>
	/// Releases the resources used by the CG3DLayerEventArgs object.
	/// </summary>
	/// <remarks>Call <see cref="Dispose"/> when you are finished using the <see cref="Layer3DEventArgsHandle"/>. The
	/// <see cref="Dispose"/> method leaves the
	/// <see cref="Layer3DEventArgsHandle"/> in an unusable state. After calling
	/// <see cref="Dispose"/>, you must release all references to the
	/// <see cref="Layer3DEventArgsHandle"/> so the garbage collector can reclaim the memory that
	/// the <see cref="Layer3DEventArgsHandle"/> was occupying.</remarks>
	public void Dispose()
	{
		Dispose(true /* disposing */);
		GC.SuppressFinalize(this);
	}
	#endregion

	/// <summary>
	/// CG3DLayerEventArgs的默认构造函数
	/// </summary>
	public unsafe Layer3DEventArgsHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	[SpecialName]
	public unsafe Layer3DEventArgsHandle op_Assign(CG3DLayerEventArgs* t)
	{
		Attach(t);
		return this;
	}

	[SpecialName]
	static unsafe public CG3DLayerEventArgs* op_MemberSelection(Layer3DEventArgsHandle an)
	{
		CG3DLayerEventArgs* p = an._ptr;
		return  p;
	}

	static unsafe public implicit operator CG3DLayerEventArgs*(Layer3DEventArgsHandle an)
	{
		CG3DLayerEventArgs* pThis = an._ptr;
		return pThis;
	}

	unsafe public CG3DLayerEventArgs* Detach()
	{
		CG3DLayerEventArgs* t;
		t = _ptr;
		_ptr = null;
		return t;
	}

	/// <summary>
	/// Takes the given pointer. An owned pointer that it replaces is freed first; attaching null
	/// acts as Detach.
	/// </summary>
	unsafe public void Attach(CG3DLayerEventArgs* t) => HandleGlue.Attach(_bFree, ref _ptr, t);


	/// <summary>
	/// Clear this flag when the layer args are owned natively.
	/// </summary>
	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		this._bFree = bfree;
	}



}

namespace RalteTec.Scene3D
{
	public partial class G3DLayerEventArgs : System.IDisposable
	{
		private readonly Layer3DEventArgsHandle m_native;
		
		#region 属性重载方法
		
		public unsafe G3DLayer Layer
		{
			get {
				// Returns null when there is no native object.
				if((CG3DLayerEventArgs*)m_native == null) return null;

				global::G3DLayer* ptr=Module1.gdj(Layer3DEventArgsHandle.op_MemberSelection(m_native));
				if(ptr == null) return null;

				IntPtr pInst = new IntPtr(ptr);
				// GetLayerInstance chooses the managed layer wrapper for this pointer, rather than
				// a fixed new G3DLayer.
				return G3DLayer.GetLayerInstance(pInst);
			}
		}
		
		public unsafe string PropertyName
		{
			get {
				if((CG3DLayerEventArgs*)m_native == null) return string.Empty;

				sbyte* ptr=Module1.gdi(Layer3DEventArgsHandle.op_MemberSelection(m_native));
				if(ptr == null) return string.Empty;
				// Read with the sbyte* string constructor, which uses the system default code
				// page. SceneArgs.PropertyName reads its name through
				// UnManagedString2ManagedStringA instead.
				return new string(ptr);
			}
		}
		#endregion
		
		#region 构造函数重载（类对象构造函数、析构函数）
		/// <summary>
		/// Wraps the native args that a callback receives. They belong to the native caller, so this
		/// wrapper does not free them.
		/// </summary>
		public unsafe G3DLayerEventArgs(IntPtr handle)
		{
			m_native = new Layer3DEventArgsHandle();
			m_native.SetFreeFlag(false);
			m_native.Attach((CG3DLayerEventArgs*)handle.ToPointer());
		}
		#endregion
		
		#region 内部类名重载方法
		/// <summary>
		/// <para>  释放类内部所占用的内存</para>
		/// </summary>
		public void ReleaseManagedResources()
		{
			
		}
		#endregion
		
		#region IDisposable 实现
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing){
				try{
					ReleaseManagedResources();
				}finally{
					m_native.Dispose();

				}
		   }
		}
		
		public void Dispose()
		{
			Dispose(true /*disposing*/);
		    GC.SuppressFinalize(this);
		}
		#endregion
	}
}

internal partial class SceneEventArgsHandle : IDisposable
{
	/// <summary>
	/// The raw native pointer for scene layer-change args.
	/// </summary>
	unsafe private CGGSceneEventArgs* _ptr;
	/// <summary>
	/// Decides whether Dispose releases the pointer.
	/// </summary>
	bool _bFree;

	/// <summary>
	/// Frees the native args only when this handle owns them, then clears the pointer so a second
	/// Dispose does nothing.
	/// </summary>
	unsafe private void ReleaseUnmanagedResources()
	{
		if (_bFree && _ptr != null)
		{
			CGGSceneEventArgs* p = _ptr;
			Module1.delete(p);
			_ptr = null;
		}
	}

	private void ReleaseManagedResources()
	{
		ReleaseUnmanagedResources();
	}

	#region IDisposable members

	virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseManagedResources();
		}
		else
		{
			ReleaseUnmanagedResources();
		}
	}

	/// <summary>
	/// Releases the resources used by the CGGSceneEventArgs object.
	/// </summary>
	/// <remarks>Call <see cref="Dispose"/> when you are finished using the <see cref="SceneEventArgsHandle"/>. The
	/// <see cref="Dispose"/> method leaves the
	/// <see cref="SceneEventArgsHandle"/> in an unusable state. After calling
	/// <see cref="Dispose"/>, you must release all references to the
	/// <see cref="SceneEventArgsHandle"/> so the garbage collector can reclaim the memory that
	/// the <see cref="SceneEventArgsHandle"/> was occupying.</remarks>
	public void Dispose()
	{
		Dispose(true /* disposing */);
		GC.SuppressFinalize(this);
	}
	#endregion

	/// <summary>
	/// CGGSceneEventArgs的默认构造函数
	/// </summary>
	public unsafe SceneEventArgsHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	[SpecialName]
	public unsafe SceneEventArgsHandle op_Assign(CGGSceneEventArgs* t)
	{
		Attach(t);
		return this;
	}

	[SpecialName]
	static unsafe public CGGSceneEventArgs* op_MemberSelection(SceneEventArgsHandle an)
	{
		CGGSceneEventArgs* p = an._ptr;
		return  p;
	}

	static unsafe public implicit operator CGGSceneEventArgs*(SceneEventArgsHandle an)
	{
		CGGSceneEventArgs* pThis = an._ptr;
		return pThis;
	}

	unsafe public CGGSceneEventArgs* Detach()
	{
		CGGSceneEventArgs* t;
		t = _ptr;
		_ptr = null;
		return t;
	}

	/// <summary>
	/// Takes the given pointer. An owned pointer that it replaces is freed first; attaching null
	/// acts as Detach.
	/// </summary>
	unsafe public void Attach(CGGSceneEventArgs* t) => HandleGlue.Attach(_bFree, ref _ptr, t);


	/// <summary>
	/// Clear this flag when the args are owned natively.
	/// </summary>
	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		this._bFree = bfree;
	}



}

namespace RalteTec.Scene3D
{
	public partial class SceneEventArgs : System.IDisposable
	{
		private readonly SceneEventArgsHandle m_native;
		
		#region 属性重载方法
		
		/// <summary>
		/// The name SenceWraper is part of the public API and must stay as it is.
		/// </summary>
		public unsafe Scene SenceWraper
		{
			get {
				if((CGGSceneEventArgs*)m_native == null) return null;

				CGScene* ptr=Module1.gdg(SceneEventArgsHandle.op_MemberSelection(m_native));
				if(ptr == null) return null;

				IntPtr pInst = new IntPtr(ptr);
				return new Scene(pInst);
			}
		}
		
		public unsafe G3DLayer InsertedLayer
		{
			get {
				if((CGGSceneEventArgs*)m_native == null) return null;

				global::G3DLayer* ptr=Module1.gdf(SceneEventArgsHandle.op_MemberSelection(m_native));
				if(ptr == null) return null;

				IntPtr pInst = new IntPtr(ptr);
				// Layer wrappers are built through GetLayerInstance, the same way as in
				// G3DLayerEventArgs.Layer.
				return G3DLayer.GetLayerInstance(pInst);
			}
		}
		
		public unsafe G3DLayer RemovedLayer
		{
			get {
				if((CGGSceneEventArgs*)m_native == null) return null;

				global::G3DLayer* ptr=Module1.gde(SceneEventArgsHandle.op_MemberSelection(m_native));
				if(ptr == null) return null;

				IntPtr pInst = new IntPtr(ptr);
				return G3DLayer.GetLayerInstance(pInst);
			}
		}
		
		public unsafe int Index
		{
			get {
				// Returns 0 when there is no native object, which is also a valid index. This
				// differs from ScenesEventArgs.Index, which returns -1.
				if((CGGSceneEventArgs*)m_native == null) return 0;

				 return Module1.gdd(SceneEventArgsHandle.op_MemberSelection(m_native));
			}
		}
		
		public unsafe int FromIndex
		{
			get {
				// Also 0 when there is no native object. FromIndex and ToIndex are read by
				// separate native calls.
				if((CGGSceneEventArgs*)m_native == null) return 0;

				 return Module1.gdc(SceneEventArgsHandle.op_MemberSelection(m_native));
			}
		}
		
		public unsafe int ToIndex
		{
			get {
				if((CGGSceneEventArgs*)m_native == null) return 0;

				 return Module1.gdb(SceneEventArgsHandle.op_MemberSelection(m_native));
			}
		}
		#endregion
		
		#region 构造函数重载（类对象构造函数、析构函数）
		/// <summary>
		/// Wraps the native args that a callback receives. They belong to the native caller, so this
		/// wrapper does not free them.
		/// </summary>
		public unsafe SceneEventArgs(IntPtr handle)
		{
			m_native = new SceneEventArgsHandle();
			m_native.SetFreeFlag(false);
			m_native.Attach((CGGSceneEventArgs*)handle.ToPointer());
		}
		#endregion
		
		#region 内部类名重载方法
		/// <summary>
		/// <para>  释放类内部所占用的内存</para>
		/// </summary>
		public void ReleaseManagedResources()
		{
			
		}
		#endregion
		
		#region IDisposable 实现
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing){
				try{
					ReleaseManagedResources();
				}finally{
					m_native.Dispose();

				}
		   }
		}
		
		public void Dispose()
		{
			Dispose(true /*disposing*/);
		    GC.SuppressFinalize(this);
		}
		#endregion
	}
}

internal partial class Render3DElemEventArgsHandle : IDisposable
{
	/// <summary>
	/// The raw native pointer for render-element args.
	/// </summary>
	unsafe private CG3DRenderElemEventArgs* _ptr;
	/// <summary>
	/// Decides whether Dispose releases the pointer.
	/// </summary>
	bool _bFree;

	/// <summary>
	/// Frees the native args only when this handle owns them, then clears the pointer so a second
	/// Dispose does nothing.
	/// </summary>
	unsafe private void ReleaseUnmanagedResources()
	{
		if (_bFree && _ptr != null)
		{
			CG3DRenderElemEventArgs* p = _ptr;
			Module1.delete(p);
			_ptr = null;
		}
	}

	private void ReleaseManagedResources()
	{
		ReleaseUnmanagedResources();
	}

	#region IDisposable members

	virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseManagedResources();
		}
		else
		{
			ReleaseUnmanagedResources();
		}
	}

	/// <summary>
	/// Releases the resources used by the CG3DRenderElemEventArgs object.
	/// </summary>
	/// <remarks>Call <see cref="Dispose"/> when you are finished using the <see cref="Render3DElemEventArgsHandle"/>. The
	/// <see cref="Dispose"/> method leaves the
	/// <see cref="Render3DElemEventArgsHandle"/> in an unusable state. After calling
	/// <see cref="Dispose"/>, you must release all references to the
	/// <see cref="Render3DElemEventArgsHandle"/> so the garbage collector can reclaim the memory that
	/// the <see cref="Render3DElemEventArgsHandle"/> was occupying.</remarks>
	public void Dispose()
	{
		Dispose(true /* disposing */);
		GC.SuppressFinalize(this);
	}
	#endregion

	/// <summary>
	/// CG3DRenderElemEventArgs的默认构造函数
	/// </summary>
	public unsafe Render3DElemEventArgsHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	[SpecialName]
	public unsafe Render3DElemEventArgsHandle op_Assign(CG3DRenderElemEventArgs* t)
	{
		Attach(t);
		return this;
	}

	[SpecialName]
	static unsafe public CG3DRenderElemEventArgs* op_MemberSelection(Render3DElemEventArgsHandle an)
	{
		CG3DRenderElemEventArgs* p = an._ptr;
		return  p;
	}

	static unsafe public implicit operator CG3DRenderElemEventArgs*(Render3DElemEventArgsHandle an)
	{
		CG3DRenderElemEventArgs* pThis = an._ptr;
		return pThis;
	}

	unsafe public CG3DRenderElemEventArgs* Detach()
	{
		CG3DRenderElemEventArgs* t;
		t = _ptr;
		_ptr = null;
		return t;
	}

	/// <summary>
	/// Takes the given pointer. An owned pointer that it replaces is freed first; attaching null
	/// acts as Detach.
	/// </summary>
	unsafe public void Attach(CG3DRenderElemEventArgs* t) => HandleGlue.Attach(_bFree, ref _ptr, t);


	/// <summary>
	/// Clear this flag when the render args belong to the native caller.
	/// </summary>
	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		this._bFree = bfree;
	}



}

namespace RalteTec.Scene3D
{
	/// <summary>
	/// <para>  三维的图层渲染事件参数类</para>
	/// </summary>
	public class Render3DElemEventArgs : System.IDisposable
	{
		private readonly Render3DElemEventArgsHandle m_native;
		
		#region 属性重载方法
		/// <summary>
		/// <para>  三维图层所在的场景对象</para>
		/// </summary>
		public unsafe Scene OwnScene
		{
			get {
				if((CG3DRenderElemEventArgs*)m_native == null) return null;

				// Null when the native args name no scene. Each read returns a new Scene wrapper.
				CGScene* ptr=Module1.gcl(Render3DElemEventArgsHandle.op_MemberSelection(m_native));
				if(ptr == null) return null;

				IntPtr pInst = new IntPtr(ptr);
				return new Scene(pInst);
			}
		}
		#endregion
		
		#region 构造函数重载（类对象构造函数、析构函数）
		/// <summary>
		/// Wraps the native args that a callback receives. They belong to the native caller, so this
		/// wrapper does not free them.
		/// </summary>
		public unsafe Render3DElemEventArgs(IntPtr handle)
		{
			m_native = new Render3DElemEventArgsHandle();
			m_native.SetFreeFlag(false);
			m_native.Attach((CG3DRenderElemEventArgs*)handle.ToPointer());
		}
		#endregion
		
		#region 内部类名重载方法
		/// <summary>
		/// <para>  释放类内部所占用的内存</para>
		/// </summary>
		public void ReleaseManagedResources()
		{
			
		}
		#endregion
		
		#region IDisposable 实现
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing){
				try{
					ReleaseManagedResources();
				}finally{
					m_native.Dispose();

				}
		   }
		}
		
		public void Dispose()
		{
			Dispose(true /*disposing*/);
		    GC.SuppressFinalize(this);
		}
		#endregion
	}
}

//**********************************************图层事件参数类********************************************

internal partial class LayerEventArgsHandle : IDisposable
{
	/// <summary>
	/// The raw native pointer for 2D layer event args.
	/// </summary>
	unsafe private CGLayerEventArgs* _ptr;
	/// <summary>
	/// Decides whether Dispose releases the pointer.
	/// </summary>
	bool _bFree;

	/// <summary>
	/// Frees the native args only when this handle owns them, then clears the pointer so a second
	/// Dispose does nothing.
	/// </summary>
	unsafe private void ReleaseUnmanagedResources()
	{
		if (_bFree && _ptr != null)
		{
			CGLayerEventArgs* p = _ptr;
			Module1.delete(p);
			_ptr = null;
		}
	}

	private void ReleaseManagedResources()
	{
		ReleaseUnmanagedResources();
	}

	#region IDisposable members

	virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseManagedResources();
		}
		else
		{
			ReleaseUnmanagedResources();
		}
	}

	/// <summary>
	/// Releases the resources used by the CGLayerEventArgs object.
	/// </summary>
	/// <remarks>Call <see cref="Dispose"/> when you are finished using the <see cref="LayerEventArgsHandle"/>. The
	/// <see cref="Dispose"/> method leaves the
	/// <see cref="LayerEventArgsHandle"/> in an unusable state. After calling
	/// <see cref="Dispose"/>, you must release all references to the
	/// <see cref="LayerEventArgsHandle"/> so the garbage collector can reclaim the memory that
	/// the <see cref="LayerEventArgsHandle"/> was occupying.</remarks>
	public void Dispose()
	{
		Dispose(true /* disposing */);
		GC.SuppressFinalize(this);
	}
	#endregion

	/// <summary>
	/// CGLayerEventArgs的默认构造函数
	/// </summary>
	public unsafe LayerEventArgsHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	[SpecialName]
	public unsafe LayerEventArgsHandle op_Assign(CGLayerEventArgs* t)
	{
		Attach(t);
		return this;
	}

	[SpecialName]
	static unsafe public CGLayerEventArgs* op_MemberSelection(LayerEventArgsHandle an)
	{
		CGLayerEventArgs* p = an._ptr;
		return  p;
	}

	static unsafe public implicit operator CGLayerEventArgs*(LayerEventArgsHandle an)
	{
		CGLayerEventArgs* pThis = an._ptr;
		return pThis;
	}

	unsafe public CGLayerEventArgs* Detach()
	{
		CGLayerEventArgs* t;
		t = _ptr;
		_ptr = null;
		return t;
	}

	/// <summary>
	/// Takes the given pointer. An owned pointer that it replaces is freed first; attaching null
	/// acts as Detach.
	/// </summary>
	unsafe public void Attach(CGLayerEventArgs* t) => HandleGlue.Attach(_bFree, ref _ptr, t);


	/// <summary>
	/// Clear this flag when the args are owned natively.
	/// </summary>
	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		this._bFree = bfree;
	}



}

namespace RalteTec.GeoMap
{
	/// <summary>
	/// <para>  图层事件参数类</para>
	/// </summary>
	public partial class LayerEventArgs : System.IDisposable
	{
		private readonly LayerEventArgsHandle m_native;
		
		#region 属性重载方法
		
		public unsafe MapLayer Layer
		{
			get {
				if((CGLayerEventArgs*)m_native == null) return null;

				GLayer* ptr=Module1.gel(LayerEventArgsHandle.op_MemberSelection(m_native));
				if(ptr == null) return null;

				IntPtr pInst = new IntPtr(ptr);
				// The managed layer type is chosen by GetLayerInstance for this native pointer.
				return MapLayer.GetLayerInstance(pInst);
			}
		}
		
		public unsafe Display Display
		{
			get {
				if((CGLayerEventArgs*)m_native == null) return null;

				CGDisplay* ptr=Module1.gek(LayerEventArgsHandle.op_MemberSelection(m_native));
				if(ptr == null) return null;

				IntPtr pInst = new IntPtr(ptr);
				// A new Display wrapper is created on each read around the same native pointer.
				return new Display(pInst);
			}
		}
		
		public unsafe string PropertyName
		{
			get {
				if((CGLayerEventArgs*)m_native == null) return string.Empty;

				sbyte* ptr=Module1.gej(LayerEventArgsHandle.op_MemberSelection(m_native));
				if(ptr == null) return string.Empty;
				// The sbyte* string constructor decodes the name with the system default code
				// page.
				return new string(ptr);
			}
		}
		#endregion
		
		#region 构造函数重载（类对象构造函数、析构函数）
		/// <summary>
		/// Wraps the native args that a callback receives. They belong to the native caller, so this
		/// wrapper does not free them.
		/// </summary>
		public unsafe LayerEventArgs(IntPtr handle)
		{
			m_native = new LayerEventArgsHandle();
			m_native.SetFreeFlag(false);
			m_native.Attach((CGLayerEventArgs*)handle.ToPointer());
		}
		#endregion
		
		#region 内部类名重载方法
		/// <summary>
		/// <para>  释放类内部所占用的内存</para>
		/// </summary>
		public void ReleaseManagedResources()
		{
			
		}
		#endregion
		
		#region IDisposable 实现
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if(disposing){
				try{
					ReleaseManagedResources();
				}finally{
					m_native.Dispose();

				}
		   }
		}
		
		public void Dispose()
		{
			Dispose(true /*disposing*/);
		    GC.SuppressFinalize(this);
		}
		#endregion
	}
}

internal partial class GroupLayerEventArgsHandle : IDisposable
{
	/// <summary>
	/// The raw native pointer for group-layer event args.
	/// </summary>
	unsafe private CGGroupLayerEventArgs* _ptr;
	/// <summary>
	/// Decides whether Dispose releases the pointer.
	/// </summary>
	bool _bFree;

	/// <summary>
	/// Frees the native args only when this handle owns them, then clears the pointer so a second
	/// Dispose does nothing.
	/// </summary>
	unsafe private void ReleaseUnmanagedResources()
	{
		if (_bFree && _ptr != null)
		{
			CGGroupLayerEventArgs* p = _ptr;
			Module1.delete(p);
			_ptr = null;
		}
	}

	private void ReleaseManagedResources()
	{
		ReleaseUnmanagedResources();
	}

	#region IDisposable members

	virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseManagedResources();
		}
		else
		{
			ReleaseUnmanagedResources();
		}
	}

	/// <summary>
	/// Releases the resources used by the CGGroupLayerEventArgs object.
	/// </summary>
	/// <remarks>Call <see cref="Dispose"/> when you are finished using the <see cref="GroupLayerEventArgsHandle"/>. The
	/// <see cref="Dispose"/> method leaves the
	/// <see cref="GroupLayerEventArgsHandle"/> in an unusable state. After calling
	/// <see cref="Dispose"/>, you must release all references to the
	/// <see cref="GroupLayerEventArgsHandle"/> so the garbage collector can reclaim the memory that
	/// the <see cref="GroupLayerEventArgsHandle"/> was occupying.</remarks>
	public void Dispose()
	{
		Dispose(true /* disposing */);
		GC.SuppressFinalize(this);
	}
	#endregion

	/// <summary>
	/// CGGroupLayerEventArgs的默认构造函数
	/// </summary>
	public unsafe GroupLayerEventArgsHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	[SpecialName]
	public unsafe GroupLayerEventArgsHandle op_Assign(CGGroupLayerEventArgs* t)
	{
		Attach(t);
		return this;
	}

	[SpecialName]
	static unsafe public CGGroupLayerEventArgs* op_MemberSelection(GroupLayerEventArgsHandle an)
	{
		CGGroupLayerEventArgs* p = an._ptr;
		return  p;
	}

	static unsafe public implicit operator CGGroupLayerEventArgs*(GroupLayerEventArgsHandle an)
	{
		CGGroupLayerEventArgs* pThis = an._ptr;
		return pThis;
	}

	unsafe public CGGroupLayerEventArgs* Detach()
	{
		CGGroupLayerEventArgs* t;
		t = _ptr;
		_ptr = null;
		return t;
	}

	/// <summary>
	/// Takes the given pointer. An owned pointer that it replaces is freed first; attaching null
	/// acts as Detach.
	/// </summary>
	unsafe public void Attach(CGGroupLayerEventArgs* t) => HandleGlue.Attach(_bFree, ref _ptr, t);


	/// <summary>
	/// Clear this flag when the group-layer args belong to the native side.
	/// </summary>
	public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
	{
		this._bFree = bfree;
	}



}
