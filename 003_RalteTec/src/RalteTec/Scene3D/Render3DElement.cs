/*
 * Abstract base for 3D render elements stored as document items; subclasses give the render type
 * and XML round-trip. Its own ReleaseNative does nothing, so disposing forwards straight to
 * DocumentItem, and Handle exposes the base m_native.
 */
using System;

namespace RalteTec.Scene3D
{
	public abstract unsafe class Render3DElement : RalteTec.GeoMap.DocumentItem
	{
		public Render3DElement()
		{
		}

		/// <summary>
		/// Empty: subclasses free their native element before this runs.
		/// </summary>
		private void ReleaseNative()
		{
		}

		private void prelim()
		{
			ReleaseNative();
		}

		public override IntPtr Handle
		{
			get
			{
				IntPtr ptr = new IntPtr((void*)m_native);
				return ptr;
			}
		}

		public abstract RenderType GetRenderType();
		public abstract string ToXML();
		public abstract bool FromXML(string strXml);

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
