/*
 * Gives managed access to a native Tag_ContourGenStru block. It holds paired source and
 * destination layer scales and elevation distances, an alpha value and a one-byte modify-elevation
 * flag. Each property dereferences the pointer from ContourGenNative at the time of the call, so
 * reads reflect any change native code has made to the block.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;

namespace RalteTec.GeoMap;

public class ContourGenInfo : IDisposable
{
    private readonly ContourGenNative m_native;

    public unsafe IntPtr Handle => new((void*)(Tag_ContourGenStru*)m_native);

    public unsafe int LayerScaleSor
    {
        get { return ((Tag_ContourGenStru*)m_native)->nLayerScaleSor; }
        set { ((Tag_ContourGenStru*)m_native)->nLayerScaleSor = value; }
    }

    public unsafe int LayerScaleDes
    {
        get { return ((Tag_ContourGenStru*)m_native)->nLayerScaleDes; }
        set { ((Tag_ContourGenStru*)m_native)->nLayerScaleDes = value; }
    }

    public unsafe double Alpha
    {
        get { return ((Tag_ContourGenStru*)m_native)->dAlpha; }
        set { ((Tag_ContourGenStru*)m_native)->dAlpha = value; }
    }

    /// <summary>
    /// The native flag is a byte, and any non-zero value reads as true. Writing stores exactly 1 or
    /// 0. For example, a stored 2 reads true and becomes 1 if that value is written back.
    /// </summary>
    public unsafe bool IsModifyElev
    {
        get { return ((Tag_ContourGenStru*)m_native)->bModifyElev != 0; }
        set { ((Tag_ContourGenStru*)m_native)->bModifyElev = value ? (byte)1 : (byte)0; }
    }

    /// <summary>
    /// The names do not match: ElevDisSor maps to dElevDis, while ElevDisDes maps to dElevDisDes.
    /// </summary>
    public unsafe double ElevDisSor
    {
        get { return ((Tag_ContourGenStru*)m_native)->dElevDis; }
        set { ((Tag_ContourGenStru*)m_native)->dElevDis = value; }
    }

    public unsafe double ElevDisDes
    {
        get { return ((Tag_ContourGenStru*)m_native)->dElevDisDes; }
        set { ((Tag_ContourGenStru*)m_native)->dElevDisDes = value; }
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
