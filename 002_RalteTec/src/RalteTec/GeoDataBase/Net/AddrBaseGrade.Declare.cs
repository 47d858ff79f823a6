/*
 * Wraps one native AddrBase_Grade record of 176 bytes and exposes its fields as properties. The
 * constructor allocates the record and m_native owns it; the holder's implicit conversion yields
 * the Native pointer that every member reads and writes. Each accessor tests Native for null
 * first. On null, getters return 0, false, an empty string or null, and setters do nothing, which
 * is what callers see after Dispose has freed and cleared the pointer. Load and Save copy the
 * whole record as raw bytes, so an array saved from one instance can be loaded into another.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.Net
{
    public partial class AddrBaseGrade : IDisposable
    {
        /// <summary>
        /// Readonly, so the holder lives as long as this object, and disposing this object frees
        /// the record the holder owns.
        /// </summary>
        private readonly NativeAddrBaseGradePtr m_native = new NativeAddrBaseGradePtr();

        /// <summary>
        /// Attaches a new zeroed 176-byte record, owned by this object and freed on dispose.
        /// </summary>
        public AddrBaseGrade()
        {
            // The 176 hardcoded in Load and Save must equal this sizeof, because those methods
            // copy that many bytes into and out of the allocation.
            unsafe { m_native.op_Assign((AddrBase_Grade*)Module1.@new((uint)sizeof(AddrBase_Grade))); }
        }

        /// <summary>
        /// Converted on each access, so it reads null once Dispose has freed the record.
        /// </summary>
        private unsafe AddrBase_Grade* Native
        {
            get { return m_native; }
        }

        public nint Handle
        {
            get
            {
                // Becomes zero after Dispose, and a handle taken earlier then points at freed
                // memory.
                unsafe { return new IntPtr(Native); }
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
                    // The field is a short, so out-of-range values wrap: setting 70000 stores
                    // 70000 - 65536 = 4464.
                    Native->iGrade = (short)value;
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
        public string Name
        {
            get
            {
                unsafe
                {
                    if (Native == null)
                    {
                        return string.Empty;
                    }
                    // Reads bytes up to the first zero byte, which the setter's final zero byte
                    // guarantees for names written through this property.
                    string? str = new string(Native->szName);
                    return str ?? string.Empty;
                }
            }
            set
            {
                unsafe
                {
                    if (Native == null) return;
                    // Null or empty values are ignored, so this setter cannot clear a name that is
                    // already set.
                    if (string.IsNullOrEmpty(value)) return;

                    sbyte* pName = Module1.ManagedString2UnmanagedStringA(value);
                    if (pName == null) return;
                    // At most 64 bytes are copied from the converted ANSI string into szName; its
                    // last byte is then zeroed, so a name of 64 or more bytes is cut to 63.
                    Module1.strncpy(Native->szName, pName, 64u);
                    Native->szName[63] = 0;
                    // The converted copy is freed after the copy, and the record keeps its own
                    // bytes.
                    Module1.free(pName);
                }
            }
        }
        public double Score
        {
            get
            {
                unsafe
                {
                    return Native == null ? 0d : Native->fScore;
                }
            }
            set
            {
                unsafe
                {
                    if (Native == null) return;
                    // Stored as a float, so the getter returns the widened float and not the value
                    // that was set: 0.1 reads back as 0.10000000149011612.
                    Native->fScore = (float)value;
                }
            }
        }
        public List<int>? ParentGrades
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

                    // Always returns a new list of all twelve slots, so changing that list does
                    // not touch the record until it is assigned back.
                    for (int i = 0; i < 12; i++)
                    {
                        int iValue = Native->iParentGrades[i];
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
                        // Only the first twelve entries are written, and a shorter list updates
                        // only the leading slots: three values change slots 0 to 2 and leave 3 to
                        // 11 as they were.
                        if (i >= 12) break;

                        int iValue = value[i];
                        Native->iParentGrades[i] = iValue;
                    }
                }
            }
        }

        public List<int>? ChildGrades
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

                    for (int i = 0; i < 12; i++)
                    {
                        int iValue = Native->iChildGrades[i];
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
                        if (i >= 12) break;

                        int iValue = value[i];
                        Native->iChildGrades[i] = iValue;
                    }
                }
            }
        }

        public bool IsNeed
        {
            get
            {
                unsafe
                {
                    if (Native == null) return false;

                    // Any positive value reads as true, and zero or negative values read as false.
                    return Native->iIsNeed > 0 ? true : false;
                }
            }
            set
            {
                unsafe
                {
                    if (Native == null) return;

                    if (value == true)
                    {
                        Native->iIsNeed = 1;
                    }
                    else
                    {
                        Native->iIsNeed = 0;
                    }
                }
            }
        }

        public bool Load(byte[] b)
        {
            unsafe
            {
                // A null array, an empty array or a failed allocation returns false and leaves the
                // record unchanged.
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
                    // At most 176 bytes are copied. A longer array has its tail ignored, and a
                    // 100-byte array overwrites bytes 0 to 99 while bytes 100 to 175 keep their
                    // old values.
                    Module1.memcpy(Native, p, (uint)Math.Min(iWriteCount, 176));
                    Module1.free(p);
                    p = (sbyte*)IntPtr.Zero;
                    return true;
                }
                catch (Exception ex)
                {
                }
                // Any exception during the copy is swallowed and reported only as false.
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
                    // The full record size, which is also the most that Load copies, so a Save
                    // followed by a Load restores every byte.
                    const int iWriteCount = 176;
                    p = (sbyte*)Module1.malloc((uint)iWriteCount);
                    if ((IntPtr)p == IntPtr.Zero)
                    {
                        return null;
                    }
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
                // Null for a freed record, a failed allocation or a caught exception; otherwise a
                // 176-byte copy of the record.
                return data;
            }
        }
    }
}
