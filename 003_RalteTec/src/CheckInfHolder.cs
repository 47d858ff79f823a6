/*
 * Keeps one native CheckInf pointer and deletes it through Module1.delete when the holder is
 * disposed or finalized, unless SetFreeFlag(false) has cleared the free flag. Attach swaps in a
 * new pointer, Detach hands the current one back without deleting it, and the conversion operators
 * give the raw pointer to native calls.
 */
using System;

/// <summary>
/// 持有本地CheckInf对象指针，负责其释放
/// </summary>
internal class CheckInfHolder : IDisposable
{
    private unsafe CheckInf* _ptr;
    private bool _bFree;

    public unsafe CheckInfHolder()
    {
        _ptr = null;
        _bFree = true;
    }

    ~CheckInfHolder()
    {
        Dispose(false);
    }

    private unsafe void FreeTarget()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            // Nulling the field turns a second Dispose, or a later finalizer run, into a no-op.
            _ptr = null;
        }
    }

    private void ReleaseTarget()
    {
        FreeTarget();
    }

    public unsafe CheckInfHolder op_Assign(CheckInf* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe CheckInf* op_MemberSelection(CheckInfHolder holder)
    {
        return holder._ptr;
    }

    public static unsafe implicit operator CheckInf*(CheckInfHolder holder)
    {
        return holder._ptr;
    }

    public unsafe CheckInf* Detach()
    {
        CheckInf* target = _ptr;
        // The holder gives up the pointer without deleting it, so the caller now owns it.
        _ptr = null;
        return target;
    }

    public unsafe void Attach(CheckInf* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                // The old pointer is deleted only when _bFree allows it.
                FreeTarget();
                _ptr = t;
            }
        }
        else
        {
            // A null argument only drops the held pointer and does not delete it.
            Detach();
        }
    }

    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseTarget();
        }
        else
        {
            FreeTarget();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
