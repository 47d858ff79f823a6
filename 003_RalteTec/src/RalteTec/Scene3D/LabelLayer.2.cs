namespace RalteTec.Scene3D
{
	using RalteTec.GeoDataBase;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	public partial class LabelLayer : G3DLayer
	{
		private void ReleaseManaged()
		{
			ReleaseNative();
		}

		/// <summary>
		/// Attaching data to this layer always returns false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool AttachData(IBasCls bascls)
		{
			bool result = false;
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
