/*
 * Exposes a native four-weight colour entry to managed code through a ColorEntryPointer that
 * either owns a freshly allocated struct or borrows one at a given address. Red, Green, Blue and
 * Alpha read and write consecutive 16-bit slots at short offsets 0 to 3 of the struct, and each
 * returns 0 or ignores the write when no struct is held. Dispose hands cleanup to the pointer
 * holder, which deletes the struct only in the owned case.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.GeoRaster
{
    /// <summary>
    /// RGB及透明度颜色项定义，每种颜色用0~10000的一个整数表示，0表示颜色的权重为0。10000表示颜色的权重为100%
    /// </summary>
    public class ColorEntry : IDisposable
    {
        /// <summary>
        /// Readonly, so a ColorEntry keeps the same holder for its whole life; only the struct it
        /// points to can change or be freed.
        /// </summary>
        private readonly ColorEntryPointer m_native;

        /// <summary>
        /// Creates a new zeroed 8-byte colour entry that this object owns.
        /// </summary>
        public unsafe ColorEntry()
        {
            m_native = new ColorEntryPointer();
            m_native.op_Assign((MSRSColorEntry*)Module1.@new((uint)sizeof(MSRSColorEntry)));
        }

        /// <summary>
        /// Wraps the colour entry at handle in place, without owning it; Clone gives an owned
        /// copy.
        /// </summary>
        public unsafe ColorEntry(IntPtr handle)
        {
            m_native = new ColorEntryPointer();
            m_native.op_Assign((MSRSColorEntry*)handle.ToPointer());
            // Clearing the flag after the assignment keeps Dispose from deleting memory this
            // object did not allocate; a zero handle leaves no struct, so every weight reads 0.
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// A new entry that owns a copy of the four weights; an entry without a native struct
        /// clones to one with all weights 0.
        /// </summary>
        public unsafe ColorEntry Clone()
        {
            ColorEntry entry = new ColorEntry();
            if ((MSRSColorEntry*)m_native != null)
            {
                // Copies the whole struct bytewise, so weights such as 10000, 0, 0, 5000 come
                // across unchanged, and the clone stays valid after this entry is disposed.
                Module1.memcpy((MSRSColorEntry*)entry.m_native, (MSRSColorEntry*)m_native, (uint)sizeof(MSRSColorEntry));
            }
            return entry;
        }
        /// <summary>
        /// 颜色项原生句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // For an owned entry the pointer is nulled on Dispose, so Handle then returns
                // IntPtr.Zero; a borrowed entry keeps returning the address it was given.
                IntPtr tempPtr = new IntPtr((void*)(MSRSColorEntry*)m_native);

                return tempPtr;
            }
        }

        public unsafe System.Int16 Red
        {
            get
            {
                short __retval;
                if ((MSRSColorEntry*)m_native != null)
                {
                    // Red is the first short of the struct, at byte offset 0; Green, Blue and
                    // Alpha follow at byte offsets 2, 4 and 6.
                    __retval = *(short*)(MSRSColorEntry*)m_native;

                }
                else
                {
                    __retval = 0;
                }
                return __retval;

            }
            set
            {
                // Values outside 0 to 10000 are stored as given; nothing here clamps them.
                if ((MSRSColorEntry*)m_native != null)
                {
                    *(short*)(MSRSColorEntry*)m_native = (short)value;
                }
            }
        }

        public unsafe System.Int16 Green
        {
            get
            {
                short __retval;
                if ((MSRSColorEntry*)m_native != null)
                {
                    __retval = *((System.Int16*)(MSRSColorEntry*)m_native + 1);

                }
                else
                {
                    __retval = 0;
                }
                return __retval;

            }
            set
            {
                if ((MSRSColorEntry*)m_native != null)
                {
                    *((short*)(MSRSColorEntry*)m_native + 1) = (short)value;
                }
            }

        }

        public unsafe System.Int16 Blue
        {
            get
            {
                short __retval;
                if ((MSRSColorEntry*)m_native != null)
                {
                    __retval = *((short*)(MSRSColorEntry*)m_native + 2);

                }
                else
                {
                    __retval = 0;
                }
                return __retval;

            }
            set
            {
                if ((MSRSColorEntry*)m_native != null)
                {
                    *((short*)(MSRSColorEntry*)m_native + 2) = (short)value;
                }
            }

        }

        public unsafe System.Int16 Alpha
        {
            get
            {
                short __retval;
                if ((MSRSColorEntry*)m_native != null)
                {
                    // Alpha is the fourth short, at byte offset 6 from the start of the struct.
                    __retval = *((short*)(MSRSColorEntry*)m_native + 3);

                }
                else
                {
                    __retval = 0;
                }
                return __retval;

            }
            set
            {
                if ((MSRSColorEntry*)m_native != null)
                {
                    *((short*)(MSRSColorEntry*)m_native + 3) = (short)value;
                }
            }

        }

        public void ReleaseColorResources()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally makes sure the holder is disposed even if ReleaseColorResources
                // throws; nothing is released when disposing is false.
                try
                {
                    ReleaseColorResources();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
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
