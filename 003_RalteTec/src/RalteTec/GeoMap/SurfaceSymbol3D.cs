using System;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// 面状三维符号
	/// </summary>
	public partial class SurfaceSymbol3D : Symbol3D
	{
		/// <summary>
		/// 与本机交互的对象指针
		/// </summary>
		private protected unsafe CGSurfaceSymbol3D* m_native;

		/// <summary>
		/// 初始化SurfaceSymbol3D的新实例
		/// </summary>
		/// <param name="handle">与本机交互的对象句柄</param>
		public unsafe SurfaceSymbol3D(IntPtr handle)
			:base()
		{
			// an exception can occur in base constructor
			// and the Dispose method will be never called
			// so we must take care of memory allocated
			bool success = false;
			try
			{
				// Stores the pointer typed as a surface symbol.
				this.m_native = (CGSurfaceSymbol3D*)handle.ToPointer();
				// Also stores it as the Symbol3D pointer, so both views refer to the same object.
				this.m_native_inner = (CGSymbol3D*)m_native;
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
		/// 三维面状符号中符号元素的个数
		/// </summary>
		/// <returns>三维面状符号中符号元素的个数</returns>
		public unsafe int GetItemCount()
		{
			if (m_native == null)
			{
				return 0;
			}

			// Without a native symbol the count is 0, the same as a symbol with no items.
			return Module1.fwi(m_native);
		}

		/// <summary>
		/// 添加一个面符号元素
		/// </summary>
		/// <param name="item">指定添加的面符号元素</param>
		/// <returns>1 - 成功，0 - 失败</returns>
		public unsafe int AddItem(SurSymbolItem item)
		{
			if (m_native == null)
			{
				return 0;
			}

			// An item whose handle is null is rejected with 0.
			CGSurSymbolItem* res = (CGSurSymbolItem*)item.Handle;
			if(res == null)
			{
				return 0;
			}
			return Module1.fwg(m_native, res);
		}
		/// <summary>
		/// 插入指定序号的面符号元素
		/// </summary>
		/// <param name="index">序号</param>
		/// <param name="item">面符号元素</param>
		/// <returns>1 - 成功，0 - 失败</returns>
		public unsafe int InsertItem(int index, SurSymbolItem item)
		{
			if (m_native == null)
			{
				return 0;
			}

			CGSurSymbolItem* res = (CGSurSymbolItem*)item.Handle;
			if (res == null)
			{
				return 0;
			}
			// index is the position the new item is inserted at.
			return Module1.fwf(m_native, index, res);
		}
		/// <summary>
		/// 更新指定序号的面符号元素
		/// </summary>
		/// <param name="index">序号</param>
		/// <param name="item">更新的面符号元素</param>
		/// <returns>1 - 成功，0 - 失败</returns>
		public unsafe int UpdateItem(int index, SurSymbolItem item)
		{
			if (m_native == null)
			{
				return 0;
			}

			CGSurSymbolItem* res = (CGSurSymbolItem*)item.Handle;
			if (res == null)
			{
				return 0;
			}
			// Replaces the item at index with the given item.
			return Module1.fwe(m_native, index, res);
		}

		/// <summary>
		/// 移出指定序号的面符号元素
		/// </summary>
		/// <param name="index">序号</param>
		/// <returns>1 - 成功，0 - 失败</returns>
		public unsafe int RemoveItem(int index)
		{
			if (m_native == null)
			{
				return 0;
			}

			// Returns 1 if the item at index was removed and 0 otherwise.
			return Module1.fwd(m_native, index);
		}

		/// <summary>
		/// 删除所有的符号元素
		/// </summary>
		/// <returns>1 - 成功，0 - 失败</returns>
		public unsafe int ClearItems()
		{
			if (m_native == null)
			{
				return 0;
			}

			// Removes every item. Returns 1 on success and 0 on failure.
			return Module1.fwc(m_native);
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
