/*
 * Holds one native colour-entry pointer together with a flag that says whether this holder owns
 * it. Attach and op_Assign replace the pointer, Detach hands it out, and FreeNative deletes it
 * only while the flag is set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class ColorEntryPointer : System.IDisposable
{
    private unsafe MSRSColorEntry* _ptr;
    private bool _bFree;

    unsafe private void FreeNative()
    {
        // Nulling the pointer after the delete means a second Dispose frees nothing.
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            _ptr = null;
        }
    }
    private void ReleaseManaged()
    {
        FreeNative();
    }
    public static unsafe implicit operator MSRSColorEntry*(ColorEntryPointer pointer)
    {
        MSRSColorEntry* b = pointer._ptr;
        return b;
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
            ReleaseManaged();
        else
        {
            FreeNative();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    public unsafe ColorEntryPointer()
    {
        _ptr = null;
        _bFree = true;
    }
    [SpecialName]
    public unsafe ColorEntryPointer op_Assign(MSRSColorEntry* t)
    {
        Attach(t);
        ColorEntryPointer b = this;
        return b;
    }
    [SpecialName]
    public static unsafe MSRSColorEntry* op_MemberSelection(ColorEntryPointer pointer)
    {
        MSRSColorEntry* b = pointer._ptr;
        return b;
    }
    /// <summary>
    /// Gives the pointer away without deleting it; the holder keeps null, so its later Dispose
    /// frees nothing.
    /// </summary>
    public unsafe MSRSColorEntry* Detach()
    {
        MSRSColorEntry* b;
        MSRSColorEntry* c = _ptr;
        _ptr = null;
        b = c;
        return b;
    }
    public unsafe void Attach(MSRSColorEntry* t)
    {
        // Attaching the pointer already held is ignored, so it is not deleted while still in use;
        // a null argument detaches instead of deleting.
        if (t != null)
        {
            if (_ptr != t)
            {
                // This runs only while _bFree is set, so an entry marked as not owned is not
                // deleted when it is replaced.
                if (_bFree) Module1.delete((void*)_ptr);
                _ptr = t;
            }
        }
        else
            Detach();
    }
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }
}
