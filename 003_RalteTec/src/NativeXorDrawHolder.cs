/*
 * Holds one pointer to a native CGEditXORDraw and releases it by calling Module1.cvw with argument
 * 1 while the holder owns it. Ownership starts true, and SetFreeFlag(false) makes Dispose,
 * finalization and Attach leave the pointer alone. Attach swaps in a new pointer after releasing
 * the old one, while Detach returns the pointer unreleased, so the caller takes it over.
 */
using RalteTec.GeoObjects;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class NativeXorDrawHolder : System.IDisposable
{
    private unsafe CGEditXORDraw* _ptr;
    /// <summary>
    /// True from construction; while false, no path in this class calls cvw on _ptr.
    /// </summary>
    private bool _bFree;

    public unsafe NativeXorDrawHolder()
    {
        this._ptr = null;
        this._bFree = true;
    }

    ~NativeXorDrawHolder()
    {
        this.Dispose(false);
    }

    private unsafe void FreeNative()
    {
        if (this._bFree && (this._ptr != null))
        {
            Module1.cvw(this._ptr, 1u);
            // Nulling the pointer after release makes a later Dispose or the finalizer find
            // nothing to release.
            this._ptr = null;
        }
    }

    private void ReleaseNative()
    {
        this.FreeNative();
    }

    [SpecialName]
    public unsafe NativeXorDrawHolder op_Assign(CGEditXORDraw* t)
    {
        this.Attach(t);
        return this;
    }

    [SpecialName]
    public unsafe static CGEditXORDraw* op_MemberSelection(NativeXorDrawHolder an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Hands out the raw pointer without ownership; it stays valid only until this holder releases
    /// it.
    /// </summary>
    public unsafe static implicit operator CGEditXORDraw*(NativeXorDrawHolder an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Forgets the pointer without releasing it, even when _bFree is true.
    /// </summary>
    public unsafe CGEditXORDraw* Detach()
    {
        CGEditXORDraw* detached = this._ptr;
        this._ptr = null;
        return detached;
    }

    /// <summary>
    /// Re-attaching the held pointer changes nothing, so it is not released while in use; passing
    /// null only detaches.
    /// </summary>
    public unsafe void Attach(CGEditXORDraw* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                if (this._bFree && (this._ptr != null))
                {
                    // The old object is released only when the free flag is set.
                    Module1.cvw(this._ptr, 1u);
                }
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        this._bFree = bfree;
    }

    /// <summary>
    /// Both branches end in FreeNative, and the nulled pointer keeps the second path from releasing
    /// twice.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.ReleaseNative();
        }
        else
        {
            this.FreeNative();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
