namespace RalteTec.Scene3D
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	public partial class Vector3DLayer : G3DLayer
	{
		private void ReleaseManaged()
		{
			ReleaseNative();
		}

		public unsafe Themes3D Get3DThemes()
		{
			Themes3D result;
			// Returns null without a native layer; otherwise it always wraps the pointer, even a
			// null one.
			if (m_native_inner == null)
			{
				result = null;
			}
			else
			{
				CG3DThemes* ptr = null;
				ptr = Module1.GetVector3DLayerThemes(m_native_inner);
				result = new Themes3D(ptr);
			}
			return result;
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseManaged();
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
