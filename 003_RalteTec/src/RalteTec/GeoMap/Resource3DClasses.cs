using System;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// 三维符号资源集合的符号分类名称集合
	/// </summary>
	public partial class Resource3DClasses:IDisposable
	{
		/// <summary>
		/// 与本机交互的对象指针
		/// </summary>
		protected unsafe CGResource3DClasses* m_native;

		/// <summary>
		/// 初始化Resource3DClasses的新实例
		/// </summary>
		/// <param name="handle">与本机交互的对象句柄</param>
		public unsafe Resource3DClasses(IntPtr handle)
		{
			m_native = (CGResource3DClasses*)handle.ToPointer();
		}

		/// <summary>
		/// The wrapped pointer belongs to the native side, so only the reference is dropped.
		/// </summary>
		private unsafe void DisposeNative()
		{{
			m_native = null;
		}}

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
		/// 获得对应三维库对象
		/// </summary>
		/// <returns>对应三维库对象,失败：返回null</returns>
		public unsafe Resource3DLibrary GetResource3DLibrary()
		{
			if (m_native == null)
			{
				return null;
			}

			CGResource3DLibrary* res = Module1.fxo(m_native);
			if (res == null)
			{
				return null;
			}

			return new Resource3DLibrary(new IntPtr(res));
		}

		/// <summary>
		/// 获得三维符号库资源中分类服号码的总数量
		/// </summary>
		/// <returns>成功：分类服号码的总数量         失败：0</returns>
		public unsafe int GetCount()
		{
			if (m_native == null)
			{
				return 0;
			}

			return Module1.fxu(m_native);
		}

		/// <summary>
		/// 获得三维符号库资源中分类服号码的单个名字         
		/// </summary>
		/// <param name="index">要获得的分类服号码的序号，范围：0～{GetCount-1}</param>
		/// <returns>对应分类服名字</returns>
		public unsafe string GetClassName(int index)
		{
			if (m_native == null)
			{
				return string.Empty;
			}

			// The index range is 0 to GetCount()-1. A null result gives an empty string.
			sbyte* szServerName = Module1.fxt(m_native, index);
			if (szServerName == null)
			{
				return string.Empty;
			}

			// Builds the managed string from a zero-terminated ANSI buffer.
			return new string(szServerName);
		}

		/// <summary>
		/// 查找指定分类名，返回对应的序号       
		/// </summary>
		/// <param name="strClassName">输入，指定要查找的分类名</param>
		/// <returns>成功：序号         失败：0</returns>
		public unsafe int IndexOf(string strClassName)
		{
			if (m_native == null)
			{
				return 0;
			}

			// Null or failed conversion returns 0, the same value as not found.
			sbyte* szClassName = Module1.ManagedString2UnmanagedStringA(strClassName);
			if (szClassName == null)
			{
				return 0;
			}

			int index = Module1.fxs(m_native, szClassName);
			// The temporary ANSI copy is freed after the native call has used it.
			Module1.dic(szClassName);
			return index;
		}

		/// <summary>
		/// 添加新分类服名        
		/// </summary>
		/// <param name="strClassName">添加服名 </param>
		/// <returns>成功：对应序号，失败：0</returns>
		public unsafe int Add(string strClassName)
		{
			if (m_native == null)
			{
				return 0;
			}

			sbyte* szClassName = Module1.ManagedString2UnmanagedStringA(strClassName);
			if (szClassName == null)
			{
				return 0;
			}

			// 0 means the add failed. Otherwise the result is the new class position.
			int index = Module1.fxr(m_native, szClassName);
			Module1.dic(szClassName);
			return index;
		}

		/// <summary>
		/// 移出某个位置的分类服名         
		/// </summary>
		/// <param name="index">要移出的位置序号</param>
		/// <returns>成功：1         失败：0</returns>
		public unsafe int Remove(int index)
		{
			if (m_native == null)
			{
				return 0;
			}

			// Returns 1 on success and 0 on failure.
			return Module1.fxq(m_native, index);
		}

		/// <summary>
		/// 清除所有的分类服名         
		/// </summary>
		/// <returns>成功：1  失败：0</returns>
		public unsafe int Clear()
		{
			if (m_native == null)
			{
				return 0;
			}

			return Module1.fxp(m_native);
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
				DisposeNative();
			}
		}

		/// <summary>
		/// 终结器
		/// </summary>
		~Resource3DClasses()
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
