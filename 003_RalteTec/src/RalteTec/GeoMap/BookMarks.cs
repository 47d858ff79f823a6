/*
 * Exposes a native bookmark collection held in a BookMarksHandle, forwarding counting, lookup,
 * removal, reordering and clearing to Module1.CG_BookMarks_* calls. Each member first checks the
 * raw pointer and returns 0, false or null when it is null, so no native call runs on an empty
 * handle. GetItem wraps native CGBookMark pointers in BookMark objects, and removal clears that
 * wrapper's m_native. Disposing the collection disposes the handle.
 */
using System;

namespace RalteTec.GeoMap
{
    public partial class BookMarks : IDisposable
    {
        private readonly BookMarksHandle m_native;

        public IntPtr Handle
        {
            // Gives IntPtr.Zero when the handle holds null.
            get { unsafe { return new IntPtr((CGBookMarks*)m_native); } }
        }

        public int Count
        {
            get
            {
                unsafe
                {
                    return (CGBookMarks*)m_native == null ? 0 : Module1.CG_BookMarks_GetMarksCount(m_native);
                }
            }
        }

        public bool Remove(string name)
        {
            unsafe
            {
                if ((CGBookMarks*)m_native == null || name == null)
                    return false;
                BookMark bookmark;
                // The wrapper is fetched before the native removal so its m_native can be cleared
                // afterwards.
                int index = IndexOf(name);
                bookmark = GetItem(index);

                // The name is converted to a native string for the call and passed to
                // Module1.delete right after, whatever the result.
                sbyte* uname = Module1.ManagedString2UnmanagedStringA(name);
                if (uname == null)
                    return false;

                int ret = Module1.CG_BookMarks_RemoveItemByName(m_native, uname);
                Module1.delete(uname);
                uname = null;

                bookmark.m_native = null;

                return ret > 0;
            }
        }

        public bool Remove(int index)
        {
            unsafe
            {
                if ((CGBookMarks*)m_native == null)
                    return false;
                var bookmark = GetItem(index);

                // Unlike Remove(string), the wrapper is cleared only when the native call returns
                // a positive result.
                int ret = Module1.CG_BookMarks_RemoveItem(m_native, index);

                if (ret <= 0)
                    return false;

                bookmark.m_native = null;
                return true;
            }
        }

        public int IndexOf(string name)
        {
            unsafe
            {
                // Returns 0 when there is no native collection, the name is null or conversion
                // fails; otherwise the native index is returned unchanged.
                if ((CGBookMarks*)m_native == null || name == null)
                    return 0;

                sbyte* uname = Module1.ManagedString2UnmanagedStringA(name);
                if (uname == null)
                    return 0;

                int ret = Module1.CG_BookMarks_IndexOf(m_native, uname);
                Module1.delete(uname);
                uname = null;

                return ret;
            }
        }

        public bool Clear()
        {
            unsafe
            {
                return (CGBookMarks*)m_native == null ? false : Module1.CG_BookMarks_RemoveAllItems(m_native) > 0;
            }
        }

        public BookMark GetItem(int index)
        {
            unsafe
            {
                if ((CGBookMarks*)m_native == null)
                    return null;
                CGBookMark* pBookMark = null;
                pBookMark = Module1.CG_BookMarks_GetItem(m_native, index);
                // Each call builds a new BookMark over the native pointer, so two calls for one
                // index give two distinct wrappers.
                return pBookMark == null ? null : new BookMark(new IntPtr(pBookMark));
            }
        }

        public bool MoveTo(int fromIndex, int toIndex)
        {
            unsafe
            {
                // A positive native result counts as success, as in Clear.
                return (CGBookMarks*)m_native == null
                    ? false
                    : Module1.CG_BookMarks_MoveTo(m_native, fromIndex, toIndex) > 0;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // The finally block disposes the handle even if ReleaseManagedBookMarks
                    // throws.
                    ReleaseManagedBookMarks();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        public void ReleaseManagedBookMarks()
        {

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
