using System;

namespace RalteTec.Scene3D
{
	/// <summary>
	/// Wraps a native scaler affector held by pointer. The wrapper never owns it, because the
	/// constructor clears m_bfree, so release leaves the native object alive.
	/// </summary>
	public unsafe class ScalerAffector : Affector
	{
		private CG3DScalerAffector* m_native_inner;

		public override AffectorType GetAffectorType()
		{
			return AffectorType.Scaler_Type;
		}

		public ScalerAffector(IntPtr handle)
		{
			bool bb = false;
			try
			{
				// Any native object the base already holds is destroyed before the pointer is
				// replaced, so it is not lost.
				if (m_native != null)
				{
					m_native->Destroy(1);
					m_native = null;
				}
				m_native_inner = (CG3DScalerAffector*)handle.ToPointer();
				m_native = (CG3DAffector*)m_native_inner;
				m_bfree = false;
				bb = true;
			}
			finally
			{
				// If the assignments throw, the base is disposed so a half-built wrapper does not
				// keep a native pointer.
				if (!bb)
					base.Dispose(true);
			}
		}

		private void ReleaseNative()
		{
			// The native object is destroyed only when this wrapper owns it. Borrowed handles are
			// left for their owner.
			if (m_native_inner != null && m_bfree)
			{
				{
					CG3DScalerAffector* __n = (CG3DScalerAffector*)m_native_inner;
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

		public float GetRate()
		{
			// A released wrapper returns 0 instead of dereferencing null.
			float m = (m_native_inner == null) ? 0.0f : m_native_inner->GetRate();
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
