/*
 * ViewPort holds a pointer to a native view port plus an ownership flag, exposes the pointer as
 * Handle, and on disposal hands both to HandleGlue.Release. FrameViewPort keeps its own typed
 * pointer and stores the same address in the base pointer, so Handle and base disposal act on it.
 * Its methods return null or false when that pointer is zero and map a positive native result to
 * true.
 */
using System;
using System.Runtime.InteropServices;


namespace RalteTec.GeoMap
{
	/// <summary>
	/// Summary description for ViewPort.
	/// </summary>
    public partial class ViewPort : IDisposable
    {
        #region creator
        private protected unsafe CGViewPort* m_native_bas;
        /// <summary>
        /// When true, disposal frees the native view port. Both constructors here set it false.
        /// </summary>
        protected bool m_bfree;
        public unsafe ViewPort(IntPtr handle)
        {
            m_native_bas = (CGViewPort*)handle.ToPointer();
            m_bfree = false;
        }

        /// <summary>
        /// For the derived view ports, which set m_native_bas to their own typed pointer.
        /// </summary>
        protected unsafe ViewPort()
        {
            m_native_bas = null;
            m_bfree = false;
        }

        #endregion
        #region Dispose
        private void Dispose_ViewPort()
        {
            Dispose_ViewPort_UnManaged();
        }

        /// <summary>
        /// Frees the native view port only when this wrapper owns it; the pointer is cleared in
        /// every case.
        /// </summary>
        private unsafe void Dispose_ViewPort_UnManaged() => HandleGlue.Release(m_bfree, ref m_native_bas);

        /// <summary>
        /// Both branches end in the same release, so disposing with either flag frees and clears
        /// the pointer the same way.
        /// </summary>
        protected virtual void Dispose([MarshalAs (UnmanagedType.U1)] bool bManaged)
        {
            if (bManaged)
            {
                //dispose managed resources
                Dispose_ViewPort();
            }
            else
            {
                //dispose unmanaged resources
                Dispose_ViewPort_UnManaged();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region public propery
        public virtual IntPtr Handle
        {
            get
            {
                unsafe
                {
                    return new IntPtr(this.m_native_bas);
                }

            }
        }


        #endregion
    }
    public class FrameViewPort : ViewPort 
    {
		#region Viewport

		#region creator
		private unsafe CGFrameViewPort* m_native;
		
		/// <summary>
		/// Held only so the parent stays reachable while this view port is alive.
		/// </summary>
		private object m_parent;
		
		public unsafe FrameViewPort(IntPtr handle,object parent)
		{
			m_native  =(CGFrameViewPort *) handle.ToPointer ();
            bool failed = true;
		    try
            {
   		        m_parent = parent;
			    // Without this line the base Handle would stay null and base disposal would have
			    // nothing to release.
			    m_native_bas = (CGViewPort *) m_native;
			    m_bfree = false;
                failed = false;
            }
            finally
            {
                // If the assignments above threw, the base part is released before the exception
                // leaves the constructor.
                if (failed)
                {
                    base.Dispose(true);
                }
            }	
		}
		#endregion

		#region public method
		public unsafe LayoutElement GetElement()
		{
			if(0 == (long) m_native)
				return null;

			GElement* pResult = Module1.FrameViewPortGetElement(m_native );
			if( pResult == null ){
				return null;
			}
			// The layout builds the managed element wrapper from the native element pointer.
			LayoutElement element = Layout.CreateLayoutElementInstance (pResult);
			return element;
		}

		[return: MarshalAs (UnmanagedType.U1)]
		public unsafe bool Restore( [MarshalAs (UnmanagedType.U1)] bool bRefresh )
		{
			if(0 == (long) m_native)
				return false;
			int nRet = Module1.FrameViewPortRestore(m_native, bRefresh );
			// Zero and negative native results both mean failure.
			return nRet > 0 ? true : false;
		}

		[return: MarshalAs (UnmanagedType.U1)]
		public unsafe bool UpdateTransformation()
		{
			if(0 == (long) m_native)
				return false;
			int nRet = Module1.FrameViewPortUpdateTransformation(m_native );
			return nRet > 0 ? true : false;
		}
		#endregion 
		#endregion
    }
}
