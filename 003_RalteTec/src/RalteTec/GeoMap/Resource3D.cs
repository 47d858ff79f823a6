using System;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// 三维符号资源
	/// </summary>
	public partial class Resource3D:IDisposable
	{
		/// <summary>
		/// 与本机交互的对象指针
		/// </summary>
		protected unsafe CGResource3D* m_native;

		/// <summary>
		/// 初始化Resource3D的新实例
		/// </summary>
		/// <param name="handle">与本机交互的对象句柄</param>
		public unsafe Resource3D(IntPtr handle)
		{
			// Wraps the given pointer as is. No ownership flag is set here.
			m_native = (CGResource3D*)handle.ToPointer();
		}

		/// <summary>
		/// 初始化Resource3D的新实例：拥有一个新建的、待本机填充的对象
		/// </summary>
		public unsafe Resource3D()
		{
			m_native = (CGResource3D*)Module1.@new((uint)sizeof(CGResource3D));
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

			// Null means this resource does not belong to a symbol library.
			CGResource3DLibrary* pResource3DLibrary = Module1.fyg(m_native);
			if (pResource3DLibrary == null)
			{
				return null;
			}

			return new Resource3DLibrary(new IntPtr(pResource3DLibrary));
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
				// Both dispose paths call DisposeNative, so the finalizer releases the same thing
				// an explicit Dispose would.
				ReleaseManagedResources();
			}
			else
			{
				DisposeNative();
			}
		}

		/// <summary>
		/// 终结器
		/// </summary>
		~Resource3D()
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
