namespace RalteTec.Scene3D
{
	using System.Runtime.InteropServices;
	
	using RalteTec.GeoObjects.Geometry;
	using RalteTec.GeoObjects.Carto3D;
	using RalteTec.GeoMap;
	using RalteTec.GeoDataBase;
	using RalteTec.GeoObjects;
	using RalteTec.Common;
	using RalteTec.Scene3D.Common;
	
	public partial class TerrainLayer : G3DLayer
	{
		private void _Destroy()
		{
			// Releases the terrain layer's native part ahead of the base class.
			jdz();
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool AttachData(RalteTec.GeoDataBase.IBasCls bascls)
		{
			// Terrain layers never accept attached data; this always returns false.
			bool result = false;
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
					// The finalizer releases the same native part as dispose.
					jdz();
				}
				finally
				{
					base.Dispose(false);
				}// Call Dispose in the base class.
			}
		}
	}
}
