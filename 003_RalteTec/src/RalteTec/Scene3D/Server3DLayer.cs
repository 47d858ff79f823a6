namespace RalteTec.Scene3D
{
	using System.Runtime.InteropServices;
	
	using RalteTec.GeoObjects.Geometry;
	using RalteTec.GeoMap;
	using RalteTec.GeoDataBase;
	using RalteTec.GeoObjects;
	
	public partial class Server3DLayer : G3DLayer
	{
		private unsafe CGServer3DLayer* m_native_inner;
		
		/// <summary>
		/// The typed pointer only borrows the native layer, which the base holds, so it is just dropped.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			m_native_inner = null;
		}
		
		private void _Destroy()
		{
			ReleaseNative();
		}
		
		public unsafe int GetZoom()
		{
			int result;
			if (m_native_inner == null)
				result = 0;
			else
			{
				// When no pointer is held the result is also 0, so callers cannot tell that case
				// from a real zoom of 0.
				result = Module1.hmy(m_native_inner);
			}
			
			return result;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AdjustDisplayScale(RalteTec.GeoMap.Transformation trans, int dx, int dy, int ux, int uy, [MarshalAs(UnmanagedType.U1)]
			bool bUseMouseWheel, [MarshalAs(UnmanagedType.U1)]
			bool bRestore)
		{
			bool result;
			if (m_native_inner == null)
				result = false;
			else
			{
				// trans itself must not be null; only the handle taken from it is checked.
				CGTransformation* pTrans = ((CGTransformation*) trans.Handle) ;
				if (pTrans == null)
					result = false;
				else
					result = (Module1.hms(m_native_inner, pTrans, dx, dy, ux, uy, bUseMouseWheel, bRestore) > 0);
			}
			
			return result;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetShowGrid([MarshalAs(UnmanagedType.U1)]
			bool bShow)
		{
			bool result;
			if (m_native_inner == null)
				result = false;
			else
				result = (Module1.hmx(m_native_inner, bShow) > 0);
			
			return result;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsShowGrid()
		{
			bool result;
			if (m_native_inner == null)
				result = false;
			else
				result = Module1.hmw(m_native_inner);
			
			return result;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetShowCopyright([MarshalAs(UnmanagedType.U1)]
			bool bShow)
		{
			bool result;
			if (m_native_inner == null)
				result = false;
			else
				result = (Module1.hmv(m_native_inner, bShow) > 0);
			
			return result;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsShowCopyright()
		{
			bool result;
			if (m_native_inner == null)
				result = false;
			else
				result = Module1.hmu(m_native_inner);
			
			return result;
		}
		
		protected override void Dispose([MarshalAs(UnmanagedType.U1)]
			bool disposing)
		{
			if (disposing)
			{
				// Dispose managed resources.
				try
				{
					_Destroy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseNative();
				}
				finally
				{
					base.Dispose(false);
				}// Call Dispose in the base class.
			}
		}
	}
}
