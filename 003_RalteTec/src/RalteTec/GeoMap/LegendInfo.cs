/*
 * Exposes one native legend record to managed callers as properties: each getter reads a field
 * through the pointer held by NativeLegendInfo and each setter writes it back. The gap settings
 * are copied in and out as one group through a CommGapInfo object. The public constructor
 * allocates the record and hands it to the wrapper with its free flag still set, so Dispose
 * deletes it. After that the wrapper's pointer is null, so getters fall back to 0 or an empty
 * string and setters do nothing.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
   public unsafe class LegendInfo : IDisposable
    {
       /// <summary>
       /// Holds the pointer to the native record; every member casts it to GLegInfo* and checks for
       /// null before touching a field.
       /// </summary>
       private readonly NativeLegendInfo m_native;

       /// <summary>
       /// 构造函数：新对象拥有一块新建的、清零的本地记录
       /// </summary>
       public unsafe LegendInfo()
       {
           m_native = new NativeLegendInfo();
           m_native.op_Assign((GLegInfo*)Module1.@new((uint)sizeof(GLegInfo)));
       }
       public IntPtr Handle
       {
           get
           {
               // Returns the raw address; the record is still owned by this object, so the handle
               // is valid only until Dispose and must not be freed by the caller.
               return new IntPtr((GLegInfo*)m_native);
           }
       }
        /// <summary>
        /// Copies each gap field by value into a new CommGapInfo, so the result is a snapshot;
        /// returns null when there is no native record.
        /// </summary>
        public CommGapInfo GetCommGapInfo()
        {
            CommGapInfo gapInfo = null;
            if ((GLegInfo*)m_native == null)
            {
                gapInfo = null;
            }
            else
            {
                gapInfo = new CommGapInfo();
                gapInfo.GapFirst = ((GLegInfo*)m_native)->GapFirst;
                gapInfo.GapItems = ((GLegInfo*)m_native)->GapItems;
                gapInfo.GapLayertitleItem = ((GLegInfo*)m_native)->GapLayertitleItem;
                gapInfo.GapSecond = ((GLegInfo*)m_native)->GapSecond;
                gapInfo.PatchHeight = ((GLegInfo*)m_native)->PatchHeight;
                gapInfo.PatchWidth = ((GLegInfo*)m_native)->PatchWidth;
                // GapReserved is read up to its terminator into a new managed string.
                gapInfo.Reserved = new String(((GLegInfo*)m_native)->GapReserved);
            }
            return gapInfo;
        }
        public void SetCommGapInfo(CommGapInfo newVal)
        {
            if ((GLegInfo*)m_native == null || newVal ==null)
                return;
            // The reserved text is converted first, so if conversion yields null the method
            // returns before any numeric field is written and the record stays as it was.
            SByte* pSrcA = Module1.ManagedString2UnmanagedStringA(newVal.Reserved);
            if (pSrcA == null) return;
            ((GLegInfo*)m_native)->GapFirst=newVal.GapFirst;
            ((GLegInfo*)m_native)->GapItems=newVal.GapItems;
            ((GLegInfo*)m_native)->GapLayertitleItem=newVal.GapLayertitleItem;
            ((GLegInfo*)m_native)->GapSecond=newVal.GapSecond;
            ((GLegInfo*)m_native)->PatchHeight=newVal.PatchHeight;
            ((GLegInfo*)m_native)->PatchWidth=newVal.PatchWidth;
            // At most 63 bytes of the reserved text are copied, leaving room for the terminator.
            Module1.strncpy(((GLegInfo*)m_native)->GapReserved, pSrcA, 63);
            // The converted buffer is freed once strncpy has copied it; the native field keeps its
            // own bytes.
            Module1.DeleteArray(pSrcA);
            pSrcA = null;
        }
        /// <summary>
        /// Each numeric property below follows the same pattern: a read returns 0 and a write is
        /// ignored when there is no native record.
        /// </summary>
        public double GapTitleLayertitle
        {
            get
            {
                return ((GLegInfo*)m_native == null) ? 0 : ((GLegInfo*)m_native)->GapTitleLayertitle;
            }
            set
            {
                if ((GLegInfo*)m_native == null)
                    return;
                ((GLegInfo*)m_native)->GapTitleLayertitle = value;
            }
        }
        public double GapGroups
        {
            get
            {
                return ((GLegInfo*)m_native == null) ? 0 : ((GLegInfo*)m_native)->GapGroups;
            }
            set
            {
                if ((GLegInfo*)m_native == null)
                    return;
                ((GLegInfo*)m_native)->GapGroups = value;
            }
        }
        public double GapToFrame
        {
            get
            {
                return ((GLegInfo*)m_native == null) ? 0 : ((GLegInfo*)m_native)->GapToFrame;
            }
            set
            {
                if ((GLegInfo*)m_native == null)
                    return;
                ((GLegInfo*)m_native)->GapToFrame = value;
            }
        }
        public double GapColumns
        {
            get
            {
                return ((GLegInfo*)m_native == null) ? 0 : ((GLegInfo*)m_native)->GapColumns;
            }
            set
            {
                if ((GLegInfo*)m_native == null)
                    return;
                ((GLegInfo*)m_native)->GapColumns = value;
            }
        }
        public Int32 Column
        {
            get
            {
                return ((GLegInfo*)m_native == null) ? 0 : ((GLegInfo*)m_native)->Column;
            }
            set
            {
                if ((GLegInfo*)m_native == null)
                    return;
                ((GLegInfo*)m_native)->Column = value;
            }
        }
        public Int32 CreateRule
        {
            get
            {
                return ((GLegInfo*)m_native == null) ? 0 : ((GLegInfo*)m_native)->CreateRule;
            }
            set
            {
                if ((GLegInfo*)m_native == null)
                    return;
                ((GLegInfo*)m_native)->CreateRule = value;
            }
        }
        public String Reserved
        {
            get
            {
                return ((GLegInfo*)m_native == null) ? string.Empty : new String(((GLegInfo*)m_native)->Reserved);
            }
            set
            {
                // A null or empty value is ignored rather than clearing the field, so the stored
                // text cannot be reset to empty through this setter.
                if ((GLegInfo*)m_native == null || string.IsNullOrEmpty(value))
                    return;
                System.SByte* pSrcA = Module1.ManagedString2UnmanagedStringA(value);
                if (pSrcA == null) return;
                // At most 63 bytes are copied, so longer text is cut short and stays terminated.
                Module1.strncpy(((GLegInfo*)m_native)->Reserved, pSrcA, 63);
                Module1.DeleteArray(pSrcA);
                pSrcA = null;
            }
        }
        public void ReleaseManagedResources()
        {
        }
        /// <summary>
        /// Only the disposing path does anything; the finally block releases the native record even
        /// if ReleaseManagedResources throws.
        /// </summary>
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
/// Owning wrapper for one GLegInfo pointer, used by LegendInfo; it deletes the record on Dispose or
/// on replacement while the free flag is set, and the flag starts true.
/// </summary>
internal unsafe class NativeLegendInfo : IDisposable
{
    private GLegInfo* _ptr;
    private bool _bFree;
    public NativeLegendInfo()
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
    public NativeLegendInfo op_Assign(GLegInfo* t)
    {
        Attach(t);
        return this;
    }
    public static GLegInfo* op_MemberSelection(NativeLegendInfo an)
    {
        return an._ptr;
    }
    public static implicit operator GLegInfo*(NativeLegendInfo an)
    {
        return an._ptr;
    }
    /// <summary>
    /// Hands the pointer back and clears it without deleting it, which passes ownership to the
    /// caller.
    /// </summary>
    public GLegInfo* Detach()
    {
        GLegInfo* p = _ptr;
        _ptr = null;
        return p;
    }
    public void Attach(GLegInfo* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                // Attaching a different pointer deletes the current one first, while the free
                // flag is set.
                if (_bFree)
                    Module1.delete(_ptr);
                _ptr = t;
            }
        }
        else
        {
            // Attaching null only drops the pointer; the record it held is not deleted.
            Detach();
        }
    }
    public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }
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
    /// <summary>
    /// When the free flag is set, Dispose deletes the record and nulls the pointer, so later
    /// implicit conversions yield null; with the flag cleared the pointer is left as it is.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
