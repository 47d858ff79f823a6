using System;

namespace RalteTec.Scene3D
{
	public unsafe partial class OverlayElement : Render3DElement
	{
		/// <summary>
		/// Typed native overlay pointer. Handle returns this instead of the base pointer.
		/// </summary>
		private CGOverlayElement* m_native_inner;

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
