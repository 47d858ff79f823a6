using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;

internal class
	  AdjacencyParamNative   : IDisposable
{
    private unsafe AdjacencyParam* _ptr = null;
    private bool _bFree = true;

    public unsafe AdjacencyParamNative()
    {
    }

    private unsafe void ReleaseNative()
    {
        if (_bFree && _ptr != null)
        {
            {
                Module1.delete(_ptr);
                _ptr = null;
            }
        }
    }

    private void DestroyNative()
    {
        ReleaseNative();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
    {
        if (a)
            DestroyNative();
        else
            ReleaseNative();
    }

    [SpecialName]
    public unsafe AdjacencyParamNative op_Assign(AdjacencyParam* t)
    {
        Attach(t);
        return this;
    }

    [SpecialName]
    public static unsafe AdjacencyParam* op_MemberSelection(AdjacencyParamNative an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator AdjacencyParam* (AdjacencyParamNative an)
    {
        return an._ptr;
    }

    public unsafe AdjacencyParam* Detach()
    {
        var t = _ptr;
        _ptr = null;
        return t;
    }

    public unsafe void Attach(AdjacencyParam* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                {
                    if (_bFree)
                        Module1.delete(_ptr);
                    _ptr = t;
                }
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

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
