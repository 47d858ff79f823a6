/*
 * Wraps a native text-format record that holds an embedded separator record and starting column
 * and row numbers. TextFormatHandle owns the pointer, and TextFormat_Stru allocates the record and
 * deletes it on Dispose. SepStru does not copy the separator settings. It builds a borrowing
 * SEPRATORSTRU_Stru over the embedded field, so edits made through it change this record directly.
 */
using System;
using System.Security;

/// <summary>
/// Owns at most one text-format record pointer. Dispose deletes it when the free flag is nonzero.
/// </summary>
internal class TextFormatHandle : IDisposable
{
    private unsafe tagTextFormatStrcT* _ptr;
    private int _bFree;

    private unsafe void FreePointer()
    {
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete(_ptr);
            // Nulling the pointer after the delete makes a repeated Dispose do nothing.
            _ptr = null;
        }
    }

    private void ReleaseNative()
    {
        FreePointer();
    }

    /// <summary>
    /// Gives out the raw pointer without transferring ownership. SepStru takes the embedded field's
    /// address through it.
    /// </summary>
    public static unsafe implicit operator tagTextFormatStrcT*(TextFormatHandle handle)
    {
        return handle._ptr;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseNative();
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

    public unsafe TextFormatHandle()
    {
        _ptr = null;
        _bFree = 1;
    }

    public unsafe TextFormatHandle op_Assign(tagTextFormatStrcT* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe tagTextFormatStrcT* op_MemberSelection(TextFormatHandle handle)
    {
        return handle._ptr;
    }

    /// <summary>
    /// Hands the pointer back without deleting it and leaves the handle empty.
    /// </summary>
    public unsafe tagTextFormatStrcT* Detach()
    {
        tagTextFormatStrcT* old = _ptr;
        _ptr = null;
        return old;
    }

    public unsafe void Attach(tagTextFormatStrcT* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                Module1.delete(_ptr);
                _ptr = t;
            }
        }
        else
        {
            // A null argument empties the handle without deleting the previous record.
            Detach();
        }
    }

    public void SetFreeFlag(int bfree)
    {
        _bFree = bfree;
    }
}

namespace RalteTec
{
 namespace RasCommonObj
 {
    ///<summary>
    ///文本格式化的结构体
    /// </summary>
    public class TextFormat_Stru : IDisposable
    {
        private readonly TextFormatHandle m_native;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe TextFormat_Stru()
        {
            m_native = new TextFormatHandle();
            // Owned allocation sized to the whole struct, including the embedded separator record.
            m_native.Attach((tagTextFormatStrcT*)Module1.@new((uint)sizeof(tagTextFormatStrcT)));
        }

        public unsafe System.IntPtr Handle
        {
            get
            {
                System.IntPtr ptr;

                // IntPtr.Zero once Dispose has freed the record.
                System.IntPtr ptr1 = new System.IntPtr((tagTextFormatStrcT*)m_native);
                ptr = ptr1;
                return ptr;
            }
        }

        /// <summary>
        /// 格式符
        /// </summary>
        public unsafe SEPRATORSTRU_Stru SepStru
        {
            get
            {
                SEPRATORSTRU_Stru sepratorstruStru;
                if ((tagTextFormatStrcT*)m_native != null)
                {
                    // The address of the embedded struct stays valid only until this wrapper's
                    // Dispose frees the record. The returned wrapper borrows it with the free flag
                    // cleared, so disposing that wrapper frees nothing.
                    System.IntPtr ptr = new System.IntPtr(&((tagTextFormatStrcT*)m_native)->SepStru);
                    // A new wrapper comes back on every read, but every one of them points at the
                    // same memory.
                    sepratorstruStru = new SEPRATORSTRU_Stru(ptr);
                }
                else
                {
                    sepratorstruStru = null;
                }
                return sepratorstruStru;
            }
        }

        /// <summary>
        /// 起始列的序号
        /// </summary>
        public unsafe short BegColNo
        {
            get
            {
                // A missing record reads as 0, which looks the same as a stored start column of 0.
                return (tagTextFormatStrcT*)m_native == null ? (short)0 : ((tagTextFormatStrcT*)m_native)->BegColNo;
            }
            set
            {
                if ((tagTextFormatStrcT*)m_native != null)
                {
                    ((tagTextFormatStrcT*)m_native)->BegColNo = value;
                }
            }
        }

        /// <summary>
        /// 起始行的序号
        /// </summary>
        public unsafe short BegRowNo
        {
            get
            {
                // Stored as a short, so starting row numbers are limited to its range.
                return (tagTextFormatStrcT*)m_native == null ? (short)0 : ((tagTextFormatStrcT*)m_native)->BegRowNo;
            }
            set
            {
                if ((tagTextFormatStrcT*)m_native != null)
                {
                    ((tagTextFormatStrcT*)m_native)->BegRowNo = value;
                }
            }
        }

        /// <summary>
        /// Empty hook. Dispose calls it before the native record is released.
        /// </summary>
        public void ReleaseManagedTextFormat()
        {
        }

        /// <summary>
        /// Cleans up unmanaged and managed resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path releases the record, and the finally block releases it even
            // if the hook throws.
            if (disposing == true)
            {
                try
                {
                    this.ReleaseManagedTextFormat();
                }
                finally
                {
                    ((IDisposable)this.m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// Releases all resources used by this object
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
 }
}
