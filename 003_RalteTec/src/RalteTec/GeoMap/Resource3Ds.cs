using System;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// 三维符号资源集合
	/// </summary>
	public partial class Resource3Ds:IDisposable
	{
		/// <summary>
		/// 与本机交互的对象指针
		/// </summary>
		protected unsafe CGResource3Ds* m_native;

		/// <summary>
		/// 初始化Resource3Ds的新实例
		/// </summary>
		/// <param name="handle">与本机交互的对象句柄</param>
		public unsafe Resource3Ds(IntPtr handle)
		{
			m_native = (CGResource3Ds*)handle.ToPointer();
		}

		/// <summary>
		/// 初始化Resource3Ds的新实例：拥有一个新建的、待本机填充的对象
		/// </summary>
		public unsafe Resource3Ds()
		{
			m_native = (CGResource3Ds*)Module1.@new((uint)sizeof(CGResource3Ds));
			m_isFree = true;
		}

		/// <summary>
		/// Whether this wrapper created, and so deletes, the native object.
		/// </summary>
		private bool m_isFree;

		/// <summary>
		/// Deletes the native object only when this wrapper created it; the pointer is cleared, so
		/// a second call does nothing.
		/// </summary>
		private unsafe void DisposeNative() => HandleGlue.Release(m_isFree, ref m_native);

		/// <summary>
		/// 释放托管资源
		/// </summary>
		private void ReleaseManagedResources()
		{
			DisposeNative();
		}

		/// <summary>
		/// 获取本机数据指针
		/// </summary>
		public unsafe IntPtr Handle
		{
			get
			{
				return new IntPtr(m_native);
			}
		}

		/// <summary>
		/// 获得对应参数的符号库
		/// </summary>
		/// <returns>对应参数的符号库，失败返回null</returns>
		public unsafe Resource3DLibrary GetResource3DLibrary()
		{
			if (m_native == null)
			{
				return null;
			}

			// Null means this collection was built on its own rather than taken from a library.
			CGResource3DLibrary* pResource3DLibrary = Module1.fxx(m_native);
			if (pResource3DLibrary == null)
			{
				return null;
			}

			return new Resource3DLibrary(new IntPtr(pResource3DLibrary));
		}

		/// <summary>
		/// 获得属性表格记录条数
		/// </summary>
		/// <returns>属性表格记录条数</returns>
		public unsafe int GetResourceCount()
		{
			return Module1.fyd(m_native);
		}

		/// <summary>
		/// 获得指定位置的Resource3D类型，如果返回Resource3DType.Type_Unknown，表示当前记录为无效
		/// </summary>
		/// <param name="index">行号，从0开始</param>
		/// <returns>Resource3D类型，如果返回Resource3DType.Type_Unknown，表示当前记录为无效</returns>
		public unsafe Resource3DType GetResourceType(int index)
		{
			if(m_native == null)
			{
				return Resource3DType.Type_Unknown;
			}

			// Returns the native value cast to the managed enum. Type_Unknown marks an invalid
			// row.
			return (Resource3DType)Module1.fyc(m_native, index);
		}

		/// <summary>
		/// 获得指定类型与行号的Resource3D对象
		/// </summary>
		/// <param name="resType">Resource3D类型</param>
		/// <param name="lNo">行号</param>
		/// <param name="resource3D">Resource3D对象</param>
		/// <returns>行号，失败返回0</returns>
		public unsafe int GetResourceByNo(Resource3DType resType, int lNo, ref Resource3D resource3D)
		{
			if (m_native == null)
			{
				resource3D = null;
				return 0;
			}

			CGResource3D* res;
			res = null;
			int n = Module1.fya(m_native, (global::Resource3DType)resType, lNo, &res);
			// If the native call left no resource pointer, the call is reported as failed with 0
			// and a null output.
			if(res == null)
			{
				resource3D = null;
				return 0;
			}
			IntPtr ptr = new IntPtr(res);
			// The new wrapper sets no ownership flag over the returned pointer.
			resource3D = new Resource3D(ptr);
			return n;
		}

		/// <summary>
		/// 根据Resource3D类型和行号查询有无指定的Resource3D，返回此Resource3D在资源集合里的序号，如果返回0，表示未找到
		/// </summary>
		/// <param name="resType">Resource3D类型</param>
		/// <param name="lNo">行号</param>
		/// <returns>Resource3D在资源集合里的序号，如果返回0，表示未找到</returns>
		public unsafe int IndexOf(Resource3DType resType, int lNo)
		{
			if (m_native == null)
			{
				return 0;
			}

			// 0 means not found, so valid positions start at 1.
			return Module1.fxz(m_native, (global::Resource3DType)resType, lNo);
		}

		/// <summary>
		/// 根据Resource3D对象查询有无此Resource3D，返回此Resource3D在资源集合里的序号，如果返回0，表示未找到
		/// </summary>
		/// <param name="resource3D">Resource3D对象</param>
		/// <returns>Resource3D在资源集合里的序号，如果返回0，表示未找到</returns>
		public unsafe int IndexOf(Resource3D resource3D)
		{
			if (m_native == null||resource3D == null)
			{
				return 0;
			}
			// A wrapper with a null handle is treated as not found.
			CGResource3D* res = (CGResource3D*)resource3D.Handle;
			if(res == null)
			{ return 0; }
			return Module1.fxz(m_native, res);
		}

		#region IDisposable 成员

		/// <summary>
		/// 销毁资源
		/// </summary>
		/// <param name="disposing">是否执行托管资源清理</param>
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// get rid of managed resources
			if (disposing)
			{
				ReleaseManagedResources();
			}
			else
			{
				// Both dispose paths release through DisposeNative.
				DisposeNative();
			}
		}

		/// <summary>
		/// 终结器
		/// </summary>
		~Resource3Ds()
		{
			Dispose(false);
		}

		/// <summary>
		/// Releases all resources used by this instance.
		/// </summary>
        public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
