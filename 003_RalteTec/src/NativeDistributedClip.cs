/*
 * Wraps a raw CGDistributedClip pointer. Attach and op_Assign replace it, the implicit conversion
 * and op_MemberSelection expose it, and Detach hands it back without releasing it. Clean runs from
 * both Dispose paths: while _bFree is true, it passes the held pointer with argument 1 to
 * Module1.cry and then clears the field. No member here changes _bFree after the constructor sets
 * it to true.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

internal unsafe class NativeDistributedClip : IDisposable
{
    private bool _bFree;
    private CGDistributedClip* _ptr;

    private void Clean()
    {
        if (_bFree)
        {
            if (_ptr != null)
            {
                void* p;

                // The pointer is copied to a local and _ptr is cleared afterwards, so a second
                // Clean or Dispose finds null and does nothing.
                CGDistributedClip* dist = _ptr;
                if (dist != null)
                {
                    p = Module1.cry(dist, 1);
                }
                else
                {
                    p = null;
                }
                _ptr = null;
            }
        }
    }

    private void _Cleanup()
    {
        Clean();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {
        if (disposing)
        {
            _Cleanup();
        }
        else
        {
            Clean();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public NativeDistributedClip()
    {
        _ptr = (CGDistributedClip*)null;

        _bFree = true;
    }

    public NativeDistributedClip op_Assign(CGDistributedClip* t)
    {
        Attach(t);
        return this;
    }

    public static CGDistributedClip* op_MemberSelection(NativeDistributedClip _this)
    {
        return _this._ptr;
    }

    public static implicit operator CGDistributedClip*(NativeDistributedClip _this)
    {
        return _this._ptr;
    }

    public CGDistributedClip* Detach()
    {
        CGDistributedClip* p = _ptr;

        _ptr = null;

        return p;
    }

    public void Attach(CGDistributedClip* t)
    {
        if (t != (CGDistributedClip*)null)
        {
            if (_ptr != t)
            {
                // Unlike Clean, Attach passes the old pointer to Module1.cry without checking
                // _bFree; reattaching the same pointer skips this.
                void* p;

                CGDistributedClip* dist = _ptr;
                if (dist != null)
                {
                    p = Module1.cry(dist, 1);
                }
                else
                {
                    p = null;
                }
                _ptr = t;
            }
        }
        else
        {
            // A null argument goes to Detach, which drops the current pointer without passing it
            // to Module1.cry.
            Detach();
        }
    }
}
