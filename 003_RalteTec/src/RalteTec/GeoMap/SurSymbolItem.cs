using System;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// 面符号元素，每个三维面符号有若干个这个结构组成
	/// </summary>
	public partial class SurSymbolItem : IDisposable
	{
		/// <summary>
		/// 与本机交互的对象指针
		/// </summary>
		private protected unsafe CGSurSymbolItem* m_native;

		/// <summary>
		/// 初始化SurSymbolItem的新实例
		/// </summary>
		/// <param name="handle">与本机交互的对象句柄</param>
		public unsafe SurSymbolItem(IntPtr handle)
		{
			// Wraps the given pointer without taking a copy of it through any call shown here.
			m_native = (CGSurSymbolItem*)handle.ToPointer();
		}

		/// <summary>
		/// The item belongs to its surface symbol, so only the pointer is cleared here.
		/// </summary>
		private unsafe void DisposeNative()
		{
			m_native = null;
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
				return new IntPtr(m_native);
			}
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
				// Both dispose paths release through DisposeNative.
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
		~SurSymbolItem()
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
