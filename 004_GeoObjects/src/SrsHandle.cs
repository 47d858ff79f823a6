/*
 * Owns a pointer to an unmanaged MAP_SRSstruct and passes it to Module1.delete on Dispose, unless
 * SetFreeFlag turned freeing off. Attach swaps in a new pointer and deletes the old one, Detach
 * hands the pointer back without deleting it, and the implicit conversion exposes the raw pointer
 * to callers.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;

unsafe class SrsHandle : IDisposable
{
    MAP_SRSstruct* _ptr;
    /// <summary>
    /// Starts true in the constructor; when false, neither _Dofree nor Attach deletes anything.
    /// </summary>
    bool _bFree;
    unsafe void _Dofree()
    {
        if (_bFree == true)
        {
            if (_ptr != null)
            {
                Module1.delete(_ptr);
                // Clearing the pointer makes a second Dispose skip the delete.
                _ptr = null;
            }
        }
    }
    void Dofree()
    {
        _Dofree();
    }
    unsafe public static MAP_SRSstruct* op_MemberSelection(SrsHandle an)
    {
        return an._ptr;
    }
    /// <summary>
    /// Ownership stays with the handle, so the returned pointer is invalid after Dispose.
    /// </summary>
    unsafe public static implicit operator MAP_SRSstruct* (SrsHandle an)
    {
        return an._ptr;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            Dofree();
        }
        else
        {
            _Dofree();
        }

    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }


    unsafe public SrsHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    unsafe public SrsHandle op_Assign(MAP_SRSstruct* t)
    {
        this.Attach(t);
        return this;
    }

    /**
     *	Returns ptr and detach the ownership
     */
    unsafe public MAP_SRSstruct* Detach()
    {
        MAP_SRSstruct* cp;
        cp = _ptr;
        _ptr = null;

        return cp;
    }

    /**
     * attach the ownership
     */
    unsafe public void Attach(MAP_SRSstruct* t)
    {
        if (t == null)
        {
            // A null argument drops the held pointer without deleting it.
            Detach();
        }
        else if (_ptr != t)
        {
            // The previously held pointer is deleted only when the free flag is on, like
            // _Dofree.
            if (_bFree)
                Module1.delete(_ptr);
            _ptr = t;
        }
    }

    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)]bool bfree)
    {
        _bFree = bfree;
    }
}
