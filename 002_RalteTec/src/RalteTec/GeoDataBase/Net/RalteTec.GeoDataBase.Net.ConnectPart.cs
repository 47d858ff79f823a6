/*
 * Wraps one unmanaged connect-part record holding three integer arrays, at byte offsets 0, 12 and
 * 24. Each array is exposed as a freshly built managed list, and the record is converted to and
 * from a 36-byte image. Every accessor goes through NativeConnectPartHandle, whose pointer is zero
 * after disposal. From then on the lists come back null, Load returns false, and Save and Clone
 * return null. Clone allocates a second record and hands both records to CopyConnectPart.
 */
namespace RalteTec.GeoDataBase.Net {
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public partial class ConnectPart : IDisposable {
        /// <summary>
        /// The free flag is never changed here, so disposing this handle destroys the record and
        /// zeroes its pointer.
        /// </summary>
        private readonly NativeConnectPartHandle m_native;

        /// <summary>
        /// Creates a new record with its three lists empty, owned by this object and freed on dispose.
        /// </summary>
        public ConnectPart() {
            unsafe {
                m_native = new NativeConnectPartHandle();
                m_native.op_Assign((CONN_PARTstruct*)Module1.@new((uint)sizeof(CONN_PARTstruct)));
            }
        }

        /// <summary>
        /// Raw address for native calls. The record stays owned by this object, and the address
        /// reads as IntPtr.Zero after Dispose.
        /// </summary>
        public IntPtr Handle {
            get {
                unsafe {
                    return new IntPtr((void*)(CONN_PARTstruct*)m_native);
                }
            }
        }

        /// <summary>
        /// Copies the array at offset 0 of the record into a new list, so edits to the list do not
        /// reach the record. An empty array yields null rather than an empty list.
        /// </summary>
        public List<int> Edges {
            get {
                unsafe {
                    if (((CONN_PARTstruct*)m_native == null)) {
                        return null;
                    }
                    
                    List<int> listEdges = new List<int>();
                    if ((listEdges == null)) {
                        return null;
                    }
                    
                    if ((Module1.GetIntArrayCount((NativeIntArray*)NativeConnectPartHandle.op_MemberSelection(m_native)) < 1)) {
                        return null;
                    }
                    
                    // The count is fetched again on each pass, so the loop reads exactly as many
                    // items as the array reports.
                    for (int i = 0; (i 
                                < Module1.GetIntArrayCount((NativeIntArray*)NativeConnectPartHandle.op_MemberSelection(m_native))); i = (i + 1)) {
                        listEdges.Add(Module1.GetIntArrayItem((NativeIntArray*)NativeConnectPartHandle.op_MemberSelection(m_native), i));
                    }
                    
                    return listEdges;
                }
            }
        }

        /// <summary>
        /// Same copy for the second array, 12 bytes into the record. The offsets 0, 12 and 24, with
        /// 36 bytes in all, form the layout that Load and Save move as one block.
        /// </summary>
        public List<int> Nodes {
            get {
                unsafe {
                    if (((CONN_PARTstruct*)m_native == null)) {
                        return null;
                    }
                    
                    List<int> listNodes = new List<int>();
                    if ((listNodes == null)) {
                        return null;
                    }
                    
                    if ((Module1.GetIntArrayCount((NativeIntArray*)((byte*)NativeConnectPartHandle.op_MemberSelection(m_native) + 12)) < 1)) {
                        return null;
                    }
                    
                    for (int i = 0; (i 
                                < Module1.GetIntArrayCount((NativeIntArray*)((byte*)NativeConnectPartHandle.op_MemberSelection(m_native) + 12))); i = (i + 1)) {
                        listNodes.Add(Module1.GetIntArrayItem((NativeIntArray*)((byte*)NativeConnectPartHandle.op_MemberSelection(m_native) + 12), i));
                    }
                    
                    return listNodes;
                }
            }
        }

        /// <summary>
        /// Third array, 24 bytes into the record. An empty array again yields null.
        /// </summary>
        public List<int> NetFlags {
            get {
                unsafe {
                    if (((CONN_PARTstruct*)m_native == null)) {
                        return null;
                    }
                    
                    List<int> listNetFlags = new List<int>();
                    if ((listNetFlags == null)) {
                        return null;
                    }
                    
                    if ((Module1.GetIntArrayCount((NativeIntArray*)((byte*)NativeConnectPartHandle.op_MemberSelection(m_native) + 24)) < 1)) {
                        return null;
                    }
                    
                    for (int i = 0; (i 
                                < Module1.GetIntArrayCount((NativeIntArray*)((byte*)NativeConnectPartHandle.op_MemberSelection(m_native) + 24))); i = (i + 1)) {
                        listNetFlags.Add(Module1.GetIntArrayItem((NativeIntArray*)((byte*)NativeConnectPartHandle.op_MemberSelection(m_native) + 24), i));
                    }
                    
                    return listNetFlags;
                }
            }
        }

        /// <summary>
        /// Rejects a null array or one shorter than 36 bytes. Longer input is accepted, but only
        /// its first 36 bytes are used. The whole array is first staged in a native scratch buffer,
        /// then 36 bytes are copied over the record and the buffer is freed. Any exception is
        /// caught and reported as false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Load(byte[] b) {
            unsafe {
                if ((((CONN_PARTstruct*)m_native == null) 
                            || (b == null))) {
                    return false;
                } else {
                    try {
                        int num1 = b.Length;
                        if ((num1 < 36)) {
                            return false;
                        }
                        
                        sbyte* pBuffer = (sbyte*)Module1.AllocateMemory(((uint)(num1)));
                        if ((pBuffer == null)) {
                            return false;
                        }
                        
                        System.IntPtr xsrc = new IntPtr(pBuffer);
                        Marshal.Copy(b, 0, xsrc, num1);
                        Module1.memcpy((CONN_PARTstruct*)m_native, pBuffer, 36);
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
        /// Produces the 36-byte image that Load accepts, staged through a native scratch buffer. A
        /// swallowed exception leaves bs as it was at that moment, which is null if the exception
        /// came before the array was created.
        /// </summary>
        public byte[] Save() {
            unsafe {
                if (((CONN_PARTstruct*)m_native == null)) {
                    return null;
                }
                
                sbyte* pBuffer = null;
                byte[] bs = null;
                try {
                    int nBuffLen = 36;
                    pBuffer = (sbyte*)Module1.AllocateMemory(((uint)(nBuffLen)));
                    if ((pBuffer == null)) {
                        return null;
                    }
                    
                    Module1.memcpy(pBuffer, (CONN_PARTstruct*)m_native, (uint)(nBuffLen));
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

        /// <summary>
        /// Returns null once this object is disposed. Otherwise it creates a new ConnectPart whose
        /// record CopyConnectPart fills from this one. The clone owns its own record and must be
        /// disposed separately.
        /// </summary>
        public ConnectPart Clone() {
            unsafe {
                if (((CONN_PARTstruct*)m_native == null)) {
                    return null;
                }
                
                ConnectPart pConnectPart = null;
                pConnectPart = new ConnectPart();
                if ((pConnectPart == null)) {
                    return null;
                }
                
                Module1.CopyConnectPart((CONN_PARTstruct*)pConnectPart.m_native, (CONN_PARTstruct*)m_native);
                return pConnectPart;
            }
        }

        #region IDisposable interface

        /// <summary>
        /// Empty hook run before the native record is released. The finally in Dispose(bool) still
        /// releases the record if this throws.
        /// </summary>
        public void ReleaseManagedConnectPart() {
        }

        /// <summary>
        /// Only the disposing path frees anything; called with false, this method releases nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing) {
            if (bDisposing) {
                try {
                    ReleaseManagedConnectPart();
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
