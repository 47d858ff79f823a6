namespace RalteTec.Scene3D
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using RalteTec.GeoMap;

	public partial class Server3DLayer : G3DLayer
	{
		private void ReleaseManaged()
		{
			ReleaseNative();
		}

		/// <summary>
		/// Returns 0 when there is no native layer.
		/// </summary>
		public unsafe int GetZoom()
		{
			int result;
			if (m_native_inner == null)
			{
				result = 0;
			}
			else
			{
				int val = Module1.GetServerLayerZoom(m_native_inner);
				result = val;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AdjustDisplayScale(Transformation trans, int dx, int dy, int ux, int uy, [MarshalAs(UnmanagedType.U1)] bool bUseMouseWheel, [MarshalAs(UnmanagedType.U1)] bool bRestore)
		{
			bool result;
			if (m_native_inner == null)
			{
				result = false;
			}
			else
			{
				// A transformation with a zero handle makes this return false without calling the
				// engine.
				CGTransformation* ptr = (CGTransformation*)((void*)trans.Handle);
				if (ptr == null)
				{
					result = false;
				}
				else
				{
					int p_ = Module1.AdjustServerLayerDisplayScale(m_native_inner, ptr, dx, dy, ux, uy, bUseMouseWheel, bRestore);
					// Only a positive native result counts as success, so 0 and negative codes
					// both give false.
					int num = (p_ > 0) ? 1 : 0;
					result = (num != 0);
				}
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetShowGrid([MarshalAs(UnmanagedType.U1)] bool bShow)
		{
			bool result;
			if (m_native_inner == null)
			{
				result = false;
			}
			else
			{
				// A positive native result means success, and a missing native layer returns
				// false.
				int val = Module1.SetServerLayerShowGrid(m_native_inner, bShow);
				int num = (val > 0) ? 1 : 0;
				result = (num != 0);
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsShowGrid()
		{
			bool result;
			if (m_native_inner == null)
			{
				result = false;
			}
			else
			{
				// The native answer is returned as it is, and without a native layer the grid is
				// reported hidden.
				bool val = Module1.IsServerLayerShowGrid(m_native_inner);
				result = val;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetShowCopyright([MarshalAs(UnmanagedType.U1)] bool bShow)
		{
			bool result;
			if (m_native_inner == null)
			{
				result = false;
			}
			else
			{
				int val = Module1.SetServerLayerShowCopyright(m_native_inner, bShow);
				int num = (val > 0) ? 1 : 0;
				result = (num != 0);
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsShowCopyright()
		{
			bool result;
			if (m_native_inner == null)
			{
				result = false;
			}
			else
			{
				bool val = Module1.IsServerLayerShowCopyright(m_native_inner);
				result = val;
			}
			return result;
		}

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					// Managed cleanup runs first and base disposal follows in the finally block.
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
