using System;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// 三维符号基类
	/// </summary>
	public class Symbol3D:Symbol
	{
		/// <summary>
		/// 与本机数据结构交互的对象
		/// </summary>
		private protected unsafe CGSymbol3D* m_native_inner;

		/// <summary>
		/// 初始化Symbol3D的新实例
		/// </summary>
		/// <param name="handle">本机指针句柄</param>
		public unsafe Symbol3D(IntPtr handle)
			:base()
		{
			// an exception can occur in base constructor
			// and the Dispose method will be never called
			// so we must take care of memory allocated
			bool success = false;
			// If setup throws, the finally block disposes the base, so the base constructor's
			// allocations are not leaked.
			try
			{
				this.m_native_inner = (CGSymbol3D*)handle.ToPointer();
				// Points the base symbol at the same native object, so base operations act on this
				// 3D symbol.
				this.NativeSymbol = (GSymbol*)m_native_inner;
				// A symbol built from a handle does not own its native object.
				this.m_bfree = false;
				success = true;
			}
			finally
			{
				if (!success)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// 初始化Symbol3D的新实例
		/// </summary>
		public unsafe Symbol3D()
			:base()
		{
			// an exception can occur in base constructor
			// and the Dispose method will be never called
			// so we must take care of memory allocated
			bool success = false;
			try
			{
				// A symbol made with no handle wraps nothing, so Handle returns IntPtr.Zero.
				m_native_inner = null;
				success = true;
			}
			finally
			{
				if (!success)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// 释放本机资源
		/// </summary>
		protected void DisposeNative()
		{
		}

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
				return new IntPtr(m_native_inner);
			}
		}

		#region IDisposable 成员
		/// <summary>
		/// 销毁资源
		/// </summary>
		/// <param name="disposing">是否执行托管资源清理</param>
		protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// get rid of managed resources
			if (disposing)
			{
				try
				{
					ReleaseManagedResources();
				}
				finally
				{
					// Base disposal runs even if the release above throws.
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					DisposeNative();
				}
				finally
				{
					// Base disposal also runs on the finalizer path.
					base.Dispose(false);
				}
			}
		}
		#endregion
	}
}
