/*
 * Wraps a native range domain for managed callers, keeping its pointer in a DomainHandleHolder.
 * Name, Owner, Description, Length and the MinInclude/MaxInclude flags go through addresses stored
 * in the first two ints of the DomainHandle. ID, split, merge, field type, save, load and copy
 * instead pass the DomainHandle itself to Module1 dmn_ functions. The string, number and enum
 * properties check for a missing record first and fall back to an empty string, zero or a default
 * value. Clone builds a second wrapper with its own record and copies into it, and Dispose
 * releases the record through the holder.
 */
using RalteTec;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
    public unsafe class RangeDomain : IDomain, IDisposable
    {
        /// <summary>
        /// Created in the constructor and never replaced, so every accessor works on the same
        /// record until Dispose.
        /// </summary>
        private readonly DomainHandleHolder m_native;

        public IntPtr Handle
        {
            get
            {
                // The address stays held by m_native, so the IntPtr gives no ownership and is not
                // meant to outlive Dispose.
                return new IntPtr((void*)(DomainHandle*)this.m_native);
            }
        }

        public virtual DomainType Type
        {
            get
            {
                return DomainType.Range;
            }
        }

        public virtual string Name
        {
            get
            {
                string empty;
                // The first int of the DomainHandle is used as the address of a text block: Owner
                // at byte 4, Name at byte 34 and Description at byte 162. A missing handle or a
                // zero address both give an empty string.
                if ((DomainHandle*)this.m_native == null)
                {
                    empty = string.Empty;
                }
                else if ((*(int*)(DomainHandle*)this.m_native) == 0)
                {
                    empty = string.Empty;
                }
                else
                {
                    empty = new string((sbyte*)((*(int*)(DomainHandle*)this.m_native) + 34));
                }
                return empty;
            }
            set
            {
                sbyte* value1;
                // Null or empty names are skipped, so this setter cannot blank the name.
                if ((DomainHandle*)this.m_native != null && !string.IsNullOrEmpty(value))
                {
                    if ((*(int*)(DomainHandle*)this.m_native) != 0)
                    {
                        value1 = Module1.ManagedString2UnmanagedStringA(value);
                        if (value1 != null)
                        {
                            // The cap is the 128 bytes between offsets 34 and 162. A 10-character
                            // name copies 11 bytes with its terminator, while a 200-character one
                            // is cut by lstrcpynA to 127 characters plus a terminator.
                            Module1.lstrcpynA((sbyte*)((*(int*)(DomainHandle*)this.m_native) + 34 / sizeof(sbyte)), value1, Math.Min((int)Module1.strlen(value1) + 1, 162 - 34));
                            Module1.dyb((int*)value1);
                        }
                    }
                }
            }
        }

        public virtual string Owner
        {
            get
            {
                string empty;
                if ((DomainHandle*)this.m_native == null)
                {
                    empty = string.Empty;
                }
                else if ((*(int*)(DomainHandle*)this.m_native) == 0)
                {
                    empty = string.Empty;
                }
                else
                {
                    empty = new string((sbyte*)((*(int*)(DomainHandle*)this.m_native) + 4 / sizeof(sbyte)));
                }
                return empty;
            }
            set
            {
                sbyte* value1;
                // Unlike Name, an empty string is accepted here, so Owner can be blanked; only
                // null is skipped.
                if ((DomainHandle*)this.m_native != null && value != null)
                {
                    if ((*(int*)(DomainHandle*)this.m_native) != 0)
                    {
                        value1 = Module1.ManagedString2UnmanagedStringA(value);
                        if (value1 != null)
                        {
                            // A cap of 30 (34 − 4) keeps at most 29 characters and a terminator,
                            // ending where the Name slot starts at byte 34.
                            Module1.lstrcpynA((sbyte*)((*(int*)(DomainHandle*)this.m_native) + 4 / sizeof(sbyte)), value1, Math.Min((int)Module1.strlen(value1) + 1, 34 - 4));
                            Module1.dyb((int*)value1);
                        }
                    }
                }
            }
        }

        public virtual string Description
        {
            get
            {
                string empty;
                if ((DomainHandle*)this.m_native == null
                    || (*(int*)(DomainHandle*)this.m_native) == 0)
                {
                    empty = string.Empty;
                }
                else
                {
                    empty = new string((sbyte*)((*(int*)(DomainHandle*)this.m_native) + 162));
                }
                return empty;
            }
            set
            {
                sbyte* value1;
                if ((DomainHandle*)this.m_native == null || value == null)
                {
                    return;
                }
                if ((*(int*)(DomainHandle*)this.m_native) != 0)
                {
                    value1 = Module1.ManagedString2UnmanagedStringA(value);
                    if (value1 != null)
                    {
                        Module1.lstrcpynA((sbyte*)((*(int*)(DomainHandle*)this.m_native) + 162 / sizeof(sbyte)), value1, (int)Module1.strlen(value1) + 1);
                        Module1.dyb((int*)value1);
                    }
                }
            }
        }

        public virtual int Length
        {
            get
            {
                int num;
                if ((DomainHandle*)this.m_native == null)
                {
                    num = 0;
                }
                else if ((*(int*)((sbyte*)(DomainHandle*)this.m_native + 4)) == 0)
                {
                    num = 0;
                }
                else
                {
                    num = Module1.eou((int*)(*(int*)((sbyte*)(DomainHandle*)this.m_native + 4)));
                }
                return num;
            }
        }

        /// <summary>
        /// Write-only: the flag reaches Module1.enq as sbyte 1 or 0 together with the address at
        /// byte 4.
        /// </summary>
        public bool MinInclude
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                sbyte flag;
                if ((DomainHandle*)this.m_native == null
                    || (*(int*)((sbyte*)(DomainHandle*)this.m_native + 4)) == 0)
                {
                    return;
                }
                if (value == true)
                {
                    flag = 1;
                }
                else
                {
                    flag = 0;
                }
                Module1.enq((int*)(*(int*)((sbyte*)(DomainHandle*)this.m_native + 4)), flag);
            }
        }

        /// <summary>
        /// Same as MinInclude, but through Module1.eno.
        /// </summary>
        public bool MaxInclude
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                sbyte flag;
                if ((DomainHandle*)this.m_native == null
                    || (*(int*)((sbyte*)(DomainHandle*)this.m_native + 4)) == 0)
                {
                    return;
                }
                if (value == true)
                {
                    flag = 1;
                }
                else
                {
                    flag = 0;
                }
                Module1.eno((int*)(*(int*)((sbyte*)(DomainHandle*)this.m_native + 4)), flag);
            }
        }

        public void ReleaseUnmanaged()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
        {
            // The finally block disposes the holder even if ReleaseUnmanaged throws. The false
            // path does nothing, because DomainHandleHolder has its own finalizer for the pointer.
            if (flag)
            {
                try
                {
                    this.ReleaseUnmanaged();
                }
                finally
                {
                    this.m_native.Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A new, empty RangeDomain of its own; the native domain is created here and freed with this object.
        /// </summary>
        public unsafe RangeDomain()
        {
            this.m_native = new DomainHandleHolder();
            this.m_native.op_Assign(Module1.gdb_New<DomainHandle>());
        }

        /// <summary>
        /// Goes through the holder's implicit conversion; it is null only when nothing is attached.
        /// </summary>
        private unsafe DomainHandle* Native => (DomainHandle*)this.m_native;

        /// <summary>
        /// These accessors return 0, the default enum or FldUnknown, and their setters do nothing,
        /// when no record is held.
        /// </summary>
        public virtual unsafe int ID => Native == null ? 0 : Module1.dmn_GetID(Native);

        public virtual unsafe DomainFldSplit SplitType
        {
            get { return Native == null ? default(DomainFldSplit) : (DomainFldSplit)Module1.dmn_GetSplitType(Native); }
            set { if (Native != null) Module1.dmn_SetSplitType(Native, (int)value); }
        }

        public virtual unsafe DomainFldMerge MergeType
        {
            get { return Native == null ? default(DomainFldMerge) : (DomainFldMerge)Module1.dmn_GetMergeType(Native); }
            set { if (Native != null) Module1.dmn_SetMergeType(Native, (int)value); }
        }

        public virtual unsafe RalteTec.GeoObjects.Att.FieldType FieldType =>
            Native == null ? RalteTec.GeoObjects.Att.FieldType.FldUnknown : (RalteTec.GeoObjects.Att.FieldType)Module1.dmn_GetFldType(Native);

        /// <summary>
        /// The domain in the kernel's binary form; an empty array when there is nothing to save.
        /// </summary>
        public virtual unsafe byte[] Save() => Module1.dmn_SaveBytes(Native);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Load(byte[] b) => Module1.dmn_LoadBytes(Native, b);

        /// <summary>
        /// The new wrapper allocates its own record in its constructor, and dmn_Copy fills it from
        /// this one (destination first, source second). The clone must therefore be disposed
        /// separately. A wrapper without a record clones to null.
        /// </summary>
        public virtual unsafe IDomain Clone()
        {
            if (Native == null)
            {
                return null;
            }
            RangeDomain domain = new RangeDomain();
            Module1.dmn_Copy(domain.Native, Native);
            return domain;
        }
    }
}
