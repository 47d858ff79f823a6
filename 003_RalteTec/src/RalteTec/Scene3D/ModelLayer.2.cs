namespace RalteTec.Scene3D
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	public partial class ModelLayer : G3DLayer
	{
		private void ReleaseManaged()
		{
			ReleaseNative();
		}

		/// <summary>
		/// On explicit disposal managed cleanup runs first and the base always runs after, even if
		/// cleanup throws.
		/// </summary>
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
