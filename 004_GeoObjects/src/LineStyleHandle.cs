/*
 * Holds a raw LINSTYLE_INFOstruct pointer and, while its free flag is set, releases it through
 * Module1.delete on Dispose or finalization. Attach and op_Assign install a pointer, Detach hands
 * it back without releasing it, and the implicit conversion and op_MemberSelection expose it to
 * callers.
 */
using System;

unsafe internal class LineStyleHandle : IDisposable
{
    private unsafe LINSTYLE_INFOstruct* _ptr;
    private bool _bFree;

    private unsafe void FreePointer()
    {
        // Resetting the pointer to zero after the delete makes any repeated call do nothing.
        if (_bFree && (nint)_ptr != 0)
        {
            Module1.delete((void*)_ptr);
            _ptr = (LINSTYLE_INFOstruct*)0;
        }
    }

    private void Release()
    {
        FreePointer();
    }

    public static unsafe LINSTYLE_INFOstruct* op_MemberSelection(LineStyleHandle handle)
    {
        LINSTYLE_INFOstruct* result = handle._ptr;
        return result;
    }

    /// <summary>
    /// Both branches end in FreePointer, so disposing and finalizing release the pointer the same
    /// way.
    /// </summary>
    protected virtual void Dispose(bool bDespose)
    {
        if (bDespose)
        {
            Release();
        }
        else
        {
            FreePointer();
        }
    }

    ~LineStyleHandle()
    {
        Dispose(false);
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public unsafe LineStyleHandle()
    {
        _ptr = (LINSTYLE_INFOstruct*)0;
        // The flag starts on, so a new handle releases whatever pointer it is given unless
        // SetFreeFlag(false) is called.
        _bFree = true;
    }

    public unsafe LineStyleHandle op_Assign(LINSTYLE_INFOstruct* t)
    {
        Attach(t);
        LineStyleHandle result = this;
        return result;
    }

    public unsafe static implicit operator LINSTYLE_INFOstruct*(LineStyleHandle handle)
    {
        LINSTYLE_INFOstruct* result = handle._ptr;
        return result;
    }

    /// <summary>
    /// The pointer is cleared without being released, and the caller takes over freeing it.
    /// </summary>
    public unsafe LINSTYLE_INFOstruct* Detach()
    {
        LINSTYLE_INFOstruct* result;
        LINSTYLE_INFOstruct* ptr = _ptr;
        _ptr = (LINSTYLE_INFOstruct*)0;
        result = ptr;
        return result;
    }

    /// <summary>
    /// Takes ownership of t, deleting any different pointer held before when the free flag is on; a null t only detaches
    /// without freeing.
    /// </summary>
    public unsafe void Attach(LINSTYLE_INFOstruct* t)
    {
        if (t != (LINSTYLE_INFOstruct*)0)
        {
            // Reattaching the pointer already held is skipped, so it is not deleted and then kept.
            if ((nint)_ptr != (nint)t)
            {
                // This delete follows the free flag, like FreePointer.
                if (_bFree)
                    Module1.delete((void*)_ptr);
                _ptr = t;
            }
            return;
        }
        Detach();
    }

    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }
}
