using System;

namespace RalteTec.GeoMap.EditUtility
{
	/// <summary>
	/// 本机接边对象指针的包装
	/// </summary>
	internal class JoinEdgeHandle : IDisposable
	{
		/// <summary>
		/// 本机接边对象指针
		/// </summary>
		private unsafe CGJoinEdge* _ptr;

		/// <summary>
		/// 是否负责释放本机对象
		/// </summary>
		private bool _bFree;

		/// <summary>
		/// 初始化JoinEdgeHandle的新实例
		/// </summary>
		public unsafe JoinEdgeHandle()
		{
			// Starts empty and owning, so a pointer attached later is freed by Dispose unless
			// SetFreeFlag(false) is called.
			_ptr = null;
			_bFree = true;
		}

		/// <summary>
		/// 释放本机对象
		/// </summary>
		private unsafe void ReleaseNativePointer()
		{
			if (_bFree && _ptr != null)
			{
				// Frees only when this wrapper owns the pointer, then clears it so a second
				// release does nothing.
				Module1.cvz(_ptr, 1u);
				_ptr = null;
			}
		}

		/// <summary>
		/// 释放托管资源
		/// </summary>
		private void ReleaseManagedResources()
		{
			ReleaseNativePointer();
		}

		/// <summary>
		/// 关联新的本机对象
		/// </summary>
		/// <param name="t">本机对象指针</param>
		/// <returns>当前实例</returns>
		public unsafe JoinEdgeHandle Assign(CGJoinEdge* t)
		{
			Attach(t);
			return this;
		}

		/// <summary>
		/// 获取本机对象指针
		/// </summary>
		/// <param name="handle">包装对象</param>
		/// <returns>本机对象指针</returns>
		public static unsafe CGJoinEdge* GetPointer(JoinEdgeHandle handle)
		{
			return handle._ptr;
		}

		/// <summary>
		/// 转换为本机对象指针
		/// </summary>
		/// <param name="handle">包装对象</param>
		public static unsafe implicit operator CGJoinEdge*(JoinEdgeHandle handle)
		{
			return handle._ptr;
		}

		/// <summary>
		/// 分离本机对象，不释放
		/// </summary>
		/// <returns>分离出的本机对象指针</returns>
		public unsafe CGJoinEdge* Detach()
		{
			// Hands the pointer out without freeing it. The caller becomes responsible for it.
			CGJoinEdge* ptr = _ptr;
			_ptr = null;
			return ptr;
		}

		/// <summary>
		/// 关联本机对象，释放原有对象
		/// </summary>
		/// <param name="t">本机对象指针</param>
		public unsafe void Attach(CGJoinEdge* t)
		{
			if (t != null)
			{
				// Attaching the pointer already held does nothing, so the pointer is not freed
				// while it is still in use.
				if (_ptr != t)
				{
					if (_bFree && _ptr != null)
					{
						// Attach frees the previous pointer only when this wrapper owns it.
						Module1.cvz(_ptr, 1u);
					}
					_ptr = t;
				}
			}
			else
			{
				// Attaching null only detaches. The old pointer is not freed.
				Detach();
			}
		}

		/// <summary>
		/// 设置是否负责释放本机对象
		/// </summary>
		/// <param name="bfree">是否释放</param>
		public void SetFreeFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree)
		{
			_bFree = bfree;
		}

		#region IDisposable 成员

		/// <summary>
		/// 销毁资源
		/// </summary>
		/// <param name="disposing">是否执行托管资源清理</param>
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// Both paths end in ReleaseNativePointer, so finalization also frees an owned
				// pointer.
				ReleaseManagedResources();
			}
			else
			{
				ReleaseNativePointer();
			}
		}

		/// <summary>
		/// 终结器
		/// </summary>
		~JoinEdgeHandle()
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
