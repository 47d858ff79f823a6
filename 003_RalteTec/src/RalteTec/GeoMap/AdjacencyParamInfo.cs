/*
 * Exposes the fields of a native AdjacencyParam block as double properties. Each getter and setter
 * reads or writes the block in place through the pointer that AdjacencyParamNative returns by its
 * implicit conversion. Dispose passes the block to the wrapper, which deletes it only while the
 * wrapper's free flag is set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;

namespace RalteTec.GeoMap;

public class AdjacencyParamInfo : IDisposable
{
    private readonly AdjacencyParamNative m_native;

    /// <summary>
    /// Handle is the same address the properties use, given to native calls. It stops pointing at a
    /// live block once Dispose has deleted it.
    /// </summary>
    public unsafe IntPtr Handle => new((void*)(AdjacencyParam*)m_native);

    public unsafe double Step
    {
        get { return ((AdjacencyParam*)m_native)->dStep; }
        set { ((AdjacencyParam*)m_native)->dStep = value; }
    }

    public unsafe double DisNearSpace
    {
        get { return ((AdjacencyParam*)m_native)->dDisNear; }
        set { ((AdjacencyParam*)m_native)->dDisNear = value; }
    }

    public unsafe double ArcMinLength
    {
        get { return ((AdjacencyParam*)m_native)->dArcMin; }
        set { ((AdjacencyParam*)m_native)->dArcMin = value; }
    }

    public unsafe double VectorHeight
    {
        get { return ((AdjacencyParam*)m_native)->dVectorHeightMax; }
        set { ((AdjacencyParam*)m_native)->dVectorHeightMax = value; }
    }
    public void DisposeManagedState()
    {
    }

    /// <summary>
    /// With false nothing is released here. With true, the finally block still releases the native
    /// wrapper if DisposeManagedState throws.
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
