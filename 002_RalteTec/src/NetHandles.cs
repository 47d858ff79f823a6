using System;
using System.Runtime.InteropServices;

// The other parts of the partial native holders of the network, geocoding, raster and conversion
// classes: taking a pointer over (Attach) and freeing the one held. As in the complete holders,
// Attach deletes the pointer it replaces, and the free step deletes only while the free flag is set.

internal partial class ConverterHandle
{
    private unsafe void ReleasePointer()
    {
        Module1.gdb_FreeHeld(ref _ptr, _bFree);
    }

    public unsafe void Attach(CMPDConv* t)
    {
        if (!Module1.gdb_AttachHeld(ref _ptr, t)) Detach();
    }
}

internal unsafe partial class NativeCAddrBasePtr
{
    private void FreeNative()
    {
        Module1.gdb_FreeHeld(ref _ptr, _bFree);
    }

    public void Attach(CAddrBaseCls* t)
    {
        if (!Module1.gdb_AttachHeld(ref _ptr, t)) Detach();
    }
}

internal partial class NativeImgFileHandle
{
    private unsafe void ReleaseNative()
    {
        Module1.gdb_FreeHeld(ref _ptr, _bFree);
    }

    public unsafe void Attach(CImgFile* t)
    {
        if (!Module1.gdb_AttachHeld(ref _ptr, t)) Detach();
    }
}

internal partial class NativeNetHandle
{
    private unsafe void FreeNative()
    {
        Module1.gdb_FreeHeld(ref _ptr, _bFree);
    }

    public unsafe void Attach(CGeomNetCls* t)
    {
        if (!Module1.gdb_AttachHeld(ref _ptr, t)) Detach();
    }
}

internal unsafe partial class SFeatureHandle
{
    private void ReleasePointer()
    {
        Module1.gdb_FreeHeld(ref _ptr, _bFree);
    }

    public void Attach(CSFeatureCls* t)
    {
        if (!Module1.gdb_AttachHeld(ref _ptr, t)) Detach();
    }
}

internal unsafe partial class NativeEventSource
{
    private void FreePointer()
    {
        Module1.gdb_FreeHeld(ref _ptr, _bFree);
    }

    public void Attach(CEventSource* t)
    {
        if (!Module1.gdb_AttachHeld(ref _ptr, t)) Detach();
    }
}

internal unsafe partial class GeoCodeHandle
{
    private void ReleasePointer()
    {
        Module1.gdb_FreeHeld(ref _ptr, _bFree);
    }

    public void Attach(CGeoCodeCls* t)
    {
        if (!Module1.gdb_AttachHeld(ref _ptr, t)) Detach();
    }
}

internal unsafe partial class NativeRouteLocator
{
    private void FreePointer()
    {
        Module1.gdb_FreeHeld(ref _ptr, _bFree);
    }

    public void Attach(CRouteLocator* t)
    {
        if (!Module1.gdb_AttachHeld(ref _ptr, t)) Detach();
    }
}

/// <summary>
/// Owns one native GmlStrStru record (the GML text of a feature and its schema); the record is
/// deleted on Dispose while the free flag is set.
/// </summary>
internal unsafe class GmlStrStruPtr : IDisposable
{
    private GmlStrStru* _ptr;
    private bool _bFree;

    public GmlStrStruPtr()
    {
        _ptr = null;
        _bFree = true;
    }

    private void FreeNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.StdString_Free(&_ptr->gmlStr);
            Module1.StdString_Free(&_ptr->gmlXsdStr);
            Module1.delete((void*)_ptr);
            _ptr = null;
        }
    }

    public GmlStrStruPtr op_Assign(GmlStrStru* t)
    {
        Attach(t);
        return this;
    }

    public static GmlStrStru* op_MemberSelection(GmlStrStruPtr an)
    {
        return an._ptr;
    }

    public static implicit operator GmlStrStru*(GmlStrStruPtr an)
    {
        return an._ptr;
    }

    public GmlStrStru* Detach()
    {
        GmlStrStru* t = _ptr;
        _ptr = null;
        return t;
    }

    public void Attach(GmlStrStru* t)
    {
        if (!Module1.gdb_AttachHeld(ref _ptr, t)) Detach();
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    public void Dispose()
    {
        FreeNative();
        GC.SuppressFinalize(this);
    }
}
