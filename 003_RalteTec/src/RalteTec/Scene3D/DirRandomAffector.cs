/*
 * Binds a managed affector to a native DirRandom affector handed in as a handle, and exposes its
 * randomness, scope and keep-velocity setting. The typed pointer and the base m_native point at
 * the same object. ReleaseNative destroys it only when m_bfree is set and then clears both
 * pointers.
 */
using System;

namespace RalteTec.Scene3D
{
	public unsafe class DirRandomAffector : Affector
	{
		private CG3DDirRandomAffector* m_native_inner;

		public override AffectorType GetAffectorType()
		{
			return AffectorType.DirRandom_Type;
		}

		public DirRandomAffector(IntPtr handle)
		{
			bool bb = false;
			try
			{
				// Destroys any native affector the base constructor left in m_native, so the
				// replacement does not leak it.
				if (m_native != null)
				{
					m_native->Destroy(1);
					m_native = null;
				}
				m_native_inner = (CG3DDirRandomAffector*)handle.ToPointer();
				m_native = (CG3DAffector*)m_native_inner;
				// Borrowed handle: disposing this wrapper will not destroy the native affector.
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
					CG3DDirRandomAffector* __n = (CG3DDirRandomAffector*)m_native_inner;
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

		public int GetRandoMness()
		{
			// Every getter returns a neutral default (0, 0.0f or false) when there is no native
			// object.
			int m = (m_native_inner == null) ? 0 : m_native_inner->GetRandoMness();
			return m;
		}
		public float GetScope()
		{
			float m = (m_native_inner == null) ? 0.0f : m_native_inner->GetScope();
			return m;
		}
		public void SetKeepVelocity(bool bKeep)
		{
			// Setting on a released wrapper is silently ignored.
			if (m_native_inner == null)
				return;
			m_native_inner->SetKeepVelocity(bKeep);
		}
		public bool GetKeepVelocity()
		{
			bool m = (m_native_inner == null) ? false : m_native_inner->GetKeepVelocity();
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
