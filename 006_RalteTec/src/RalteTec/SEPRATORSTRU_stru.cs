/*
 * Wraps a native separator-settings record. The record holds five on/off switches (tab, space,
 * comma, semicolon and other), the extra character itself and a validity flag. SeparatorHandle
 * keeps the pointer and a free flag. SEPRATORSTRU_Stru either allocates and owns a record, or
 * borrows one at a given address with the flag cleared; TextFormat_Stru uses the borrowing form to
 * expose the separator embedded in its own record. Bool properties store 1 or 0 in the record's
 * integer fields and read any nonzero value as true.
 */
using System;
using System.Security;

/// <summary>
/// Owns at most one separator record pointer. Dispose deletes it when the free flag is nonzero, and
/// Detach hands it back without deleting it.
/// </summary>
internal class SeparatorHandle : IDisposable
{
    /// <summary>
    /// Null when empty. When the record is borrowed, this may point inside a larger record owned
    /// elsewhere.
    /// </summary>
    private unsafe SEPRATORSTRU* _ptr;
    /// <summary>
    /// 1 by default; set to 0 through SetFreeFlag for borrowed records.
    /// </summary>
    private int _bFree;

    private unsafe void FreePointer()
    {
        // A cleared flag makes Dispose leave a borrowed record alone.
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete(_ptr);
            // Nulling the pointer keeps a repeated Dispose from freeing the block twice.
            _ptr = null;
        }
    }

    private void ReleaseNative()
    {
        FreePointer();
    }

    /// <summary>
    /// Gives out the raw pointer without transferring ownership. Every property of
    /// SEPRATORSTRU_Stru goes through this conversion.
    /// </summary>
    public static unsafe implicit operator SEPRATORSTRU*(SeparatorHandle handle)
    {
        return handle._ptr;
    }

    /// <summary>
    /// Both branches call the same freeing path, so the argument does not change the result.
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

    public unsafe SeparatorHandle()
    {
        _ptr = null;
        _bFree = 1;
    }

    /// <summary>
    /// Returns the handle after Attach so calls can be chained.
    /// </summary>
    public unsafe SeparatorHandle op_Assign(SEPRATORSTRU* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe SEPRATORSTRU* op_MemberSelection(SeparatorHandle handle)
    {
        return handle._ptr;
    }

    /// <summary>
    /// Gives up the pointer without deleting it and leaves the handle empty.
    /// </summary>
    public unsafe SEPRATORSTRU* Detach()
    {
        SEPRATORSTRU* old = _ptr;
        _ptr = null;
        return old;
    }

    public unsafe void Attach(SEPRATORSTRU* t)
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

    /// <summary>
    /// Read by FreePointer, which Dispose runs.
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
    ///分割符的结构体
    /// </summary>
    public class SEPRATORSTRU_Stru : IDisposable
    {
        private readonly SeparatorHandle m_native;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe SEPRATORSTRU_Stru()
        {
            m_native = new SeparatorHandle();
            // The flag is still 1 here, so this record belongs to the wrapper and is freed on
            // Dispose.
            m_native.Attach((SEPRATORSTRU*)Module1.@new((uint)sizeof(SEPRATORSTRU)));
        }

        /// <summary>
        /// Wraps a record that belongs to someone else (such as a field of a larger record); Dispose
        /// leaves it alone.
        /// </summary>
        public unsafe SEPRATORSTRU_Stru(IntPtr handle)
        {
            m_native = new SeparatorHandle();
            // Cleared before Attach so that Dispose frees nothing. The record must stay alive for
            // as long as its owner, for example a TextFormat_Stru, has not freed it.
            m_native.SetFreeFlag(0);
            m_native.Attach((SEPRATORSTRU*)handle.ToPointer());
        }

        public unsafe System.IntPtr Handle
        {
            get
            {
                System.IntPtr ptr;

                // Gives IntPtr.Zero when no record is attached. For a borrowed record this is the
                // address inside the owning record.
                System.IntPtr ptr1 = new System.IntPtr((SEPRATORSTRU*)m_native);
                ptr = ptr1;
                return ptr;
            }
        }

        /// <summary>
        /// Tab字符
        /// </summary>
        public unsafe bool tab
        {
            get
            {
                bool flag;
                bool flag1;
                if ((SEPRATORSTRU*)m_native != null)
                {
                    // Any nonzero stored value reads as true. For example, a stored 2 reads as
                    // true, and writing true then stores 1.
                    if (((SEPRATORSTRU*)m_native)->tab != 0)
                    {
                        flag1 = true;
                    }
                    else
                    {
                        flag1 = false;
                    }
                    flag = flag1;
                }
                else
                {
                    flag = false;
                }
                return flag;
            }
            set
            {
                // Ignored when no record is attached; otherwise stores exactly 1 or 0.
                if ((SEPRATORSTRU*)m_native != null)
                {
                    ((SEPRATORSTRU*)m_native)->tab = value ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// 空格字符
        /// </summary>
        public unsafe bool space
        {
            get
            {
                bool flag;
                bool flag1;
                if ((SEPRATORSTRU*)m_native != null)
                {
                    // Same conversion as tab: a missing record reads as false.
                    if (((SEPRATORSTRU*)m_native)->space != 0)
                    {
                        flag1 = true;
                    }
                    else
                    {
                        flag1 = false;
                    }
                    flag = flag1;
                }
                else
                {
                    flag = false;
                }
                return flag;
            }
            set
            {
                if ((SEPRATORSTRU*)m_native != null)
                {
                    ((SEPRATORSTRU*)m_native)->space = value ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// 逗号字符
        /// </summary>
        public unsafe bool comma
        {
            get
            {
                bool flag;
                bool flag1;
                if ((SEPRATORSTRU*)m_native != null)
                {
                    // A nonzero stored value means true; writes store 1 or 0.
                    if (((SEPRATORSTRU*)m_native)->comma != 0)
                    {
                        flag1 = true;
                    }
                    else
                    {
                        flag1 = false;
                    }
                    flag = flag1;
                }
                else
                {
                    flag = false;
                }
                return flag;
            }
            set
            {
                if ((SEPRATORSTRU*)m_native != null)
                {
                    ((SEPRATORSTRU*)m_native)->comma = value ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// 分号字符
        /// </summary>
        public unsafe bool semi
        {
            get
            {
                bool flag;
                bool flag1;
                if ((SEPRATORSTRU*)m_native != null)
                {
                    // Read straight from the record, so changes made by native code show up on the
                    // next read.
                    if (((SEPRATORSTRU*)m_native)->semi != 0)
                    {
                        flag1 = true;
                    }
                    else
                    {
                        flag1 = false;
                    }
                    flag = flag1;
                }
                else
                {
                    flag = false;
                }
                return flag;
            }
            set
            {
                if ((SEPRATORSTRU*)m_native != null)
                {
                    ((SEPRATORSTRU*)m_native)->semi = value ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// 其他字符
        /// </summary>
        public unsafe bool other
        {
            get
            {
                bool flag;
                bool flag1;
                if ((SEPRATORSTRU*)m_native != null)
                {
                    // Converted like the other switches. This flag and SeparatorChar are separate
                    // fields, each read and written on its own.
                    if (((SEPRATORSTRU*)m_native)->other != 0)
                    {
                        flag1 = true;
                    }
                    else
                    {
                        flag1 = false;
                    }
                    flag = flag1;
                }
                else
                {
                    flag = false;
                }
                return flag;
            }
            set
            {
                if ((SEPRATORSTRU*)m_native != null)
                {
                    ((SEPRATORSTRU*)m_native)->other = value ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// 其它的字符
        /// </summary>
        public unsafe sbyte SeparatorChar
        {
            get
            {
                sbyte num;
                if ((SEPRATORSTRU*)m_native != null)
                {
                    // The field is named ch in the record. It is returned as a signed byte, so a
                    // stored byte of 0xE9 reads as -23.
                    num = ((SEPRATORSTRU*)m_native)->ch;
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                // Stores the byte as given, with no check on its value.
                if ((SEPRATORSTRU*)m_native != null)
                {
                    ((SEPRATORSTRU*)m_native)->ch = value;
                }
            }
        }

        /// <summary>
        /// 是否有效
        /// </summary>
        public unsafe bool Succeeded
        {
            get
            {
                bool flag;
                bool flag1;
                if ((SEPRATORSTRU*)m_native != null)
                {
                    // Backed by the record's suc field. A missing record reads as false, the same
                    // as a stored 0.
                    if (((SEPRATORSTRU*)m_native)->suc != 0)
                    {
                        flag1 = true;
                    }
                    else
                    {
                        flag1 = false;
                    }
                    flag = flag1;
                }
                else
                {
                    flag = false;
                }
                return flag;
            }
            set
            {
                if ((SEPRATORSTRU*)m_native != null)
                {
                    ((SEPRATORSTRU*)m_native)->suc = value ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// Empty hook. Dispose calls it before the handle is released.
        /// </summary>
        public void ReleaseManagedSeparator()
        {
        }

        /// <summary>
        /// Cleans up unmanaged and managed resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // No finalizer is declared, so an owned record is freed only through an explicit
            // Dispose.
            if (disposing == true)
            {
                try
                {
                    this.ReleaseManagedSeparator();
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
            // Suppresses finalization after the handle has been disposed.
            GC.SuppressFinalize(this);
        }
    }
 }
}
