/*
 * SelectToClsHandle owns one CSelectToCls pointer and frees it with Module1.delete through ftb.
 * That happens on Dispose and when Attach replaces the pointer with a different one, but only
 * while _bFree is true. SetFreeFlag(false) turns freeing off, so the pointer outlives the handle.
 * Detach hands the pointer back without freeing it.
 */
using System;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

// ReSharper disable All

internal unsafe partial class SelectToClsHandle : IDisposable
{
    private CSelectToCls* _ptr;
    private bool _bFree;

    public SelectToClsHandle(CSelectToCls* t)
    {
        _ptr = t;
        _bFree = true;
    }

    private void Release()
    {
        ftb();
    }

    public static implicit operator CSelectToCls*(SelectToClsHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// With false, both Dispose and Attach only drop the held pointer instead of deleting it.
    /// </summary>
    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose(bool b)
    {
        if (b)
        {
            Release();
        }
        else
        {
            ftb();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public SelectToClsHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    [SpecialName]
    public SelectToClsHandle op_Assign(CSelectToCls* t)
    {
        Attach(t);
        SelectToClsHandle ret = this;
        return ret;
    }

    [SpecialName]
    public static CSelectToCls* op_MemberSelection(SelectToClsHandle an)
    {
        return an._ptr;
    }

    public CSelectToCls* Detach()
    {
        CSelectToCls* red = _ptr;
        _ptr = null;
        return red;
    }

    private unsafe void ftb()
    {
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    public unsafe void Attach(CSelectToCls* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                // With _bFree false, ftb leaves the old pointer undeleted, and it is then simply
                // overwritten.
                this.ftb();
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }
}
