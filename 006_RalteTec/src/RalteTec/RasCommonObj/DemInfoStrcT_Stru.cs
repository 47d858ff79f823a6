/*
 * Exposes a native tagDemInfoStrcT record as properties read and written at fixed byte offsets
 * through a DemInfoPtr. The parameterless constructor allocates the record with Module1.@new,
 * passes it through Module1.ResetDemInfo and attaches the result, so Dispose frees it; the IntPtr
 * constructor only borrows one. Handle gives the raw address to native calls. Every property
 * checks for a missing record first: getters then return 0 and setters do nothing, which is also
 * what happens after an owning instance is disposed.
 */
namespace RalteTec.RasCommonObj
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public class DemInfoStrcT_Stru : IDisposable
    {
        /// <summary>
        /// Set only in the constructors, so an instance stays tied to one record for its whole
        /// life.
        /// </summary>
        private readonly DemInfoPtr m_native;

        /// <summary>
        /// A record of its own, set to the native defaults, freed on Dispose.
        /// </summary>
        public unsafe DemInfoStrcT_Stru()
        {
            m_native = new DemInfoPtr();
            // The allocation is sized by sizeof(tagDemInfoStrcT), so every offset the properties
            // use, up to zmax at bytes 48 to 55, must fall inside that struct.
            m_native.Attach(Module1.ResetDemInfo((tagDemInfoStrcT*)Module1.@new((uint)sizeof(tagDemInfoStrcT))));
        }

        /// <summary>
        /// Wraps a record that belongs to someone else (such as a field of a larger record); Dispose
        /// leaves it alone.
        /// </summary>
        public unsafe DemInfoStrcT_Stru(IntPtr handle)
        {
            m_native = new DemInfoPtr();
            // With the flag at 0, FreeNative neither deletes the record nor clears _ptr, so the
            // properties keep reaching the owner's record even after Dispose.
            m_native.SetFreeFlag(0);
            m_native.Attach((tagDemInfoStrcT*)handle.ToPointer());
        }

        public IntPtr Handle
        {
            get
            {
                IntPtr ptr;
                unsafe
                {
                    // Goes through DemInfoPtr's implicit conversion; IntPtr.Zero when no record is
                    // held.
                    IntPtr ptr1 = new IntPtr((void*)(tagDemInfoStrcT*)this.m_native);
                    ptr = ptr1;
                }
                return ptr;
            }
        }

        public unsafe int nx
        {
            get
            {
                int num;
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    // nx is the int at offset 0; ny follows at 4, and the doubles begin at 8.
                    num = *(((int*)DemInfoPtr.Target(this.m_native)));
                }
                else
                {
                    // A missing record reads as 0, so 0 here cannot tell an empty field from no
                    // record.
                    num = 0;
                }
                return num;
            }
            set
            {
                // Writes to a missing record are dropped without error.
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    *(((int*)DemInfoPtr.Target(this.m_native))) = value;
                }
            }
        }

        public unsafe int ny
        {
            get
            {
                int num;
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    // ny at offset 4 occupies bytes 4 to 7, right before xmin.
                    num = *(((int*)(((byte*)DemInfoPtr.Target(this.m_native)) + 4)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    *(((int*)(((byte*)DemInfoPtr.Target(this.m_native)) + 4))) = value;
                }
            }
        }

        public unsafe double xmin
        {
            get
            {
                double num;
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    // xmin at 8 is the first of six 8-byte doubles: xmax 0x10, ymin 0x18, ymax
                    // 0x20, zmin 40, zmax 0x30.
                    num = *(((double*)(((byte*)DemInfoPtr.Target(this.m_native)) + 8)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)DemInfoPtr.Target(this.m_native)) + 8))) = value;
                }
            }
        }

        public unsafe double xmax
        {
            get
            {
                double num;
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    num = *(((double*)(((byte*)DemInfoPtr.Target(this.m_native)) + 0x10)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)DemInfoPtr.Target(this.m_native)) + 0x10))) = value;
                }
            }
        }

        public unsafe double ymin
        {
            get
            {
                double num;
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    num = *(((double*)(((byte*)DemInfoPtr.Target(this.m_native)) + 0x18)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)DemInfoPtr.Target(this.m_native)) + 0x18))) = value;
                }
            }
        }

        public unsafe double ymax
        {
            get
            {
                double num;
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    // ymax at 0x20 = 32 = 8 + 3 × 8.
                    num = *(((double*)(((byte*)DemInfoPtr.Target(this.m_native)) + 0x20)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)DemInfoPtr.Target(this.m_native)) + 0x20))) = value;
                }
            }
        }

        public unsafe double zmin
        {
            get
            {
                double num;
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    // zmin at 40 = 8 + 4 × 8, written in decimal but on the same 8-byte step as
                    // its hex neighbours.
                    num = *(((double*)(((byte*)DemInfoPtr.Target(this.m_native)) + 40)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)DemInfoPtr.Target(this.m_native)) + 40))) = value;
                }
            }
        }

        public unsafe double zmax
        {
            get
            {
                double num;
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    // zmax at 0x30 = 48 is the last field these properties reach.
                    num = *(((double*)(((byte*)DemInfoPtr.Target(this.m_native)) + 0x30)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagDemInfoStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)DemInfoPtr.Target(this.m_native)) + 0x30))) = value;
                }
            }
        }

        /// <summary>
        /// Has no body; Dispose still calls it before the native release.
        /// </summary>
        public void ReleaseDemInfoManaged()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // A call with disposing false releases nothing, owned record included.
            if (disposing)
            {
                // The finally makes the native release run even if ReleaseDemInfoManaged throws.
                try
                {
                    this.ReleaseDemInfoManaged();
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
