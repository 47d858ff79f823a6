/*
 * Provides CodeDomain, a managed object over a native domain record, and plain data classes
 * describing middleware modules, servers and registrations. It also provides the handle that owns
 * a native middleware configuration pointer. CodeDomain reads name, owner and description from
 * fixed offsets in an info block, and counts, measures and removes items through a separate item
 * block; both blocks are found through its record. The remaining properties, saving, loading and
 * cloning go through dmn_ routines that take the record itself. MiddleWareCfgHandle deletes its
 * pointer when disposed or replaced while its free flag is set.
 */
using RalteTec.GeoObjects;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
    public class CodeDomain : IDomain, System.IDisposable
    {
        /// <summary>
        /// Created in the constructor and disposed in Dispose, so Handle and every read are only
        /// usable until then.
        /// </summary>
        private readonly DomainHandleHolder m_native;

        public unsafe nint Handle => new IntPtr((void*)(DomainHandle*)m_native);

        public virtual DomainType Type => DomainType.Code;

        /// <summary>
        /// The record's first four bytes hold an int that is used as the address of the info block.
        /// A value of 0 means there is no info block, and the text properties then return empty
        /// strings.
        /// </summary>
        private unsafe int DomainInfo => *(int*)DomainHandleHolder.op_MemberSelection(m_native);

        /// <summary>
        /// The four bytes at offset 4 hold the item block used by Num, Length, Remove and
        /// RemoveAll. When that value is 0, each of them returns 0 or false.
        /// </summary>
        private unsafe int DomainItems => *(int*)((nint)DomainHandleHolder.op_MemberSelection(m_native) + 4);

        public virtual unsafe int Num
        {
            get
            {
                if ((DomainHandle*)m_native == null)
                {
                    return 0;
                }
                if (DomainItems != 0)
                {
                    // The item count comes from enj, so a domain without an item block reads as
                    // empty.
                    return Module1.enj(DomainItems);
                }
                return 0;
            }
        }

        public virtual unsafe string Name
        {
            get
            {
                if ((DomainHandle*)m_native == null)
                {
                    return string.Empty;
                }
                if (DomainInfo != 0)
                {
                    // Name starts at offset 34 of the info block, between Owner at 4 and
                    // Description at 162.
                    return new string((sbyte*)(DomainInfo + 34));
                }
                return string.Empty;
            }
            set
            {
                // Null or empty names are ignored, so this setter cannot clear a name. Owner and
                // Description do accept an empty string.
                if ((DomainHandle*)m_native == null || string.IsNullOrEmpty(value))
                {
                    return;
                }
                if (DomainInfo == 0)
                {
                    return;
                }
                sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
                if (ptr == null)
                {
                    return;
                }
                // The copy length is the source length plus one for the terminator, limited to the
                // 128-byte name field that ends where the description starts.
                Module1.lstrcpynA((sbyte*)(DomainInfo + 34), ptr, Math.Min((int)Module1.strlen(ptr) + 1, 128));
                Module1.dyb((void*)ptr);
            }
        }

        public virtual unsafe string Owner
        {
            get
            {
                if ((DomainHandle*)m_native == null)
                {
                    return string.Empty;
                }
                if (DomainInfo != 0)
                {
                    return new string((sbyte*)(DomainInfo + 4));
                }
                return string.Empty;
            }
            set
            {
                if ((DomainHandle*)m_native == null || value == null)
                {
                    return;
                }
                if (DomainInfo == 0)
                {
                    return;
                }
                sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
                if (ptr == null)
                {
                    return;
                }
                // The Owner field is limited to 30 bytes. A 40-character owner gives strlen + 1 =
                // 41, Math.Min cuts this to 30, and 29 characters plus a terminator are stored.
                Module1.lstrcpynA((sbyte*)(DomainInfo + 4), ptr, Math.Min((int)Module1.strlen(ptr) + 1, 30));
                Module1.dyb((void*)ptr);
            }
        }

        public virtual unsafe string Description
        {
            get
            {
                if ((DomainHandle*)m_native == null)
                {
                    return string.Empty;
                }
                if (DomainInfo != 0)
                {
                    return new string((sbyte*)(DomainInfo + 162));
                }
                return string.Empty;
            }
            set
            {
                if ((DomainHandle*)m_native == null || value == null)
                {
                    return;
                }
                if (DomainInfo == 0)
                {
                    return;
                }
                sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
                if (ptr == null)
                {
                    return;
                }
                // The limit is only the source length plus one, so the whole string and its
                // terminator are copied from offset 162.
                Module1.lstrcpynA((sbyte*)(DomainInfo + 162), ptr, (int)Module1.strlen(ptr) + 1);
                Module1.dyb((void*)ptr);
            }
        }

        public virtual unsafe int Length
        {
            get
            {
                if ((DomainHandle*)m_native == null)
                {
                    return 0;
                }
                if (DomainItems != 0)
                {
                    // Length comes from enh on the item block and is separate from Num.
                    return Module1.enh(DomainItems);
                }
                return 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Remove(int index)
        {
            bool result;
            // The index must lie in 0..Num-1, and Num is read fresh here. With 3 items, index 3
            // fails the check and returns false before emr is called.
            if ((DomainHandle*)m_native != null && index >= 0 && index < Num)
            {
                if (DomainItems != 0)
                {
                    // Any emr result of 0 or more counts as success, unlike the above-zero rule in
                    // the middleware classes; the same holds for emq in RemoveAll.
                    result = Module1.emr(DomainItems, index) >= 0;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveAll()
        {
            bool result;
            if ((DomainHandle*)m_native != null)
            {
                if (DomainItems != 0)
                {
                    result = Module1.emq(DomainItems) >= 0;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        public void ReleaseResources()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    // The finally block keeps the holder's Dispose running even if
                    // ReleaseResources throws.
                    m_native.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A new, empty CodeDomain of its own; the native domain is created here and freed with this object.
        /// </summary>
        public unsafe CodeDomain()
        {
            this.m_native = new DomainHandleHolder();
            this.m_native.op_Assign(Module1.gdb_New<DomainHandle>());
        }

        /// <summary>
        /// The dmn_ members below take the record itself, not its info or item block.
        /// </summary>
        private unsafe DomainHandle* Native => (DomainHandle*)this.m_native;

        public virtual unsafe int ID => Native == null ? 0 : Module1.dmn_GetID(Native);

        public virtual unsafe DomainFldSplit SplitType
        {
            // A missing record reads as the enum's default value; setting with no record does
            // nothing.
            get { return Native == null ? default(DomainFldSplit) : (DomainFldSplit)Module1.dmn_GetSplitType(Native); }
            set { if (Native != null) Module1.dmn_SetSplitType(Native, (int)value); }
        }

        public virtual unsafe DomainFldMerge MergeType
        {
            get { return Native == null ? default(DomainFldMerge) : (DomainFldMerge)Module1.dmn_GetMergeType(Native); }
            set { if (Native != null) Module1.dmn_SetMergeType(Native, (int)value); }
        }

        /// <summary>
        /// With no record attached, the field type reads as FldUnknown.
        /// </summary>
        public virtual unsafe RalteTec.GeoObjects.Att.FieldType FieldType =>
            Native == null ? RalteTec.GeoObjects.Att.FieldType.FldUnknown : (RalteTec.GeoObjects.Att.FieldType)Module1.dmn_GetFldType(Native);

        /// <summary>
        /// The domain in the kernel's binary form; an empty array when there is nothing to save.
        /// </summary>
        public virtual unsafe byte[] Save() => Module1.dmn_SaveBytes(Native);

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Load(byte[] b) => Module1.dmn_LoadBytes(Native, b);

        public virtual unsafe IDomain Clone()
        {
            if (Native == null)
            {
                return null;
            }
            // The new domain gets its own record from its constructor. dmn_Copy is given that
            // record first and this one second, and the returned domain disposes its record
            // separately from this one.
            CodeDomain domain = new CodeDomain();
            Module1.dmn_Copy(domain.Native, Native);
            return domain;
        }
    }
}

namespace RalteTec.GeoDataBase.MiddleWare
{
    /// <summary>
    /// Plain field holder with no behaviour; every field starts null.
    /// </summary>
    public class ModuleDescription
    {
        public string Name;

        public string Version;

        public string OGDCVersion;

        public string Provider;
    }
    public class MiddleWareSvrInfo
    {
        public string midSvrName;

        public string midSvrDesc;
    }
    /// <summary>
    /// Plain field holder. Strings and modeDesc start null, ID starts at 0 and midWareType at its
    /// default, until a caller sets them.
    /// </summary>
    public class MiddleWareInfo
    {
        public int ID;
        public MiddleWareType midWareType;

        public string Description;

        public string DisplayName;

        public string RegistDate;

        public string ManageDLL;

        public string XClsDLL;

        public string ConfigDLL;

        public string FileKeyValue;

        public ModuleDescription modeDesc;
    }
}

internal partial class MiddleWareCfgHandle : System.IDisposable
{
    /// <summary>
    /// Null until attached, and again after Detach or FreePointer.
    /// </summary>
    private unsafe COperMiddleWareCfg* _ptr;

    /// <summary>
    /// Only set to true in this part, so FreePointer deletes whatever pointer is attached.
    /// </summary>
    private bool _bFree;

    public unsafe MiddleWareCfgHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    private void ReleasePointer()
    {
        FreePointer();
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
        if (b)
        {
            ReleasePointer();
            return;
        }
        FreePointer();
    }

    public void Dispose()
    {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public unsafe MiddleWareCfgHandle op_Assign(COperMiddleWareCfg* t)
    {
        Attach(t);
        return this;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe COperMiddleWareCfg* op_MemberSelection(MiddleWareCfgHandle an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator COperMiddleWareCfg*(MiddleWareCfgHandle an)
    {
        return an._ptr;
    }

    public unsafe COperMiddleWareCfg* Detach()
    {
        COperMiddleWareCfg* result = _ptr;
        _ptr = null;
        return result;
    }

    private unsafe void FreePointer()
    {
        // Clearing _ptr after delete makes a repeated Dispose do nothing.
        if (this._bFree && this._ptr != null)
        {
            Module1.delete((void*)this._ptr);
            this._ptr = null;
        }
    }

    /// <summary>
    /// A different non-null pointer replaces the current one only after the current one has been
    /// freed. The same pointer is kept as is, so it is not deleted while still attached. Null
    /// detaches without freeing.
    /// </summary>
    public unsafe void Attach(COperMiddleWareCfg* t)
    {
        if (t != null)
        {
            if (this._ptr != t)
            {
                this.FreePointer();
                this._ptr = t;
            }
        }
        else
        {
            this.Detach();
        }
    }
}
