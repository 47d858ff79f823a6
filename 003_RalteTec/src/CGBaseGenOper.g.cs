using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class
	  CGBaseGenOperNative   : IDisposable
{
    private unsafe CGBaseGenOper* _ptr = null;
    private bool _bFree = true;

    public unsafe CGBaseGenOperNative()
    {
    }

    private unsafe void ReleaseNative()
    {
        if (_bFree && _ptr != null)
        {
            var t = _ptr;
            if (t!=null) Module1.DeletingDestructor(t, 1);
            _ptr = null;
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
    public unsafe CGBaseGenOperNative op_Assign(CGBaseGenOper* t)
    {
        Attach(t);
        return this;
    }

    [SpecialName]
    public static unsafe CGBaseGenOper* op_MemberSelection(CGBaseGenOperNative an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator CGBaseGenOper* (CGBaseGenOperNative an)
    {
        return an._ptr;
    }

    public unsafe CGBaseGenOper* Detach()
    {
        var t = _ptr;
        _ptr = null;
        return t;
    }

    public unsafe void Attach(CGBaseGenOper* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                var temp = _ptr;
                if (_bFree && temp != null)
                    Module1.DeletingDestructor(temp, 1);
                _ptr = t;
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
