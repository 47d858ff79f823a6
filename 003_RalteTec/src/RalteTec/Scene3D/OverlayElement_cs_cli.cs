using System;

namespace RalteTec.Scene3D
{
	public unsafe partial class OverlayElement : Render3DElement
	{
		/// <summary>
		/// Typed native overlay pointer. Handle returns this instead of the base pointer.
		/// </summary>
		private CGOverlayElement* m_native_inner;

		/// <summary>
		/// Frees the native overlay element only when this wrapper owns it; the base item's pointer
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
			return RenderType.Type_Overlay;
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

		public override IntPtr Handle
		{
			get
			{
				IntPtr ptr = new IntPtr((void*)m_native_inner);
				return ptr;
			}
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
