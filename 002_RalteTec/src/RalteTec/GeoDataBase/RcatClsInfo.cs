/*
 * RcatNativeHandle owns one native X_CLS_RCAT record pointer, and RcatInfo uses it to expose the
 * record's fields as properties that read and write the record in place. The constructor allocates
 * a record and attaches it through op_Assign. Each accessor converts the handle back to the
 * pointer and returns 0 or an empty string, or does nothing, when that pointer is null. Load and
 * Save copy a 446-byte image between a byte array and the record. CreateTime and ModifyTime pack a
 * DateTime into the record's six-byte date fields. Dispose deletes the record through the handle.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// _bFree starts as true and is not changed in this class, so Clean deletes any held record.
/// </summary>
class RcatNativeHandle : IDisposable
{
    unsafe X_CLS_RCAT* _ptr;
    bool _bFree;

    /// <summary>
    /// Deletes the held record, then nulls the pointer, so calling Clean again or disposing twice
    /// has no further effect.
    /// </summary>
    unsafe void Clean()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }

    void Release()
    {
        Clean();
    }
    /// <summary>
    /// Both the managed and unmanaged branches end in Clean.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)//托管资源
        {
            Release();
        }
        else//非托管资源
        {
            Clean();
        }
    }

    public void Dispose()
    {
        Dispose(true);//托管和非托管资源都释放
        GC.SuppressFinalize(this);
    }
    public unsafe RcatNativeHandle()
    {
        _ptr = null;
        _bFree = true;
    }



    //同英文原义一样,自身对象赋值给自己变量  
    public unsafe RcatNativeHandle op_Assign(X_CLS_RCAT* t)
    {
        Attach(t);
        RcatNativeHandle _tempObj = this;
        return _tempObj;
    }

    public unsafe static X_CLS_RCAT* op_MemberSelection(RcatNativeHandle an)
    {
        X_CLS_RCAT* _tempPtr = an._ptr;
        return _tempPtr;
    }

    /// <summary>
    /// Lets the wrapper use the handle directly as a record pointer. Ownership stays with the
    /// handle.
    /// </summary>
    public unsafe static implicit operator X_CLS_RCAT*(RcatNativeHandle an)
    {
        X_CLS_RCAT* _tempPtr = an._ptr;
        return _tempPtr;
    }

    /// <summary>
    /// Empties the handle without deleting the record, so the returned pointer now belongs to the
    /// caller.
    /// </summary>
    public unsafe X_CLS_RCAT* Detach()
    {
        X_CLS_RCAT* _tempPtr;
        X_CLS_RCAT* _t = _ptr;     // you'll want _ptr to be null whether or not _t is null 
        _ptr = null;
        _tempPtr = _t;
        return _tempPtr;
    }
    //用于针对结构体类型
    public unsafe void Attach(X_CLS_RCAT* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                Module1.delete(_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }
}

namespace RalteTec.GeoDataBase
{
    public class RcatInfo :IXClsInfo, IDisposable
    {
        /// <summary>
        /// Sole owner of the record. After Dispose the handle holds null, so the accessors fall
        /// back to their defaults and Handle returns zero.
        /// </summary>
        private readonly RcatNativeHandle m_native;

        public IntPtr Handle
        {
            get
            {
                unsafe
                {
                    // Returns the raw record address without transferring ownership.
                    return new IntPtr((X_CLS_RCAT*)m_native);
                }
            }
        }

        public virtual XClsType Type => XClsType.Rcat;

        public virtual int ID
        {
            get
            {
                unsafe
                {
                    // No setter. Within this class, Load is the way the class id is replaced.
                    return (X_CLS_RCAT*)m_native == null ? 0 : ((X_CLS_RCAT*)m_native)->m_CLSID;
                }
            }
        }
        public virtual string Name
        {
            get
            {
                unsafe
                {
                    if ((X_CLS_RCAT*)m_native == null)
                        return string.Empty;
                    X_CLS_RCAT* pTemp = m_native;
                    return new string((sbyte*)(&pTemp->m_chClsName[0]));
                }
            }
            set
            {
                unsafe
                {
                    // Null and empty strings are both rejected, as in CADClsInfo.Name, so the name
                    // can be replaced but not cleared.
                    if ((X_CLS_RCAT*)m_native == null || string.IsNullOrEmpty(value))
                        return;
                    sbyte* retVal = Module1.ManagedString2UnmanagedString(value);
                    if (retVal == null)
                        return;
                    X_CLS_RCAT* pTemp = m_native;
                    // Copies at most 128 bytes, including the terminator when the source fits.
                    Module1.lstrcpyn(pTemp->m_chClsName, retVal, Math.Min((int)(Module1.strlen(retVal) + 1), 128));
                    Module1.free(retVal);
                }
            }
        }
        /// <summary>
        /// 所属用户
        /// </summary>
        public virtual string Owner
        {
            get
            {
                unsafe
                {
                    if ((X_CLS_RCAT*)m_native == null)
                        return string.Empty;
                    X_CLS_RCAT* pTemp = m_native;
                    return new string((sbyte*)(&pTemp->m_chUserName[0]));
                }
            }
            set
            {
                unsafe
                {
                    // Only null is rejected. An empty owner is written as a bare terminator and
                    // clears the field.
                    if ((X_CLS_RCAT*)m_native == null || value == null)
                        return;
                    sbyte* retVal = Module1.ManagedString2UnmanagedString(value);
                    if (retVal == null)
                        return;
                    X_CLS_RCAT* pTemp = m_native;
                    // Capped at 30 bytes, so a longer owner is cut to fit.
                    Module1.lstrcpyn(pTemp->m_chUserName, retVal, Math.Min((int)(Module1.strlen(retVal) + 1), 30));
                    Module1.free(retVal);
                }
            }
        }

        /// <summary>
        /// 所属数据源标识
        /// </summary>
        public virtual int DsID
        {
            get
            {
                return (int)0;
            }
            set
            {

            }
        }

        /// <summary>
        /// Overwrites the whole record with the first 446 bytes of the array, staged through a
        /// native buffer. A null or shorter array, a missing record or a failed allocation returns
        /// false and leaves the record unchanged. Extra bytes past offset 446 are ignored.
        /// </summary>
        public virtual bool Load(byte[] bytes)
        {
            unsafe
            {
                if ((X_CLS_RCAT*)m_native == null || bytes == null)
                    return false;
                sbyte* b2;
                bool bret;
                try
                {
                    int size = bytes.Length;
                    if (size < 446)
                        return false;
                    b2 = (sbyte*)Module1.malloc((UInt32)size);
                    if (b2 == null)
                        return false;
                    IntPtr tempPtr = (IntPtr)b2;
                    Marshal.Copy(bytes, 0, tempPtr, size);
                    // The copy covers every field at once, so the array must already match the
                    // native record layout byte for byte.
                    Module1.memcpy((X_CLS_RCAT*)m_native, b2, 446u);
                    Module1.free(b2);
                    b2 = null;
                    bret = true;
                }
                catch (Exception)
                {
                    bret = false;
                }
                return bret;
            }
        }

        /// <summary>
        /// Returns a new 446-byte image of the record, suitable as input to Load, or null when
        /// there is no record or allocation fails. Exceptions are swallowed.
        /// </summary>
        public virtual byte[] Save()
        {
            unsafe
            {
                if ((X_CLS_RCAT*)m_native == null)
                    return null;
                byte[] bysTempStream = null;
                try
                {
                    int t_cbSize = 446;
                    sbyte* t_pNeedStructSrc = (sbyte*)Module1.malloc((UInt32)t_cbSize);
                    if (t_pNeedStructSrc == null)
                        return null;
                    Module1.memcpy(t_pNeedStructSrc, (X_CLS_RCAT*)m_native, (UInt32)t_cbSize);
                    bysTempStream = new byte[t_cbSize];
                    if (bysTempStream != null)
                    {
                        IntPtr temp_p = new IntPtr(t_pNeedStructSrc);
                        Marshal.Copy(temp_p, bysTempStream, 0, t_cbSize);
                    }
                    Module1.free(t_pNeedStructSrc);
                    t_pNeedStructSrc = null;
                }
                catch (Exception)
                {
                }
                return bysTempStream;
            }
        }
        /// <summary>
        /// 空间参考标识
        /// </summary>
        public int SrID
        {
            get
            {
                unsafe
                {
                    return (X_CLS_RCAT*)m_native == null ? 0 : ((X_CLS_RCAT*)m_native)->m_SRID;
                }
            }
            set
            {
                unsafe
                {
                    // A negative spatial reference id is ignored and the previous value stays.
                    if ((X_CLS_RCAT*)m_native == null || value < 0)
                        return;
                    ((X_CLS_RCAT*)m_native)->m_SRID = value;
                }
            }
        }
        /// <summary>
        /// 图层名称
        /// </summary>
        public string AliasName
        {
            get
            {
                return String.Empty;
            }
            set
            {
            }
        }
        /// <summary>
        /// 栅格图层描述
        /// </summary>
        public string Description
        {
            get
            {
                unsafe
                {
                    if ((X_CLS_RCAT*)m_native == null)
                        return string.Empty;
                    X_CLS_RCAT* pTemp = m_native;
                    // Reads up to the first zero byte of the description field.
                    return new string((sbyte*)(&pTemp->m_chCLSDesc[0]));
                }
            }
            set
            {
                unsafe
                {
                    // Null is rejected. An empty description is written as a bare terminator and
                    // clears the field.
                    if ((X_CLS_RCAT*)m_native == null || value == null)
                        return;
                    sbyte* retVal = Module1.ManagedString2UnmanagedString(value);
                    if (retVal == null)
                        return;
                    X_CLS_RCAT* pTemp = m_native;
                    Module1.lstrcpyn(pTemp->m_chCLSDesc, retVal, (int)(Module1.strlen(retVal) + 1));
                    Module1.free(retVal);
                }
            }
        }
        /// <summary>
        /// 图层创建时间
        /// </summary>
        public DateTime CreateTime
        {
            // Write-only. The first word stores the year. The second word holds month in bits 0-3,
            // day in bits 4-9 and hour in bits 10-15. Minute and second follow as single bytes at
            // offsets 4 and 5.
            set
            {
                unsafe
                {
                    if ((X_CLS_RCAT*)m_native == null)
                        return;
                    X_CLS_RCAT* pTemp = m_native;
                    short* pDate = (short*)&pTemp->m_DateCreate;
                    pDate[0] = (short)value.Year;
                    int tempSetBit;
                    tempSetBit = value.Month;
                    // Each field's old bits are masked off before the new value is ORed in, so the
                    // other fields in the word are kept. For month 12, day 31 and hour 23 the word
                    // is 12 | 31<<4 | 23<<10 = 0x5DFC.
                    pDate[1] = (short)(((ushort)pDate[1] & 0xFFF0) | ((ushort)tempSetBit & 0x0f));
                    tempSetBit = value.Day;
                    pDate[1] = (short)(((ushort)pDate[1] & 0xFC0F) | (((ushort)tempSetBit & 63) << 4));
                    tempSetBit = value.Hour;
                    pDate[1] = (short)(((ushort)pDate[1] & 0x03FF) | (((ushort)tempSetBit & 63) << 10));
                    ((sbyte*)pDate)[4] = (sbyte)value.Minute;
                    ((sbyte*)pDate)[5] = (sbyte)value.Second;
                }
            }
        }
        /// <summary>
        /// 图层属性修改时间
        /// </summary>
        public DateTime ModifyTime
        {
            // Same six-byte packing as CreateTime, applied to the modification date field.
            set
            {
                unsafe
                {
                    if ((X_CLS_RCAT*)m_native == null)
                        return;
                    X_CLS_RCAT* pTemp = m_native;
                    short* pDate = (short*)&pTemp->m_DateModify;
                    pDate[0] = (short)value.Year;
                    int tempSetBit;
                    tempSetBit = value.Month;
                    pDate[1] = (short)(((ushort)pDate[1] & 0xFFF0) | ((ushort)tempSetBit & 0x0f));
                    tempSetBit = value.Day;
                    pDate[1] = (short)(((ushort)pDate[1] & 0xFC0F) | (((ushort)tempSetBit & 63) << 4));
                    tempSetBit = value.Hour;
                    pDate[1] = (short)(((ushort)pDate[1] & 0x03FF) | (((ushort)tempSetBit & 63) << 10));
                    ((sbyte*)pDate)[4] = (sbyte)value.Minute;
                    ((sbyte*)pDate)[5] = (sbyte)value.Second;
                }
            }
        }
        //释放资源的函数
        public void ReleaseResources()
        {
        }

        /// <summary>
        /// With true, ReleaseResources runs first and the handle is disposed in finally, so the
        /// record is deleted even if that call throws. With false, nothing is released.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)//托管资源
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);//托管和非托管资源都释放
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A new RcatInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe RcatInfo()
        {
            this.m_native = new RcatNativeHandle();
            this.m_native.op_Assign(Module1.gdb_New<X_CLS_RCAT>());
        }
    }
}
