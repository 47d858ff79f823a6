/*
 * Wraps a native CGBookMark together with a CGeoMapListener and exposes the bookmark's name and
 * type. Before any property access, both pointers must be non-null and Module1.cyf on the listener
 * must return true. When that check fails, reads return an empty string or BookMarkType.Unknown
 * and writes are dropped without an error. Both Dispose paths go through jrw.
 */
namespace RalteTec.GeoMap
{
    using RalteTec.GeoObjects;
    using System;
    using System.Runtime.InteropServices;

    public partial class BookMark : IDisposable
    {
        public unsafe CGBookMark* m_native; //CGBookMark*
        public bool m_isFree;
        private unsafe CGeoMapListener* m_listener; //CGeoMapListener*

        private void DisposeManaged()
        {
            this.jrw();
        }

        public unsafe nint Handle
        {
            get
            {
                nint num;
                // Only wraps the address, so a null native pointer gives zero.
                nint ptr = new IntPtr((void*) this.m_native);
                num = ptr;
                return num;
            }
        }

        public unsafe string Name
        {
            get
            {
                string str;
                if ((this.m_native == null) || (this.m_listener == null) || !Module1.cyf(this.m_listener))
                {
                    str = string.Empty;
                }
                else
                {
                    str = Module1.UnManagedString2ManagedStringA(Module1.grw(this.m_native));
                }
                return str;
            }
            set
            {
                if ((this.m_native != null) && (this.m_listener != null) && (value != null) && Module1.cyf(this.m_listener))
                {
                    // The value is turned into a temporary ANSI copy, handed to grv, then released
                    // with dic; if the conversion yields null, nothing is written.
                    sbyte* nameAnsi = Module1.ManagedString2UnmanagedStringA(value);
                    if (nameAnsi != null)
                    {
                        Module1.grv(this.m_native, nameAnsi);
                        Module1.dic((void*) nameAnsi);
                    }
                }
            }
        }

        public unsafe BookMarkType Type
        {
            get
            {
                BookMarkType type;
                if ((((this.m_native == null) || (this.m_listener == null)) || !Module1.cyf(this.m_listener)))
                {
                    type = BookMarkType.Unknown;
                    return type;
                }
                // The native numeric value is cast straight to the managed enum, so the two enums
                // must keep the same numbering.
                type = (BookMarkType) Module1.gru(this.m_native);
                return type;
            }
            set
            {
                if ((this.m_native != null) && ((this.m_listener != null) && Module1.cyf(this.m_listener)))
                {
                    // Converts the managed enum to the global native BookMarkType by numeric
                    // value, which is the reverse of the cast in the getter.
                    Module1.grt(this.m_native, (global::BookMarkType) value);
                }
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.jrw();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
