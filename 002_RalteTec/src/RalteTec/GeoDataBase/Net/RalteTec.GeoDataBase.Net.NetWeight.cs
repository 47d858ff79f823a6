/*
 * Wraps a 139-byte unmanaged weight record and edits its fields in place through
 * NativeWeightHandle. The layout the accessors use is: integer WgtID at 0, integer NetClsID at 4,
 * a 128-byte ANSI name at 8, then single bytes for the weight type at 136, the data type at 137
 * and the bit size at 138. The enum properties translate between those byte codes and the managed
 * enums. Load and Save move all 139 bytes to and from a managed array. Disposal zeroes the
 * handle's pointer; after that, reads return 0, WgtUnknown, Absolute or an empty string, and
 * writes are ignored.
 */
namespace RalteTec.GeoDataBase.Net {
    using System;
    using System.Runtime.InteropServices;

    public class NetWeight : IDisposable {
        private readonly NativeWeightHandle m_native;

        /// <summary>
        /// Creates a new zeroed 139-byte record, owned by this object and freed on dispose.
        /// </summary>
        public unsafe NetWeight()
        {
            m_native = new NativeWeightHandle();
            m_native.op_Assign((NET_WEIGHT_stru*)Module1.@new((uint)sizeof(NET_WEIGHT_stru)));
        }

        /// <summary>
        /// Raw address for passing the record to native code. It stays owned by this object and
        /// becomes IntPtr.Zero after Dispose.
        /// </summary>
        public IntPtr Handle {
            get {
                unsafe {
                    return new IntPtr((void*)(NET_WEIGHT_stru*)m_native);
                }
            }
        }

        /// <summary>
        /// First four bytes of the record.
        /// </summary>
        public int WgtID {
            get {
                unsafe {
                    if ((NET_WEIGHT_stru*)m_native != null) {
                        return *(int*)NativeWeightHandle.op_MemberSelection(m_native);
                    } else {
                        return 0;
                    }
                }
            }
            set {
                unsafe {
                    if ((NET_WEIGHT_stru*)m_native != null) {
                        *(int*)NativeWeightHandle.op_MemberSelection(m_native) = value;
                    }
                }
            }
        }

        public WgtDataType DataType {
            get {
                unsafe {
                    if ((NET_WEIGHT_stru*)m_native != null) {
                        unchecked {
                            // Reads the code at offset 137 and adds one, so that -1 lands on case
                            // 0. Codes -1 and 0, and anything outside -1 to 6, give WgtUnknown.
                            // Codes 1 to 6 give WgtLong, WgtShort, WgtFloat, WgtDouble, WgtBit and
                            // WgtBool in that order. Example: a stored 3 becomes case 4, which is
                            // WgtFloat.
                            switch ((*(sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 137) - -1)) {
                                case 0:
                                    return WgtDataType.WgtUnknown;
                                case 1:
                                    return WgtDataType.WgtUnknown;
                                case 2:
                                    return WgtDataType.WgtLong;
                                case 3:
                                    return WgtDataType.WgtShort;
                                case 4:
                                    return WgtDataType.WgtFloat;
                                case 5:
                                    return WgtDataType.WgtDouble;
                                case 6:
                                    return WgtDataType.WgtBit;
                                case 7:
                                    return WgtDataType.WgtBool;
                            }
                            return WgtDataType.WgtUnknown;
                        }
                    } else {
                        return WgtDataType.WgtUnknown;
                    }
                }
            }
            set {
                unsafe {
                    if ((NET_WEIGHT_stru*)m_native != null) {
                        unchecked {
                            // Adds one to the enum's integer value. For values 1 to 6 it writes
                            // that same value as the code, and for -1 it writes -1. A value of 0,
                            // or anything outside -1 to 6, leaves the stored code untouched.
                            // Example: an enum value of 4 becomes case 5 and stores 4.
                            switch (((int)(value) 
                                        - -1)) {
                                case 0:
                                    *(sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 137) = -1;
                                    break;
                                case 1:
                                    break;
                                case 2:
                                    *(sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 137) = 1;
                                    break;
                                case 3:
                                    *(sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 137) = 2;
                                    break;
                                case 4:
                                    *(sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 137) = 3;
                                    break;
                                case 5:
                                    *(sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 137) = 4;
                                    break;
                                case 6:
                                    *(sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 137) = 5;
                                    break;
                                case 7:
                                    *(sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 137) = 6;
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Signed byte at offset 138. The setter keeps only the low 8 bits, so values outside -128
        /// to 127 wrap: setting 200 stores -56, which the getter then returns.
        /// </summary>
        public int BiteSize {
            get {
                unsafe {
                    if ((NET_WEIGHT_stru*)m_native != null) {
                        return *(sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 138);
                    } else {
                        return 0;
                    }
                }
            }
            set {
                unsafe {
                    if ((NET_WEIGHT_stru*)m_native != null) {
                        *(sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 138) = unchecked((sbyte)value);
                    }
                }
            }
        }

        /// <summary>
        /// Integer at byte offset 4, between WgtID and the name.
        /// </summary>
        public int NetClsID {
            get {
                unsafe {
                    if ((NET_WEIGHT_stru*)m_native != null) {
                        return *(int*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 4);
                    } else {
                        return 0;
                    }
                }
            }
            set {
                unsafe {
                    if ((NET_WEIGHT_stru*)m_native != null) {
                        *(int*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 4) = value;
                    }
                }
            }
        }

        public string WgtName {
            get {
                unsafe {
                    if ((NET_WEIGHT_stru*)m_native != null) {
                        // Reads the bytes from offset 8 up to the first zero byte.
                        string name = new string((sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 8));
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
                    // A null or empty value returns early, so the name cannot be cleared through
                    // this setter.
                    if ((((NET_WEIGHT_stru*)m_native == null) 
                                || string.IsNullOrEmpty(value))) {
                        return ;
                    }
                    
                    sbyte* psz = Module1.ManagedString2UnmanagedStringA(value);
                    if ((psz == null)) {
                        return ;
                    }
                    
                    // Copies at most 128 bytes into the name field, which spans offsets 8 to 135.
                    // The converted string is then released with FreeMemory.
                    Module1.strncpy((sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 8), psz, 128);
                    Module1.FreeMemory(psz);
                }
            }
        }

        /// <summary>
        /// Code 1 at offset 136 reads as Ratio. Every other code, including 2 and the 0 of a fresh
        /// record, reads as Absolute.
        /// </summary>
        public WgtType WgtType {
            get {
                unsafe {
                    if ((NET_WEIGHT_stru*)m_native != null) {
                        if ((*(sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 136) == 1)) {
                            return RalteTec.GeoDataBase.Net.WgtType.Ratio;
                        } else if ((*(sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 136) == 2)) {
                            return RalteTec.GeoDataBase.Net.WgtType.Absolute;
                        } else {
                            return RalteTec.GeoDataBase.Net.WgtType.Absolute;
                        }
                    } else {
                        return RalteTec.GeoDataBase.Net.WgtType.Absolute;
                    }
                }
            }
            set {
                unsafe {
                    if ((NET_WEIGHT_stru*)m_native != null) {
                        unchecked {
                            // Ratio stores 1 and Absolute stores 2; any other enum value leaves
                            // the byte unchanged.
                            if ((value == RalteTec.GeoDataBase.Net.WgtType.Ratio)) {
                                *(sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 136) = 1;
                            } else if ((value == RalteTec.GeoDataBase.Net.WgtType.Absolute)) {
                                *(sbyte*)((byte*)NativeWeightHandle.op_MemberSelection(m_native) + 136) = 2;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Needs at least 139 bytes. The whole array is staged in a native buffer and its first 139
        /// bytes replace the record, so longer input is accepted and cut short. Returns false for a
        /// null pointer, a null or short array, a failed allocation or any exception.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Load(byte[] b) {
            unsafe {
                if ((((NET_WEIGHT_stru*)m_native == null) 
                            || (b == null))) {
                    return false;
                } else {
                    try {
                        int num1 = b.Length;
                        if ((num1 < 139)) {
                            return false;
                        }
                        
                        sbyte* pBuffer = (sbyte*)Module1.AllocateMemory(((uint)(num1)));
                        if ((pBuffer == null)) {
                            return false;
                        }
                        
                        System.IntPtr xsrc = new IntPtr(pBuffer);
                        Marshal.Copy(b, 0, xsrc, num1);
                        Module1.memcpy((NET_WEIGHT_stru*)m_native, pBuffer, 139);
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
        /// Copies the record's 139 bytes through a native scratch buffer into a new array, the form
        /// Load takes back. An exception is swallowed and bs is returned as it stood, which is null
        /// if the exception came before the array was created.
        /// </summary>
        public byte[] Save() {
            unsafe {
                if (((NET_WEIGHT_stru*)m_native == null)) {
                    return null;
                }
                
                sbyte* pBuffer = null;
                int nBuffLen = 0;
                byte[] bs = null;
                try {
                    nBuffLen = 139;
                    pBuffer = (sbyte*)Module1.AllocateMemory(((uint)(nBuffLen)));
                    if ((pBuffer == null)) {
                        return null;
                    }
                    
                    Module1.memcpy(pBuffer, (NET_WEIGHT_stru*)m_native, (uint)(nBuffLen));
                    bs = new byte[nBuffLen];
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
        /// Empty hook. Dispose(bool) runs it inside try, so the record is still freed in the
        /// finally if it throws.
        /// </summary>
        public void ReleaseManagedWeight() {
        }

        /// <summary>
        /// Only Dispose(true) frees the record; the false path does nothing.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing) {
            if (bDisposing) {
                try {
                    ReleaseManagedWeight();
                } finally {
                    // Frees the record through Module1.delete and zeroes the pointer, so a second
                    // Dispose finds nothing to free.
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
