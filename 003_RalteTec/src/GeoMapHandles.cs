// The members that the handle classes of the map library call and that no file held: freeing the
// owned native object and attaching another one. Each frees only what it owns (_bFree).

partial class ChangeElementOrderArgsHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void ReleaseNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGChangeElementOrderArgs* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            ReleaseNative();
            _ptr = t;
        }
    }
}

partial class CommonEventArgsHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void ReleaseNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGCommonEventArgs* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            ReleaseNative();
            _ptr = t;
        }
    }
}

partial class DrawTileImageEventArgsHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void ReleaseNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGDrawTileImageEventArgs* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            ReleaseNative();
            _ptr = t;
        }
    }
}

partial class ElementArgsHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void ReleaseNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGElementArgs* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            ReleaseNative();
            _ptr = t;
        }
    }
}

partial class MapEventArgsHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void ReleaseNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGMapEventArgs* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            ReleaseNative();
            _ptr = t;
        }
    }
}

partial class MapsEventArgsHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void ReleaseNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGMapsArgs* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            ReleaseNative();
            _ptr = t;
        }
    }
}

partial class PrefetchTileImageEventArgsHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void ReleaseNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGPrefetchTileImageEventArgs* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            ReleaseNative();
            _ptr = t;
        }
    }
}

partial class BookMarksHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void jry()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGBookMarks* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            jry();
            _ptr = t;
        }
    }
}

partial class ThemesHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void jle()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGThemes* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            jle();
            _ptr = t;
        }
    }
}

partial class DisplayDeviceHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void FreeNativePointer()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(GDisplayDevice* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            FreeNativePointer();
            _ptr = t;
        }
    }
}

partial class DisplayHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void FreeNativePointer()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGDisplay* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            FreeNativePointer();
            _ptr = t;
        }
    }
}

partial class MatrixCellHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void jsp()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(GMatrixCell* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            jsp();
            _ptr = t;
        }
    }
}

partial class NativeHistoryEventHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void Release()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGHistoryEventArgs* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            Release();
            _ptr = t;
        }
    }
}

partial class SketchNodeHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void XJFree()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGSketchNode* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            XJFree();
            _ptr = t;
        }
    }
}

partial class VectorLabelHandle
{
    /// <summary>Frees the held object when this handle owns it, and forgets it.</summary>
    private unsafe void DisposeUnmanaged()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the object held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(GVectorLabel* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            DisposeUnmanaged();
            _ptr = t;
        }
    }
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
    private unsafe void FreeNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
        }
        _ptr = null;
    }

    /// <summary>Holds t from now on; the drawer held before is freed if owned. Null only lets go.</summary>
    public unsafe void Attach(CGChartRender* t)
    {
        if (t == null)
        {
            Detach();
            return;
        }
        if (_ptr != t)
        {
            FreeNative();
            _ptr = t;
        }
    }

    /// <summary>Frees the drawer now (when owned), as Dispose would.</summary>
    public void Destroy()
    {
        FreeNative();
    }
}
