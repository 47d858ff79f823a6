/*
 * Wraps one native record of 505 bytes and exposes its fields as properties that read and write at
 * fixed byte offsets. The layout is an int ID at 0, text fields at 4, 132, 170, 298 and 442, int
 * IDs at 162 and 166, packed timestamps at 464 and 474, and doubles at 485 and 493. The field
 * accessors first check the record pointer from m_native; when it is null, getters return 0 or an
 * empty string and setters return without writing. Text setters make an ANSI copy of the string,
 * copy it in with a byte limit, then pass the copy to dyb. Load and Save move the whole record to
 * and from a byte array.
 */
using System;

namespace RalteTec.GeoDataBase
{
    public class AClsInfo:IXClsInfo, IDisposable
    {
        /// <summary>
        /// Holds the native record. Every property casts it to an X_CLS_ACLS pointer and reads or
        /// writes through that pointer.
        /// </summary>
        private readonly NativeClsAclsHandle m_native;

        /// <summary>
        /// Raw address of the native record, or zero when there is none. m_native keeps the record,
        /// so callers must not free this pointer or use it after Dispose.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                IntPtr handle;
                unsafe
                {
                    handle = (IntPtr)(X_CLS_ACLS *)m_native;
                }
                return handle;
            }
        }

        public virtual XClsType Type
        {
            get
            {
                return XClsType.ACls;
            }
        }

        public virtual int ID
        {
            get
            {
                unsafe
                {
                    // Reads the int at offset 0. There is no setter here; the value changes
                    // through Load, which overwrites these four bytes with the rest of the record.
                    return (X_CLS_ACLS *)m_native == null ? 0 : *(int *)(X_CLS_ACLS *)m_native;
                }
            }
        }
        public virtual string Name
        {
            get
            {
                unsafe
                {
                    // Reads ANSI characters from byte 4 up to the first zero byte. The setter
                    // limits the field to bytes 4 to 131.
                    return (X_CLS_ACLS *)m_native == null ? string.Empty : new string((sbyte *)((byte *)(X_CLS_ACLS *)m_native + 4));
                }
            }
            set
            {
                unsafe
                {
                    if ((X_CLS_ACLS *)m_native == null) return;

                    // Unlike Owner and the other text setters, an empty string is ignored as well
                    // as null, so Name cannot be cleared through this setter.
                    if (string.IsNullOrEmpty(value) == true) return;

                    sbyte * name = Module1.ManagedString2UnmanagedStringA(value);

                    if (name == null) return;

                    try
                    {
                        // lstrcpynA copies at most count-1 characters and then writes a
                        // terminator, so the 128-byte field holds up to 127 characters. A
                        // 200-character name keeps its first 127; "abc" copies strlen 3 + 1 = 4
                        // bytes.
                        Module1.lstrcpynA((sbyte *)((byte *)(X_CLS_ACLS *)m_native + 4), name, Math.Min((int)Module1.strlen(name) + 1, 128));
                    }
                    finally
                    {
                        // Runs even if the copy throws, so the temporary ANSI copy is passed to
                        // dyb on every path after it was obtained.
                        Module1.dyb(name);
                    }
                }
            }
        }

        public virtual string Owner
        {
            get
            {
                unsafe
                {
                    // Owner text starts at byte 132 and ends before DsID at 162.
                    return (X_CLS_ACLS *)m_native == null ? string.Empty : new string((sbyte *)((byte *)(X_CLS_ACLS *)m_native + 132));
                }
            }
            set
            {
                unsafe
                {
                    if ((X_CLS_ACLS *)m_native == null) return;

                    // Only null is rejected. An empty string copies a lone terminator and so
                    // clears the field.
                    if (value == null) return;

                    sbyte * owner = Module1.ManagedString2UnmanagedStringA(value);

                    if (owner == null) return;

                    try
                    {
                        // The limit of 30 keeps at most 29 characters inside bytes 132 to 161.
                        Module1.lstrcpynA((sbyte *)((byte *)(X_CLS_ACLS *)m_native + 132), owner, Math.Min((int)Module1.strlen(owner) + 1, 30));
                    }
                    finally
                    {
                        Module1.dyb(owner);
                    }
                }
            }
        }

        public virtual int DsID
        {
            get
            {
                unsafe
                {
                    // DsID is a 4-byte int at 162, directly after the Owner field.
                    return (X_CLS_ACLS *)m_native == null ? 0 : *(int *)((byte *)(X_CLS_ACLS *)m_native + 162);
                }
            }
            set
            {
                unsafe
                {
                    if ((X_CLS_ACLS *)m_native == null) return;

                    // Negative IDs are silently ignored; zero is accepted and written.
                    if (value < 0) return;

                    *(int *)((byte *)(X_CLS_ACLS *)m_native + 162) = value;
                }
            }
        }

        /// <summary>
        /// Overwrites the record from an array. It returns false, with nothing written, for a null
        /// record, a null or empty array, or a null buffer from dxu. It also returns false when any
        /// exception is caught.
        /// </summary>
        public virtual bool Load(byte[] b)
        {
            bool result;

            unsafe
            {
                if ((X_CLS_ACLS *)m_native == null || b == null)
                {
                    result = false;
                    return result;
                }

                try
                {
                    int length = b.Length;
                    if (length < 1)
                    {
                        result = false;
                        return result;
                    }

                    // The array is staged in an unmanaged buffer obtained from dxu, which then
                    // serves as the memcpy source.
                    sbyte * pM = (sbyte *)Module1.dxu((uint)length);
                    if (pM == null)
                    {
                        result = false;
                        return result;
                    }

                    IntPtr des = (IntPtr)pM;
                    System.Runtime.InteropServices.Marshal.Copy(b, 0, des, length);

                    // Copies at most 505 bytes, the same size Save produces. A 300-byte array
                    // overwrites bytes 0 to 299 and leaves 300 to 504 as they were. A 1000-byte
                    // array has everything past byte 504 ignored.
                    Module1.memcpy((X_CLS_ACLS *)m_native, pM, (uint)Math.Min(length, 505));

                    Module1.dyb(pM);

                    pM = null;

                    result = true;
                    return result;
                }
                catch (Exception)
                { }

                // Reached only after an exception was caught; the failure is reported as false
                // rather than rethrown.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns a new 505-byte copy of the whole record. It returns null when there is no
        /// record, when dxu yields null, or when an exception is caught.
        /// </summary>
        public virtual byte[] Save()
        {
            byte[] b = null;

            unsafe
            {
                if ((X_CLS_ACLS *)m_native == null)
                {
                    b = null;
                    return b;
                }

                b = null;
                try
                {
                    int length = 505;
                    sbyte * pM = (sbyte *)Module1.dxu((uint)length);

                    if (pM == null)
                    {
                        b = null;
                        return b;
                    }

                    // The record is copied into the staging buffer first, then from that buffer
                    // into the managed array.
                    Module1.memcpy(pM, (X_CLS_ACLS *)m_native, (uint)length);

                    b = new byte[length];
                    if (b != null)
                    {
                        IntPtr src = (IntPtr)pM;

                        System.Runtime.InteropServices.Marshal.Copy(src, b, 0, length);
                    }

                    Module1.dyb(pM);
                    pM = null;
                }
                catch (Exception)
                { }
            }

            return b;
        }

        public int SrID 
        { 
            get
            {
                unsafe
                {
                    // SrID is the int at 166, right after DsID and before AliasName at 170.
                    return (X_CLS_ACLS *)m_native == null ? 0 : *(int *)((byte *)(X_CLS_ACLS *)m_native + 166);
                }
            }
            set
            {
                unsafe
                {
                    if ((X_CLS_ACLS *)m_native == null) return;

                    // Same rule as DsID: negative values are dropped, zero is stored.
                    if (value < 0) return;

                    *(int *)((byte *)(X_CLS_ACLS *)m_native + 166) = value;
                }
            }
        }

        public string AliasName 
        {
            get
            {
                unsafe
                {
                    // AliasName text starts at byte 170; the setter keeps it within bytes 170 to
                    // 297.
                    return (X_CLS_ACLS *)m_native == null ? string.Empty : new string((sbyte *)((byte *)(X_CLS_ACLS *)m_native + 170));
                }
            }
            set
            {
                unsafe
                {
                    if ((X_CLS_ACLS *)m_native == null) return;

                    if (value == null) return;

                    sbyte * aliasName = Module1.ManagedString2UnmanagedStringA(value);

                    if (aliasName == null) return;

                    try
                    {
                        // Same 128-byte cap as Name: up to 127 characters plus the terminator.
                        int length = Math.Min((int)Module1.strlen(aliasName) + 1, 128);
                        Module1.lstrcpynA((sbyte *)((byte *)(X_CLS_ACLS *)m_native + 170), aliasName, length);
                    }
                    finally
                    {
                        Module1.dyb(aliasName);
                    }
                }
            }
        }

        public string ModelName 
        {
            get
            {
                unsafe
                {
                    // ModelName text starts at byte 298, right after the AliasName field ends.
                    return (X_CLS_ACLS *)m_native == null ? string.Empty : new string((sbyte *)((byte *)(X_CLS_ACLS *)m_native + 298));
                }
            }
            set
            {
                unsafe
                {
                    if ((X_CLS_ACLS *)m_native == null) return;

                    if (value == null) return;

                    sbyte * modelName = Module1.ManagedString2UnmanagedStringA(value);

                    if (modelName == null) return;

                    try
                    {
                        // The field spans bytes 298 to 441, so at most 143 characters are kept
                        // before SubTypeField starts at 442.
                        int length = Math.Min((int)Module1.strlen(modelName) + 1, 144);
                        Module1.lstrcpynA((sbyte *)((byte *)(X_CLS_ACLS *)m_native + 298), modelName, length);
                    }
                    finally
                    {
                        Module1.dyb(modelName);
                    }
                }
            }
        }

        /// <summary>
        /// Write-only. Packs the date into bytes 464 to 469: a 16-bit year, then a 16-bit word
        /// holding month, day and hour, then one byte for the minute and one for the second.
        /// </summary>
        public DateTime CreateTime 
        {
            set
            {
                unsafe
                {
                    if ((X_CLS_ACLS *)m_native == null) return;

                    *(short *)((byte *)(X_CLS_ACLS *)m_native + 464) = (short)value.Year;

                    int month = value.Month;
                    // Each part is merged into the word at 466 by clearing only its own bits and
                    // OR-ing in the new value, so the other parts are kept. Month uses bits 0-3,
                    // day bits 4-9 and hour bits 10-15.
                    ushort temp = (ushort)(*(ushort *)((byte *)(X_CLS_ACLS *)m_native + 466) & 0xFFF0);

                    *(short *)((byte *)(X_CLS_ACLS *)m_native + 466) = (short)((ushort)(temp | (ushort)(month & 0x0F)));
                    int day = value.Day;
                    temp = (ushort)(*(ushort *)((byte *)(X_CLS_ACLS *)m_native + 466) & 0xFC0F);
                    *(short *)((byte *)(X_CLS_ACLS *)m_native + 466) = (short)((ushort)(temp | (ushort)((day & 0x3F) << 4)));
                    int hour = value.Hour;
                    // Example: for 15 March at 14:00 the word becomes 3 | (15 << 4) | (14 << 10) =
                    // 0x0003 | 0x00F0 | 0x3800 = 0x38F3.
                    temp = (ushort)(*(ushort *)((byte *)(X_CLS_ACLS *)m_native + 466) & 0x03FF);
                    *(short *)((byte *)(X_CLS_ACLS *)m_native + 466) = (short)((ushort)(temp | (ushort)((hour & 0x3F) << 10)));
                    *(sbyte *)((byte *)(X_CLS_ACLS *)m_native + 468) = (sbyte)value.Minute;
                    *(sbyte *)((byte *)(X_CLS_ACLS *)m_native + 469) = (sbyte)value.Second;
                }
            }
        }

        /// <summary>
        /// Same packing as CreateTime, ten bytes further on: year at 474, the month/day/hour word
        /// at 476, minute at 478 and second at 479.
        /// </summary>
        public DateTime ModifyTime  {
            set
            {
                unsafe
                {
                    if ((X_CLS_ACLS *)m_native == null) return;
                

                    *(short *)((byte *)(X_CLS_ACLS *)m_native + 474) = (short)value.Year;

                    int month = value.Month;
                    ushort temp = (ushort)(*(ushort *)((byte *)(X_CLS_ACLS *)m_native + 476) & 0xFFF0);

                    *(short *)((byte *)(X_CLS_ACLS *)m_native + 476) = (short)((ushort)(temp | (ushort)(month & 0x0F)));
                    int day = value.Day;
                    temp = (ushort)(*(ushort *)((byte *)(X_CLS_ACLS *)m_native + 476) & 0xFC0F);
                    *(short *)((byte *)(X_CLS_ACLS *)m_native + 476) = (short)((ushort)(temp | (ushort)((day & 0x3F) << 4)));
                    int hour = value.Hour;
                    temp = (ushort)(*(ushort *)((byte *)(X_CLS_ACLS *)m_native + 476) & 0x03FF);
                    *(short *)((byte *)(X_CLS_ACLS *)m_native + 476) = (short)((ushort)(temp | (ushort)((hour & 0x3F) << 10)));
                    *(sbyte *)((byte *)(X_CLS_ACLS *)m_native + 478) = (sbyte)value.Minute;
                    *(sbyte *)((byte *)(X_CLS_ACLS *)m_native + 479) = (sbyte)value.Second;

                }
            }
        }

        public double XScale 
        { 
            get
            {
                unsafe
                {
                    // XScale is a double in bytes 485 to 492; it reads 0 when there is no record.
                    return (X_CLS_ACLS *)m_native == null ? 0 : *(double *)((byte *)(X_CLS_ACLS *)m_native + 485);
                }
            }
            set
            {
                unsafe
                {
                    if ((X_CLS_ACLS *)m_native == null) return;

                    *(double *)((byte *)(X_CLS_ACLS *)m_native + 485) = value;
                }
            }
        }

        public double YScale 
        { 
            get
            {
                unsafe
                {
                    // YScale is a double in bytes 493 to 500, the last field inside the 505 bytes
                    // that Save copies.
                    return (X_CLS_ACLS *)m_native == null ? 0 : *(double *)((byte *)(X_CLS_ACLS *)m_native + 493);
                }
            }
            set
            {
                unsafe
                {
                    if ((X_CLS_ACLS *)m_native == null) return;

                    *(double *)((byte *)(X_CLS_ACLS *)m_native + 493) = value;
                }
            }
        }

        public string SubTypeField
        {
            get
            {
                unsafe
                {
                    // SubTypeField text starts at byte 442 and ends before the creation time at
                    // 464.
                    return (X_CLS_ACLS *)m_native == null ? string.Empty : new string((sbyte*)((byte *)(X_CLS_ACLS *)m_native + 442));
                }
            }
            set
            {
                unsafe
                {
                    if ((X_CLS_ACLS *)m_native == null) return;

                    if (value == null) return;

                    sbyte * subTypeField = Module1.ManagedString2UnmanagedStringA(value);
                    if (subTypeField == null) return;
                    try
                    {
                        // The limit of 22 keeps at most 21 characters inside bytes 442 to 463.
                        Module1.lstrcpynA((sbyte*)((byte *)(X_CLS_ACLS *)m_native + 442), subTypeField, Math.Min((int)Module1.strlen(subTypeField) + 1, 22));
                    }
                    finally
                    {
                        Module1.dyb(subTypeField);
                    }
                }
            }
        }

        /// <summary>
        /// Only the explicit path does work. ReleaseClsResources runs first, and m_native is
        /// disposed in finally so the record is released even if that call throws. With false,
        /// nothing happens.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                try
                {
                    this.ReleaseClsResources();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        public void ReleaseClsResources()
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A new AClsInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe AClsInfo()
        {
            this.m_native = new NativeClsAclsHandle();
            // m_native is readonly and bound only here, so every later access goes through this
            // same record.
            this.m_native.op_Assign(Module1.gdb_New<X_CLS_ACLS>());
        }
    }
}
