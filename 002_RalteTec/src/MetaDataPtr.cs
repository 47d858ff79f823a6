using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Owns a native metadata record (CMetaData) and frees it on dispose while the free flag is set.
/// </summary>
internal partial class MetaDataPtr : IDisposable
{
    private unsafe CMetaData* _ptr;
    private bool _bFree;

    public unsafe MetaDataPtr()
    {
        this._ptr = null;
        this._bFree = true;
    }

    public unsafe MetaDataPtr(CMetaData* t)
    {
        this._ptr = t;
        this._bFree = true;
    }

    [SpecialName]
    public unsafe MetaDataPtr op_Assign(CMetaData* t)
    {
        this.Attach(t);
        return this;
    }

    [SpecialName]
    public static unsafe CMetaData* op_MemberSelection(MetaDataPtr an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator CMetaData*(MetaDataPtr an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Hands the pointer to the caller without freeing it.
    /// </summary>
    public unsafe CMetaData* Detach()
    {
        CMetaData* ptr = this._ptr;
        this._ptr = null;
        return ptr;
    }

    public unsafe void Attach(CMetaData* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                this.ReleasePointer();
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }

    /// <summary>
    /// Pass false when the native object is owned elsewhere, so disposing this holder leaves it.
    /// </summary>
    public void SetFreeFlag(bool bfree)
    {
        this._bFree = bfree;
    }

    private unsafe void ReleasePointer()
    {
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        this.ReleasePointer();
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
