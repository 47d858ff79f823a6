/*
 * Wraps a native DistInsStrcT record as nPower, fSmooth, fRatio and fAngl, read and written at
 * fixed byte offsets through a DistInsPtr. Unlike DemInfoStrcT_Stru, the parameterless constructor
 * attaches the Module1.@new allocation with no reset call, and Dispose frees it; the IntPtr
 * constructor borrows a record and leaves it alone on Dispose. Getters return 0 and setters do
 * nothing when no record is held.
 */
namespace RalteTec.RasCommonObj
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public class DistInsStrcT_Stru : IDisposable
    {
        /// <summary>
        /// Assigned only in the constructors, so each instance serves one record.
        /// </summary>
        private readonly DistInsPtr m_native;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe DistInsStrcT_Stru()
        {
            m_native = new DistInsPtr();
            // sizeof(DistInsStrcT) must cover fAngl, the furthest field read, at bytes 24 to 31.
            m_native.Attach((DistInsStrcT*)Module1.@new((uint)sizeof(DistInsStrcT)));
        }

        /// <summary>
        /// Wraps a record that belongs to someone else (such as a field of a larger record); Dispose
        /// leaves it alone.
        /// </summary>
        public unsafe DistInsStrcT_Stru(IntPtr handle)
        {
            m_native = new DistInsPtr();
            // With the flag at 0, FreeNative skips both the delete and the nulling, so the
            // borrowed record stays reachable after Dispose.
            m_native.SetFreeFlag(0);
            m_native.Attach((DistInsStrcT*)handle.ToPointer());
        }

        public IntPtr Handle
        {
            get
            {
                IntPtr ptr;
                unsafe
                {
                    // IntPtr.Zero when no record is held, as after an owning instance is disposed.
                    IntPtr ptr1 = new IntPtr((void*)(DistInsStrcT*)this.m_native);
                    ptr = ptr1;
                }
                return ptr;
            }
        }

        public unsafe short nPower
        {
            get
            {
                short num;
                if ((DistInsStrcT*)this.m_native != null)
                {
                    // nPower is a 2-byte short at offset 0; bytes 2 to 7 are not touched, and
                    // fSmooth starts at 8.
                    num = *(((short*)DistInsPtr.Target(this.m_native)));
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
                // Sets on a missing record are ignored.
                if ((DistInsStrcT*)this.m_native != null)
                {
                    *(((short*)DistInsPtr.Target(this.m_native))) = value;
                }
            }
        }

        public unsafe double fSmooth
        {
            get
            {
                double num;
                if ((DistInsStrcT*)this.m_native != null)
                {
                    num = *(((double*)(((byte*)DistInsPtr.Target(this.m_native)) + 8)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((DistInsStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)DistInsPtr.Target(this.m_native)) + 8))) = value;
                }
            }
        }

        public unsafe double fRatio
        {
            get
            {
                double num;
                if ((DistInsStrcT*)this.m_native != null)
                {
                    // fRatio at 0x10 = 16 and fAngl at 0x18 = 24 follow fSmooth in 8-byte steps.
                    num = *(((double*)(((byte*)DistInsPtr.Target(this.m_native)) + 0x10)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((DistInsStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)DistInsPtr.Target(this.m_native)) + 0x10))) = value;
                }
            }
        }

        public unsafe double fAngl
        {
            get
            {
                double num;
                if ((DistInsStrcT*)this.m_native != null)
                {
                    num = *(((double*)(((byte*)DistInsPtr.Target(this.m_native)) + 0x18)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((DistInsStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)DistInsPtr.Target(this.m_native)) + 0x18))) = value;
                }
            }
        }

        /// <summary>
        /// Empty; Dispose calls it before the native release.
        /// </summary>
        public void ReleaseDistInsManaged()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally frees the native record even if ReleaseDistInsManaged throws.
                try
                {
                    this.ReleaseDistInsManaged();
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
