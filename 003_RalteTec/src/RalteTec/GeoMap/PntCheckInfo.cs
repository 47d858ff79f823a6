/*
 * Read-only view of a native Tag_PntCheck record: an id and two coordinate pairs, x/y and
 * xMatch/yMatch. Each pair is returned as a new Dot built from the current native values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoMap;

public class PntCheckInfo : IDisposable
{
    private readonly PntCheckNative m_native;

    public unsafe IntPtr Handle => new((void*)(Tag_PntCheck*)m_native);

    public unsafe long ContourLinID => ((Tag_PntCheck*)m_native)->id;

    public unsafe Dot GetCorssPnt()
    {
        return new Dot(((Tag_PntCheck*)m_native)->x,
            ((Tag_PntCheck*)m_native)->y);
    }

    /// <summary>
    /// GetTraitPnt reads xMatch/yMatch, while GetCorssPnt reads x/y. Each call reads the fields
    /// again, so a Dot shows the record only as it was at that call.
    /// </summary>
    public unsafe Dot GetTraitPnt()
    {
        return new Dot(((Tag_PntCheck*)m_native)->xMatch,
            ((Tag_PntCheck*)m_native)->yMatch);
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

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
