/*
 * Exposes a native tagSearchDatStrcT record as four shorts and one double, read and written at
 * fixed byte offsets through a SearchDatPtr. The parameterless constructor allocates the record
 * with Module1.@new, runs it through Module1.ResetSearchDat and attaches the result, so Dispose
 * frees it; the IntPtr constructor borrows a record and leaves it on Dispose. Getters return 0 and
 * setters do nothing when no record is held.
 */
namespace RalteTec.RasCommonObj
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public class SearchDatStrcT_Stru : IDisposable
    {
        /// <summary>
        /// Set only in the constructors, so the wrapper stays on one record.
        /// </summary>
        private readonly SearchDatPtr m_native;

        /// <summary>
        /// A record of its own, set to the native defaults, freed on Dispose.
        /// </summary>
        public unsafe SearchDatStrcT_Stru()
        {
            m_native = new SearchDatPtr();
            // sizeof(tagSearchDatStrcT) must cover fRadius at bytes 8 to 15, the last offset read.
            m_native.Attach(Module1.ResetSearchDat((tagSearchDatStrcT*)Module1.@new((uint)sizeof(tagSearchDatStrcT))));
        }

        /// <summary>
        /// Wraps a record that belongs to someone else (such as a field of a larger record); Dispose
        /// leaves it alone.
        /// </summary>
        public unsafe SearchDatStrcT_Stru(IntPtr handle)
        {
            m_native = new SearchDatPtr();
            // At 0 the flag keeps FreeNative from deleting or nulling the pointer, so a borrowed
            // record stays reachable after Dispose.
            m_native.SetFreeFlag(0);
            m_native.Attach((tagSearchDatStrcT*)handle.ToPointer());
        }

        public IntPtr Handle
        {
            get
            {
                IntPtr ptr;
                unsafe
                {
                    // IntPtr.Zero when no record is held.
                    IntPtr ptr1 = new IntPtr((void*)(tagSearchDatStrcT*)this.m_native);
                    ptr = ptr1;
                }
                return ptr;
            }
        }

        public unsafe short nSeekWay
        {
            get
            {
                short num;
                if ((tagSearchDatStrcT*)this.m_native != null)
                {
                    // The four shorts fill bytes 0 to 7 with no gap: nSeekWay 0, nDotPerSec 2,
                    // nMinAllDot 4, nMaxNullSec 6.
                    num = *(((short*)SearchDatPtr.Target(this.m_native)));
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
                // Writes are dropped when there is no record.
                if ((tagSearchDatStrcT*)this.m_native != null)
                {
                    *(((short*)SearchDatPtr.Target(this.m_native))) = value;
                }
            }
        }

        public unsafe short nDotPerSec
        {
            get
            {
                short num;
                if ((tagSearchDatStrcT*)this.m_native != null)
                {
                    num = *(((short*)(((byte*)SearchDatPtr.Target(this.m_native)) + 2)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagSearchDatStrcT*)this.m_native != null)
                {
                    *(((short*)(((byte*)SearchDatPtr.Target(this.m_native)) + 2))) = value;
                }
            }
        }

        public unsafe short nMinAllDot
        {
            get
            {
                short num;
                if ((tagSearchDatStrcT*)this.m_native != null)
                {
                    // nMinAllDot at 4 = 2 × 2, the third short.
                    num = *(((short*)(((byte*)SearchDatPtr.Target(this.m_native)) + 4)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagSearchDatStrcT*)this.m_native != null)
                {
                    *(((short*)(((byte*)SearchDatPtr.Target(this.m_native)) + 4))) = value;
                }
            }
        }

        public unsafe short nMaxNullSec
        {
            get
            {
                short num;
                if ((tagSearchDatStrcT*)this.m_native != null)
                {
                    // nMaxNullSec's 2 bytes end at byte 8, exactly where fRadius begins.
                    num = *(((short*)(((byte*)SearchDatPtr.Target(this.m_native)) + 6)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagSearchDatStrcT*)this.m_native != null)
                {
                    *(((short*)(((byte*)SearchDatPtr.Target(this.m_native)) + 6))) = value;
                }
            }
        }

        public unsafe double fRadius
        {
            get
            {
                double num;
                if ((tagSearchDatStrcT*)this.m_native != null)
                {
                    // fRadius, the only double, sits at offset 8.
                    num = *(((double*)(((byte*)SearchDatPtr.Target(this.m_native)) + 8)));
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagSearchDatStrcT*)this.m_native != null)
                {
                    *(((double*)(((byte*)SearchDatPtr.Target(this.m_native)) + 8))) = value;
                }
            }
        }

        /// <summary>
        /// Empty; Dispose still calls it first.
        /// </summary>
        public void ReleaseSearchDatManaged()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false neither step runs.
            if (disposing)
            {
                // The finally frees the native record even if ReleaseSearchDatManaged throws.
                try
                {
                    this.ReleaseSearchDatManaged();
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
