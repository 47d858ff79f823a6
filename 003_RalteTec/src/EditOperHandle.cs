using System;
using System.Runtime.InteropServices;
/// <summary>
/// Owns one native CGDataEditOper pointer. While _bFree is true, the handle deletes that pointer
/// when it is freed, disposed or replaced.
/// </summary>
internal class EditOperHandle : IDisposable
    {
        private unsafe CGDataEditOper* _ptr;

        private bool _bFree;

        public unsafe EditOperHandle()
        {
            this._ptr = null;
            this._bFree = true;
        }

        /// <summary>
        /// Deletes and clears the pointer only when ownership is held. With _bFree false, _ptr is
        /// left set and the caller stays responsible for it.
        /// </summary>
        private unsafe void Free()
        {
            if (this._bFree && this._ptr != null)
            {
                CGDataEditOper* cGDataEditOperPtr = this._ptr;
                if (cGDataEditOperPtr != null)
                {
                    Module1.CGDataEditOper_DeletingDestructor(cGDataEditOperPtr, 1u);
                }
                this._ptr = null;
            }
        }

        private void Destroy()
        {
            this.Free();
        }

        /// <summary>
        /// The assignment operator form of Attach, so replacing the value deletes any previous
        /// pointer.
        /// </summary>
        public unsafe EditOperHandle op_Assign(CGDataEditOper* t)
        {
            this.Attach(t);
            return (EditOperHandle)this;
        }

        public static unsafe CGDataEditOper* op_MemberSelection(EditOperHandle an)
        {
            return an._ptr;
        }

        public static unsafe implicit operator CGDataEditOper*(EditOperHandle an)
        {
            return an._ptr;
        }

        /// <summary>
        /// Gives up ownership without deleting anything; the caller must free the returned pointer.
        /// </summary>
        public unsafe CGDataEditOper* Detach()
        {
            CGDataEditOper* cGDataEditOperPtr;

            CGDataEditOper* cGDataEditOperPtr1 = this._ptr;
            this._ptr = null;
            cGDataEditOperPtr = cGDataEditOperPtr1;
            return cGDataEditOperPtr;
        }

        /// <summary>
        /// Attach(null) detaches without deleting, so the old pointer leaks unless the caller kept
        /// it. Attaching the same pointer again is a no-op, which avoids deleting it. When a new
        /// pointer replaces the old one, the old one is deleted only if _bFree is true.
        /// </summary>
        public unsafe void Attach(CGDataEditOper* t)
        {
            if (t == null)
            {
                this.Detach();
                return;
            }

            if (this._ptr != t)
            {
                CGDataEditOper* cGDataEditOperPtr = this._ptr;
                if (this._bFree && cGDataEditOperPtr != null)
                {
                    Module1.CGDataEditOper_DeletingDestructor(cGDataEditOperPtr, 1u);
                }
                this._ptr = t;
            }
        }

        public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
        {
            this._bFree = bfree;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Destroy();
                return;
            }

            this.Free();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
