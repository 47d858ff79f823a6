// The members that the handle classes of the map library call and that no file held: freeing the
// owned native object and attaching another one. Each frees only what it owns (_bFree).

/// <summary>Shared bodies of the handle classes' release and attach members, which differ only in the held type.</summary>
internal static class HandleGlue
{
    /// <summary>Frees the held object when the handle owns it, and forgets it.</summary>
    internal static unsafe void Release<T>(bool owned, ref T* ptr) where T : unmanaged
    {
        if (owned && ptr != null)
        {
            Module1.delete(ptr);
        }
        ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go, as Detach does.</summary>
    internal static unsafe void Attach<T>(bool owned, ref T* ptr, T* t) where T : unmanaged
    {
        if (t == null)
        {
            ptr = null;
            return;
        }
        if (ptr != t)
        {
            Release(owned, ref ptr);
            ptr = t;
        }
    }
}

partial class ChangeElementOrderArgsHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void ReleaseNative() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGChangeElementOrderArgs* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

partial class CommonEventArgsHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void ReleaseNative() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGCommonEventArgs* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

partial class DrawTileImageEventArgsHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void ReleaseNative() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGDrawTileImageEventArgs* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

partial class ElementArgsHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void ReleaseNative() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGElementArgs* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

partial class MapEventArgsHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void ReleaseNative() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGMapEventArgs* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

partial class MapsEventArgsHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void ReleaseNative() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGMapsArgs* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

partial class PrefetchTileImageEventArgsHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void ReleaseNative() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGPrefetchTileImageEventArgs* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

partial class BookMarksHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void jry() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGBookMarks* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

partial class ThemesHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void jle() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGThemes* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

partial class DisplayDeviceHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void FreeNativePointer() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(GDisplayDevice* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

partial class DisplayHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void FreeNativePointer() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGDisplay* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

partial class MatrixCellHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void jsp() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(GMatrixCell* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

partial class NativeHistoryEventHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void Release() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGHistoryEventArgs* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

partial class SketchNodeHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void XJFree() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGSketchNode* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

partial class VectorLabelHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void DisposeUnmanaged() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(GVectorLabel* t) => HandleGlue.Attach(_bFree, ref _ptr, t);
}

partial class NativeVCoordHandle
{
    public static unsafe SGVCoordInfo* op_MemberSelection(NativeVCoordHandle an)
    {
        return an._ptr;
    }
}

partial class VectorLabelHandle
{
    /// <summary>An empty handle; it owns what is attached to it later unless told otherwise.</summary>
    public unsafe VectorLabelHandle()
    {
        _ptr = null;
        _bFree = true;
    }
}

partial class NativeChartHandle
{
    /// <summary>Frees the chart drawer when this handle owns it, and forgets it.</summary>
    private unsafe void FreeNative() => HandleGlue.Release(_bFree, ref _ptr);

    /// <summary>Holds t from now on; the drawer held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGChartRender* t) => HandleGlue.Attach(_bFree, ref _ptr, t);

    /// <summary>Frees the drawer now (when owned), as Dispose would.</summary>
    public void Destroy()
    {
        FreeNative();
    }
}
