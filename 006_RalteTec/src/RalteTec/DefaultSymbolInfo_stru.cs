/*
 * Wraps a native default-symbol record, which holds a symbol number and a color number, in a
 * disposable managed object. DefaultSymbolInfoHandle keeps the raw pointer and a free flag.
 * DefaultSymbolInfo_Stru either allocates a record it owns, or it borrows one at a given address
 * with the flag cleared so that Dispose leaves it alone. Properties read and write the record's
 * fields through the handle's implicit pointer conversion. They return zero, or do nothing, when
 * no record is attached.
 */
using System;
using System.Security;

/// <summary>
/// Owns at most one raw record pointer. Attach takes a pointer in, Detach hands it back out without
/// freeing it, and Dispose deletes it only when the free flag is set.
/// </summary>
internal class DefaultSymbolInfoHandle : IDisposable
{
    /// <summary>
    /// Null until Attach receives a non-null pointer, and null again after Detach or after an owned
    /// record is deleted.
    /// </summary>
    private unsafe tagDefaultSymbolInfo* _ptr;
    /// <summary>
    /// Nonzero means the handle owns the record and may delete it. The constructor sets 1, and
    /// SetFreeFlag can set 0 for a borrowed record.
    /// </summary>
    private int _bFree;

    private unsafe void FreePointer()
    {
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete(_ptr);
            // Clearing the pointer makes a second Dispose, or a later Attach, skip the delete, so
            // the same record is never deleted twice through this handle.
            _ptr = null;
        }
    }

    private void ReleaseNative()
    {
        FreePointer();
    }

    /// <summary>
    /// Hands out the raw pointer without giving up ownership. The caller must not delete it, and
    /// must not keep it past the point where an owning handle is disposed.
    /// </summary>
    public static unsafe implicit operator tagDefaultSymbolInfo*(DefaultSymbolInfoHandle handle)
    {
        return handle._ptr;
    }

    /// <summary>
    /// Both branches reach the same deletion path, so the result does not depend on the disposing
    /// argument.
    /// </summary>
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

    public unsafe DefaultSymbolInfoHandle()
    {
        _ptr = null;
        _bFree = 1;
    }

    public unsafe DefaultSymbolInfoHandle op_Assign(tagDefaultSymbolInfo* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe tagDefaultSymbolInfo* op_MemberSelection(DefaultSymbolInfoHandle handle)
    {
        return handle._ptr;
    }

    /// <summary>
    /// Gives up the pointer without deleting it, whatever the free flag says. From then on the
    /// caller is responsible for the record.
    /// </summary>
    public unsafe tagDefaultSymbolInfo* Detach()
    {
        tagDefaultSymbolInfo* old = _ptr;
        _ptr = null;
        return old;
    }

    public unsafe void Attach(tagDefaultSymbolInfo* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                // The replaced record is deleted only when the handle owns it.
                FreePointer();
                _ptr = t;
            }
        }
        else
        {
            // A null pointer counts as a request to let go of the current record, which is dropped
            // without being deleted.
            Detach();
        }
    }

    /// <summary>
    /// Takes effect at the next FreePointer call. Clearing it before Attach stops a borrowed record
    /// from being deleted by Dispose or by a later Attach.
    /// </summary>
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
    ///缺省符号信息的结构体
    /// </summary>
    public class DefaultSymbolInfo_Stru : IDisposable
    {
        private readonly DefaultSymbolInfoHandle m_native;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe DefaultSymbolInfo_Stru()
        {
            m_native = new DefaultSymbolInfoHandle();
            // The free flag is still 1 here, so the newly allocated record is owned and is deleted
            // when the wrapper is disposed.
            m_native.Attach((tagDefaultSymbolInfo*)Module1.@new((uint)sizeof(tagDefaultSymbolInfo)));
        }

        /// <summary>
        /// Wraps a record that belongs to someone else (such as a field of a larger record); Dispose
        /// leaves it alone.
        /// </summary>
        public unsafe DefaultSymbolInfo_Stru(IntPtr handle)
        {
            m_native = new DefaultSymbolInfoHandle();
            // The flag is cleared before Attach, so neither this Attach nor Dispose deletes memory
            // the wrapper does not own. Passing IntPtr.Zero attaches no record, and every property
            // then reads 0 and ignores writes.
            m_native.SetFreeFlag(0);
            m_native.Attach((tagDefaultSymbolInfo*)handle.ToPointer());
        }

        public unsafe System.IntPtr Handle
        {
            get
            {
                System.IntPtr ptr;

                // Gives IntPtr.Zero when no record is attached, for example after an owned record
                // has been freed by Dispose.
                System.IntPtr ptr1 = new System.IntPtr((tagDefaultSymbolInfo*)m_native);
                ptr = ptr1;
                return ptr;
            }
        }

        /// <summary>
        /// 符号序号
        /// </summary>
        public unsafe int SymbolNo
        {
            get
            {
                // Each read goes straight to native memory, so a value written through another
                // wrapper of the same record shows up here at once.
                return (tagDefaultSymbolInfo*)m_native == null ? 0 : ((tagDefaultSymbolInfo*)m_native)->SymbolNo;
            }
            set
            {
                if ((tagDefaultSymbolInfo*)m_native != null)
                {
                    ((tagDefaultSymbolInfo*)m_native)->SymbolNo = value;
                }
            }
        }

        /// <summary>
        /// 颜色序号
        /// </summary>
        public unsafe int ColorNo
        {
            get
            {
                return (tagDefaultSymbolInfo*)m_native == null ? 0 : ((tagDefaultSymbolInfo*)m_native)->ColorNo;
            }
            set
            {
                if ((tagDefaultSymbolInfo*)m_native != null)
                {
                    ((tagDefaultSymbolInfo*)m_native)->ColorNo = value;
                }
            }
        }

        public void ReleaseManagedSymbolInfo()
        {
        }

        /// <summary>
        /// Cleans up unmanaged and managed resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                try
                {
                    this.ReleaseManagedSymbolInfo();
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
