/*
 * Holds a CGThemes pointer with a free flag that the constructor sets true and SetFreeFlag
 * changes. The implicit conversion and op_MemberSelection return the raw pointer, op_Assign
 * attaches a new one through Attach and returns the same handle, and both Dispose paths end in
 * jle.
 */
using System;
using System.Runtime.InteropServices;

internal partial class ThemesHandle : IDisposable
{
    private unsafe CGThemes* _ptr;
    private bool _bFree;
    private void Destroy()
    {
        this.jle();
    }
    public unsafe static implicit operator CGThemes*(ThemesHandle handle)
    {
        CGThemes* result = handle._ptr;
        return result;
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this.Destroy();
        }
        else
        {
            this.jle();
        }
    }
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
    public unsafe ThemesHandle(CGThemes* t)
    {
        this._ptr = t;
        this._bFree = true;
    }
    public unsafe ThemesHandle op_Assign(CGThemes* t)
    {
        this.Attach(t);
        ThemesHandle result = this;
        return result;
    }
    public unsafe static CGThemes* op_MemberSelection(ThemesHandle handle)
    {
        CGThemes* result = handle._ptr;
        return result;
    }
    /// <summary>
    /// Returns the pointer and clears the field, so later conversions yield null.
    /// </summary>
    public unsafe CGThemes* Detach()
    {
        CGThemes* result;
        CGThemes* detached = this._ptr;
        this._ptr = null;
        result = detached;
        return result;
    }
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        this._bFree = bfree;
    }
}
