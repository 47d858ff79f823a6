using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Owns a native metadata catalog (CMetaDataBase) and frees it on dispose while the free flag is set.
/// </summary>
internal partial class MetaDataBasePtr : IDisposable
{
    private unsafe CMetaDataBase* _ptr;
    private bool _bFree;

    public unsafe MetaDataBasePtr()
    {
        this._ptr = null;
        this._bFree = true;
    }

    public unsafe MetaDataBasePtr(CMetaDataBase* t)
    {
        this._ptr = t;
        this._bFree = true;
    }

    [SpecialName]
    public unsafe MetaDataBasePtr op_Assign(CMetaDataBase* t)
    {
        this.Attach(t);
        return this;
    }

    [SpecialName]
    public static unsafe CMetaDataBase* op_MemberSelection(MetaDataBasePtr an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator CMetaDataBase*(MetaDataBasePtr an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Hands the pointer to the caller without freeing it.
    /// </summary>
    public unsafe CMetaDataBase* Detach()
    {
        CMetaDataBase* ptr = this._ptr;
        this._ptr = null;
        return ptr;
    }

    public unsafe void Attach(CMetaDataBase* t)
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
