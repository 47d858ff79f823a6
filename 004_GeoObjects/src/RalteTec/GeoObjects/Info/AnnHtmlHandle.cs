/*
 * Owns or borrows one native ANN_HTML_INFO record for HTMLAnnInfo. The record is attached through
 * op_Assign or Attach and read as a raw pointer through the implicit conversion or
 * op_MemberSelection. Dispose deletes it only while the free flag is true, which is the
 * constructor's default. Calling SetFreeFlag(false) after attaching a borrowed pointer stops both
 * Dispose and later Attach calls from deleting it.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Info
{
    internal class AnnHtmlHandle : IDisposable
    {
        private unsafe ANN_HTML_INFO* _ptr;

        private bool _bFree;

        private unsafe void FreePointer()
        {
            // After deleting, the field is set to null, so repeated Dispose calls delete nothing.
            if (_bFree && _ptr != null)
            {
                Module1.delete(_ptr);
                _ptr = null;
            }
        }

        private void ReleasePointer()
        {
            FreePointer();
        }

        public static unsafe implicit operator ANN_HTML_INFO*(AnnHtmlHandle an) { ANN_HTML_INFO* ptr = an._ptr; return ptr; }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                ReleasePointer();
            }
            else
            {
                FreePointer();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe AnnHtmlHandle()
        {
            _ptr = null;
            _bFree = true;
        }

        /// <summary>
        /// Returns this, so a new handle can be created and filled in one expression.
        /// </summary>
        public unsafe AnnHtmlHandle op_Assign(ANN_HTML_INFO* t)
        {
            Attach(t);
            return this;
        }

        public static unsafe ANN_HTML_INFO* op_MemberSelection(AnnHtmlHandle an) { ANN_HTML_INFO* ptr = an._ptr; return ptr; }

        /// <summary>
        /// Clears the field without deleting the record, so the caller becomes responsible for the
        /// returned record and a later Dispose does nothing.
        /// </summary>
        public unsafe ANN_HTML_INFO* Detach()
        {
            ANN_HTML_INFO* ptr;
            ptr = _ptr;
            _ptr = null;
            return ptr;
        }

        /// <summary>
        /// Deletes the currently held record before taking the new one when the free flag is on.
        /// Re-attaching the same pointer is a no-op, and null only detaches without deleting.
        /// </summary>
        public unsafe void Attach(ANN_HTML_INFO* t)
        {
            if (t != null)
            {
                if (_ptr != t)
                {
                    if (_bFree)
                        Module1.delete(_ptr);
                    _ptr = t;
                }
            }
            else
            {
                Detach();
            }
        }

        public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree) { _bFree = bfree; }
    }
}
