/*
 * Adds vector-layer settings (label, globe stretch with its expression, render mode, 3D themes) on
 * top of G3DLayer through a typed native pointer. Each accessor checks the pointer first and
 * returns null or false when it is missing. String values cross as ANSI copies: the setter
 * allocates a copy and frees it right after the native call, and the getter converts the native
 * text into a new managed string.
 */
namespace RalteTec.Scene3D
{
	using System.Runtime.InteropServices;
	
	using RalteTec.GeoObjects.Geometry;
	using RalteTec.GeoMap;
	using RalteTec.GeoDataBase;
	using RalteTec.GeoObjects;
	
	public partial class Vector3DLayer : G3DLayer
	{
		private unsafe CGVector3DLayer* m_native_inner;
		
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
				CG3DLabel* pLabel = Module1.hnq(m_native_inner);
				// A null native label gives null instead of a wrapper around a zero pointer.
				if (pLabel == null)
					result = null;
				else
				{
					result = new Label3D(pLabel);
				}
			}
			
			return result;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetGlobeStretch([MarshalAs(UnmanagedType.U1)]
			bool bStretch)
		{
			bool result;
			if (m_native_inner == null)
				result = false;
			else
				result = (Module1.hnp(m_native_inner, bStretch) > 0);
			
			return result;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetGlobeStretch()
		{
			bool result;
			if (m_native_inner == null)
				result = false;
			else
				result = Module1.hno(m_native_inner);
			
			return result;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetStretchExpr(string strExpression)
		{
			sbyte* pExpression;
			bool result;
			if (m_native_inner == null)
				result = false;
			else
			{
				pExpression = Module1.ManagedString2UnmanagedStringA(strExpression);
				// A null or unconvertible expression gives false without calling hnn.
				if (pExpression == null)
					result = false;
				else
				{
					// Unlike the other setters, any nonzero result counts as success here. The
					// copy is freed right after hnn returns, so the buffer lives only for that
					// call.
					bool success = (Module1.hnn(m_native_inner, pExpression)) != 0;
					Module1.czq(((void*) pExpression));
					result = success;
				}
			}
			
			return result;
		}
		
		public unsafe string GetStretchExpr()
		{
			string result;
			if (m_native_inner == null)
				result = null;
			else
			{
				sbyte* pExpression = Module1.hnm(m_native_inner);
				// The native text is converted into a new managed string, and the native buffer is
				// neither freed nor kept.
				result = Module1.UnManagedString2ManagedStringA(pExpression);
			}
			
			return result;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetRenderMode([MarshalAs(UnmanagedType.U1)]
			bool bIsVectorMode)
		{
			bool result;
			if (m_native_inner == null)
				result = false;
			else
				result = (Module1.hnl(m_native_inner, bIsVectorMode) > 0);
			
			return result;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetRenderMode()
		{
			bool result;
			if (m_native_inner == null)
				result = false;
			else
				result = Module1.hnk(m_native_inner);
			
			return result;
		}
		
		unsafe public Themes3D Get3DThemes()
		{
			Themes3D result;
			CG3DThemes* pThemes = ((CG3DThemes*) 0);
			if (m_native_inner == null)
				result = null;
			else
			{
				pThemes = Module1.hns(m_native_inner);
				// Each call wraps the returned pointer in a new Themes3D.
				result = new Themes3D(pThemes);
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
