/*
 * Presents the three double thresholds of a native Building2PlateletParam block as properties:
 * area, width and length. Each property reaches the block in place through
 * Building2PlateletParamNative.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;

namespace RalteTec.GeoMap;

public class Building2PlateletParamInfo : IDisposable
{
    private readonly Building2PlateletParamNative m_native;

    /// <summary>
    /// Native code writing through this address and code using these properties see each other's
    /// changes, because they share the same memory.
    /// </summary>
    public unsafe IntPtr Handle => new((void*)(Building2PlateletParam*)m_native);

    public unsafe double AreaHold
    {
        get { return ((Building2PlateletParam*)m_native)->dAreaHold; }
        set { ((Building2PlateletParam*)m_native)->dAreaHold = value; }
    }

    public unsafe double WidthHold
    {
        get { return ((Building2PlateletParam*)m_native)->dWidthHold; }
        set { ((Building2PlateletParam*)m_native)->dWidthHold = value; }
    }

    public unsafe double LengthHold
    {
        get { return ((Building2PlateletParam*)m_native)->dLengthHold; }
        set { ((Building2PlateletParam*)m_native)->dLengthHold = value; }
    }
    public void DisposeManagedState()
    {
    }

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

    /// <summary>
    /// Calling Dispose twice does not delete the block twice. After the first delete the wrapper
    /// sets its pointer to null, and the second call finds null and skips.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
