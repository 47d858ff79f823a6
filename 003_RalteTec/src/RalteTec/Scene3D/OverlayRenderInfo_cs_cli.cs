/*
 * Wraps a native overlay-info record whose name, image, position and scale are read through
 * m_native. A handle-built instance borrows the record, while the parameterless constructor
 * creates one it owns. Clone pairs the two: it makes an owned record and copies this one into it.
 * The accessors dereference m_native directly, so they must not be used after dispose has cleared
 * it.
 */
using System;

namespace RalteTec.Scene3D
{
	public unsafe partial class OverlayRenderInfo : IDisposable
	{
		/// <summary>
		/// True only for records this wrapper created; ReleaseNative destroys nothing otherwise.
		/// </summary>
		private bool m_bFree;
		private CG3DOverlayInfo* m_native;

		public OverlayRenderInfo(IntPtr handle)
		{
			m_bFree = false;
			m_native = (CG3DOverlayInfo*)handle.ToPointer();
		}

		/// <summary>
		/// Creates a new native overlay info, which this wrapper owns; Clone fills it from another.
		/// </summary>
		public OverlayRenderInfo()
		{
			m_native = Module1.CreateOverlayInfo();
			m_bFree = true;
		}

		~OverlayRenderInfo()
		{
			Dispose(false);
		}

		private void ReleaseNative()
		{
			if (m_native != null && m_bFree)
			{
				{
					CG3DOverlayInfo* __n = (CG3DOverlayInfo*)m_native;
					if (__n != null) __n->Destroy(1);
					m_native = null;
				}
			}
		}

		private void prelim()
		{
			ReleaseNative();
		}

		public OverlayRenderInfo Clone()
		{
			OverlayRenderInfo oInfo = null;
			oInfo = new OverlayRenderInfo();
			// The copy is independent of the source and owned by the new wrapper, so it can
			// outlive a borrowed source.
			oInfo.m_native->Clone(m_native);
			return oInfo;
		}

		public IntPtr Handle
		{
			get
			{
				IntPtr ip = new IntPtr((void*)m_native);
				return ip;
			}
		}

		public string Name
		{
			get
			{
				string strText = Module1.UnManagedString2ManagedStringA(m_native->GetName());
				return strText;
			}
			set
			{
				// A null assignment leaves the current value unchanged.
				if (value == null)
					return;
				// The ANSI copy is deleted right after SetName, so the native side must keep its
				// own copy.
				sbyte* cText = Module1.ManagedString2UnmanagedStringA(value);
				m_native->SetName(cText);
				Module1.Delete((void*)cText);
			}
		}
		public string Image
		{
			get
			{
				string strText = Module1.UnManagedString2ManagedStringA(m_native->GetImage());
				return strText;
			}
			set
			{
				if (value == null)
					return;
				sbyte* cText = Module1.ManagedString2UnmanagedStringA(value);
				m_native->SetImage(cText);
				Module1.Delete((void*)cText);
			}
		}
		public RalteTec.GeoObjects.Geometry.Dot Position
		{
			get
			{
				// Only x and y of the native position are carried into the Dot.
				RalteTec.GeoObjects.Geometry.Dot pt = new RalteTec.GeoObjects.Geometry.Dot(m_native->GetPosition()->x, m_native->GetPosition()->y);
				return pt;
			}
		}
		public float Xscale
		{
			get
			{
				float f = m_native->GetXscale();
				return f;
			}
		}
		public float Yscale
		{
			get
			{
				float f = m_native->GetYscale();
				return f;
			}
		}

		protected virtual void Dispose(bool bDisposing)
		{
			if (bDisposing)
			{
				// Both branches release the same way; the finalizer takes the false branch.
				prelim();
			}
			else
			{
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
