using RalteTec;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
    /// <summary>
    /// Range domain wrapper. The native block holds 32-bit pointers: the first points to a header
    /// with text fields, and the one at byte 4 points to the range data.
    /// </summary>
    public unsafe class RangeDomain : IDomain, IDisposable
    {
        private readonly DomainHandleHolder m_native;

        public IntPtr Handle
        {
            get
            {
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
                    // In the header, the owner is at byte 4, the name at byte 34, and the
                    // description at byte 162.
                    empty = new string((sbyte*)((*(int*)(DomainHandle*)this.m_native) + 34));
                }
                return empty;
            }
            set
            {
                sbyte* value1;
                // An empty name is rejected, but Owner and Description accept an empty string and
                // clear it.
                if ((DomainHandle*)this.m_native != null && !string.IsNullOrEmpty(value))
                {
                    if ((*(int*)(DomainHandle*)this.m_native) != 0)
                    {
                        value1 = Module1.ManagedString2UnmanagedStringA(value);
                        if (value1 != null)
                        {
                            Module1.lstrcpynA((sbyte*)((*(int*)(DomainHandle*)this.m_native) + 34 / sizeof(sbyte)), value1, (int)Module1.strlen(value1) + 1);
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
                if ((DomainHandle*)this.m_native != null && value != null)
                {
                    if ((*(int*)(DomainHandle*)this.m_native) != 0)
                    {
                        value1 = Module1.ManagedString2UnmanagedStringA(value);
                        if (value1 != null)
                        {
                            Module1.lstrcpynA((sbyte*)((*(int*)(DomainHandle*)this.m_native) + 4 / sizeof(sbyte)), value1, (int)Module1.strlen(value1) + 1);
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
                    // Reads through the second pointer at byte 4. The result is 0 when either the
                    // block or that pointer is missing.
                    num = Module1.eou((int*)(*(int*)((sbyte*)(DomainHandle*)this.m_native + 4)));
                }
                return num;
            }
        }

        /// <summary>
        /// Write-only. The bool is converted to a 1 or 0 byte before being passed to the native
        /// call.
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

        /// <summary>
        /// The holder is released only on an explicit Dispose, and the finally block ensures it
        /// runs even if ReleaseUnmanaged throws.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool flag)
        {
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

        public virtual unsafe int ID
        {
            get
            {
                if ((DomainHandle*)this.m_native == null)
                {
                    return 0;
                }
                return Module1.dmn_GetID((DomainHandle*)this.m_native);
            }
        }

        public virtual unsafe DomainFldSplit SplitType
        {
            get
            {
                if ((DomainHandle*)this.m_native == null)
                {
                    return default(DomainFldSplit);
                }
                return (DomainFldSplit)Module1.dmn_GetSplitType((DomainHandle*)this.m_native);
            }
            set
            {
                if ((DomainHandle*)this.m_native != null)
                {
                    Module1.dmn_SetSplitType((DomainHandle*)this.m_native, (int)value);
                }
            }
        }

        public virtual unsafe DomainFldMerge MergeType
        {
            get
            {
                if ((DomainHandle*)this.m_native == null)
                {
                    return default(DomainFldMerge);
                }
                return (DomainFldMerge)Module1.dmn_GetMergeType((DomainHandle*)this.m_native);
            }
            set
            {
                if ((DomainHandle*)this.m_native != null)
                {
                    Module1.dmn_SetMergeType((DomainHandle*)this.m_native, (int)value);
                }
            }
        }

        public virtual unsafe RalteTec.GeoObjects.Att.FieldType FieldType
        {
            get
            {
                if ((DomainHandle*)this.m_native == null)
                {
                    return RalteTec.GeoObjects.Att.FieldType.FldUnknown;
                }
                return (RalteTec.GeoObjects.Att.FieldType)Module1.dmn_GetFldType((DomainHandle*)this.m_native);
            }
        }

        /// <summary>
        /// The domain in the kernel's binary form; an empty array when there is nothing to save.
        /// </summary>
        public virtual unsafe byte[] Save()
        {
            if ((DomainHandle*)this.m_native == null)
            {
                return new byte[0];
            }
            sbyte* buf = null;
            int len = Module1.dmn_Save((DomainHandle*)this.m_native, &buf);
            byte[] b = new byte[len > 0 ? len : 0];
            if (buf != null)
            {
                if (len > 0)
                {
                    System.Runtime.InteropServices.Marshal.Copy((IntPtr)buf, b, 0, len);
                }
                Module1.free(buf);
            }
            return b;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Load(byte[] b)
        {
            if ((DomainHandle*)this.m_native == null || b == null || b.Length == 0)
            {
                return false;
            }
            fixed (byte* p = b)
            {
                return Module1.dmn_Load((DomainHandle*)this.m_native, (sbyte*)p, b.Length) > 0;
            }
        }

        public virtual unsafe IDomain Clone()
        {
            if ((DomainHandle*)this.m_native == null)
            {
                return null;
            }
            RangeDomain domain = new RangeDomain();
            Module1.dmn_Copy((DomainHandle*)domain.m_native, (DomainHandle*)this.m_native);
            return domain;
        }
    }
}
