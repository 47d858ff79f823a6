/*
 * Exposes model-layer operations (label, render type, render grid size) through a typed native
 * pointer kept beside the base layer's item. Each call checks that pointer first and returns a
 * neutral value when it is null: null, 0 or RenderCommon. Disposal clears the pointer and then
 * hands on to the base Dispose, on both the explicit and the finalizer path.
 */
namespace RalteTec.Scene3D
{
	using System.Runtime.InteropServices;
	
	using RalteTec.GeoObjects.Geometry;
	using RalteTec.GeoMap;
	using RalteTec.GeoDataBase;
	using RalteTec.GeoObjects;
	
	public partial class ModelLayer : G3DLayer
	{
		private unsafe CGModelLayer* m_native_inner;
		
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
		
		public virtual unsafe Label3D GetLabel()
		{
			Label3D result;
			if (m_native_inner == null)
				result = null;
			else
			{
				CG3DLabel* pLabel = Module1.hol(m_native_inner);
				// A null label pointer yields null rather than an empty Label3D wrapper.
				if (pLabel == null)
					result = null;
				else
				{
					result = new Label3D(pLabel);
				}
			}
			
			return result;
		}
		
		public unsafe int SetRenderType(ModelRenderType renderType)
		{
			if (m_native_inner == null)
				return 0;
			// The enum is narrowed through int to sbyte, so only values from -128 to 127 reach the
			// native call unchanged.
			return Module1.ihv((CGModelLayer*)m_native_inner, (sbyte)(int)renderType);
		}
		public unsafe ModelRenderType GetRenderType()
		{
			if (m_native_inner == null)
				return ModelRenderType.RenderCommon;
			return (ModelRenderType)Module1.ihu((CGModelLayer*)m_native_inner);
		}
		public unsafe int SetRenderGridSize(int row, int col)
		{
			if (m_native_inner == null)
				return 0;
			return Module1.iht((CGModelLayer*)m_native_inner, row, col);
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
