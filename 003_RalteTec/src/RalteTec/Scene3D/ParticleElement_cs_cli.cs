using System;

namespace RalteTec.Scene3D
{
	public unsafe partial class ParticleElement : Render3DElement
	{
		/// <summary>
		/// Typed native element pointer. Handle returns this rather than the base pointer.
		/// </summary>
		private CGParticleElement* m_native_inner;

		/// <summary>
		/// Creates a new native particle element, which this wrapper owns.
		/// </summary>
		public ParticleElement()
		{
			m_native_inner = Module1.CreateParticleElement();
			m_native = (GDocumentItem*)m_native_inner;
			m_isFree = true;
		}

		/// <summary>
		/// Frees the native particle element only when this wrapper owns it; the base item's pointer
		/// is cleared with it so nothing releases it twice.
		/// </summary>
		private void ReleaseNative()
		{
			if (m_native_inner != null && m_isFree)
			{
				Module1.delete(m_native_inner);
				m_native_inner = null;
				m_native = null;
			}
		}

		public override RenderType GetRenderType()
		{
			return RenderType.Type_Particle;
		}

		/// <summary>
		/// The element as the native side writes it in XML; null when there is no native element.
		/// </summary>
		public override string ToXML()
		{
			if (m_native_inner == null)
				return null;
			return Module1.UnManagedString2ManagedStringA(m_native_inner->ToXML());
		}

		/// <summary>
		/// Reads the element from XML through the native side; false when there is no native
		/// element or the text does not convert.
		/// </summary>
		public override bool FromXML(string strXml)
		{
			if (m_native_inner == null || strXml == null)
				return false;
			sbyte* cXml = Module1.ManagedString2UnmanagedStringA(strXml);
			if (cXml == null)
				return false;
			bool b = m_native_inner->FromXML(cXml) > 0;
			Module1.free(cXml);
			return b;
		}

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
