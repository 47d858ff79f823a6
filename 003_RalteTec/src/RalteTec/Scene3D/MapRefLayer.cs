namespace RalteTec.Scene3D
{
	using System.Runtime.InteropServices;
	
	using RalteTec.GeoObjects.Geometry;
	using RalteTec.GeoMap;
	using RalteTec.GeoDataBase;
	using RalteTec.GeoObjects;
	
	public partial class MapRefLayer : G3DLayer
	{
		/// <summary>
		/// The layer keeps no native pointer of its own; the base layer releases its listener.
		/// </summary>
		private void ReleaseNative()
		{
		}
		
		private void _Destroy()
		{
			ReleaseNative();
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool AttachData(RalteTec.GeoDataBase.IBasCls bascls)
		{
			// Map reference layers reject attached data and always report false.
			bool result = false;
			return result;
		}
		
		public override RalteTec.GeoDataBase.IBasCls GetData()
		{
			// Always null, since no data is ever attached to this layer.
			RalteTec.GeoDataBase.IBasCls result = null;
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
