using System;

namespace RalteTec.GeoMap.EditUtility
{
	/// <summary>
	/// 接边操作基类
	/// </summary>
	public class JoinEdgeOperate:IDisposable
	{
		/// <summary>
		/// 与本机交互的对象指针
		/// </summary>
		private readonly JoinEdgeHandle m_native;

		/// <summary>
		/// 获取本机数据指针
		/// </summary>
		public unsafe IntPtr Handle
		{
			get
			{
				// Uses the implicit conversion of JoinEdgeHandle to get the raw pointer.
				return new IntPtr((CGJoinEdge*)m_native);
			}
		}


		#region Dispose

		/// <summary>
		/// 释放托管资源
		/// </summary>
		public void ReleaseManagedResources()
		{
		}

		/// <summary>
		/// Releases any unmanaged resources used by this instance.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c> [disposing].</param>
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// The finalizer releases nothing here. The native handle cleans itself up through its
			// own finalizer.
			if (!disposing)
			{
				return;
			}

			// get rid of managed resources
			try
			{
				ReleaseManagedResources();
			}
			finally
			{
				((IDisposable)m_native).Dispose();
			}
		}
		
		#region IDisposable 成员
		/// <summary>
		/// 终结器
		/// </summary>
		~JoinEdgeOperate()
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

		#endregion
	}
}
