/*
 * Provides the Count accessor of MDRClsDesc, which reads and writes through R_CLS_DESC_GetCount
 * and R_CLS_DESC_SetCount on the record held in m_native. Also provides NativeRClsDesc, the
 * wrapper that holds a CMDRClsDesc pointer with an ownership flag. The wrapper deletes its record
 * through R_CLS_DESC_Delete only while the flag is true, whether the record is replaced by Attach
 * or released by Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Metadata
{
    /// <summary>
    /// 区内容元数据描述
    /// </summary>
    ///  <seealso cref="IEntityDesc">IEntityDesc</seealso>
    public partial class MDRClsDesc : IEntityDesc, IDisposable
    {
        /// <summary>
        /// 取得区内容类对象个数
        /// </summary>
        /// <returns>区内容类对象个数</returns>
        public unsafe long Count
        {
            get
            {
                long nCount;
                // A null pointer makes the getter return -1 and the setter do nothing.
                if (null != (CMDRClsDesc*)m_native)
                {
                    nCount = Module1.R_CLS_DESC_GetCount(m_native);
                }
                else
                {
                    nCount = -1;
                }
                return nCount;
            }
            set
            {
                if (null != (CMDRClsDesc*)m_native)
                {
                    Module1.R_CLS_DESC_SetCount(m_native, value);
                }
            }
        }

        public void ReleaseManagedRClsDesc()
        {
        }
    }

}

/// <summary>
/// The free flag starts true, so a pointer given to Assign is owned unless SetFreeFlag(false) is
/// called.
/// </summary>
internal unsafe class NativeRClsDesc : IDisposable
{
    private CMDRClsDesc* _ptr;
    private bool _bFree;

    public NativeRClsDesc()
    {
        _ptr = null;
        _bFree = true;
    }

    private void ReleasePointer()
    {
        if (_bFree && _ptr != null)
        {
            // Nulling after the delete leaves nothing for a second Dispose to free.
            Module1.R_CLS_DESC_Delete(_ptr);
            _ptr = null;
        }
    }

    private void Destroy()
    {
        ReleasePointer();
    }

    public NativeRClsDesc Assign(CMDRClsDesc* ptr)
    {
        Attach(ptr);
        return this;
    }

    public static CMDRClsDesc* GetPointer(NativeRClsDesc wrapper)
    {
        return wrapper._ptr;
    }

    public static implicit operator CMDRClsDesc*(NativeRClsDesc wrapper)
    {
        return wrapper._ptr;
    }

    /// <summary>
    /// Returns the pointer and drops it without deleting, whatever the flag.
    /// </summary>
    public CMDRClsDesc* Detach()
    {
        CMDRClsDesc* old = _ptr;
        _ptr = null;
        return old;
    }

    /// <summary>
    /// Attaching a new pointer deletes the old record only when the free flag is true; attaching
    /// null only detaches.
    /// </summary>
    public void Attach(CMDRClsDesc* ptr)
    {
        if (ptr != null)
        {
            if (_ptr != ptr)
            {
                if (_bFree && _ptr != null)
                {
                    Module1.R_CLS_DESC_Delete(_ptr);
                }
                // The flag is not reset, so the new pointer inherits the current ownership
                // setting.
                _ptr = ptr;
            }
        }
        else
        {
            Detach();
        }
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        // Both branches reach ReleasePointer.
        if (b)
        {
            Destroy();
        }
        else
        {
            ReleasePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
