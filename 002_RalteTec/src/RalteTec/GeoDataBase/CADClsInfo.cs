/*
 * Wraps one native CAD class record, held through a NativeDrsHandle, and exposes its fields as
 * properties that read and write the record in place. Each accessor first converts the handle to
 * the record pointer. When that pointer is null, getters return 0 or an empty string and setters
 * do nothing. String setters convert the managed value to a native buffer, copy it into a
 * fixed-size field with a byte cap, and free the buffer. Load and Save move a 487-byte image
 * between a byte array and the record. XScale and YScale live in managed fields outside that
 * image.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
    public  class CADClsInfo : IXClsInfo, IDisposable
    {
        /// <summary>
        /// The only link to the native record. Each property converts this handle to a CadClsStruct
        /// pointer, so a null pointer turns every accessor into a default or a no-op.
        /// </summary>
        private readonly NativeDrsHandle m_native;
        /// <summary>
        /// Scale values are held only in managed memory. They are not part of the 487-byte image
        /// that Save produces and Load consumes, so they are not carried through a Save/Load round
        /// trip.
        /// </summary>
        double mscalex;
        double mscaley;

        /// <summary>
        /// Returns the record's raw address without handing over ownership. The record is still
        /// released when this object is disposed.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                unsafe
                {
                    return new IntPtr((CadClsStruct*)m_native);
                }
            }
        }

        public virtual XClsType Type => XClsType.CADCls;

        /// <summary>
        /// There is no setter. Within this class, the class id changes only when Load overwrites
        /// the whole record.
        /// </summary>
        public virtual int ID
        {
            get
            {
                unsafe
                {
                    return (CadClsStruct*)m_native == null ? 0 : ((CadClsStruct*)m_native)->m_CLSID;
                }
            }
        }

        public virtual string Name
        {
            get
            {
                unsafe
                {
                    // The field is read as a zero-terminated byte string, so the text ends at the
                    // first zero byte even if later bytes of the field are set.
                    if ((CadClsStruct*)m_native == null)
                        return string.Empty;
                    CadClsStruct* pTemp = m_native;
                    return new string((sbyte*)(&pTemp->m_chClsName[0]));
                }
            }
            set
            {
                unsafe
                {
                    // Unlike the other string setters here, an empty string is rejected as well as
                    // null, so this property can change the name but cannot clear it.
                    if ((CadClsStruct*)m_native == null || String.IsNullOrEmpty(value))
                        return;
                    // The converted buffer is allocated natively and must be released with
                    // Module1.free after the copy. Each early return happens before the allocation,
                    // so nothing is left to free on that path.
                    sbyte* retVal = Module1.ManagedString2UnmanagedString(value);
                    if (retVal == null)
                        return;
                    CadClsStruct* pTemp = m_native;
                    // The copy length is the source length plus its terminator, at most the 128-byte
                    // field. For "abc" that is 4 bytes, so the terminator is copied along with the text.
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
                    if ((CadClsStruct*)m_native == null)
                        return string.Empty;
                    CadClsStruct* pTemp = m_native;
                    return new string((sbyte*)(&pTemp->m_chUserName[0]));
                }
            }
            set
            {
                unsafe
                {
                    // Only null is rejected. An empty string converts to a buffer holding just the
                    // terminator, and copying that clears the field.
                    if ((CadClsStruct*)m_native == null || value == null)
                        return;
                    sbyte* retVal = Module1.ManagedString2UnmanagedString(value);
                    if (retVal == null)
                        return;
                    CadClsStruct* pTemp = m_native;
                    // Same copy as Name, but capped at 30 bytes, so a longer owner is cut to fit
                    // the field.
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
                unsafe
                {
                    return (CadClsStruct*)m_native == null ? 0 : ((CadClsStruct*)m_native)->m_DSID;
                }
            }
            set
            {
                unsafe
                {
                    // A negative id is dropped silently and the previous value stays. Zero is
                    // accepted.
                    if ((CadClsStruct*)m_native == null || value < 0)
                        return;
                    ((CadClsStruct*)m_native)->m_DSID = value;
                }
            }
        }

        /// <summary>
        /// Replaces the whole record with the first 487 bytes of the array, staged through a native
        /// buffer. It returns false and leaves the record untouched when there is no record, the
        /// array is null or shorter than 487 bytes, or allocation fails. Bytes past offset 487 are
        /// ignored.
        /// </summary>
        public virtual bool Load(byte[] bytes)
        {
            unsafe
            {
                if ((CadClsStruct*)m_native == null || bytes == null)
                    return false;
                sbyte* b2;
                bool bret;
                try
                {
                    int size = bytes.Length;
                    if (size < 487)
                        return false;
                    // The staging buffer is sized to the whole array, although only its first 487
                    // bytes reach the record.
                    b2 = (sbyte*)Module1.malloc((UInt32)size);
                    if (b2 == null)
                        return false;
                    IntPtr tempPtr = (IntPtr)b2;
                    Marshal.Copy(bytes, 0, tempPtr, size);
                    // A single copy over every field, including the class id and all the string
                    // fields, so the array must already be laid out exactly like the native
                    // record.
                    Module1.memcpy((CadClsStruct*)m_native, b2, 487u);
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
        /// Returns a new 487-byte copy of the record in the form Load accepts back. It returns null
        /// when there is no record or the staging buffer cannot be allocated. Exceptions are
        /// swallowed, so an exception raised before the array is created also yields null.
        /// </summary>
        public virtual byte[] Save()
        {
            unsafe
            {
                if ((CadClsStruct*)m_native == null)
                    return null;
                byte[] bysTempStream = null;
                try
                {
                    int t_cbSize = 487;
                    sbyte* t_pNeedStructSrc = (sbyte*)Module1.malloc((UInt32)t_cbSize);
                    if (t_pNeedStructSrc == null)
                        return null;
                    Module1.memcpy(t_pNeedStructSrc, (CadClsStruct*)m_native, (UInt32)t_cbSize);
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
        /// 图层空间参考标识
        /// </summary>
        public int SrID
        {
            get
            {
                unsafe
                {
                    return (CadClsStruct*)m_native == null ? 0 : ((CadClsStruct*)m_native)->m_SRID;
                }
            }
            set
            {
                unsafe
                {
                    // Negative spatial reference ids are ignored and the old value is kept.
                    if ((CadClsStruct*)m_native == null || value < 0)
                        return;
                    ((CadClsStruct*)m_native)->m_SRID = value;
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
                unsafe
                {
                    if ((CadClsStruct*)m_native == null)
                        return string.Empty;
                    CadClsStruct* pTemp = m_native;
                    return new string((sbyte*)(&pTemp->m_chAliasName[0]));
                }
            }
            set
            {
                unsafe
                {
                    // Only null is rejected here, so an empty alias clears the field. The copy is
                    // capped at 128 bytes.
                    if ((CadClsStruct*)m_native == null || value == null)
                        return;
                    sbyte* retVal = Module1.ManagedString2UnmanagedString(value);
                    if (retVal == null)
                        return;
                    CadClsStruct* pTemp = m_native;
                    Module1.lstrcpyn(pTemp->m_chAliasName, retVal, Math.Min((int)(Module1.strlen(retVal) + 1), 128));
                    Module1.free(retVal);
                }
            }
        }

        /// <summary>
        /// 对应数据模型名称
        /// </summary>
        public string ModelName
        {
            get
            {
                unsafe
                {
                    if ((CadClsStruct*)m_native == null)
                        return string.Empty;
                    CadClsStruct* pTemp = m_native;
                    return new string((sbyte*)(&pTemp->m_chModelName[0]));
                }
            }
            set
            {
                unsafe
                {
                    if ((CadClsStruct*)m_native == null || value == null)
                        return;
                    sbyte* retVal = Module1.ManagedString2UnmanagedString(value);
                    if (retVal == null)
                        return;
                    CadClsStruct* pTemp = m_native;
                    // Capped at 64 bytes, the limit applied to the model name field.
                    Module1.lstrcpyn(pTemp->m_chModelName, retVal, Math.Min((int)(Module1.strlen(retVal) + 1), 64));
                    Module1.free(retVal);
                }
            }
        }
        /// <summary>
        /// 图层创建时间
        /// </summary>
        public DateTime CreateTime
        {
            // Write-only; there is no getter to read the time back. The first word holds the year
            // as a signed 16-bit value. The second word packs month into bits 0-3, day into bits
            // 4-9 and hour into bits 10-15. Bytes 4 and 5 hold minute and second.
            set
            {
                unsafe
                {
                    if ((CadClsStruct*)m_native == null)
                        return;
                    CadClsStruct* pTemp = m_native;
                    short* pDate = (short*)&pTemp->m_DateCreate;
                    pDate[0] = (short)value.Year;
                    int tempSetBit;
                    tempSetBit = value.Month;
                    // Each field's bits are cleared with its mask before the new value is ORed in,
                    // so neighbouring fields in the same word survive. For month 3, day 15 and
                    // hour 14 the word becomes 3 | 15<<4 | 14<<10 = 0x38F3.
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
            // Uses the same six-byte packing as CreateTime, written into the modification date
            // field instead.
            set
            {
                unsafe
                {
                    if ((CadClsStruct*)m_native == null)
                        return;
                    CadClsStruct* pTemp = m_native;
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
       
        public double XScale
        {
            get
            {
                unsafe
                {
                    // Returns 0 when there is no native record, even though the value itself sits
                    // in a managed field.
                    return (CadClsStruct*)m_native == null ? 0.0 : mscalex;
                    
                }
            }
            set
            {
                unsafe
                {
                    // A negative scale is ignored. An accepted value goes only to the managed
                    // field and is not written into the record.
                    if ((CadClsStruct*)m_native == null || value < 0.0)
                        return;
                    mscalex = value;
                    
                }
            }
        }

        public double YScale
        {
            get
            {
                unsafe
                {
                    return (CadClsStruct*)m_native == null ? 0.0 : mscaley;

                }
            }
            set
            {
                unsafe
                {
                    if ((CadClsStruct*)m_native == null || value < 0.0)
                        return;
                    mscaley = value;

                }
            }
        }
        
        /// <summary>
        /// 符号化字段
        /// </summary>
        public string SubTypeField
        {
            get
            {
                unsafe
                {
                    if ((CadClsStruct*)m_native == null)
                        return string.Empty;
                    CadClsStruct* pTemp = m_native;
                    return new string((sbyte*)(&pTemp->m_chSubTypeField[0]));
                }
            }
            set
            {
                unsafe
                {
                    if ((CadClsStruct*)m_native == null || value == null)
                        return;
                    sbyte* retVal = Module1.ManagedString2UnmanagedString(value);
                    if (retVal == null)
                        return;
                    CadClsStruct* pTemp = m_native;
                    // Capped at 32 bytes, the limit applied to the symbol field.
                    Module1.lstrcpyn(pTemp->m_chSubTypeField, retVal, Math.Min((int)(Module1.strlen(retVal) + 1), 32));
                    Module1.free(retVal);
                }
            }
        }

        //释放资源的函数
        public void ReleaseResources()
        {
        }

        /// <summary>
        /// With true, calls ReleaseResources and then disposes the handle in a finally block, so
        /// the native record is released even if the first step throws. With false, nothing is
        /// released here.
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
        /// A new CADClsInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe CADClsInfo()
        {
            this.m_native = new NativeDrsHandle();
            this.m_native.op_Assign(Module1.gdb_New<CadClsStruct>());
        }
    }
}
