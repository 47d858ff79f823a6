/*
 * Owns or borrows one native CGGisSketchList pointer. With the free flag set, which is the
 * default, the list is deleted through CGGisSketchList.Internal_Delete when Attach replaces it or
 * when the wrapper is disposed or finalized. Detach hands the pointer out without deleting it. The
 * operator-named members read or replace the same single pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class NativeSketchList : IDisposable
{
    private unsafe CGGisSketchList* _ptr;
    /// <summary>
    /// True after construction. When false, neither Attach nor disposal deletes the list, and
    /// disposal also leaves _ptr set.
    /// </summary>
    private bool _bFree;

    public unsafe NativeSketchList()
    {
        this._ptr = null;
        this._bFree = true;
    }

    ~NativeSketchList()
    {
        this.Dispose(false);
    }

    private unsafe void DisposeObject()
    {
        // Clearing _ptr after the delete makes a repeated Dispose or a later finalizer run a
        // no-op.
        if (this._bFree && (this._ptr != null))
        {
            CGGisSketchList* ptr2 = this._ptr;
            if (ptr2 != null)
            {
                CGGisSketchList.Internal_Delete(ptr2, 1u);
            }
            this._ptr = null;
        }
    }

    private void Destroy()
    {
        this.DisposeObject();
    }

    /// <summary>
    /// Attach semantics with the wrapper itself returned. Assigning null only detaches, so it never
    /// deletes the old list.
    /// </summary>
    [SpecialName]
    public unsafe NativeSketchList op_Assign(CGGisSketchList* t)
    {
        this.Attach(t);
        NativeSketchList local1 = this;
        return local1;
    }

    [SpecialName]
    public static unsafe CGGisSketchList* op_MemberSelection(NativeSketchList an)
    {
        CGGisSketchList* ptr1 = an._ptr;
        return ptr1;
    }

    public static unsafe implicit operator CGGisSketchList*(NativeSketchList an)
    {
        CGGisSketchList* ptr1 = an._ptr;
        return ptr1;
    }

    /// <summary>
    /// The caller takes over the pointer. The wrapper is left empty, and disposal will not delete
    /// what was handed out.
    /// </summary>
    public unsafe CGGisSketchList* Detach()
    {
        CGGisSketchList* ptr2 = this._ptr;
        this._ptr = null;
        return ptr2;
    }

    /// <summary>
    /// A null argument only detaches and leaves the old list undeleted, while a different non-null
    /// pointer deletes the old list first. Attach deletes only when _bFree is set.
    /// </summary>
    public unsafe void Attach(CGGisSketchList* t)
    {
        if (t == null)
        {
            this.Detach();
            return;
        }
        if (this._ptr != t)
        {
            CGGisSketchList* ptr2 = this._ptr;
            if (this._bFree && ptr2 != null)
            {
                CGGisSketchList.Internal_Delete(ptr2, 1u);
            }
            this._ptr = t;
        }
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        this._bFree = bfree;
    }

    /// <summary>
    /// Both branches end in DisposeObject, because Destroy only forwards to it.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.Destroy();
        }
        else
        {
            this.DisposeObject();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
