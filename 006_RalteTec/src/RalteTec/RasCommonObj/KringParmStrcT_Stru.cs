/*
 * Exposes a native tagKringParmStrcT record as two shorts and six doubles, read and written at
 * fixed byte offsets through a KringParmPtr. The parameterless constructor allocates the record
 * with Module1.@new, runs it through Module1.ResetKringParam and attaches the result, so Dispose
 * frees it; the IntPtr constructor borrows a record owned elsewhere. Handle passes the raw address
 * to native calls. Each property checks for a record first: getters return 0 and setters are
 * ignored without one.
 */
namespace RalteTec.RasCommonObj
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public class KringParmStrcT_Stru : IDisposable
    {
        /// <summary>
        /// Set only by the constructors; which one ran decides whether Dispose frees the record.
        /// </summary>
        private readonly KringParmPtr m_native;

        /// <summary>
        /// A record of its own, set to the native defaults, freed on Dispose.
        /// </summary>
        public unsafe KringParmStrcT_Stru()
        {
            m_native = new KringParmPtr();
            // ResetKringParam's return value is what gets attached; the allocation is sized by
            // sizeof(tagKringParmStrcT), which must reach dfAngle at bytes 48 to 55.
            m_native.Attach(Module1.ResetKringParam((tagKringParmStrcT*)Module1.@new((uint)sizeof(tagKringParmStrcT))));
        }

        /// <summary>
        /// Wraps a record that belongs to someone else (such as a field of a larger record); Dispose
        /// leaves it alone.
        /// </summary>
        public unsafe KringParmStrcT_Stru(IntPtr handle)
        {
            m_native = new KringParmPtr();
            // At 0 the flag keeps FreeNative from deleting or nulling the pointer, so properties
            // still read the borrowed record after Dispose.
            m_native.SetFreeFlag(0);
            m_native.Attach((tagKringParmStrcT*)handle.ToPointer());
        }

        public IntPtr Handle
        {
            get
            {
                IntPtr ptr;
                unsafe
                {
                    // IntPtr.Zero once an owning instance has been disposed, since FreeNative
                    // nulls the pointer.
                    IntPtr ptr1 = new IntPtr((void*)(tagKringParmStrcT*)this.m_native);
                    ptr = ptr1;
                }
                return ptr;
            }
        }

        public unsafe short nKringTyp
        {
            get
            {
                short num;
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    // nKringTyp is the short at offset 0 and nDrift the short at 2; bytes 4 to 7
                    // are not read by any property, and the doubles begin at 8.
                    num = *(((short*)KringParmPtr.Target(this.m_native)));
                }
                else
                {
                    // A missing record reads as 0, indistinguishable from a stored 0.
                    num = 0;
                }
                return num;
            }
            set
            {
                // Without a record the value is dropped silently.
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    *(((short*)KringParmPtr.Target(this.m_native))) = value;
                }
            }
        }

        public unsafe short nDrift
        {
            get
            {
                short num;
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    // nDrift at offset 2 takes bytes 2 and 3.
                    num = *(((short*)(((byte*)KringParmPtr.Target(this.m_native)) + 2)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    *(((short*)(((byte*)KringParmPtr.Target(this.m_native)) + 2))) = value;
                }
            }
        }

        public unsafe double dfcValue
        {
            get
            {
                double num;
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    // dfcValue at 8 is the first double; each later one sits 8 bytes further on.
                    num = *(((double*)(((byte*)KringParmPtr.Target(this.m_native)) + 8)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)KringParmPtr.Target(this.m_native)) + 8))) = value;
                }
            }
        }

        public unsafe double dferrValue
        {
            get
            {
                double num;
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    // dferrValue at 0x10 = 16 directly follows dfcValue.
                    num = *(((double*)(((byte*)KringParmPtr.Target(this.m_native)) + 0x10)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)KringParmPtr.Target(this.m_native)) + 0x10))) = value;
                }
            }
        }

        public unsafe double dfmErrValue
        {
            get
            {
                double num;
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    // dfmErrValue at 0x18 = 24 = 8 + 2 × 8.
                    num = *(((double*)(((byte*)KringParmPtr.Target(this.m_native)) + 0x18)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)KringParmPtr.Target(this.m_native)) + 0x18))) = value;
                }
            }
        }

        public unsafe double dfRaudisA
        {
            get
            {
                double num;
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    num = *(((double*)(((byte*)KringParmPtr.Target(this.m_native)) + 0x20)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)KringParmPtr.Target(this.m_native)) + 0x20))) = value;
                }
            }
        }

        public unsafe double dfRatio
        {
            get
            {
                double num;
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    // 40 is decimal but on the same step: dfRaudisA at 0x20 = 32, plus 8.
                    num = *(((double*)(((byte*)KringParmPtr.Target(this.m_native)) + 40)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)KringParmPtr.Target(this.m_native)) + 40))) = value;
                }
            }
        }

        public unsafe double dfAngle
        {
            get
            {
                double num;
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    // dfAngle at 0x30 = 48 is the last field these properties reach.
                    num = *(((double*)(((byte*)KringParmPtr.Target(this.m_native)) + 0x30)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagKringParmStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)KringParmPtr.Target(this.m_native)) + 0x30))) = value;
                }
            }
        }

        /// <summary>
        /// Empty body; Dispose calls it before the native release.
        /// </summary>
        public void ReleaseKringParmManaged()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only a call with disposing true releases anything.
            if (disposing)
            {
                // The finally releases the native record even if ReleaseKringParmManaged throws.
                try
                {
                    this.ReleaseKringParmManaged();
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
