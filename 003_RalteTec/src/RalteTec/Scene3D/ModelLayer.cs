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
	using GViewHelper;
	using RalteTec.BaseType.Serialization;
	
	public partial class ModelLayer : G3DLayer
	{
		private void _Destroy()
		{
			// Releases the model layer's native part, before the base class releases its own.
			jdv();
		}
		
		public virtual unsafe Label3D GetLabel()
		{
			Label3D result;
			// Returns null when there is no native layer or it has no label.
			if (m_native_inner == null)
				result = null;
			else
			{
				RalteTec.Scene3D.Common.CG3DLabel* pLabel = Module1.hol(m_native_inner);
				if (pLabel == null)
					result = null;
				else
				{
					result = new Label3D(pLabel);
				}
			}
			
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
					// The finalizer path runs the same native release as the dispose path.
					jdv();
				}
				finally
				{
					base.Dispose(false);
				}// Call Dispose in the base class.
			}
		}
	}
}
