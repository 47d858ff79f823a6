/*
 * Wraps a native relationship record of 801 bytes. RClsPtr holds the raw pointer and passes it to
 * Module1.delete on Dispose or when another pointer replaces it. RClsInfo exposes the record's
 * fields as properties at fixed byte offsets. The first 166 bytes use the same offsets as AClsInfo
 * for ID, Name, Owner and DsID. Later fields are class IDs at 182 and 186, class-type codes at 190
 * and 192, labels at 194 and 450, numeric codes at 706, 708 and 712, a flag at 714, and key
 * strings from 716 to 800. Enum-backed properties translate between stored codes and enum members
 * with switches, and Load and Save copy the whole record.
 */
using System;

internal class RClsPtr : IDisposable
{
    /// <summary>
    /// The record currently held; null after Detach or after FreeNativePointer has run.
    /// </summary>
    private unsafe RClsStruct* _ptr;

    /// <summary>
    /// Set to true in the constructor and never changed here, so FreeNativePointer deletes whenever
    /// a pointer is held.
    /// </summary>
    private bool _bFree;

    private unsafe void FreeNativePointer()
    {
        if (_bFree && _ptr != null)
        {
            // Clearing _ptr after delete makes a second Dispose harmless. It also leaves RClsInfo
            // reading a null record, so its getters return defaults afterwards.
            Module1.delete((void*)_ptr);
            _ptr = null;
        }
    }

    private void ReleaseNativePointer()
    {
        this.FreeNativePointer();
    }

    /// <summary>
    /// Both branches end in FreeNativePointer; the flag only chooses whether the call goes through
    /// ReleaseNativePointer.
    /// </summary>
    protected virtual void Dispose(bool bUserCall)
    {
        if (bUserCall)
        {
            this.ReleaseNativePointer();
            return;
        }

        this.FreeNativePointer();
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    public unsafe RClsPtr()
    {
        _ptr = null;
        _bFree = true;
    }

    /// <summary>
    /// Method form of assignment: hands t to Attach and returns this so calls can be chained.
    /// </summary>
    public unsafe RClsPtr op_Assign(RClsStruct* t)
    {
        this.Attach(t);
        return this;
    }

    /// <summary>
    /// This method and the implicit conversion below both return the raw pointer without giving up
    /// ownership. RClsInfo uses the conversion on every property access.
    /// </summary>
    public static unsafe RClsStruct* op_MemberSelection(RClsPtr an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator RClsStruct*(RClsPtr an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Gives up ownership: the caller receives the pointer, and Dispose will no longer pass it to
    /// delete.
    /// </summary>
    public unsafe RClsStruct* Detach()
    {
        RClsStruct* result = _ptr;
        _ptr = null;
        return result;
    }

    /// <summary>
    /// A different non-null pointer causes the held one to be deleted before the new one is stored.
    /// Attaching the pointer already held does nothing, so it is not freed while in use. Passing
    /// null only detaches, so the old record is not passed to delete.
    /// </summary>
    public unsafe void Attach(RClsStruct* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                Module1.delete((void*)_ptr);
                _ptr = t;
            }
            return;
        }

        this.Detach();
    }
}

namespace RalteTec.GeoDataBase
{
    public class RClsInfo:IXClsInfo, IDisposable
    {
        /// <summary>
        /// After Dispose this pointer is null, so every property then returns its default or
        /// ignores the write.
        /// </summary>
        private readonly RClsPtr m_native;

        /// <summary>
        /// Raw address of the record, or zero when none. RClsPtr keeps ownership, so callers must
        /// not free it.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                IntPtr handle;
                unsafe
                {
                    handle = (IntPtr)((RClsStruct *)m_native);
                }
                return handle;
            }
        }

        public virtual XClsType Type
        {
            get
            {
                return XClsType.RCls;
            }
        }

        public virtual int ID
        {
            get
            {
                unsafe
                {
                    // Reads the int at offset 0; it has no setter here and changes through Load.
                    return (RClsStruct *)m_native == null ? 0 : *(int *)(RClsStruct *)m_native;
                }
            }
        }

        public virtual string Name
        {
            get
            {
                unsafe
                {
                    // Name text starts at byte 4; the setter keeps it within bytes 4 to 131.
                    return (RClsStruct *)m_native == null ? string.Empty : new string((sbyte *)((byte *)(RClsStruct *)m_native + 4));
                }
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct *)m_native == null) return;

                    // An empty string is ignored as well as null, so Name cannot be cleared here,
                    // unlike the other text fields.
                    if (string.IsNullOrEmpty(value) == true) return;

                    sbyte * name = Module1.ManagedString2UnmanagedStringA(value);

                    if (name == null) return;

                    try
                    {
                        // lstrcpynA writes at most count-1 characters plus a terminator, so a
                        // 200-character name keeps its first 127.
                        Module1.lstrcpynA((sbyte *)((byte *)(RClsStruct *)m_native + 4), name, Math.Min((int)Module1.strlen(name) + 1, 128));
                    }
                    finally
                    {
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
                    // Owner text starts at byte 132, in the same position as in AClsInfo.
                    return (RClsStruct *)m_native == null ? string.Empty : new string((sbyte *)((byte *)(RClsStruct *)m_native + 132));
                }
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct *)m_native == null) return;

                    // Only null is rejected; an empty string writes a lone terminator.
                    if (value == null) return;

                    sbyte * owner = Module1.ManagedString2UnmanagedStringA(value);

                    if (owner == null) return;

                    try
                    {
                        // The limit of 30 keeps at most 29 characters inside bytes 132 to 161.
                        Module1.lstrcpynA((sbyte *)((byte *)(RClsStruct *)m_native + 132), owner, Math.Min((int)Module1.strlen(owner) + 1, 30));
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
                    // DsID is the int at 162.
                    return (RClsStruct *)m_native == null ? 0 : *(int *)((byte *)(RClsStruct *)m_native + 162);
                }
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct *)m_native == null) return;

                    // Negative values are ignored and zero is stored; compare OrigClsID, which
                    // also rejects zero.
                    if (value < 0) return;

                    *(int *)((byte *)(RClsStruct *)m_native + 162) = value;
                }
            }
        }

        /// <summary>
        /// Copies up to 801 bytes from the array into the record. It returns false for a null
        /// record, a null or empty array, a null buffer from dxu, or a caught exception.
        /// </summary>
        public virtual bool Load(byte[] b)
        {
            bool result;
            unsafe
            {
                if ((RClsStruct *)m_native == null || b == null)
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

                    // The array is staged in an unmanaged buffer from dxu, which memcpy then
                    // reads.
                    sbyte * pM = (sbyte *)Module1.dxu((uint)length);
                    if (pM == null)
                    {
                        result = false;
                        return result;
                    }

                    IntPtr des = (IntPtr)pM;
                    System.Runtime.InteropServices.Marshal.Copy(b, 0, des, length);

                    // Arrays shorter than 801 bytes overwrite only their own length. For example,
                    // 200 bytes leave offsets 200 to 800 untouched, and bytes beyond 800 are
                    // ignored.
                    Module1.memcpy((RClsStruct *)m_native, pM, (uint)Math.Min(length, 801));

                    Module1.dyb(pM);

                    pM = null;

                    result = true;
                    return result;
                }
                catch (Exception)
                { }

                // Reached only after an exception was caught; the failure is reported as false.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns a fresh 801-byte copy of the record. It returns null when there is no record,
        /// when dxu yields null, or when an exception is caught.
        /// </summary>
        public virtual byte[] Save()
        {
            byte[] b = null;

            unsafe
            {
                if ((RClsStruct *)m_native == null)
                {
                    b = null;
                    return b;
                }

                b = null;
                try
                {
                    int length = 801;
                    sbyte * pM = (sbyte *)Module1.dxu((uint)length);

                    if (pM == null)
                    {
                        b = null;
                        return b;
                    }

                    // The record goes into the staging buffer first, then from there into the
                    // managed array.
                    Module1.memcpy(pM, (RClsStruct *)m_native, (uint)length);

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

        public int OrigClsID
        {
            get
            {
                unsafe
                {
                    // OrigClsID is the int at 182. Bytes 166 to 181 are covered only by Load and
                    // Save, not by any property.
                    return (RClsStruct *)m_native == null ? 0 : *(int *)((byte *)(RClsStruct *)m_native + 182);
                }
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct *)m_native == null) return;

                    // Zero and negative IDs are ignored.
                    if (value <= 0) return;

                    *(int *)((byte *)(RClsStruct *)m_native + 182) = value;
                }
            }
        }

        public int DestClsID
        {
            get
            {
                unsafe
                {
                    // DestClsID is the int at 186, with the same rule that only positive values
                    // are written.
                    return (RClsStruct *)m_native == null ? 0 : *(int *)((byte *)(RClsStruct *)m_native + 186);
                }
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct *)m_native == null) return;

                    if (value <= 0) return;

                    *(int *)((byte *)(RClsStruct *)m_native + 186) = value;
                }
            }
        }

        /// <summary>
        /// Stored as a short at 190. Codes 4, 5 and 30 stand for OCls, ACls and SFCls. A missing
        /// record reads as SFCls, and any other stored code returns default(XClsType).
        /// </summary>
        public XClsType OrigClsType
        {
            get
            {
                XClsType result = default(XClsType);
                unsafe
                {
                    if ((RClsStruct *)m_native == null)
                    {
                        result = XClsType.SFCls;
                        return result;
                    }

                    short type = *(short *)((byte *)(RClsStruct *)m_native + 190);
                    switch (type)
                    {
                        case 4:
                            result = XClsType.OCls;
                            break;
                        case 5:
                            result = XClsType.ACls;
                            break;
                        case 30:
                            result = XClsType.SFCls;
                            break;
                    }
                }

                return result;
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct *)m_native == null) return;

                    // Only OCls, ACls and SFCls are written; any other value, including RCls,
                    // leaves the stored code as it was.
                    switch (value)
                    {
                        case XClsType.OCls:
                            *(short *)((byte *)(RClsStruct *)m_native + 190) = 4;
                            break;
                        case XClsType.ACls:
                            *(short *)((byte *)(RClsStruct *)m_native + 190) = 5;
                            break;
                        case XClsType.SFCls:
                            *(short *)((byte *)(RClsStruct *)m_native + 190) = 30;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Same mapping as OrigClsType, applied to the short at 192.
        /// </summary>
        public XClsType DestClsType
        {
            get
            {
                XClsType result = default(XClsType);
                unsafe
                {
                    if ((RClsStruct *)m_native == null)
                    {
                        result = XClsType.SFCls;
                        return result;
                    }

                    // Stored codes other than 4, 5 or 30 match no case, so the result stays
                    // default(XClsType).
                    short type = *(short *)((byte *)(RClsStruct *)m_native + 192);
                    switch (type)
                    {
                        case 4:
                            result = XClsType.OCls;
                            break;
                        case 5:
                            result = XClsType.ACls;
                            break;
                        case 30:
                            result = XClsType.SFCls;
                            break;
                    }
                }

                return result;
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct *)m_native == null) return;

                    // Values other than OCls, ACls and SFCls write nothing.
                    switch (value)
                    {
                        case XClsType.OCls:
                            *(short *)((byte *)(RClsStruct *)m_native + 192) = 4;
                            break;
                        case XClsType.ACls:
                            *(short *)((byte *)(RClsStruct *)m_native + 192) = 5;
                            break;
                        case XClsType.SFCls:
                            *(short *)((byte *)(RClsStruct *)m_native + 192) = 30;
                            break;
                    }
                }
            }
        }

        public string FWardLabel
        {
            get
            {
                unsafe
                {
                    // FWardLabel text starts at byte 194.
                    return (RClsStruct *)m_native == null ? string.Empty : new string((sbyte*)((byte *)(RClsStruct *)m_native + 194));
                }
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct*)m_native == null) return;

                    if (value == null) return;

                    sbyte* fward = Module1.ManagedString2UnmanagedStringA(value);
                    if (fward == null) return;
                    try
                    {
                        // The limit of 256 keeps up to 255 characters within bytes 194 to 449,
                        // just before BWardLabel at 450.
                        Module1.lstrcpynA((sbyte*)((byte *)(RClsStruct *)m_native + 194), fward, Math.Min((int)Module1.strlen(fward) + 1, 256));
                    }
                    finally
                    {
                        Module1.dyb(fward);
                    }
                }
            }
        }

        public string BWardLabel
        {
            get
            {
                unsafe
                {
                    // BWardLabel text starts at byte 450.
                    return (RClsStruct *)m_native == null ? string.Empty : new string((sbyte*)((byte *)(RClsStruct *)m_native + 450));
                }
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct*)m_native == null) return;

                    if (value == null) return;

                    sbyte* bward = Module1.ManagedString2UnmanagedStringA(value);
                    if (bward == null) return;
                    try
                    {
                        // Up to 255 characters fit within bytes 450 to 705, ending just before the
                        // cardinality code at 706.
                        Module1.lstrcpynA((sbyte*)((byte *)(RClsStruct *)m_native + 450), bward, Math.Min((int)Module1.strlen(bward) + 1, 256));
                    }
                    finally
                    {
                        Module1.dyb(bward);
                    }
                }
            }
        }

        /// <summary>
        /// Stored as a short at 706. Codes 1, 2 and 3 map to Card1_1, Card1_N and CardN_N. A
        /// missing record reads as Card1_1, and an unknown code gives default(RelCardType).
        /// </summary>
        public RelCardType Cardinality
        {
            get
            {
                RelCardType result = default(RelCardType);
                unsafe
                {
                    if ((RClsStruct*)m_native == null)
                    {
                        result = RelCardType.Card1_1;
                        return result;
                    }

                    int card = *(short *)((byte *)(RClsStruct *)m_native + 706);
                    switch (card)
                    {
                        case 1:
                            result = RelCardType.Card1_1;
                            break;
                        case 2:
                            result = RelCardType.Card1_N;
                            break;
                        case 3:
                            result = RelCardType.CardN_N;
                            break;
                    }
                }

                return result;
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct*)m_native == null) return;

                    // Only these three members write; any other value leaves the field untouched.
                    switch (value)
                    {
                        case RelCardType.Card1_1:
                            *(short *)((byte *)(RClsStruct *)m_native + 706) = 1;
                            break;
                        case RelCardType.Card1_N:
                            *(short *)((byte *)(RClsStruct *)m_native + 706) = 2;
                            break;
                        case RelCardType.CardN_N:
                            *(short *)((byte *)(RClsStruct *)m_native + 706) = 3;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Stored as a 4-byte int at 708, unlike the short codes on either side of it.
        /// </summary>
        public RelNotifyType Notification
        {
            get
            {
                RelNotifyType result = RelNotifyType.Notify_None;
                unsafe
                {
                    if ((RClsStruct*)m_native == null)
                    {
                        result = RelNotifyType.Notify_None;
                        return result;
                    }

                    // Subtracting 1 maps stored 1, 2, 3 and 4 to Notify_None, Notify_Forward,
                    // Notify_Backward and Notify_Both. Any other stored value, including 0, also
                    // reads as Notify_None.
                    int type = *(int *)((byte *)(RClsStruct *)m_native + 708) - 1;
                    switch (type)
                    {
                        case 0:
                            result = RelNotifyType.Notify_None;
                            break;
                        case 1:
                            result = RelNotifyType.Notify_Forward;
                            break;
                        case 2:
                            result = RelNotifyType.Notify_Backward;
                            break;
                        case 3:
                            result = RelNotifyType.Notify_Both;
                            break;
                        default:
                            result = RelNotifyType.Notify_None;
                            break;
                    }
                }

                return result;
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct*)m_native == null) return;

                    // Writes the member's own numeric value whenever it lies in 1 to 4: a member
                    // numbered 3 gives type 2 and stores 3. Members numbered outside that range
                    // write nothing.
                    int type = (int)value - 1;

                    switch (type)
                    {
                        case 0:
                            *(int *)((byte *)(RClsStruct *)m_native + 708) = 1;
                            break;
                        case 1:
                            *(int *)((byte *)(RClsStruct *)m_native + 708) = 2;
                            break;
                        case 2:
                            *(int *)((byte *)(RClsStruct *)m_native + 708) = 3;
                            break;
                        case 3:
                            *(int *)((byte *)(RClsStruct *)m_native + 708) = 4;
                            break;
                    }
                }

            }
        }

        /// <summary>
        /// Stored as a short at 712, after the 4-byte notification code ends at 711.
        /// </summary>
        public RelType RelType
        {
            get
            {
                RelType result = default(RelType);
                unsafe
                {
                    if ((RClsStruct*)m_native == null)
                    {
                        result = RelType.Associate;
                        return result;
                    }

                    // Stored 1 to 5 map in order to Associate, Composite, Dependence, Inherited
                    // and Meta. A missing record reads as Associate; other codes leave
                    // default(RelType).
                    int type = *(short *)((byte *)(RClsStruct *)m_native + 712) - 1;
                    switch (type)
                    {
                        case 0:
                            result = RelType.Associate;
                            break;
                        case 1:
                            result = RelType.Composite;
                            break;
                        case 2:
                            result = RelType.Dependence;
                            break;
                        case 3:
                            result = RelType.Inherited;
                            break;
                        case 4:
                            result = RelType.Meta;
                            break;
                    }
                }

                return result;
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct*)m_native == null) return;

                    // Stores the member's numeric value when it lies in 1 to 5: for example, 4
                    // gives type 3 and stores 4. Other values are ignored.
                    int type = (int)value - 1;

                    switch (type)
                    {
                        case 0:
                            *(short *)((byte *)(RClsStruct *)m_native + 712) = 1;
                            break;
                        case 1:
                            *(short *)((byte *)(RClsStruct *)m_native + 712) = 2;
                            break;
                        case 2:
                            *(short *)((byte *)(RClsStruct *)m_native + 712) = 3;
                            break;
                        case 3:
                            *(short *)((byte *)(RClsStruct *)m_native + 712) = 4;
                            break;
                        case 4:
                            *(short *)((byte *)(RClsStruct *)m_native + 712) = 5;
                            break;
                    }
                }
            }
        }

        public bool IsAttributed 
        {
            get
            {
                unsafe
                {
                    if ((RClsStruct*)m_native == null) return false;


                    // Any positive short counts as true, so a loaded record holding 2 still reads
                    // true. The setter only ever writes 1 or 0.
                    if (*(short *)((byte *)(RClsStruct *)m_native + 714) <= 0) return false;

                    return true;
                }
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct*)m_native == null) return;

                    if (value == true)
                    {
                        *(short *)((byte *)(RClsStruct *)m_native + 714) = 1;
                    }
                    else
                    {
                        *(short *)((byte *)(RClsStruct *)m_native + 714) = 0;
                    }
                }
            }
        }

        public string OrigPKey
        {
            get
            {
                unsafe
                {
                    // OrigPKey text starts at byte 716.
                    return (RClsStruct*)m_native == null ? string.Empty : new string((sbyte*)((byte *)(RClsStruct *)m_native + 716));
                }
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct*)m_native == null) return;

                    if (value == null) return;

                    sbyte * origPKey = Module1.ManagedString2UnmanagedStringA(value);
                    if (origPKey == null) return;

                    try
                    {
                        // The limit of 20 keeps at most 19 characters inside bytes 716 to 735,
                        // before DestPKey starts.
                        Module1.lstrcpynA((sbyte*)((byte *)(RClsStruct *)m_native + 716), origPKey, Math.Min((int)Module1.strlen(origPKey) + 1, 20));
                    }
                    finally
                    {
                        Module1.dyb(origPKey);
                    }
                }
            }
        }

        public string DestPKey
        {
            get
            {
                unsafe
                {
                    // DestPKey text starts at byte 736.
                    return (RClsStruct*)m_native == null ? string.Empty : new string((sbyte*)((byte *)(RClsStruct *)m_native + 736));
                }
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct*)m_native == null) return;

                    if (value == null) return;

                    sbyte * destPKey = Module1.ManagedString2UnmanagedStringA(value);
                    if (destPKey == null) return;

                    try
                    {
                        // The limit of 20 keeps at most 19 characters within bytes 736 to 755.
                        Module1.lstrcpynA((sbyte*)((byte *)(RClsStruct *)m_native + 736), destPKey, Math.Min((int)Module1.strlen(destPKey) + 1, 20));
                    }
                    finally
                    {
                        Module1.dyb(destPKey);
                    }
                }
            }
        }

        public string OrigFKey
        {
            get
            {
                unsafe
                {
                    // OrigFKey text starts at byte 756.
                    return (RClsStruct*)m_native == null ? string.Empty : new string((sbyte*)((byte *)(RClsStruct *)m_native + 756));
                }
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct*)m_native == null) return;

                    if (value == null) return;

                    sbyte * origFKey = Module1.ManagedString2UnmanagedStringA(value);
                    if (origFKey == null) return;

                    try
                    {
                        // The limit of 20 keeps at most 19 characters within bytes 756 to 775.
                        Module1.lstrcpynA((sbyte*)((byte *)(RClsStruct *)m_native + 756), origFKey, Math.Min((int)Module1.strlen(origFKey) + 1, 20));
                    }
                    finally
                    {
                        Module1.dyb(origFKey);
                    }
                }
            }
        }

        public string DestFKey
        {
            get
            {
                unsafe
                {
                    // DestFKey text starts at byte 776, the last field of the record.
                    return (RClsStruct*)m_native == null ? string.Empty : new string((sbyte*)((byte *)(RClsStruct *)m_native + 776));
                }
            }
            set
            {
                unsafe
                {
                    if ((RClsStruct*)m_native == null) return;

                    if (value == null) return;

                    sbyte * destFKey = Module1.ManagedString2UnmanagedStringA(value);
                    if (destFKey == null) return;

                    try
                    {
                        // The limit of 25 keeps at most 24 characters, ending by byte 800, the
                        // last of the 801 bytes that Save copies.
                        Module1.lstrcpynA((sbyte*)((byte *)(RClsStruct *)m_native + 776), destFKey, Math.Min((int)Module1.strlen(destFKey) + 1, 25));
                    }
                    finally
                    {
                        Module1.dyb(destFKey);
                    }
                }
            }
        }

        /// <summary>
        /// Only the explicit path does work. ReleaseRClsResources runs first, and RClsPtr is
        /// disposed in finally so the record is deleted even if that call throws.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                try
                {
                    this.ReleaseRClsResources();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        public void ReleaseRClsResources()
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A new RClsInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe RClsInfo()
        {
            this.m_native = new RClsPtr();
            // The new RClsPtr holds nothing yet, so Attach stores the record from gdb_New, and
            // Dispose later passes it to Module1.delete.
            this.m_native.op_Assign(Module1.gdb_New<RClsStruct>());
        }
    }
}
