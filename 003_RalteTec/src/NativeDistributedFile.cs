/*
 * Wraps a raw CGDistributedFile pointer for the GeoDistributedFile class. Attach and op_Assign
 * install a pointer and Detach hands it back without releasing it; the implicit conversion and
 * op_MemberSelection expose it. On Clean, reached from both Dispose paths, the pointer is passed
 * with argument 1 to Module1.crx, but only while _bFree is true. The field is then cleared.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

internal unsafe class NativeDistributedFile : IDisposable
{
    private bool _bFree;
    private CGDistributedFile* _ptr;

    private void Clean()
    {
        if (_bFree)
        {
            if (_ptr != null)
            {
                void* p;

                // Clearing _ptr after the call makes repeated Dispose calls harmless, because the
                // next Clean sees null.
                CGDistributedFile* dist = _ptr;
                if (dist != null)
                {
                    p = Module1.crx(dist, 1);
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

    public static implicit operator CGDistributedFile*(NativeDistributedFile _this)
    {
        return _this._ptr;
    }

    public NativeDistributedFile()
    {
        _ptr = (CGDistributedFile*)null;

        _bFree = true;
    }

    public NativeDistributedFile op_Assign(CGDistributedFile* t)
    {
        Attach(t);
        return this;
    }

    public static CGDistributedFile* op_MemberSelection(NativeDistributedFile _this)
    {
        return _this._ptr;
    }

    public CGDistributedFile* Detach()
    {
        CGDistributedFile* p = _ptr;

        _ptr = null;

        return p;
    }

    /// <summary>
    /// Installs t. An old, different pointer is first passed to Module1.crx, with no check of
    /// _bFree on this path; passing the same pointer again changes nothing.
    /// </summary>
    public void Attach(CGDistributedFile* t)
    {
        if (t != (CGDistributedFile*)null)
        {
            if (_ptr != t)
            {
                void* p;

                CGDistributedFile* dist = _ptr;
                if (dist != null)
                {
                    p = Module1.crx(dist, 1);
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
            // Null input detaches: the field is cleared and the old pointer is not passed to
            // Module1.crx.
            Detach();
        }
    }
}
