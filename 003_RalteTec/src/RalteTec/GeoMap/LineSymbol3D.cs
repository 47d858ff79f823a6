using System;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// 线状三维符号
	/// </summary>
	public partial class LineSymbol3D:Symbol3D
	{
		/// <summary>
		/// 与本机交互的对象指针
		/// </summary>
		protected unsafe CGLineSymbol3D* m_native;

		/// <summary>
		/// 初始化LineSymbol3D的新实例
		/// </summary>
		/// <param name="handle">与本机交互的对象句柄</param>
		public unsafe LineSymbol3D(IntPtr handle)
			:base()
		{
			// an exception can occur in base constructor
			// and the Dispose method will be never called
			// so we must take care of memory allocated
			bool success = false;
			try
			{
				// Stores the pointer typed as a line symbol.
				this.m_native = (CGLineSymbol3D*)handle.ToPointer();
				// Also stores it as the Symbol3D pointer, so the two views cannot disagree.
				this.m_native_inner = (CGSymbol3D*)m_native;
				success = true;
			}
			finally
			{
				if (!success)
				{
					// Disposes the base if setup fails, since Dispose would otherwise never run.
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// 释放托管资源
		/// </summary>
		private void ReleaseManagedResources()
		{
			DisposeNative();
		}

		#region IDisposable 成员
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
					base.Dispose(false);
				}
			}
		}
		#endregion
	}
}
