/*
 * Wraps a 144-byte unmanaged weight-field record and edits it in place through
 * NativeWeightFldHandle. The accessors read four integers at offsets 0, 4, 8 and 12 and a 128-byte
 * ANSI field name at 16. Together these fill the 144 bytes that Load and Save move to and from a
 * managed array. Disposal frees the record and zeroes the handle's pointer; after that, getters
 * return 0 or an empty string and setters do nothing.
 */
namespace RalteTec.GeoDataBase.Net {
    using System;
    using System.Runtime.InteropServices;

    public class NetWeightFld : IDisposable {
        private readonly NativeWeightFldHandle m_native;

        /// <summary>
        /// Creates a new zeroed 144-byte record, owned by this object and freed on dispose.
        /// </summary>
        public unsafe NetWeightFld()
        {
            m_native = new NativeWeightFldHandle();
            m_native.op_Assign((NET_WEIGHTFLD_stru*)Module1.@new((uint)sizeof(NET_WEIGHTFLD_stru)));
        }

        /// <summary>
        /// Raw address of the record for native code. It stays owned by this object and reads as
        /// IntPtr.Zero after Dispose.
        /// </summary>
        public IntPtr Handle {
            get {
                unsafe {
                    return new IntPtr((void*)(NET_WEIGHTFLD_stru*)m_native);
                }
            }
        }

        /// <summary>
        /// First four bytes of the record.
        /// </summary>
        public int WgtFldID {
            get {
                unsafe {
                    if ((NET_WEIGHTFLD_stru*)m_native != null) {
                        return *(int*)NativeWeightFldHandle.op_MemberSelection(m_native);
                    } else {
                        return 0;
                    }
                }
            }
            set {
                unsafe {
                    if ((NET_WEIGHTFLD_stru*)m_native != null) {
                        *(int*)NativeWeightFldHandle.op_MemberSelection(m_native) = value;
                    }
                }
            }
        }

        public int NetClsID {
            get {
                unsafe {
                    if ((NET_WEIGHTFLD_stru*)m_native != null) {
                        return *(int*)((byte*)NativeWeightFldHandle.op_MemberSelection(m_native) + 4);
                    } else {
                        return 0;
                    }
                }
            }
            set {
                unsafe {
                    if ((NET_WEIGHTFLD_stru*)m_native != null) {
                        *(int*)((byte*)NativeWeightFldHandle.op_MemberSelection(m_native) + 4) = value;
                    }
                }
            }
        }

        /// <summary>
        /// Integer at byte offset 8, between NetClsID at 4 and FClsID at 12.
        /// </summary>
        public int WgtID {
            get {
                unsafe {
                    if ((NET_WEIGHTFLD_stru*)m_native != null) {
                        return *(int*)((byte*)NativeWeightFldHandle.op_MemberSelection(m_native) + 8);
                    } else {
                        return 0;
                    }
                }
            }
            set {
                unsafe {
                    if ((NET_WEIGHTFLD_stru*)m_native != null) {
                        *(int*)((byte*)NativeWeightFldHandle.op_MemberSelection(m_native) + 8) = value;
                    }
                }
            }
        }

        public int FClsID {
            get {
                unsafe {
                    if ((NET_WEIGHTFLD_stru*)m_native != null) {
                        return *(int*)((byte*)NativeWeightFldHandle.op_MemberSelection(m_native) + 12);
                    } else {
                        return 0;
                    }
                }
            }
            set {
                unsafe {
                    if ((NET_WEIGHTFLD_stru*)m_native != null) {
                        *(int*)((byte*)NativeWeightFldHandle.op_MemberSelection(m_native) + 12) = value;
                    }
                }
            }
        }

        public string FldName {
            get {
                unsafe {
                    if ((NET_WEIGHTFLD_stru*)m_native != null) {
                        // Reads the bytes from offset 16 up to the first zero byte.
                        string name = new string((sbyte*)((byte*)NativeWeightFldHandle.op_MemberSelection(m_native) + 16));
                        if (name == null) {
                            return string.Empty;
                        }
                        
                        return name;
                    } else {
                        return string.Empty;
                    }
                }
            }
            set {
                unsafe {
                    // Null or empty input returns without writing, so the stored name cannot be
                    // cleared this way.
                    if ((((NET_WEIGHTFLD_stru*)m_native == null) 
                                || string.IsNullOrEmpty(value))) {
                        return ;
                    }
                    
                    sbyte* psz = Module1.ManagedString2UnmanagedStringA(value);
                    if ((psz == null)) {
                        return ;
                    }
                    
                    // At most 128 bytes are copied, the width of the field from offset 16 to 143.
                    // The converted string is then released with FreeMemory.
                    Module1.strncpy((sbyte*)((byte*)NativeWeightFldHandle.op_MemberSelection(m_native) + 16), psz, 128);
                    Module1.FreeMemory(psz);
                }
            }
        }

        /// <summary>
        /// Requires at least 144 bytes and copies only the first 144 over the record, after staging
        /// the whole array in a native scratch buffer. Returns false for a null pointer, a null or
        /// short array, a failed allocation or any caught exception.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Load(byte[] b) {
            unsafe {
                if ((((NET_WEIGHTFLD_stru*)m_native == null) 
                            || (b == null))) {
                    return false;
                } else {
                    try {
                        int num1 = b.Length;
                        if ((num1 < 144)) {
                            return false;
                        }
                        
                        sbyte* pBuffer = (sbyte*)Module1.AllocateMemory(((uint)(num1)));
                        if ((pBuffer == null)) {
                            return false;
                        }
                        
                        System.IntPtr xsrc = new IntPtr(pBuffer);
                        Marshal.Copy(b, 0, xsrc, num1);
                        Module1.memcpy((NET_WEIGHTFLD_stru*)m_native, pBuffer, 144);
                        Module1.FreeMemory(pBuffer);
                        pBuffer = null;
                        return true;
                    } catch (System.Exception ) {
                    }
                    
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns a new 144-byte copy of the record, the counterpart of Load. Returns null if
        /// there is no record or the scratch allocation fails. Exceptions are swallowed, and bs is
        /// returned as it stood when thrown.
        /// </summary>
        public byte[] Save() {
            unsafe {
                if (((NET_WEIGHTFLD_stru*)m_native == null)) {
                    return null;
                }
                
                sbyte* pBuffer = null;
                byte[] bs = null;
                try {
                    int nBuffLen = 144;
                    pBuffer = (sbyte*)Module1.AllocateMemory(((uint)(nBuffLen)));
                    if ((pBuffer == null)) {
                        return null;
                    }
                    
                    Module1.memcpy(pBuffer, (NET_WEIGHTFLD_stru*)m_native, (uint)(nBuffLen));
                    bs = new byte[nBuffLen];
                    if ((bs == null)) {
                        return null;
                    }
                    
                    System.IntPtr ptrInBuffer = new IntPtr(pBuffer);
                    Marshal.Copy(ptrInBuffer, bs, 0, nBuffLen);
                    Module1.FreeMemory(pBuffer);
                    pBuffer = null;
                } catch (System.Exception ) {
                }
                
                return bs;
            }
        }

        #region IDisposable interface

        /// <summary>
        /// Empty hook run before the record is released. The finally in Dispose(bool) frees the
        /// record regardless.
        /// </summary>
        public void ReleaseManagedWeightFld() {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing) {
            if (bDisposing) {
                try {
                    ReleaseManagedWeightFld();
                } finally {
                    // Module1.delete frees the record and the handle zeroes its pointer, so later
                    // calls see null and a second Dispose does nothing.
                    this.m_native.Dispose();
                }
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
