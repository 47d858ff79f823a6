/*
 * Holds one CPolygon pointer, and the constructor sets _bFree true. Whatever pointer is held when
 * Attach replaces it or Dispose runs therefore goes to Module1.delete, unless Detach has taken it
 * back first. The holder starts empty; op_Assign and Attach fill it, and the implicit conversion
 * reads it for native calls.
 */
using System;

internal partial class PolygonHandle : IDisposable
{
    private unsafe CPolygon* _ptr;
    private bool _bFree;
    public unsafe PolygonHandle()
    {
        this._ptr = null;
        this._bFree = true;
    }
    private void DisposePointer()
    {
        this.ReleasePointer();
    }
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.DisposePointer();
            return;
        }
        this.ReleasePointer();
    }
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// CPolygon装配
    /// </summary>
    /// <param name="t">CPolygon非托管指针</param>
    /// <returns></returns>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe PolygonHandle op_Assign(CPolygon* t)
    {
        this.Attach(t);
        return this;
    }

    /// <summary>
    /// CPolygon非托管指针
    /// </summary>
    public unsafe static implicit operator CPolygon*(PolygonHandle an)
    {
        CPolygon* ptr = an._ptr;
        return ptr;
    }

    /// <summary>
    /// 分离非托管指针
    /// </summary>
    public unsafe CPolygon* Detach()
    {
        CPolygon* result;
        CPolygon* ptr = this._ptr;
        this._ptr = null;
        result = ptr;
        return result;
    }

    private unsafe void ReleasePointer()
    {
        // Null pointers are skipped and the field is cleared after delete, so disposing twice
        // deletes only once.
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    public unsafe void Attach(CPolygon* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                // Releasing before assigning matters: in the reverse order ReleasePointer would
                // delete the pointer just attached.
                this.ReleasePointer();
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }
}
