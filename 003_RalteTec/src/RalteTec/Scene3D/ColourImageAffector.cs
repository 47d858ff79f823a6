/*
 * Binds a managed affector to a native colour-image affector handed in as a handle, and exposes
 * its image path and name as strings. The constructor stores the pointer both in the typed field
 * and in the base m_native, so base members and this class act on the same object. ReleaseNative
 * destroys that object only when m_bfree is set, and clears both fields together so neither is
 * left dangling.
 */
using System;

namespace RalteTec.Scene3D
{
	public unsafe class ColourImageAffector : Affector
	{
		private CG3DColourImageAffector* m_native_inner;

		public override AffectorType GetAffectorType()
		{
			return AffectorType.ColourImage_Type;
		}

		public ColourImageAffector(IntPtr handle)
		{
			bool bb = false;
			try
			{
				// Any native affector the base constructor left in m_native is destroyed before
				// the handle replaces it, so it is not leaked.
				if (m_native != null)
				{
					m_native->Destroy(1);
					m_native = null;
				}
				m_native_inner = (CG3DColourImageAffector*)handle.ToPointer();
				m_native = (CG3DAffector*)m_native_inner;
				// The handle is borrowed; with m_bfree false, ReleaseNative leaves the native
				// object alone.
				m_bfree = false;
				bb = true;
			}
			finally
			{
				if (!bb)
					base.Dispose(true);
			}
		}

		private void ReleaseNative()
		{
			if (m_native_inner != null && m_bfree)
			{
				{
					CG3DColourImageAffector* __n = (CG3DColourImageAffector*)m_native_inner;
					if (__n != null) __n->Destroy(1);
					m_native_inner = null;
				}
				m_native = null;
			}
		}

		private void prelim()
		{
			ReleaseNative();
		}

		public override IntPtr Handle
		{
			get
			{
				IntPtr ptr = new IntPtr((void*)m_native_inner);
				return ptr;
			}
		}

		public void SetImgPath(string imgName)
		{
			if (m_native_inner == null) return;
			// The ANSI copy is freed right after the call, so the native side must copy the path
			// if it keeps it.
			sbyte* cImgName = Module1.ManagedString2UnmanagedStringA(imgName);
			m_native_inner->SetImgPath(cImgName);
			if (cImgName != null)
			{
				Module1.Delete((void*)cImgName);
				cImgName = null;
			}
		}
		public string GetImgName()
		{
			string strName;
			// A released or never-set wrapper yields an empty string rather than null.
			if (m_native_inner == null)
				strName = string.Empty;
			else
			{
				sbyte* cName = m_native_inner->GetImgName();
				strName = Module1.UnManagedString2ManagedStringA(cName);
			}
			return strName;
		}

		protected override void Dispose(bool bDisposing)
		{
			if (bDisposing)
			{
				try
				{
					prelim();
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
				}
			}
		}
	}
}
