/*
 * Wraps a native map-dispose object held in a MapDisposeHandle and forwards sizing calls to the
 * engine. Each call converts the handle to a raw pointer, returns false when that pointer is null,
 * and otherwise turns the engine's integer result into a bool. Disposing the wrapper disposes the
 * handle.
 */
namespace RalteTec.GeoMap
{
    using System;
    using System.Runtime.InteropServices;

    public class MapDispose : IDisposable
    {
        /// <summary>
        /// Readonly handle holding the native pointer; its conversion to CGMapDispose* gives the
        /// null check, and its op_MemberSelection gives the first argument of every engine call.
        /// </summary>
        private readonly MapDisposeHandle m_native;

        /// <summary>
        /// Raw pointer taken through the handle's conversion to CGMapDispose*.
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr val = new IntPtr((CGMapDispose*)m_native);
                return val;
            }
        }

        /// <summary>
        /// StandardScale is cast to the native enum of the same name, so their values must match;
        /// true only for a positive result, so 1 gives true while 0 or -1 give false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetSizeToStandardScale(StandardScale lScale, [MarshalAs(UnmanagedType.U1)] bool bDispose, [MarshalAs(UnmanagedType.U1)] bool bRestore)
        {
            bool rs;

            if (null == (CGMapDispose*)m_native)
            {
                rs = false;
            }
            else
            {
                int flag = Module1.SetSizeToStandardScale(MapDisposeHandle.op_MemberSelection(m_native), (global::StandardScale)lScale, bDispose, bRestore) > 0 ? 1 : 0;
                rs = flag != 0 ? true : false;
            }

            return rs;
        }

        /// <summary>
        /// Width and height go to the engine as given; bDispose and bRestore are passed through
        /// unchanged here and in the other sizing calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetCustomSize(double wid, double hei, [MarshalAs(UnmanagedType.U1)] bool bDispose, [MarshalAs(UnmanagedType.U1)] bool bRestore)
        {
            bool rs;

            if (null == (CGMapDispose*)m_native)
            {
                rs = false;
            }
            else
            {
                int flag = Module1.SetCustomSize(MapDisposeHandle.op_MemberSelection(m_native), wid, hei, bDispose, bRestore) > 0 ? 1 : 0;
                rs = flag != 0 ? true : false;
            }

            return rs;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetSizeFromDataRange([MarshalAs(UnmanagedType.U1)] bool bDispose, [MarshalAs(UnmanagedType.U1)] bool bRestore)
        {
            bool rs;

            if (null == (CGMapDispose*)m_native)
            {
                rs = false;
            }
            else
            {
                int flag = Module1.SetSizeFromDataRange(MapDisposeHandle.op_MemberSelection(m_native), bDispose, bRestore) > 0 ? 1 : 0;
                rs = flag != 0 ? true : false;
            }

            return rs;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetSizeFromZoomDataRange(double dZoomScale, [MarshalAs(UnmanagedType.U1)] bool bDispose, [MarshalAs(UnmanagedType.U1)] bool bRestore)
        {
            bool rs;

            if (null == (CGMapDispose*)m_native)
            {
                rs = false;
            }
            else
            {
                int flag = Module1.SetSizeFromZoomDataRange(MapDisposeHandle.op_MemberSelection(m_native), dZoomScale, bDispose, bRestore) > 0 ? 1 : 0;
                rs = flag != 0 ? true : false;
            }

            return rs;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool ChangeWidthAndHeight([MarshalAs(UnmanagedType.U1)] bool bDispose, [MarshalAs(UnmanagedType.U1)] bool bRestore)
        {
            bool rs;

            if (null == (CGMapDispose*)m_native)
            {
                rs = false;
            }
            else
            {
                int flag = Module1.ChangeWidthAndHeight(MapDisposeHandle.op_MemberSelection(m_native), bDispose, bRestore) > 0 ? 1 : 0;
                rs = flag != 0 ? true : false;
            }

            return rs;
        }

        /// <summary>
        /// Unlike the sizing calls, any non-zero result counts as success here, so an engine result
        /// of -1 gives true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool OnDispose([MarshalAs(UnmanagedType.U1)] bool bRestore)
        {
            bool rs;

            if (null == (CGMapDispose*)m_native)
            {
                rs = false;
            }
            else
            {
                int flag = Module1.OnDispose(MapDisposeHandle.op_MemberSelection(m_native), bRestore) != 0 ? 1 : 0;
                rs = flag != 0 ? true : false;
            }

            return rs;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The handle is disposed in a finally block so it is released even if ReleaseManaged
        /// throws; with a false argument nothing is released.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
        {
            if (a)
            {
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// Has no steps; native cleanup comes from disposing the handle in Dispose(bool).
        /// </summary>
        public void ReleaseManaged()
        {
        }
    }

}
