using System;

namespace RalteTec.Scene3D
{
	public unsafe partial class ParticleElement : Render3DElement
	{
		/// <summary>
		/// Typed native element pointer. Handle returns this rather than the base pointer.
		/// </summary>
		private CGParticleElement* m_native_inner;

		private void prelim()
		{
			ReleaseNative();
		}

		/// <summary>
		/// Returns null when the native engine reports 0 or less for the requested default type.
		/// </summary>
		public static ParticleElement GetDefaultParticle(short type)
		{
			ParticleElement pElement = null;
			pElement = new ParticleElement();
			if (pElement.m_native_inner->GetDefaultParticle((DEFFAULT_PARTICLE_TYPE)type) > 0)
				return pElement;
			return null;
		}

		public override IntPtr Handle
		{
			get
			{
				IntPtr ptr = new IntPtr((void*)m_native_inner);
				return ptr;
			}
		}

		public ParticleInfo GetParticleInfo()
		{
			ParticleInfo pInfo;
			// Returns null when no native element exists. Otherwise it returns a clone, so the
			// caller's copy is independent of the element.
			if (m_native_inner == null)
				pInfo = null;
			else
			{
				{
					IntPtr ip = new IntPtr((void*)m_native_inner->GetParticleInfo());
					pInfo = (new ParticleInfo(ip)).Clone();
				}
			}
			return pInfo;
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
