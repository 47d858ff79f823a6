namespace RalteTec.Scene3D
{
	using System.Runtime.InteropServices;
	
	using RalteTec.GeoObjects.Geometry;
	using RalteTec.GeoMap;
	using RalteTec.GeoDataBase;
	using RalteTec.GeoObjects;
	
	public partial class TerrainLayer : G3DLayer
	{
		private unsafe CGTerrainLayer* m_native_inner;
		
		/// <summary>
		/// The typed pointer only borrows the native layer, which the base holds, so it is just dropped.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			m_native_inner = null;
		}
		
		private void _Destroy()
		{
			// Releases the terrain layer's native part ahead of the base class.
			ReleaseNative();
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool AttachData(RalteTec.GeoDataBase.IBasCls bascls)
		{
			// Terrain layers never accept attached data; this always returns false.
			bool result = false;
			return result;
		}
		
		/// <summary>
		/// Returns 0 when there is no native layer, when dots is null or when its handle is null.
		/// Otherwise the point count and point buffer of dots are passed together.
		/// </summary>
		public unsafe int GetAltitude(RalteTec.GeoObjects.Geometry.Dots3D dots)
		{
			if (m_native_inner == null)
				return 0;
			if (dots == null)
				return 0;
			CVarLine* pDots = (CVarLine*)dots.Handle.ToPointer();
			if (pDots != null)
				return
					Module1.iho((CGTerrainLayer*)m_native_inner, Module1.dlr(pDots), (D_3DOT*)Module1.dlq(pDots));
			return 0;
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
					// The finalizer releases the same native part as dispose.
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
