/*
 * Holds a raw pointer to a native record together with a flag that says whether the holder owns
 * it, in one shape repeated for three record types. A pointer comes in through op_Assign, which
 * goes through Attach. The implicit conversion and op_MemberSelection only lend the pointer, while
 * Detach hands it back without freeing it. In the grade and XCls holders, FreeNative deletes the
 * record with Module1.delete only while the flag is set, and both Dispose paths end in FreeNative.
 * Clearing the flag with SetFreeFlag before disposal leaves the record for another owner to
 * delete.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase.Net;

unsafe internal partial class NativeCAddrBasePtr : IDisposable
{
    /// <summary>
    /// Null until a record is attached, and null again after Detach.
    /// </summary>
    private CAddrBaseCls* _ptr;
    /// <summary>
    /// When true, the holder deletes the record on replacement or disposal. It starts true, so a
    /// new holder owns whatever is assigned to it.
    /// </summary>
    private bool _bFree;

    public unsafe NativeCAddrBasePtr()
    {
        _ptr = (CAddrBaseCls*)IntPtr.Zero;
        _bFree = true;
    }

    [System.Runtime.CompilerServices.SpecialName]
    unsafe public NativeCAddrBasePtr op_Assign(CAddrBaseCls* t)
    {
        // Returns this so the assignment can be used as an expression.
        Attach(t);
        return this;
    }

    [System.Runtime.CompilerServices.SpecialName]
    unsafe public static CAddrBaseCls* op_MemberSelection(NativeCAddrBasePtr an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Lends the pointer, and the holder keeps ownership.
    /// </summary>
    unsafe public static implicit operator CAddrBaseCls*(NativeCAddrBasePtr an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Clears the field without deleting anything, so responsibility for the record passes to the
    /// caller.
    /// </summary>
    unsafe public CAddrBaseCls* Detach()
    {
        CAddrBaseCls* t = _ptr;
        _ptr = null;
        return t;
    }

    private void ReleaseNative()
    {
        FreeNative();
    }

    /// <summary>
    /// False makes the holder leave the record alone. The MarshalAs attribute only fixes the bool
    /// at one byte for interop.
    /// </summary>
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)]bool bfree)
    {
        _bFree = bfree;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    

    /// <summary>
    /// Both branches free the record: true goes through ReleaseNative and false calls FreeNative
    /// directly.
    /// </summary>
    virtual protected void Dispose([MarshalAs(UnmanagedType.U1)]bool b)
    {
        if (b)
        {
            ReleaseNative();
        }
        else
        {
            FreeNative();
        }
    }
}
/// <summary>
/// Owning holder for one AddrBase_Grade record, used by AddrBaseGrade.
/// </summary>
unsafe internal class NativeAddrBaseGradePtr : IDisposable
{
    private AddrBase_Grade* _ptr;
    private bool _bFree;

    public unsafe NativeAddrBaseGradePtr()
    {
        _ptr = (AddrBase_Grade*)IntPtr.Zero;
        _bFree = true;
    }
    /// <summary>
    /// Deletes only an owned, non-null record and then nulls the field, so a second Dispose finds
    /// nothing to delete.
    /// </summary>
    private unsafe void FreeNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            _ptr = (AddrBase_Grade*)IntPtr.Zero;
        }
    }
    private void ReleaseNative()
    {
        FreeNative();
    }

    [System.Runtime.CompilerServices.SpecialName]
    unsafe public NativeAddrBaseGradePtr op_Assign(AddrBase_Grade* t)
    {
        Attach(t);
        return this;
    }

    [System.Runtime.CompilerServices.SpecialName]
    unsafe public static AddrBase_Grade* op_MemberSelection(NativeAddrBaseGradePtr an)
    {
        return an._ptr;
    }

    /// <summary>
    /// The pointer stays owned here, so a copy kept elsewhere points at freed memory once Dispose
    /// deletes the record.
    /// </summary>
    unsafe public static implicit operator AddrBase_Grade*(NativeAddrBaseGradePtr an)
    {
        return an._ptr;
    }

    /// <summary>
    /// After Detach, a later Dispose has nothing to free even while the flag is set.
    /// </summary>
    unsafe public AddrBase_Grade* Detach()
    {
        AddrBase_Grade* t = _ptr;
        _ptr = null;
        return t;
    }
    /// <summary>
    /// Replacing the pointer deletes the previous record when _bFree is set; attaching the same
    /// pointer again is a no-op and attaching null only detaches.
    /// </summary>
    unsafe public void Attach(AddrBase_Grade* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                // The old record is deleted before the new pointer is stored, so if the old one is
                // still used elsewhere, clear the flag first.
                if (_bFree) Module1.delete((void*)_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)]bool bfree)
    {
        _bFree = bfree;
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }


    virtual protected void Dispose([MarshalAs(UnmanagedType.U1)]bool b)
    {
        if (b)
        {
            ReleaseNative();
        }
        else
        {
            FreeNative();
        }
    }
}
/// <summary>
/// Owning holder for one AddrBase_XCls record, used by AddrBaseDefInfo, with the same ownership
/// rules as the grade holder.
/// </summary>
unsafe internal class NativeAddrBaseXClsPtr : IDisposable
{
    private AddrBase_XCls* _ptr;
    private bool _bFree;

    public unsafe NativeAddrBaseXClsPtr()
    {
        _ptr = (AddrBase_XCls*)IntPtr.Zero;
        _bFree = true;
    }
    private unsafe void FreeNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            _ptr = (AddrBase_XCls*)IntPtr.Zero;
        }
    }
    private void ReleaseNative()
    {
        FreeNative();
    }

    [System.Runtime.CompilerServices.SpecialName]
    unsafe public NativeAddrBaseXClsPtr op_Assign(AddrBase_XCls* t)
    {
        Attach(t);
        return this;
    }

    [System.Runtime.CompilerServices.SpecialName]
    unsafe public static AddrBase_XCls* op_MemberSelection(NativeAddrBaseXClsPtr an)
    {
        return an._ptr;
    }

    unsafe public static implicit operator AddrBase_XCls*(NativeAddrBaseXClsPtr an)
    {
        return an._ptr;
    }

    unsafe public AddrBase_XCls* Detach()
    {
        AddrBase_XCls* t = _ptr;
        _ptr = null;
        return t;
    }
    /// <summary>
    /// Replacing the pointer deletes the old record only when _bFree is set; null only detaches.
    /// </summary>
    unsafe public void Attach(AddrBase_XCls* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree) Module1.delete((void*)_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)]bool bfree)
    {
        _bFree = bfree;
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }


    virtual protected void Dispose([MarshalAs(UnmanagedType.U1)]bool b)
    {
        if (b)
        {
            ReleaseNative();
        }
        else
        {
            FreeNative();
        }
    }
}
