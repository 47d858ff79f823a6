/*
 * Holds a fixed 323-byte native record of three zero-terminated text fields and converts it to and
 * from byte arrays. StandardLangeSegHandle owns the record pointer and deletes it on release only
 * while its free flag is set. StandardLangeSeg allocates the record in its constructor, reads and
 * writes each field at a fixed offset, and copies the whole block out with Save and in with Load.
 * The element name occupies bytes 0–64, the segment bytes 65–193 and the standard name bytes
 * 194–322. The remaining classes are plain data carriers with public fields and no native backing.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

internal unsafe class StandardLangeSegHandle : IDisposable
{
    /// <summary>
    /// The owned record; null before Assign and after Detach.
    /// </summary>
    private LANGESEGSTANDStru* _ptr;
    /// <summary>
    /// When false, neither ReleasePointer nor Attach deletes the record.
    /// </summary>
    private bool _bFree;

    public StandardLangeSegHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    /// <summary>
    /// Deletes only an owned, non-null record and then clears the field, so a second call does
    /// nothing.
    /// </summary>
    private void ReleasePointer()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }

    private void DisposeManaged()
    {
        ReleasePointer();
    }

    public StandardLangeSegHandle Assign(LANGESEGSTANDStru* t)
    {
        Attach(t);
        return this;
    }

    public static LANGESEGSTANDStru* GetPointer(StandardLangeSegHandle handle)
    {
        return handle._ptr;
    }

    public static implicit operator LANGESEGSTANDStru*(StandardLangeSegHandle handle)
    {
        return handle._ptr;
    }

    /// <summary>
    /// The field is cleared without deleting, so the caller becomes responsible for the returned
    /// record.
    /// </summary>
    public LANGESEGSTANDStru* Detach()
    {
        LANGESEGSTANDStru* p = _ptr;
        _ptr = null;
        return p;
    }

    /// <summary>
    /// A new non-null pointer replaces the old one after deleting it, only when the free flag is
    /// set; attaching the same pointer again is a no-op; null only detaches without deleting.
    /// </summary>
    public void Attach(LANGESEGSTANDStru* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree) Module1.delete(_ptr);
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

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        // Both branches end in ReleasePointer, so the argument does not change what is freed.
        if (b)
        {
            DisposeManaged();
        }
        else
        {
            ReleasePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

namespace RalteTec.GeoDataBase.Net
{
    public class StandardLangeSeg : IDisposable
    {
        /// <summary>
        /// Size of the first text field, including its terminating zero.
        /// </summary>
        private const int ElemNameLength = 65;
        /// <summary>
        /// Size of both the second and the third text field; the third starts at 65 + 129 = 194.
        /// </summary>
        private const int LangeSegLength = 129;
        /// <summary>
        /// Whole record: 65 + 129 + 129 = 323 bytes. Save writes exactly this many bytes, and Load
        /// copies at most this many.
        /// </summary>
        private const int StruLength = 323;

        /// <summary>
        /// Owns the record for this object's lifetime.
        /// </summary>
        private readonly StandardLangeSegHandle m_native;

        /// <summary>
        /// Creates a new zeroed 323-byte record, owned by this object and freed on dispose.
        /// </summary>
        public unsafe StandardLangeSeg()
        {
            m_native = new StandardLangeSegHandle();
            // If the allocation returns null, Assign only detaches, and every accessor then
            // returns its empty result.
            m_native.Assign((LANGESEGSTANDStru*)Module1.@new((uint)sizeof(LANGESEGSTANDStru)));
        }
        /// <summary>
        /// 数据源句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // Address of the record's first byte, which is the start of the element-name
                // field.
                IntPtr ptr = new IntPtr((void*)(LANGESEGSTANDStru*)m_native);
                return ptr;
            }
        }
        /// <summary>
        /// 要素名称
        /// </summary>
        public unsafe string ElemName
        {
            get
            {
                if ((LANGESEGSTANDStru*)m_native == null)
                {
                    return string.Empty;
                }
                // Reads from offset 0 up to the first zero byte.
                string name = new String((sbyte*)StandardLangeSegHandle.GetPointer(m_native));
                if (name == null)
                {
                    return string.Empty;
                }
                return name;
            }
            set
            {
                if ((LANGESEGSTANDStru*)m_native == null)
                {
                    return;
                }
                // Null or empty is ignored, so the name cannot be cleared through this setter.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                // The converted buffer is deleted once copied, leaving only the copy inside the
                // record.
                sbyte* pName = Module1.ManagedString2UnmanagedStringA(value);
                if (pName == null)
                {
                    return;
                }
                // strncpy copies at most 64 bytes and the field's last byte is always zero, so a
                // longer value is cut short and the next read stays inside the field.
                Module1.strncpy((sbyte*)StandardLangeSegHandle.GetPointer(m_native), pName, (uint)(ElemNameLength - 1));
                ((sbyte*)StandardLangeSegHandle.GetPointer(m_native))[ElemNameLength - 1] = 0;
                Module1.delete(pName);
                pName = null;
            }
        }
        /// <summary>
        /// 语言段
        /// </summary>
        public unsafe string LangeSeg
        {
            get
            {
                if ((LANGESEGSTANDStru*)m_native == null)
                {
                    return string.Empty;
                }
                // Starts 65 bytes in, right after the element-name field.
                string langeSeg = new String((sbyte*)StandardLangeSegHandle.GetPointer(m_native) + ElemNameLength);
                if (langeSeg == null)
                {
                    return string.Empty;
                }
                return langeSeg;
            }
            set
            {
                if ((LANGESEGSTANDStru*)m_native == null)
                {
                    return;
                }
                // Null or empty is ignored, as for ElemName.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                sbyte* pName = Module1.ManagedString2UnmanagedStringA(value);
                if (pName == null)
                {
                    return;
                }
                // Same limit rule as the name: at most 128 bytes are kept and the field ends in a zero byte.
                Module1.strncpy((sbyte*)StandardLangeSegHandle.GetPointer(m_native) + ElemNameLength, pName, (uint)(LangeSegLength - 1));
                ((sbyte*)StandardLangeSegHandle.GetPointer(m_native) + ElemNameLength)[LangeSegLength - 1] = 0;
                Module1.delete(pName);
                pName = null;
            }
        }
        /// <summary>
        /// 处理规范名称
        /// </summary>
        public unsafe string LangeStandard
        {
            get
            {
                if ((LANGESEGSTANDStru*)m_native == null)
                {
                    return string.Empty;
                }
                // Starts at byte 65 + 129 = 194.
                string langeStand = new String((sbyte*)StandardLangeSegHandle.GetPointer(m_native) + ElemNameLength + LangeSegLength);
                if (langeStand == null)
                {
                    return string.Empty;
                }
                return langeStand;
            }
            set
            {
                if ((LANGESEGSTANDStru*)m_native == null)
                {
                    return;
                }
                // Only null is rejected here, so an empty string is passed on, unlike in the other
                // two setters.
                if (value == null)
                {
                    return;
                }
                sbyte* pName = Module1.ManagedString2UnmanagedStringA(value);
                if (pName == null)
                {
                    return;
                }
                // The third field ends exactly at byte 323; at most 128 bytes are kept and the
                // record's last byte is always zero.
                Module1.strncpy((sbyte*)StandardLangeSegHandle.GetPointer(m_native) + ElemNameLength + LangeSegLength, pName, (uint)(LangeSegLength - 1));
                ((sbyte*)StandardLangeSegHandle.GetPointer(m_native) + ElemNameLength + LangeSegLength)[LangeSegLength - 1] = 0;
                Module1.delete(pName);
                pName = null;
            }
        }

        /// <summary>
        /// 从流中载入
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        public unsafe bool Load(byte[] b)
        {
            // A null array fails here; an empty one fails just below.
            if (((LANGESEGSTANDStru*)m_native == null) || (b == null))
            {
                return false;
            }
            try
            {
                int len = b.Length;
                if (len < 1)
                {
                    return false;
                }
                // The bytes pass through a native copy of the array before they reach the record.
                sbyte* pBuf = (sbyte*)Module1.newarray((uint)len);
                if (pBuf != null)
                {
                    IntPtr ptr;
                    ptr = new IntPtr(pBuf);
                    Marshal.Copy(b, 0, ptr, len);
                    // At most 323 bytes are copied. A 10-byte array overwrites bytes 0 to 9 of the
                    // element name and leaves the rest unchanged, while a 400-byte array has its
                    // last 77 bytes ignored.
                    Module1.memcpy((void*)(LANGESEGSTANDStru*)m_native, pBuf, (uint)Math.Min(len, StruLength));
                    Module1.delete(pBuf);
                    pBuf = null;
                }
                return true;
            }
            catch (Exception)
            {

            }
            // Any exception during the copy is swallowed and ends here as false.
            return false;
        }

        /// <summary>
        /// 存入流中
        /// </summary>
        public unsafe byte[] Save()
        {
            // Null when the record is missing or the buffer cannot be allocated; otherwise the
            // array holds 323 bytes.
            if (((LANGESEGSTANDStru*)m_native == null))
            {
                return null;
            }

            byte[] result = null;
            try
            {
                sbyte* pBuf = null;
                int len = 0;
                len = StruLength;
                pBuf = (sbyte*)Module1.newarray((uint)len);
                if (pBuf == null)
                {
                    return null;
                }
                // The whole record is copied, including the bytes after each field's terminating
                // zero, so passing this array to Load restores the record exactly.
                Module1.memcpy(pBuf, (void*)(LANGESEGSTANDStru*)m_native, (uint)len);
                result = new byte[len];
                if (result == null)
                {
                    return null;
                }

                IntPtr ptr = new IntPtr(pBuf);

                Marshal.Copy(ptr, result, 0, len);
                Module1.delete(pBuf);
                pBuf = null;
            }
            catch (Exception)
            {

            }
            // Exceptions are swallowed, and whatever result holds at that point is returned.
            return result;
        }

        /// <summary>
        /// Empty hook that runs before the handle is disposed.
        /// </summary>
        public void ReleaseManagedState()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            // Dispose(false) frees nothing here; the record is released only through Dispose().
            if (b)
            {
                try
                {
                    ReleaseManagedState();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    #region GIS归一化输出信息
    /// <summary>
    /// GIS归一化输出信息
    /// </summary>
    public class GCDOutSet
    {
        /// <summary>
        /// 关键字段权重方案ID
        /// </summary>
        public Int32 GcdID;
        /// <summary>
        /// 输出信息类型,见GCD_OUTSET_TYPE
        /// </summary>
        public Int32 OutType;
        /// <summary>
        /// 输出坐标类型
        /// </summary>
        public bool IsXY;
        /// <summary>
        /// 是否输出标准地址库参考ID
        /// </summary>
        public bool IsRefID;
        /// <summary>
        /// 是否输出标准地址
        /// </summary>
        public bool IsStandAddr;
        /// <summary>
        /// 输出距离类型
        /// </summary>
        public bool IsLengthPerc;
        /// <summary>
        /// 退离路边线偏移距离
        /// </summary>
        public Double EdgeOffset;
        /// <summary>
        /// 退离路尾端线偏移距离
        /// </summary>
        public Double CaudaOffset;
    }
    #endregion
    #region GIS名称归一化组
    /// <summary>
    /// GIS名称归一化组,要素名相同的关键字段记为一组
    /// </summary>
    public class KeyFldInfo
    {
        /// <summary>
        /// 归一化ID
        /// </summary>
        public Int32 GcdID;
        /// <summary>
        /// 	要素名
        /// </summary>
        public string ElemName;
        /// <summary>
        /// 	字段名
        /// </summary>
        public string FldName;
        /// <summary>
        /// 该字段对应分级长度，0-第一组，1-第二组，...
        /// </summary>
        public Int32 GradeNum;
        /// <summary>
        /// 字段权重
        /// </summary>
        public Double Score;
        /// <summary>
        /// 该字段是否在数据源中建索引
        /// </summary>
        public Int32 IndexFlag;
        /// <summary>
        /// The strings start empty rather than null, and the numeric fields start at zero.
        /// </summary>
        public KeyFldInfo()
        {
            ElemName = string.Empty;
            FldName = string.Empty;
        }
    }
    #endregion
    #region GCD别名字段结构
    /// <summary>
    /// GCD别名字段结构
    /// </summary>
    public class AliasFldInfo
    {
        /// <summary>
        /// 归一化ID
        /// </summary>
        public Int32 GcdID;
        /// <summary>
        /// 原始地址字段名
        /// </summary>
        public string OriAddrFldName;
        /// <summary>
        /// 原始地址别名字段名
        /// </summary>
        public string AliasAddrFldName;
        /// <summary>
        /// 原始地址邮编字段名
        /// </summary>
        public string AliasZipFldName;
        /// <summary>
        /// All three field-name strings start empty rather than null, and GcdID starts at zero.
        /// </summary>
        public AliasFldInfo()
        {
            OriAddrFldName = string.Empty;
            AliasAddrFldName = string.Empty;
            AliasZipFldName = string.Empty;
        }
    }
    #endregion
    #region GCD归一化地址库名称相似度
    /// <summary>
    /// GCD归一化地址库名称相似度结构
    /// </summary>
    public class GCDRefAddrCScore
    {
        /// <summary>
        /// 参考地址ID
        /// </summary>
        public Int32 RefAddrID;
        /// <summary>
        /// 归一化地址库名称相似度
        /// </summary>
        public Double CScore;
    }
    #endregion
}
