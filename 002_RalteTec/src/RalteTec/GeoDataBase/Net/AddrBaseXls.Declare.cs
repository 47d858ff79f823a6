/*
 * Wraps one native AddrBase_XCls record of 5320 bytes for AddrBaseDefInfo, in the same way that
 * AddrBaseGrade wraps its grade record. Each property goes through the Native pointer taken from
 * m_native. When that pointer is null, as it is after Dispose, getters fall back to 0, an empty
 * string, OCls or null, and setters do nothing. The scalar IDs map one to one onto record fields,
 * and AddrXclsType translates between the XClsType enum and integer codes. The list properties
 * copy strings or integers into fixed-size arrays inside the record, and Load and Save move the
 * whole record as one raw byte block.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.Net
{
    public partial class AddrBaseDefInfo : IDisposable
    {
        /// <summary>
        /// Disposed by the Dispose method in the other part of this class, which deletes the record
        /// because the holder owns it by default.
        /// </summary>
        private readonly NativeAddrBaseXClsPtr m_native = new NativeAddrBaseXClsPtr();

        /// <summary>
        /// Attaches a new zeroed 5320-byte record, owned by this object and freed on dispose.
        /// </summary>
        public AddrBaseDefInfo()
        {
            // This sizeof must equal the 5320 hardcoded in Load and Save, because those methods
            // copy that many bytes into and out of the record.
            unsafe { m_native.op_Assign((AddrBase_XCls*)Module1.@new((uint)sizeof(AddrBase_XCls))); }
        }

        private unsafe AddrBase_XCls* Native
        {
            get { return m_native; }
        }

        /// <summary>
        /// Reads as zero once Dispose has freed the record.
        /// </summary>
        public nint Handle
        {
            get
            {
                unsafe { return new IntPtr(Native); }
            }
        }

        public int AddrXclsID
        {
            get
            {
                unsafe
                {
                    return Native == null ? 0 : Native->iAddrXclsID;
                }
            }
            set
            {
                unsafe
                {
                    if (Native == null) return;
                    Native->iAddrXclsID = value;
                }
            }
        }
        public int AliasXclsID
        {
            get
            {
                unsafe
                {
                    return Native == null ? 0 : Native->iAliasXclsID;;
                }
            }
            set
            {
                unsafe
                {
                    if (Native == null) return;
                    Native->iAliasXclsID = value;
                }
            }
        }
        public int AddrBaseID
        {
            get
            {
                unsafe
                {
                    return Native == null ? 0 : Native->iAddrBaseID;
                }
            }
            set
            {
                unsafe
                {
                    if (Native == null) return;
                    Native->iAddrBaseID = value;
                }
            }
        }
        public XClsType AddrXclsType
        {
            get
            {
                unsafe
                {
                    // A freed record reads as OCls, which is also what the getter returns for an
                    // unrecognised code, so OCls alone does not show that the stored code was 4.
                    if (Native == null)
                    {
                        return XClsType.OCls;
                    }
                    int iType = Native->iAddrXclsType;
                    // Codes 4, 5, 6, 22, 30 and 63 map to OCls, ACls, RCls, GNet, SFCls and
                    // CADCls, and this table must stay in step with the setter's table.
                    switch (iType)
                    {
                        case 4:
                            {
                                return XClsType.OCls;
                            }
                        case 5:
                            {
                                return XClsType.ACls;
                            }
                        case 6:
                            {
                                return XClsType.RCls;
                            }
                        case 22:
                            {
                                return XClsType.GNet;
                            }
                        case 30:
                            {
                                return XClsType.SFCls;
                            }
                        case 63:
                            {
                                return XClsType.CADCls;
                            }
                    }
                    return XClsType.OCls;
                }
            }
            set
            {
                unsafe
                {
                    if (Native == null) return;

                    XClsType m_type = value;
                    // An enum value with no case here leaves the stored code unchanged.
                    switch (m_type)
                    {
                        case XClsType.OCls:
                            {
                                Native->iAddrXclsType = 4;
                                break;
                            }
                        case XClsType.ACls:
                            {
                                Native->iAddrXclsType = 5;
                                break;
                            }
                        case XClsType.RCls:
                            {
                                Native->iAddrXclsType = 6;
                                break;
                            }
                        case XClsType.GNet:
                            {
                                Native->iAddrXclsType = 22;
                                break;
                            }
                        case XClsType.SFCls:
                            {
                                Native->iAddrXclsType = 30;
                                break;
                            }
                        case XClsType.CADCls:
                            {
                                Native->iAddrXclsType = 63;
                                break;
                            }
                    }
                }
            }
        }
        public int Grade
        {
            get
            {
                unsafe
                {
                    return Native == null ? 0 : Native->iGrade;
                }
            }
            set
            {
                unsafe
                {
                    if (Native == null) return;
                    // Stored as a short, so 40000 wraps to 40000 - 65536 = -25536.
                    Native->iGrade = (short)value;
                }
            }
        }
        public int TblID
        {
            get
            {
                unsafe
                {
                    return Native == null ? 0 : Native->iTblID;
                }
            }
            set
            {
                unsafe
                {
                    if (Native == null) return;
                    Native->iTblID = value;
                }
            }
        }
        public int RoadDPTblID
        {
            get
            {
                unsafe
                {
                    return Native == null ? 0 : Native->iRoadDPTblID;
                }
            }
            set
            {
                unsafe
                {
                    if (Native == null) return;
                    Native->iRoadDPTblID = value;
                }
            }
        }
        public int AliasTblID
        {
            get
            {
                unsafe
                {
                    return Native == null ? 0 : Native->iAliasTblID;
                }
            }
            set
            {
                unsafe
                {
                    if (Native == null) return;
                    Native->iAliasTblID = value;
                }
            }
        }
        public string StdTblName
        {
            get
            {
                unsafe
                {
                    return Native == null ? string.Empty : new string(Native->szStdTblName);
                }
            }
            set
            {
                unsafe
                {
                    if (Native == null) return;
                    // Null or empty values are ignored, so the table name cannot be cleared
                    // through this setter.
                    if (string.IsNullOrEmpty(value)) return;

                    sbyte* pName = Module1.ManagedString2UnmanagedStringA(value);
                    if (pName == null) return;
                    // Copies at most 128 bytes of the converted ANSI string into the name field.
                    Module1.strncpy(Native->szStdTblName, pName, 128u);
                    Module1.free(pName);
                    
                }
            }
        }
        /// <summary>
        /// Write-only: the record keeps the fixed field names, but this property has no getter to
        /// read them back.
        /// </summary>
        public List<string>? FixedFldArr
        {
            set
            {
                unsafe
                {
                    // A null list or a freed record is ignored, and an empty list writes nothing.
                    if (Native == null || value is null) return;

                    for (int i = 0; i < value.Count; i++)
                    {
                        if (i >= 3) break;

                        string? str = value[i];

                        sbyte* pName = Module1.ManagedString2UnmanagedStringA(str);
                        // A failed conversion ends the whole loop, so later entries are not
                        // written while earlier entries stay written.
                        if (pName == null) return;
                        // Slots are 512 bytes each in one flat buffer, so entry i starts at offset
                        // i * 512 and entry 2 fills bytes 1024 to 1535. Only the first three
                        // entries are used.
                        Module1.strncpy(&Native->szFixedFldArr[i * 512], pName, 512u);
                        Module1.free(pName);
                    }
                }
            }
        }
        public List<string>? RoadFldArr
        {
            set
            {
                unsafe
                {
                    if (Native == null || value is null) return;
                    for (int i = 0; i < value.Count; i++)
                    {
                        if (i >= 5) break;

                        string? str = value[i];

                        sbyte* pName = Module1.ManagedString2UnmanagedStringA(str);
                        if (pName == null) return;
                        // Same 512-byte slot layout, holding up to five road field names.
                        Module1.strncpy(&Native->szRoadFldArr[i * 512], pName, 512u);
                        Module1.free(pName);
                    }
                }
            }
        }
        public List<string>? AliasFldArr
        {
            set
            {
                unsafe
                {
                    if (Native == null || value is null) return;
                    for (int i = 0; i < value.Count; i++)
                    {
                        if (i >= 2) break;

                        string? str = value[i];

                        sbyte* pName = Module1.ManagedString2UnmanagedStringA(str);
                        if (pName == null) return;
                        // Same layout, holding up to two alias field names, so entry 1 starts at
                        // offset 512.
                        Module1.strncpy(&Native->szAliasFldArr[i * 512], pName, 512u);
                        Module1.free(pName);
                    }
                }
            }
        }

        public List<int>? IDFIDs
        {
            get
            {
                unsafe
                {
                    if (Native == null)
                    {
                        return null;
                    }
                    List<int>? list = new List<int>();
                    if (list is null) return null;

                    // Always returns a new list of all ten slots.
                    for (int i = 0; i < 10; i++)
                    {
                        int iValue = Native->iIDFIDs[i];
                        list.Add(iValue);
                    }
                    return list;
                }
            }
            set
            {
                unsafe
                {
                    if (Native == null || value is null) return;
                    for (int i = 0; i < value.Count; i++)
                    {
                        // Only the first ten entries are written, and a shorter list leaves the
                        // remaining slots as they were.
                        if (i >= 10) break;

                        int iValue = value[i];
                        Native->iIDFIDs[i] = iValue;
                    }
                }
            }
        }
      
        public bool Load(byte[] b)
        {
            unsafe
            {
                // A null array, an empty array or a failed allocation returns false and leaves the
                // record untouched.
                if ((Native == null) || (b == null)) return false;

                sbyte* p = (sbyte*)IntPtr.Zero;
                try
                {
                    int iWriteCount = b.Length;
                    if (iWriteCount < 1) return false;

                    p = (sbyte*)Module1.malloc((uint)iWriteCount);
                    if ((IntPtr)p == IntPtr.Zero) return false;

                    System.IntPtr intPtrSource = (System.IntPtr)p;
                    System.Runtime.InteropServices.Marshal.Copy(b, 0, (IntPtr)intPtrSource, iWriteCount);
                    // Copies at most 5320 bytes. A shorter array overwrites only its own length:
                    // 1000 bytes change bytes 0 to 999 and keep the rest.
                    Module1.memcpy(Native, p, (uint)Math.Min(iWriteCount, 5320));
                    Module1.free(p);
                    p = (sbyte*)IntPtr.Zero;
                    return true;
                }
                catch (Exception ex)
                {
                }
                // Exceptions are swallowed, and the caller sees only false.
                return false;
            }
        }
        public byte[]? Save()
        {
            unsafe
            {
                if ((Native == null))
                {
                    return null;
                }
                byte[]? data = null;
                sbyte* p = (sbyte*)IntPtr.Zero;
                try
                {
                    // The full record size and the same cap that Load uses, so a Save result can
                    // be fed back to Load unchanged.
                    const int iWriteCount = 5320;
                    p = (sbyte*)Module1.malloc((uint)iWriteCount);
                    if ((IntPtr)p == IntPtr.Zero)
                    {
                        return null;
                    }
                    // The record is first copied into a malloc buffer and then into a new managed
                    // array with Marshal.Copy.
                    Module1.memcpy(p, Native, iWriteCount);
                    data = new byte[iWriteCount];
                    if (data == null)
                    {
                        return null;
                    }
                    System.IntPtr intptrSource = new IntPtr(p);
                    System.Runtime.InteropServices.Marshal.Copy(intptrSource, data, 0, iWriteCount);
                    Module1.free(p);
                    p = (sbyte*)IntPtr.Zero;
                }
                catch (Exception ex)
                {
                }
                // Null for a freed record, a failed allocation or a caught exception.
                return data;
            }
        }
    }
}
