using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;

internal class
	  Building2PlateletParamNative   : IDisposable
{
    private unsafe Building2PlateletParam* _ptr = null;
    private bool _bFree = true;

    public unsafe Building2PlateletParamNative()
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
    public unsafe Building2PlateletParamNative op_Assign(Building2PlateletParam* t)
    {
        Attach(t);
        return this;
    }

    [SpecialName]
    public static unsafe Building2PlateletParam* op_MemberSelection(Building2PlateletParamNative an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator Building2PlateletParam* (Building2PlateletParamNative an)
    {
        return an._ptr;
    }

    public unsafe Building2PlateletParam* Detach()
    {
        var t = _ptr;
        _ptr = null;
        return t;
    }

    public unsafe void Attach(Building2PlateletParam* t)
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
