/*
 * Wraps one native AOI record and exposes its number, polygon count, name, colour, attribute key
 * and text fields as properties that read and write the record in place. The record is either
 * allocated and owned here or borrowed from an existing handle, and m_bfree decides whether
 * Dispose frees it through msFreeAois. Every accessor checks for a null record first: getters then
 * return 0 or null, and setters do nothing. The string setters convert managed text to a narrow
 * native string, copy a capped number of bytes into the fixed buffer, terminate it and free the
 * temporary.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.GeoRaster
{
    public class AOIPloygon : IDisposable
    {
        /// <summary>
        /// Null if allocation returned null or a zero handle was passed; every accessor checks this
        /// before touching a field.
        /// </summary>
        private unsafe NativeAoi* m_native;
        /// <summary>
        /// True only when the default constructor allocated the record, so Release must free it.
        /// </summary>
        private bool m_bfree;

        /// <summary>
        /// The handle is borrowed: m_bfree is false, so Release never frees the native memory of an
        /// AOI built this way.
        /// </summary>
        /// <summary>
        /// Creates a new zeroed AOI record that this object owns, so Release frees it.
        /// </summary>
        public AOIPloygon()
        {
            unsafe
            {
                // Sized for exactly one record, which matches the count of 1 that Release and
                // Clone pass to msFreeAois and msCopyAois.
                m_native = (NativeAoi*)Module1.@new((uint)sizeof(NativeAoi));
                m_bfree = true;
            }
        }

        public AOIPloygon(IntPtr handle)
        {
            unsafe
            {
                // The caller's memory is used in place, so every property setter changes the
                // caller's record directly.
                m_native = (NativeAoi*)handle.ToPointer();
                m_bfree = false;
            }
        }
        #region 资源
        private void Release()
        {
            unsafe
            {
                // A borrowed record is skipped here, and an owned one is freed as a single record.
                if (m_native != null && m_bfree)
                {
                    Module1.msFreeAois(m_native, (UInt32)1);
                }
            }
        }
        #endregion
        /// <summary>
        /// Returns the raw record pointer without handing over ownership; for an owned AOI the
        /// pointer is no longer valid once this object is disposed.
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                return (IntPtr)m_native;
            }
        }

        public  unsafe AOIPloygon Clone()
        {
            AOIPloygon PClone = null;
            unsafe
            {
                // The copy gets its own allocated record, so it owns and frees that record
                // independently of this object.
                PClone = new AOIPloygon();
                NativeAoi* pAOI = (NativeAoi*)(PClone.Handle).ToPointer();
                // Copies one record from this AOI into the new one; any non-zero return is treated
                // as failure.
                int nret = Module1.msCopyAois(pAOI, m_native, (UInt32)1);
                
                if (nret != 0)
                {
                    // On failure the caller gets null instead of a partly copied AOI.
                    return null;
                }
                else
                {
                    return PClone; 
                }
            }
        }
        #region AOI属性获取和修改

        /// <summary>
        /// AOI号
        /// </summary>
        public int AoiNo
        {
            get
            {
                unsafe
                {
                    int nAOINo = 0;
                    // A missing record reads as 0, the same value as a stored AOI number of 0.
                    if (m_native != null)
                    {
                        nAOINo = m_native->nAOINo;
                        return nAOINo;
                    }
                    return 0;
                }
            }
            set
            {
                unsafe
                {
                    if (m_native != null)
                    {
                        m_native->nAOINo = value;
                    }
                }

            }
        }

        /// <summary>
        /// 多边形的个数
        /// </summary>
        public int PolygonNums
        {
            get
            {
                unsafe
                {
                    int nNums = 0;
                    if (m_native != null)
                    {
                        nNums = m_native->nNums;
                        return nNums;
                    }
                    return 0;
                }
            }
            set
            {
                unsafe
                {
                    if (m_native != null)
                    {
                        // Negative counts are ignored and the previous value stays, so setting -1
                        // changes nothing.
                        if (value >= 0)
                        {
                            m_native->nNums = value;
                        }
                    }
                }
            }
        }
		
        /// <summary>
        /// 多边形名称
        /// </summary>
		public string AoiName
        {
            get
            {
                unsafe
                {
                    string   pszName;
                    if (m_native != null)
                    {
                        // Reads the buffer up to its first zero byte; the setters always write
                        // that terminator inside the buffer.
                        sbyte* pName = m_native->acAOIName;
                        pszName = new string(pName);
                        return pszName;
                    }
                    return null; 
                }
            }
            set
            {
                unsafe
                {
                    // A null value leaves the stored name unchanged; an empty string stores just
                    // the terminator.
                    if (value == null)
                    {
                        return;
                    }
                    if (m_native != null)
                    {
                        sbyte* pName = null;
                        int  nsize = 128;
                        // A temporary native copy of the text; it is freed at the end of this
                        // block once it has been copied.
                        pName = Module1.ManagedString2UnmanagedStringA(value);
                        if (pName != null)
                        {
                            // Copies at most 127 bytes and a terminator after them.
                            nsize = ((int)Module1.strlen(pName)) > 127 ? 127 : ((int)Module1.strlen(pName));
                            // For example, a 200-byte converted name copies 127 bytes and writes
                            // the zero at index 127; a 5-byte name copies 5 bytes and writes the
                            // zero at index 5.
                            Module1.memcpy((void*)(m_native->acAOIName), (void*)pName, (uint)nsize);
                            m_native->acAOIName[nsize] = 0;
                            Module1.Free((void*)pName);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 颜色属性R
        /// </summary>
        public byte R
        {
            get
            {
                unsafe
                {
                    byte md = 0;
                    // A missing record reads as colour 0, as it does for G and B, and their
                    // setters are likewise skipped.
                    if (m_native != null)
                    {
                        md = m_native->R;
                        return md;
                    }
                    else
                        return 0;

                }
            }
            set
            {
                unsafe
                {
                    if (m_native != null)
                    {
                        m_native->R = value;
                    }
                }

            }
        }
        /// <summary>
        ///  颜色属性G
        /// </summary>
        public byte G
        {
            get
            {
                unsafe
                {
                    byte md = 0;
                    if (m_native != null)
                    {
                        md = m_native->G;
                        return md;

                    }
                    return 0;
                }
            }
            set
            {
                unsafe
                {
                    if (m_native != null)
                    {
                        m_native->G = value;
                    }
                }

            }
         }
        /// <summary>
        /// 颜色属性B
        /// </summary>
        public byte B
        {
            get
            {
                unsafe
                {
                    byte md = 0;
                    if (m_native != null)
                    {
                        md = m_native->B;
                        return md;

                    }
                    return 0;
                }
            }
            set
            {
                unsafe
                {
                    if (m_native != null)
                    {
                        m_native->B = value;
                    }
                }

            }
         }
        /// <summary>
        /// 属性码表对应于属性码表中的编号key
        /// </summary>
        public int AoiAttri
        {
            get
            {
                unsafe
                {
                    int dwAttri = 0;
                    if (m_native != null)
                    {
                        // The attribute key is returned as stored; a missing record also gives 0,
                        // so 0 does not prove a record exists.
                        dwAttri = m_native->dwAttri;
                        return dwAttri;
                    }
                    return 0;
                }
            }
            set
            {
                unsafe
                {
                    if (m_native != null)
                    {
                        m_native->dwAttri = value;
                    }
                }

            }
        }
        /// <summary>
        /// 属性描述
        /// </summary>
		public string AttDes
        {
            get
            {
                unsafe
                {
                    string pszDes;
                    if (m_native != null)
                    {
                        sbyte* pDes = m_native->acAttDes;
                        pszDes = new string(pDes);
                        return pszDes;
                    }
                    return null; 
                }
            }
            set
            {
                unsafe
                {
                    // A null value keeps the existing description; every other value overwrites
                    // it.
                    if (value == null)
                    {
                        return;
                    }
                    if (m_native != null)
                    {
                        
                        sbyte* pDes = null;
                        int nsize = 128;
                        pDes = Module1.ManagedString2UnmanagedStringA(value);
                        if (pDes != null)
                        {
                            // Same 127-byte limit and terminator as AoiName.
                            nsize = ((int)Module1.strlen(pDes)) > 127 ? 127 : ((int)Module1.strlen(pDes));
                            Module1.memcpy((void*)(m_native->acAttDes), (void*)pDes, (uint)nsize);
                            m_native->acAttDes[nsize] = 0;
                            Module1.Free((void*)pDes);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 保留
        /// </summary>
		public string Reserved
        {
            get
            {
                unsafe
                {
                    string pszReserved;
                    if (m_native != null)
                    {
                        sbyte* pReserved = m_native->acReserved;
                        pszReserved = new string(pReserved);
                        return pszReserved;
                    }
                    return null; 
                }
            }
            set
            {
                unsafe
                {
                    if (value == null)
                    {
                        return;
                    }
                    if (m_native != null)
                    {
                        
                        int nsize;
                        sbyte* pReserved = null;
                       // Converted first, so the 383-byte cap applies to the narrow-string bytes
                       // rather than to .NET characters.
                       pReserved = Module1.ManagedString2UnmanagedStringA(value);
                        if (pReserved != null)
                        {
                            // The cap is counted in bytes of the converted string: at most 383
                            // bytes and a terminator after them.
                            nsize = ((int)Module1.strlen(pReserved)) > 383 ? 383 : ((int)Module1.strlen(pReserved));
                            // For example, a 500-byte converted string keeps its first 383 bytes
                            // and gets its zero at index 383.
                            Module1.memcpy((void*)(m_native->acReserved), (void*)pReserved, (uint)nsize);
                            m_native->acReserved[nsize] = 0;
                            Module1.Free((void*)pReserved);
                        }
                    }
                }
            }
        }
        #endregion
        #region IDisposable
        /// <summary>
        /// Both branches run the same Release, because this class holds no managed members that
        /// need disposing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                //手工释放
                Release();
            }
            else
            {
                Release();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
