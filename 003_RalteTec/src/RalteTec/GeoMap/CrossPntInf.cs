/*
 * Wraps a native Tag_CrossPnt record holding a coordinate pair, an object id and an in-flag. The
 * coordinates are returned as a Dot and the flag as a bool. The record stays in native memory and
 * is freed through CrossPntNative on Dispose.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoMap;

public class CrossPntInf : IDisposable
{
    private readonly CrossPntNative m_native;

    public unsafe IntPtr Handle => new((void*)(Tag_CrossPnt*)m_native);

    public unsafe Dot GetDot()
    {
        return new Dot(((Tag_CrossPnt*)m_native)->x,
           ((Tag_CrossPnt*)m_native)->y);
    }

    public unsafe long ObjID
    {
        get { return ((Tag_CrossPnt*)m_native)->id; }
        set { ((Tag_CrossPnt*)m_native)->id = value; }
    }

    public unsafe bool IsMatch
    {
        // Only a positive nInFlag counts as a match, so 0 and any negative value read false. The
        // setter writes 1 or 0.
        get { return ((Tag_CrossPnt*)m_native)->nInFlag > 0; }
        set { ((Tag_CrossPnt*)m_native)->nInFlag = value ? 1 : 0; }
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
