/*
 * Holds a raw CGBookMarks pointer and a flag saying whether it should be freed. Callers can use
 * the handle wherever the pointer is expected, through the implicit conversion or
 * op_MemberSelection. Both Dispose paths end in jry, and op_Assign passes the pointer to Attach
 * and returns the handle so calls can be chained.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class BookMarksHandle : IDisposable
{
    private unsafe CGBookMarks* _ptr;
    private bool _bFree;

    private void DisposeManaged()
    {
        this.jry();
    }

    public static unsafe implicit operator CGBookMarks*(BookMarksHandle an)
    {
        return an._ptr;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.DisposeManaged();
        }
        else
        {
            this.jry();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    public unsafe BookMarksHandle()
    {
        // Starts empty but owning, so a pointer attached later is treated as this handle's to free
        // unless SetFreeFlag(false) is called.
        this._ptr = (CGBookMarks*) 0L;
        this._bFree = true;
    }

    [SpecialName]
    public unsafe BookMarksHandle op_Assign(CGBookMarks* t)
    {
        this.Attach(t);
        return this;
    }

    [SpecialName]
    public static unsafe CGBookMarks* op_MemberSelection(BookMarksHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Hands the pointer back and empties the handle without freeing it, so the caller takes over
    /// the memory and later disposal finds nothing.
    /// </summary>
    public unsafe CGBookMarks* Detach()
    {
        CGBookMarks* marksPtr = this._ptr;
        this._ptr = (CGBookMarks*) 0L;
        return marksPtr;
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        this._bFree = bfree;
    }
}
