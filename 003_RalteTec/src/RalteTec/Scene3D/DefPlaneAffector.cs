/*
 * Binds a managed affector to a native DefPlane affector handed in as a handle, and reads its
 * bounce value. The pointer is shared with the base m_native. On dispose it is destroyed only when
 * m_bfree is set, which the constructor clears for borrowed handles.
 */
using System;

namespace RalteTec.Scene3D
{
	public unsafe class DefPlaneAffector : Affector
	{
		private CG3DDefPlaneAffector* m_native_inner;

		public override AffectorType GetAffectorType()
		{
			return AffectorType.DefPlane_Type;
		}

		public DefPlaneAffector(IntPtr handle)
		{
			bool bb = false;
			try
			{
				// Destroys any native affector the base constructor left, before the handle
				// replaces it.
				if (m_native != null)
				{
					m_native->Destroy(1);
					m_native = null;
				}
				m_native_inner = (CG3DDefPlaneAffector*)handle.ToPointer();
				m_native = (CG3DAffector*)m_native_inner;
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
					CG3DDefPlaneAffector* __n = (CG3DDefPlaneAffector*)m_native_inner;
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

		public float GetBounce()
		{
			// Returns 0 once the pointer has been released or was never set.
			float m = (m_native_inner == null) ? 0.0f : m_native_inner->GetBounce();
			return m;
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
