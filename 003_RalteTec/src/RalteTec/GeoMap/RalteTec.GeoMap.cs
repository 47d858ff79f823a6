/*
 * Wraps two native clipping objects for managed callers: GeoDistributedClip loads a file and then
 * cuts tiles of a Map for a node into a save path, and GeoNewClipStandard loads and saves a file
 * and exposes its origin point and picture info. Each wrapper's constructor asks Module1.@new for
 * a block the size of the native type and attaches it to a handle object that holds the pointer.
 * Every file method converts the path to an unmanaged ANSI string, calls one Module1 function,
 * frees that string with dic and turns a positive result into true. Disposing a wrapper disposes
 * its handle. ClipStandardHandle frees its pointer with crz and sets it to null, so later null
 * checks make calls return false or unfilled values.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

//**********************************************地图数据加载相关实现类********************************************

//------------------------------------
//  分布式裁切地图  调入对象操作类
//------------------------------------

namespace RalteTec.GeoMap
{
	/// <summary>
	/// <para>  分布式裁切地图  调入对象操作类</para>
	/// </summary>
	public class GeoDistributedClip : System.IDisposable
	{
		/// <summary>
		/// Holds the native clip pointer. Every method reads it through the pointer conversion, and
		/// Dispose releases it.
		/// </summary>
		private readonly NativeDistributedClip m_native;
		
		#region 构造函数重载（类对象构造函数、析构函数）
		/// <summary>
		/// <para>  构造函数：新对象拥有一个新建的本地裁切对象</para>
		/// </summary>
		public unsafe GeoDistributedClip()
		{
			m_native = new NativeDistributedClip();
			m_native.Attach((CGDistributedClip*)Module1.@new((uint)sizeof(CGDistributedClip)));
		}
		#endregion
		
		#region 操作方法（GeoError是UINT）
		/// <summary>
		/// <para>  打开 QKML 文件并解析。 </para>
        /// <para>  bool Load(string szFilePath);</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Load(string szFilePath)
        {

			// The cast reads the wrapped native pointer. A null pointer or a null path gives false
			// before any string is converted.
			if((CGDistributedClip*)m_native==null || szFilePath==null)
				return false;
		
			sbyte* szFilePathPtr = Module1.ManagedString2UnmanagedStringA(szFilePath);
            if(szFilePathPtr==null)
                return false;


		
			// gim returns a bool, which is mapped to 1 or 0 so that the shared nResult>0 test
			// below gives true only for true.
			int nResult = Module1.gim(NativeDistributedClip.op_MemberSelection(m_native), szFilePathPtr) ? 1 : 0;
		
			// The ANSI copy is freed only after gim has read it. Returning before this point,
			// apart from the failed-conversion exit above, would leak the copy.
			Module1.dic((void*)szFilePathPtr);
			szFilePathPtr=null;

			return nResult>0;
        }

		/// <summary>
		/// <para>  分布式切片地图裁切  bool DoClipTile(Map pMap, int iNodeID, string savePath);</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool DoClipTile(Map pMap, int iNodeID, string savePath)
        {
			
			if((CGDistributedClip*)m_native==null || pMap==null || savePath==null)
				return false;
			sbyte* szSavePtr = Module1.ManagedString2UnmanagedStringA(savePath);
			if(szSavePtr==null)
                return false;


			// pMap was checked above, so the map's Handle pointer is always what gets passed.
			// gil's int result counts as success only when it is greater than 0.
			int nResult = Module1.gil(NativeDistributedClip.op_MemberSelection(m_native), (CGMap*)(pMap==null?(CGMap*)null:pMap.Handle.ToPointer()), iNodeID, szSavePtr);
            Module1.dic((void*)szSavePtr);
            szSavePtr =null;

			return nResult>0;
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
					// In a finally block, so the native handle is disposed even if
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

//---------------------------------------
//  自动裁切调入对象 调入对象操作类
//---------------------------------------

internal class ClipStandardHandle : IDisposable
{
	/// <summary>
	/// Raw native pointer. It is null before Attach, after Detach and after release.
	/// </summary>
	unsafe private CGNewClipStandard* _ptr;
	/// <summary>
	/// Ownership flag, set to true by the constructor. Only when it is set do release and Attach
	/// free the pointer with crz.
	/// </summary>
	bool _bFree;
	unsafe private void ReleaseUnmanagedResources()
	{
		// The null assignment below makes a second release, or a release after Detach, do nothing.
		if(_bFree && _ptr != null)
		{
			CGNewClipStandard* p = _ptr;
			Module1.crz((CGNewClipStandard*)(p), (UInt32)1);
			_ptr = null;
		}
	}

	private void ReleaseManagedResources()
	{
		ReleaseUnmanagedResources();
	}

	#region IDisposable members

	/// <summary>
	/// Both branches end in the same release, so the pointer is freed whether or not disposing is
	/// true.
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
	/// Releases the resources used by the CGNewClipStandard object.
	/// </summary>
	/// <remarks>Call <see cref="Dispose"/> when you are finished using the <see cref="ClipStandardHandle"/>. The
	/// <see cref="Dispose"/> method leaves the
	/// <see cref="ClipStandardHandle"/> in an unusable state. After calling
	/// <see cref="Dispose"/>, you must release all references to the
	/// <see cref="ClipStandardHandle"/> so the garbage collector can reclaim the memory that
	/// the <see cref="ClipStandardHandle"/> was occupying.</remarks>
	public void Dispose()
	{
		Dispose(true /* disposing */);
		GC.SuppressFinalize(this);
	}
	#endregion

	/// <summary>
	/// CGNewClipStandard的默认构造函数
	/// </summary>
	public unsafe ClipStandardHandle()
	{
		_ptr = null;
		_bFree = true;
	}

	[SpecialName]
	public unsafe ClipStandardHandle op_Assign(CGNewClipStandard* t)
	{
		// Returns this so the assignment can be chained. Attach frees any owned pointer it
		// replaces.
		Attach(t);
		return this;
	}

	[SpecialName]
	static unsafe public CGNewClipStandard* op_MemberSelection(ClipStandardHandle an)
	{
		// Reads the pointer without touching ownership, just as the implicit conversion below
		// does.
		CGNewClipStandard* p = an._ptr;
		return  p;
	}

	static unsafe public implicit operator CGNewClipStandard*(ClipStandardHandle an)
	{
		CGNewClipStandard* pThis = an._ptr;
		return pThis;
	}

	unsafe public CGNewClipStandard* Detach()
	{
		CGNewClipStandard* t;
		t = _ptr;
		// Clears the field without freeing, so the caller now owns the returned pointer and
		// release skips it.
		_ptr = null;
		return t;
	}

	unsafe public void Attach(CGNewClipStandard* t)
	{
		if(t != null) 
		{
			// Attaching the pointer already held does nothing, so it is not freed while still in
			// use.
			if(_ptr != t) 
			{
				CGNewClipStandard* pOld = _ptr;
				if(_bFree && pOld != null)
				{
					// The previous pointer is released before being replaced, only while _bFree
					// is set, as in ReleaseUnmanagedResources.
					Module1.crz((CGNewClipStandard*)pOld, (UInt32)1);
				}
				_ptr = t;
			}
		}
		else
		{
			// Attaching null drops the current pointer without freeing it.
			Detach();
		}
	}
}

namespace RalteTec.GeoMap
{
	/// <summary>
	/// <para>  自动裁切调入对象 RBO矢量文件 调入对象操作类</para>
	/// </summary>
	public class GeoNewClipStandard : System.IDisposable
	{
		/// <summary>
		/// Its _bFree stays true from the ClipStandardHandle constructor, so disposing this wrapper
		/// frees the native object through crz.
		/// </summary>
		private readonly ClipStandardHandle m_native;
		#region 属性重载方法
		/// <summary>
		/// <para>  初始原点值，在没有投影坐标系的情况下有意义，用于与前一个实现类兼容。</para>
		/// </summary>
		public unsafe RalteTec.GeoObjects.Geometry.Dot OriginPoint
		{
			// Each read builds a new Dot and passes its native handle to gih. If the native
			// pointer is null, the new unfilled Dot is returned instead of null.
			get {
				
				RalteTec.GeoObjects.Geometry.Dot dot =null;
				dot=new RalteTec.GeoObjects.Geometry.Dot();
				D_DOT* pDot=null;
				
				if((CGNewClipStandard*)m_native!=null)
				{
					pDot=(object)dot==null?(D_DOT*)null:(D_DOT*)dot.Handle.ToPointer();
					Module1.gih(ClipStandardHandle.op_MemberSelection(m_native), (D_DOT*)(pDot==null?(D_DOT*)null:pDot));
				}
				return dot;
			}
			set {
				
				// After Dispose the pointer is null, so an assignment then does nothing.
				if((CGNewClipStandard*)m_native!=null)
				{
					// A null value passes a null D_DOT pointer to gig.
					D_DOT* _tmp_Dot=(object)value==null? (D_DOT*)null: (D_DOT*)value.Handle.ToPointer();
					Module1.gig(ClipStandardHandle.op_MemberSelection(m_native), (D_DOT*)_tmp_Dot);
				}
			}
		}
		/// <summary>
		/// <para>  PicInfo ImagR16的图例信息，当调入的数据为ImageR16类型时使用。</para>
		/// </summary>
		public unsafe GeoGPictureInfo PicInfo
		{
			// Works like OriginPoint: a new GeoGPictureInfo is handed to gif through its handle
			// and returned even when nothing was filled in.
			get
			{
				
				GeoGPictureInfo _tmp_objectvalue=null;
				_tmp_objectvalue=new GeoGPictureInfo();
				GPictureInfo* pPicInfoI=null;

				if((CGNewClipStandard*)m_native!=null)
				{
					pPicInfoI=_tmp_objectvalue==null?(GPictureInfo*)null:(GPictureInfo*)_tmp_objectvalue.Handle.ToPointer();
					Module1.gif(ClipStandardHandle.op_MemberSelection(m_native), (GPictureInfo*)(pPicInfoI==null?(GPictureInfo*)null:pPicInfoI));
				}
				return _tmp_objectvalue;
			}
			set {

				if((CGNewClipStandard*)m_native!=null)
				{
					GPictureInfo*  _tmp_GPicInfo=value==null? (GPictureInfo*)null: (GPictureInfo*)value.Handle.ToPointer();
					Module1.gie(ClipStandardHandle.op_MemberSelection(m_native), (GPictureInfo*)_tmp_GPicInfo);
				}
			}
		}
		#endregion
		
		#region 构造函数重载（类对象构造函数、析构函数）
		/// <summary>
		/// <para>  构造函数：新对象拥有一个新建的本地调入对象</para>
		/// </summary>
		public unsafe GeoNewClipStandard()
		{
			m_native = new ClipStandardHandle();
			// Attach takes ownership of the new block, which is later freed with crz when this
			// wrapper is disposed.
			m_native.Attach((CGNewClipStandard*)Module1.@new((uint)sizeof(CGNewClipStandard)));
		}
		#endregion
		
		#region 操作方法（GeoError是UINT）
		/// <summary>
		/// <para>  打开 RBO 文件并解析。 </para>
        /// <para>  bool Load(string szFilePath);</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Load(string szFilePath)
        {
			// Unlike the distributed Load, the path is not checked for null here. A null result
			// from the conversion still gives false below.
			if((CGNewClipStandard*)m_native==null)
				return false;

            sbyte* szFilePathPtr;
            int  nResult=0;
            szFilePathPtr= Module1.ManagedString2UnmanagedStringA(szFilePath);
            if(szFilePathPtr==null)
                return false;

            // gij returns an int, and only a value above 0 is reported as success.
            nResult = Module1.gij(ClipStandardHandle.op_MemberSelection(m_native), szFilePathPtr);
            Module1.dic((void*)szFilePathPtr);
            szFilePathPtr=null;

			return nResult>0;
        }
		
		/// <summary>
		/// <para>  保存 RBO 文件。 </para>
        /// <para>  bool Save(string szFilePath);</para>
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Save(string szFilePath)
        {

			if((CGNewClipStandard*)m_native==null)
				return false;


            sbyte* szFilePathPtr;
            int  nResult=0;
            szFilePathPtr= Module1.ManagedString2UnmanagedStringA(szFilePath);
            if(szFilePathPtr==null)
                return false;

            // Same sequence as Load, but gii writes the file instead of reading it.
            nResult = Module1.gii(ClipStandardHandle.op_MemberSelection(m_native), szFilePathPtr);
            Module1.dic((void*)szFilePathPtr);
            szFilePathPtr=null;

			return nResult>0;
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
					// Frees the native object and clears the handle's pointer. After that, Load
					// and Save return false and the properties return unfilled objects.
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
