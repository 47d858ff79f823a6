using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;

internal class
	  CrossPntNative   : IDisposable
{
    private unsafe Tag_CrossPnt* _ptr = null;
    private bool _bFree = true;

    public unsafe CrossPntNative()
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
    public unsafe CrossPntNative op_Assign(Tag_CrossPnt* t)
    {
        Attach(t);
        return this;
    }

    [SpecialName]
    public static unsafe Tag_CrossPnt* op_MemberSelection(CrossPntNative an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator Tag_CrossPnt* (CrossPntNative an)
    {
        return an._ptr;
    }

    public unsafe Tag_CrossPnt* Detach()
    {
        var t = _ptr;
        _ptr = null;
        return t;
    }

    public unsafe void Attach(Tag_CrossPnt* t)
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
