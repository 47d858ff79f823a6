/*
 * Keeps one CGThemeCalculator pointer, and on Dispose passes it to Module1.delete and nulls it.
 * The constructor leaves it null, in which case disposing deletes nothing.
 */
using System;
using System.Runtime.InteropServices;

internal class NativeThemeCalculator : IDisposable
{
    private unsafe CGThemeCalculator* _ptr;
    private bool _bFree;

    public unsafe NativeThemeCalculator()
    {
        _ptr = null;
        _bFree = true;
    }

    private unsafe void ReleaseNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            _ptr = null;
        }
    }

    private void DisposeManaged()
    {
        ReleaseNative();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            DisposeManaged();
        }
        else
        {
            ReleaseNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
