/*
 * Holds one native legend layer record through a raw pointer, which it either owns or borrows.
 * Attach or op_Assign installs a pointer, and Detach hands it back without deleting it. Dispose
 * deletes the record only while the free flag is set. The flag starts true, so a pointer attached
 * to a new wrapper is deleted on Dispose unless SetFreeFlag(false) is called first.
 */
using System;
using System.Runtime.InteropServices;


internal unsafe class NativeLegendLayerInfo : IDisposable
{
    private GLegLayerInfo* _ptr;
    private bool _bFree;
    public NativeLegendLayerInfo()
    {
        _ptr = null;
        _bFree = true;
    }
    private void FreeNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }
    private void ReleaseNative()
    {
        FreeNative();
    }
    public NativeLegendLayerInfo op_Assign(GLegLayerInfo* t)
    {
        Attach(t);
        return this;
    }
    public static GLegLayerInfo* op_MemberSelection(NativeLegendLayerInfo an)
    {
        return an._ptr;
    }
    public static implicit operator GLegLayerInfo*(NativeLegendLayerInfo an)
    {
        return an._ptr;
    }
    /// <summary>
    /// Returns the held pointer and forgets it without deleting it, so the caller takes over
    /// freeing it.
    /// </summary>
    public GLegLayerInfo* Detach()
    {
        GLegLayerInfo* p = _ptr;
        _ptr = null;
        return p;
    }
    public void Attach(GLegLayerInfo* t)
    {
        if (t != null)
        {
            // Re-attaching the same pointer changes nothing. A different pointer causes the
            // current one to be deleted when the flag is set.
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.delete(_ptr);
                _ptr = t;
            }
        }
        else
        {
            // A null pointer only detaches; the record held before is not deleted here.
            Detach();
        }
    }
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            ReleaseNative();
        }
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
}
