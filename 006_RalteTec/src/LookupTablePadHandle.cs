/*
 * Keeps one pointer to a native LOOKUPTBLPAD record, together with a flag that controls whether
 * disposal deletes it. Attach and op_Assign store a record, and the implicit conversion and
 * op_MemberSelection return it. Detach clears the field and returns the record without deleting
 * it. Dispose deletes the record only when the flag is nonzero and a pointer is present, then
 * nulls the pointer so later calls find nothing to delete.
 */
using Microsoft.VisualC;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

internal unsafe class LookupTablePadHandle : IDisposable
{
    private LOOKUPTBLPAD* _ptr;

    /// <summary>
    /// Starts at 1 in the constructor. Passing 0 to SetFreeFlag stops ReleaseOwned from deleting
    /// the record.
    /// </summary>
    private int _bFree;

    private unsafe void ReleaseOwned()
    {
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }

    private void DisposeManaged()
    {
        ReleaseOwned();
    }

    public unsafe static implicit operator LOOKUPTBLPAD*(LookupTablePadHandle an)
    {
        return an._ptr;
    }

    /// <returns cref="void"/>
    protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // 托管
            DisposeManaged();
        }
        else
        {
            // 非托管
            ReleaseOwned();
        }
    }

    /// <returns cref="void"/>
    public void Dispose()
    {
        // 释放该实例所使用的所有资源
        Dispose(true);
        
        // 防止垃圾回收时调用该对象的终结器
        GC.SuppressFinalize(this);
    }

    public unsafe LookupTablePadHandle()
    {
        _ptr = null;
        _bFree = 1;
    }


    [global::System.Runtime.CompilerServices.SpecialName]
    public unsafe LookupTablePadHandle op_Assign(LOOKUPTBLPAD* t)
    {
        Attach(t);
        return this;
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public static unsafe LOOKUPTBLPAD* op_MemberSelection(LookupTablePadHandle an)
    {
        return an._ptr;
    }

    public unsafe LOOKUPTBLPAD* Detach()
    {
        LOOKUPTBLPAD* result = _ptr;
        _ptr = null;
        return result;
    }

    public unsafe void Attach(LOOKUPTBLPAD* t)
    {
        if (t != null)
        {
            // Passing the record already held is a no-op. Any other non-null pointer replaces it
            // after the old record is deleted.
            if (_ptr != t)
            {
                Module1.delete(_ptr);
                _ptr = t;
            }
        }
        else
        {
            // With null, the handle only forgets its record and does not delete it.
            Detach();
        }
    }

    public void SetFreeFlag(int bfree)
    {
        _bFree = bfree;
    }
}
