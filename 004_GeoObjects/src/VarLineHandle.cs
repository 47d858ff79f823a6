using System;

internal partial class VarLineHandle : IDisposable
{
    private unsafe CVarLine* _ptr;
    private bool _bFree;

    public unsafe VarLineHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private void ReleaseManaged()
    {
        ReleaseNative();
    }

    public unsafe VarLineHandle Assign(CVarLine* t)
    {
        Attach(t);
        return this;
    }

    /// <summary>
    /// Returns the raw native pointer without transferring ownership.
    /// </summary>
    public static unsafe CVarLine* MemberSelection(VarLineHandle handle)
    {
        return handle._ptr;
    }

    public static unsafe CVarLine* op_MemberSelection(VarLineHandle handle) => MemberSelection(handle);

    public static unsafe implicit operator CVarLine*(VarLineHandle handle)
    {
        return handle._ptr;
    }

    /// <summary>
    /// Hands over ownership: the handle no longer frees the pointer.
    /// </summary>
    public unsafe CVarLine* Detach()
    {
        CVarLine* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// Set false when another owner frees the native line.
    /// </summary>
    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose(bool b)
    {
        if (b)
            ReleaseManaged();
        else
            ReleaseNative();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Frees the native dot list while this handle owns it; the pointer is nulled so a second
    /// release does nothing.
    /// </summary>
    private unsafe void ReleaseNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.DeleteVarLine(_ptr);
            _ptr = null;
        }
    }

    /// <summary>
    /// A different non-null pointer deletes the current one first when the free flag is on; null only detaches.
    /// </summary>
    public unsafe void Attach(CVarLine* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.DeleteVarLine(_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }
}
