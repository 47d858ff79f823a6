/*
 * Wraps a 9-byte unmanaged feature-class record. It holds two 32-bit integers at offsets 0 and 4
 * and a one-byte complex-type code at offset 8. The properties read and write those fields in
 * place through NativeFeatureClassHandle. Load and Save move the same 9 bytes to and from a
 * managed array. Each accessor checks the handle's pointer first: on null, reads fall back to 0 or
 * NONE and writes do nothing.
 */
namespace RalteTec.GeoDataBase.Net {
    using System;
    using System.Runtime.InteropServices;

    public class NetFeature : IDisposable {
        /// <summary>
        /// Every member dereferences this handle's pointer, and the field is never reassigned after
        /// construction.
        /// </summary>
        private readonly NativeFeatureClassHandle m_native;

        /// <summary>
        /// Creates a new zeroed 9-byte record, owned by this object and freed on dispose.
        /// </summary>
        public unsafe NetFeature()
        {
            m_native = new NativeFeatureClassHandle();
            m_native.op_Assign((NET_FEATURECLS_stru*)Module1.@new((uint)sizeof(NET_FEATURECLS_stru)));
        }

        /// <summary>
        /// Raw address of the record for native calls. Ownership stays with this object.
        /// </summary>
        public IntPtr Handle {
            get {
                unsafe {
                    return new IntPtr((void*)(NET_FEATURECLS_stru*)m_native);
                }
            }
        }

        /// <summary>
        /// First four bytes of the record, read and written as an int in native byte order.
        /// </summary>
        public int FClsID {
            get {
                unsafe {
                    if ((NET_FEATURECLS_stru*)m_native != null) {
                        return *(int*)NativeFeatureClassHandle.op_MemberSelection(m_native);
                    } else {
                        return 0;
                    }
                }
            }
            set {
                unsafe {
                    if ((NET_FEATURECLS_stru*)m_native != null) {
                        *(int*)NativeFeatureClassHandle.op_MemberSelection(m_native) = value;
                    }
                }
            }
        }

        /// <summary>
        /// Integer at byte offset 4, right after FClsID.
        /// </summary>
        public int NetClsID {
            get {
                unsafe {
                    if ((NET_FEATURECLS_stru*)m_native != null) {
                        return *(int*)((byte*)NativeFeatureClassHandle.op_MemberSelection(m_native) + 4);
                    } else {
                        return 0;
                    }
                }
            }
            set {
                unsafe {
                    if ((NET_FEATURECLS_stru*)m_native != null) {
                        *(int*)((byte*)NativeFeatureClassHandle.op_MemberSelection(m_native) + 4) = value;
                    }
                }
            }
        }

        /// <summary>
        /// Decodes the byte at offset 8: 1 is ComplexNode and 2 is ComplexEdge. Any other value,
        /// including the 0 of a fresh record, reads as NONE.
        /// </summary>
        public ComplexType AsComplex {
            get {
                unsafe {
                    if ((NET_FEATURECLS_stru*)m_native != null) {
                        int num = *(sbyte*)((byte*)NativeFeatureClassHandle.op_MemberSelection(m_native) + 8);
                        if ((num == 1)) {
                            return ComplexType.ComplexNode;
                        } else if ((num == 2)) {
                            return ComplexType.ComplexEdge;
                        } else {
                            return ComplexType.NONE;
                        }
                    } else {
                        return ComplexType.NONE;
                    }
                }
            }
            set {
                unsafe {
                    if ((NET_FEATURECLS_stru*)m_native != null) {
                        // NONE and any value other than the two complex kinds are stored as -1,
                        // which the getter again reads as NONE. A record set to NONE therefore
                        // saves different bytes from a new one, even though both read the same.
                        if ((value == ComplexType.ComplexNode)) {
                            *(sbyte*)((byte*)NativeFeatureClassHandle.op_MemberSelection(m_native) + 8) = 1;
                        } else if ((value == ComplexType.ComplexEdge)) {
                            *(sbyte*)((byte*)NativeFeatureClassHandle.op_MemberSelection(m_native) + 8) = 2;
                        } else {
                            *(sbyte*)((byte*)NativeFeatureClassHandle.op_MemberSelection(m_native) + 8) = -1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Accepts any array of at least 9 bytes and copies its first 9 over the record, after
        /// staging the whole array in a native scratch buffer. Extra bytes are ignored. Returns
        /// false for a missing record, a null or short array, a failed allocation or any exception.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Load(byte[] b) {
            unsafe {
                if ((((NET_FEATURECLS_stru*)m_native == null) 
                            || (b == null))) {
                    return false;
                } else {
                    try {
                        int num1 = b.Length;
                        // 9 is the full record size: two 4-byte integers plus the 1-byte code.
                        if ((num1 < 9)) {
                            return false;
                        }
                        
                        sbyte* pBuffer = (sbyte*)Module1.AllocateMemory(((uint)(num1)));
                        if ((pBuffer == null)) {
                            return false;
                        }
                        
                        System.IntPtr xsrc = new IntPtr(pBuffer);
                        Marshal.Copy(b, 0, xsrc, num1);
                        Module1.memcpy((NET_FEATURECLS_stru*)m_native, pBuffer, 9);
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
        /// Returns the record's 9 bytes, or null if there is no record or the scratch allocation
        /// fails. An exception is swallowed and bs is returned as it stood at that moment.
        /// </summary>
        public byte[] Save() {
            unsafe {
                if (((NET_FEATURECLS_stru*)m_native == null)) {
                    return null;
                }
                
                sbyte* pBuffer = null;
                byte[] bs = null;
                try {
                    int nBuffLen = 9;
                    pBuffer = (sbyte*)Module1.AllocateMemory(((uint)(nBuffLen)));
                    if ((pBuffer == null)) {
                        return null;
                    }
                    
                    Module1.memcpy(pBuffer, (NET_FEATURECLS_stru*)m_native, (uint)(nBuffLen));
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
        /// Empty hook run before the native handle is disposed. The finally in Dispose(bool) still
        /// releases the record if this throws.
        /// </summary>
        public void ReleaseManagedFeature() {
        }

        /// <summary>
        /// Only the disposing path releases anything; Dispose(false) does nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing) {
            if (bDisposing) {
                try {
                    ReleaseManagedFeature();
                } finally {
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
