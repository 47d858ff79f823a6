/*
 * Exposes one native legend patch record as managed properties: patch size, background and frame
 * colours, display switches and reserved text. The constructor allocates the record and installs
 * it in a NativeLegendPatchComm wrapper, through which every member reads and writes the fields.
 * While the wrapper yields a null pointer, getters return 0, false or an empty string and setters
 * do nothing. Disposing releases the wrapper in a finally block.
 */
using System;
using System.Runtime.InteropServices;


namespace RalteTec.GeoMap
{
    public unsafe class PatchCommInfo : IDisposable
    {
        private readonly NativeLegendPatchComm m_native;

        /// <summary>
        /// 构造函数：新对象拥有一块新建的、清零的本地记录
        /// </summary>
        public unsafe PatchCommInfo()
        {
            m_native = new NativeLegendPatchComm();
            // Allocates sizeof(GLegPatchCommInfo) bytes and installs them as the wrapper's record;
            // every property below depends on this pointer.
            m_native.Assign((GLegPatchCommInfo*)Module1.@new((uint)sizeof(GLegPatchCommInfo)));
        }
        public IntPtr Handle
        {
            get
            {
                // Raw address of the record; it is zero when the wrapper holds none.
                return new IntPtr((GLegPatchCommInfo*)m_native);
            }
        }
        /// <summary>
        /// Sizes are doubles copied straight through; getters return 0 when there is no record.
        /// </summary>
        public double PatchWidth
        {
            get
            {
                return ((GLegPatchCommInfo*)m_native == null) ? 0 : ((GLegPatchCommInfo*)m_native)->PatchWidth;
            }
            set
            {
                if ((GLegPatchCommInfo*)m_native == null)
                    return;
                ((GLegPatchCommInfo*)m_native)->PatchWidth = value;
            }
        }
        public double PatchHeight
        {
            get
            {
                return ((GLegPatchCommInfo*)m_native == null) ? 0 : ((GLegPatchCommInfo*)m_native)->PatchHeight;
            }
            set
            {
                if ((GLegPatchCommInfo*)m_native == null)
                    return;
                ((GLegPatchCommInfo*)m_native)->PatchHeight = value;
            }
        }
        /// <summary>
        /// Colours are stored as plain Int32 values with no conversion in either direction.
        /// </summary>
        public Int32 BackClr
        {
            get
            {
                return ((GLegPatchCommInfo*)m_native == null) ? 0 : ((GLegPatchCommInfo*)m_native)->BackClr;
            }
            set
            {
                if ((GLegPatchCommInfo*)m_native == null)
                    return;
                ((GLegPatchCommInfo*)m_native)->BackClr = value;
            }
        }
        public Int32 FrameClr
        {
            get
            {
                return ((GLegPatchCommInfo*)m_native == null) ? 0 : ((GLegPatchCommInfo*)m_native)->FrameClr;
            }
            set
            {
                if ((GLegPatchCommInfo*)m_native == null)
                    return;
                ((GLegPatchCommInfo*)m_native)->FrameClr = value;
            }
        }
        /// <summary>
        /// The U1 marshalling attributes on the accessors mark the bool as a one-byte value; the
        /// getter returns false when there is no record.
        /// </summary>
        public bool ShowPatchFrame
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return ((GLegPatchCommInfo*)m_native == null) ? false : ((GLegPatchCommInfo*)m_native)->ShowPatchFrame;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((GLegPatchCommInfo*)m_native == null)
                    return;
                ((GLegPatchCommInfo*)m_native)->ShowPatchFrame = value;
            }
        }
        public bool ShowBackClr
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return ((GLegPatchCommInfo*)m_native == null) ? false : ((GLegPatchCommInfo*)m_native)->ShowBackClr;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((GLegPatchCommInfo*)m_native == null)
                    return;
                ((GLegPatchCommInfo*)m_native)->ShowBackClr = value;
            }
        }
        /// <summary>
        /// Like the other switches, this reads as false and ignores writes when there is no record.
        /// </summary>
        public bool ChangePatchHW
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return ((GLegPatchCommInfo*)m_native == null) ? false : ((GLegPatchCommInfo*)m_native)->ChangePatchHW;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((GLegPatchCommInfo*)m_native == null)
                    return;
                ((GLegPatchCommInfo*)m_native)->ChangePatchHW = value;
            }
        }
        public String Reserved
        {
            get
            {
                // Reads the fixed field up to its terminator into a new managed string.
                return ((GLegPatchCommInfo*)m_native == null) ? string.Empty : new String(((GLegPatchCommInfo*)m_native)->Reserved);
            }
            set
            {
                // A null or empty value leaves the stored text unchanged rather than clearing it.
                if ((GLegPatchCommInfo*)m_native == null || string.IsNullOrEmpty(value))
                    return;
                // If conversion fails, the method returns before touching the native field.
                System.SByte* pSrcA = Module1.ManagedString2UnmanagedStringA(value);
                if (pSrcA == null) return;
                // At most 63 bytes are copied into the 64-byte native buffer, so longer text is
                // cut at 63 bytes and stays terminated.
                Module1.strncpy(((GLegPatchCommInfo*)m_native)->Reserved, pSrcA, 63);
                // The temporary buffer is freed after strncpy has copied it into the record.
                Module1.DeleteArray(pSrcA);
                pSrcA = null;
            }
        }
        public void ReleaseManagedResources()
        {
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    // Runs even if ReleaseManagedResources throws, so the wrapper is always
                    // disposed on the disposing path.
                    m_native.Dispose();
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
