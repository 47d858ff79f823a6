/*
 * Gives field access to a tagViewLineParamStrcT record, the same native type, pointer holder and
 * reset call ViewLineParam_Stru uses, through four doubles: dNear, dFar, dAngle and dResPect at
 * offsets 0, 8, 16 and 24. The only constructor allocates and resets its own record, so Dispose
 * frees it. Getters return 0 and setters do nothing when no record is held, as after Dispose.
 */
namespace RalteTec.RasCommonObj
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public class ViewLineRectParam_Stru : IDisposable
    {
        /// <summary>
        /// Owns its record, since SetFreeFlag is not called on it.
        /// </summary>
        private readonly ViewLineParamPtr m_native;

        /// <summary>
        /// A record of its own, set to the native defaults, freed on Dispose.
        /// </summary>
        public unsafe ViewLineRectParam_Stru()
        {
            m_native = new ViewLineParamPtr();
            // sizeof(tagViewLineParamStrcT) must reach dResPect at bytes 24 to 31.
            m_native.Attach(Module1.ResetViewLineParam((tagViewLineParamStrcT*)Module1.@new((uint)sizeof(tagViewLineParamStrcT))));
        }

        public IntPtr Handle
        {
            get
            {
                IntPtr ptr;
                unsafe
                {
                    // IntPtr.Zero after Dispose, because FreeNative nulls the pointer.
                    IntPtr ptr1 = new IntPtr((void*)(tagViewLineParamStrcT*)this.m_native);
                    ptr = ptr1;
                }
                return ptr;
            }
        }

        public unsafe double dNear
        {
            get
            {
                double num;
                if ((tagViewLineParamStrcT*)this.m_native != null)
                {
                    // dNear opens the record at offset 0; no short or int fields come before the
                    // doubles here.
                    num = *(((double*)ViewLineParamPtr.Target(this.m_native)));
                }
                else
                {
                    // A missing record reads as 0.
                    num = 0;
                }
                return num;
            }
            set
            {
                // Sets are dropped without a record.
                if ((tagViewLineParamStrcT*)this.m_native != null)
                {
                    *(((double*)ViewLineParamPtr.Target(this.m_native))) = value;
                }
            }
        }

        public unsafe double dFar
        {
            get
            {
                double num;
                if ((tagViewLineParamStrcT*)this.m_native != null)
                {
                    // dFar at 8 follows dNear directly.
                    num = *(((double*)(((byte*)ViewLineParamPtr.Target(this.m_native)) + 8)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagViewLineParamStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)ViewLineParamPtr.Target(this.m_native)) + 8))) = value;
                }
            }
        }

        public unsafe double dAngle
        {
            get
            {
                double num;
                if ((tagViewLineParamStrcT*)this.m_native != null)
                {
                    // dAngle at 0x10 = 16 continues the 8-byte step.
                    num = *(((double*)(((byte*)ViewLineParamPtr.Target(this.m_native)) + 0x10)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagViewLineParamStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)ViewLineParamPtr.Target(this.m_native)) + 0x10))) = value;
                }
            }
        }

        public unsafe double dResPect
        {
            get
            {
                double num;
                if ((tagViewLineParamStrcT*)this.m_native != null)
                {
                    // dResPect at 0x18 = 24 = 3 × 8 is the last field.
                    num = *(((double*)(((byte*)ViewLineParamPtr.Target(this.m_native)) + 0x18)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagViewLineParamStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)ViewLineParamPtr.Target(this.m_native)) + 0x18))) = value;
                }
            }
        }

        /// <summary>
        /// Empty; Dispose calls it before the native release.
        /// </summary>
        public void ReleaseViewLineRectManaged()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // A call with disposing false frees nothing.
            if (disposing)
            {
                // The finally frees the record even if ReleaseViewLineRectManaged throws.
                try
                {
                    this.ReleaseViewLineRectManaged();
                }
                finally
                {
                    ((IDisposable)this.m_native).Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
