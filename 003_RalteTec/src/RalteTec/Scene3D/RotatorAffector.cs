using System;

namespace RalteTec.Scene3D
{
	/// <summary>
	/// Wraps a native rotator affector by pointer. Ownership stays with the caller of the handle
	/// constructor.
	/// </summary>
	public unsafe class RotatorAffector : Affector
	{
		private CG3DRotatorAffector* m_native_inner;

		public override AffectorType GetAffectorType()
		{
			return AffectorType.Rotator_Type;
		}

		public RotatorAffector(IntPtr handle)
		{
			bool bb = false;
			try
			{
				// The base's existing native object is destroyed before the pointer is replaced
				// with the handle.
				if (m_native != null)
				{
					m_native->Destroy(1);
					m_native = null;
				}
				m_native_inner = (CG3DRotatorAffector*)handle.ToPointer();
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
			// The native object is destroyed only if owned. It is cleared here, so a second
			// release does nothing.
			if (m_native_inner != null && m_bfree)
			{
				{
					CG3DRotatorAffector* __n = (CG3DRotatorAffector*)m_native_inner;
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

		public float GetStartSpeed()
		{
			// Each getter returns 0 when no native object is attached, so reads after release do
			// not fault.
			float m = (m_native_inner == null) ? 0.0f : m_native_inner->GetStartSpeed();
			return m;
		}
		public float GetEndSpeed()
		{
			float m = (m_native_inner == null) ? 0.0f : m_native_inner->GetEndSpeed();
			return m;
		}
		public float GetStartAngle()
		{
			float m = (m_native_inner == null) ? 0.0f : m_native_inner->GetStartAngle();
			return m;
		}
		public float GetEndAngle()
		{
			float m = (m_native_inner == null) ? 0.0f : m_native_inner->GetEndAngle();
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
