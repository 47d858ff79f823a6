/*
 * Wraps a native 3D label theme, either adopting an existing handle or creating a fresh native
 * theme. Handle reports zero and Type reports Unknown while no native theme is held. Both dispose
 * paths end in ReleaseNative, which deletes the theme only when m_isFree is set.
 */
namespace RalteTec.Scene3D
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using RalteTec.GeoMap;

	public abstract partial class LabelTheme3D : Theme3D, System.IDisposable
	{
		private protected unsafe CG3DLabelTheme* m_native_inner;

		public unsafe LabelTheme3D(int handle)
		{
			m_native_inner = (CG3DLabelTheme*)handle;
		}

		public unsafe LabelTheme3D()
		{
			m_native_inner = (CG3DLabelTheme*)Module1.CreateLabelTheme3D();
		}

		/// <summary>
		/// Frees the native label theme only while this wrapper owns it.
		/// </summary>
		private unsafe void ReleaseNative()
		{
			if (m_isFree && m_native_inner != null)
			{
				Module1.delete(m_native_inner);
				// Clearing the pointer makes a second release a no-op and turns Handle to zero and
				// Type to Unknown.
				m_native_inner = null;
			}
		}

		private void ReleaseManaged()
		{
			ReleaseNative();
		}

		public override unsafe IntPtr Handle => m_native_inner != null ? new(m_native_inner) : new(0L);

		public override unsafe Theme3DType Type => m_native_inner != null ? Theme3DType.Type_3DLabelTheme : Theme3DType.Unknown;

		public unsafe int SetLabel(ILabel newVal)
		{
			int result;
			// A return of -1 marks a missing native theme or label; otherwise the native setter's
			// own result is returned.
			if (m_native_inner == null || newVal == null)
			{
				result = -1;
			}
			else
			{
				GGeneralVectorLabel* ptr = (newVal != null) ? ((GGeneralVectorLabel*)newVal.Handle.ToPointer()) : null;
				int val = Module1.SetLabelTheme3DLabel(m_native_inner, ptr);
				result = val;
			}
			return result;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseManaged();
			}
			else
			{
				ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
