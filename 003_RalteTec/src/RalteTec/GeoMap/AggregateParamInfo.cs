/*
 * Wraps a native AggregateParam block. Step and MinMedgeDis read and write its dStep and
 * dMinMedgeDis fields directly in native memory. Dispose hands the block back to
 * AggregateParamNative for deletion.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;

namespace RalteTec.GeoMap;

public class AggregateParamInfo : IDisposable
{
    private readonly AggregateParamNative m_native;

    public unsafe IntPtr Handle => new((void*)(AggregateParam*)m_native);

    public unsafe double Step
    {
        get { return ((AggregateParam*)m_native)->dStep; }
        set { ((AggregateParam*)m_native)->dStep = value; }
    }

    public unsafe double MinMedgeDis
    {
        get { return ((AggregateParam*)m_native)->dMinMedgeDis; }
        set { ((AggregateParam*)m_native)->dMinMedgeDis = value; }
    }
    public void DisposeManagedState()
    {
    }

    /// <summary>
    /// A false argument does nothing. True releases the wrapper in a finally block, so the native
    /// block is freed even if DisposeManagedState fails.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
    {
        if (a)
            try
            {
                DisposeManagedState();
            }
            finally
            {
                ((IDisposable)m_native).Dispose();
            }
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
