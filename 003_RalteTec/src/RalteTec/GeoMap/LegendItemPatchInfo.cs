/*
 * Wraps one native legend item patch record, either allocated and owned by the default constructor
 * or borrowed from an existing address. The IntPtr constructor clears the free flag so Dispose
 * leaves borrowed memory alone. Clone copies the whole record into a new owned record. The Inf
 * field is exposed three ways, as point, line or region info, each built from the same field
 * address and then cloned.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
    public unsafe class LegendItemPatchInfo : IDisposable
    {
        private readonly NativeLegendItemPatchInfo m_native;

        /// <summary>
        /// 构造函数：新对象拥有一块新建的、清零的本地记录
        /// </summary>
        public unsafe LegendItemPatchInfo()
        {
            m_native = new NativeLegendItemPatchInfo();
            m_native.op_Assign((GLegItemPatchInfo*)Module1.@new((uint)sizeof(GLegItemPatchInfo)));
        }

        /// <summary>
        /// 构造函数：包装已有的图例项图案信息，不拥有该指针
        /// </summary>
        public unsafe LegendItemPatchInfo(System.IntPtr handle)
        {
            m_native = new NativeLegendItemPatchInfo();
            m_native.op_Assign((GLegItemPatchInfo*)handle.ToPointer());
            // Clearing the flag after attaching means Dispose and replacement never delete memory
            // that belongs to whoever supplied the handle.
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// 复制：新对象拥有记录的一份拷贝；没有本地记录时为null
        /// </summary>
        public LegendItemPatchInfo Clone()
        {
            if ((GLegItemPatchInfo*)m_native == null)
                return null;
            LegendItemPatchInfo copy = new LegendItemPatchInfo();
            // Copies sizeof(GLegItemPatchInfo) bytes over the fresh record, so the copy is owned
            // by the new object even when this one only borrows its record.
            Module1.memcpy((GLegItemPatchInfo*)copy.m_native, (GLegItemPatchInfo*)m_native, (uint)sizeof(GLegItemPatchInfo));
            return copy;
        }
        public IntPtr Handle
        {
            get
            {
                // Raw record address; for a borrowed record this is the handle passed to the
                // constructor.
                return new IntPtr((GLegItemPatchInfo*)m_native);
            }
        }
        public PntInfo GetPntInf()
        {
            // A temporary PntInfo is built over the address of Inf inside this record and its
            // Clone is returned; the result is null when no record is held.
            return ((GLegItemPatchInfo*)m_native == null) ? null : new PntInfo(new IntPtr(&((GLegItemPatchInfo*)m_native)->Inf)).Clone() as PntInfo;
        }
        public LinInfo GetLinInf()
        {
            // Reads the same Inf storage as GetPntInf, taken as line info.
            return ((GLegItemPatchInfo*)m_native == null) ? null : new LinInfo(new IntPtr(&((GLegItemPatchInfo*)m_native)->Inf)).Clone() as LinInfo;
        }
        public RegInfo GetRegInf()
        {
            // Same Inf storage again, taken as region info.
            return ((GLegItemPatchInfo*)m_native == null) ? null : new RegInfo(new IntPtr(&((GLegItemPatchInfo*)m_native)->Inf)).Clone() as RegInfo;
        }
        public String Reserved
        {
            get
            {
                return ((GLegItemPatchInfo*)m_native == null) ? string.Empty : new String(((GLegItemPatchInfo*)m_native)->Reserved);
            }
            set
            {
                // A null or empty value is ignored, so the stored text is not cleared.
                if ((GLegItemPatchInfo*)m_native == null || string.IsNullOrEmpty(value))
                    return;
                System.SByte* pSrcA = Module1.ManagedString2UnmanagedStringA(value);
                if (pSrcA == null) return;
                // At most 63 bytes are copied into the 64-byte native buffer, which keeps a
                // terminator.
                Module1.strncpy(((GLegItemPatchInfo*)m_native)->Reserved, pSrcA, 63);
                // The temporary buffer is freed after the copy; the record keeps its own bytes.
                Module1.DeleteArray(pSrcA);
                pSrcA = null;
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
                    // Runs in finally so the record is released even if ReleaseManagedResources
                    // throws; a borrowed record is not deleted because its flag is false.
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
/// Owning wrapper for one GLegItemPatchInfo pointer; LegendItemPatchInfo clears its free flag when
/// wrapping a borrowed handle.
/// </summary>
internal unsafe class NativeLegendItemPatchInfo : IDisposable
{
    private GLegItemPatchInfo* _ptr;
    private bool _bFree;
    public NativeLegendItemPatchInfo()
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
    public NativeLegendItemPatchInfo op_Assign(GLegItemPatchInfo* t)
    {
        Attach(t);
        return this;
    }
    public static GLegItemPatchInfo* op_MemberSelection(NativeLegendItemPatchInfo an)
    {
        return an._ptr;
    }
    public static implicit operator GLegItemPatchInfo*(NativeLegendItemPatchInfo an)
    {
        return an._ptr;
    }
    public GLegItemPatchInfo* Detach()
    {
        GLegItemPatchInfo* p = _ptr;
        _ptr = null;
        return p;
    }
    public void Attach(GLegItemPatchInfo* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                // The previous pointer is deleted only while the free flag is set.
                if (_bFree)
                    Module1.delete(_ptr);
                _ptr = t;
            }
        }
        else
        {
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
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
