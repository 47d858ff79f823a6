/*
 * Maps one native legend item index record onto managed properties through the pointer held by
 * NativeLegendItemIndex. The record holds a type code, an item ID and a layer ID. While that
 * pointer is null, getters return LegendType.None or 0 and setters do nothing. Disposing
 * LegendIndexInfo disposes the inner wrapper, which deletes the record only while its free flag is
 * set.
 */
using System;
using System.Runtime.InteropServices;


namespace RalteTec.GeoMap
{
    public unsafe class LegendIndexInfo : IDisposable
    {
        private readonly NativeLegendItemIndex m_native;
        public IntPtr Handle
        {
            get
            {
                // Raw address of the record, still owned by the wrapper; it is zero when no record
                // is held.
                return new IntPtr((GLegItemIndex*)m_native);
            }
        }
        public LegendType Type
        {
            get
            {
                if ((GLegItemIndex*)m_native == null)
                    return LegendType.None;
                // Native codes 0 to 3 map to None, Title, Item and Group; any other code, for
                // example 7, reads as None.
                switch (((GLegItemIndex*)m_native)->Type)
                {
                    case 0:
                        return LegendType.None;
                    case 1:
                        return LegendType.Title;
                    case 2:
                        return LegendType.Item;
                    case 3:
                        return LegendType.Group;
                    default:
                        return LegendType.None;
                }
            }
            set
            {
                if ((GLegItemIndex*)m_native == null)
                    return;
                // Writes the inverse code. An enum value outside the four known ones leaves the
                // stored code unchanged. A code such as 7 reads back as None, and writing that
                // None stores 0, so a read-write round trip can change the record.
                switch (value)
                {
                    case LegendType.None:
                        ((GLegItemIndex*)m_native)->Type = 0;
                        break;
                    case LegendType.Title:
                        ((GLegItemIndex*)m_native)->Type = 1;
                        break;
                    case LegendType.Item:
                        ((GLegItemIndex*)m_native)->Type = 2;
                        break;
                    case LegendType.Group:
                        ((GLegItemIndex*)m_native)->Type = 3;
                        break;
                    default:
                        break;
                }
            }
        }
        public Int32 ID
        {
            get
            {
                return ((GLegItemIndex*)m_native == null) ? 0 : ((GLegItemIndex*)m_native)->ID;
            }
            set
            {
                if ((GLegItemIndex*)m_native == null)
                    return;
                ((GLegItemIndex*)m_native)->ID = value;
            }
        }
        public Int32 LayerID
        {
            get
            {
                return ((GLegItemIndex*)m_native == null) ? 0 : ((GLegItemIndex*)m_native)->LayerID;
            }
            set
            {
                if ((GLegItemIndex*)m_native == null)
                    return;
                ((GLegItemIndex*)m_native)->LayerID = value;
            }
        }
        public void ReleaseManagedResources()
        {
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    // The finally block releases the native record even if ReleaseManagedResources
                    // throws.
                    m_native.Dispose();
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

/// <summary>
/// Owning wrapper for one GLegItemIndex pointer; the free flag starts true, so an attached pointer
/// is deleted on Dispose or when replaced unless SetFreeFlag(false) is called.
/// </summary>
internal unsafe class NativeLegendItemIndex : IDisposable
{
    private GLegItemIndex* _ptr;
    private bool _bFree;
    public NativeLegendItemIndex()
    {
        _ptr = null;
        _bFree = true;
    }
    private void FreeNative()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }
    private void ReleaseNative()
    {
        FreeNative();
    }
    public NativeLegendItemIndex op_Assign(GLegItemIndex* t)
    {
        Attach(t);
        return this;
    }
    public static GLegItemIndex* op_MemberSelection(NativeLegendItemIndex an)
    {
        return an._ptr;
    }
    public static implicit operator GLegItemIndex*(NativeLegendItemIndex an)
    {
        return an._ptr;
    }
    /// <summary>
    /// Returns and forgets the pointer without deleting it; the caller then owns it.
    /// </summary>
    public GLegItemIndex* Detach()
    {
        GLegItemIndex* p = _ptr;
        _ptr = null;
        return p;
    }
    public void Attach(GLegItemIndex* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                // The old pointer is deleted here only while the free flag is set.
                if (_bFree)
                    Module1.delete(_ptr);
                _ptr = t;
            }
        }
        else
        {
            // A null argument detaches without deleting the previous record.
            Detach();
        }
    }
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }
    /// <summary>
    /// Both branches end in FreeNative, which deletes and nulls the pointer only while the free
    /// flag is set and the pointer is non-null.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            ReleaseNative();
        }
        else
        {
            FreeNative();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
