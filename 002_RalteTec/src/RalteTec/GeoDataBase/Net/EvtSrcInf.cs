/*
 * Wraps one native event source definition record for the network classes. NativeEventSourceInf
 * holds the raw EventSourceInf pointer and deletes it on Dispose while its free flag is set.
 * EvtSrcInf allocates a fresh record in its constructor, hands it to that holder, and reads and
 * writes the record's fields at fixed byte offsets. The layout is a type byte at 0, a 16-bit unit
 * code at 2, three 20-byte name slots at 4, 24 and 44, a 32-bit flag at 64, and two 20-byte name
 * slots at 68 and 88. After Dispose the held pointer is null, so Handle gives IntPtr.Zero and the
 * getters fall back to their defaults.
 */
using System;

using RalteTec.GeoObjects.Geometry;

/// <summary>
/// Holds an EventSourceInf pointer; _bFree decides whether freeing and replacing delete it, and
/// Detach hands it off without deleting.
/// </summary>
internal unsafe class NativeEventSourceInf : IDisposable
{
    private EventSourceInf* _ptr;
    /// <summary>
    /// True from construction; SetFreeFlag(false) makes FreePointer and Attach leave the record to
    /// whoever else owns it.
    /// </summary>
    private bool _bFree;

    public NativeEventSourceInf()
    {
        _ptr = null;
        _bFree = true;
    }

    private void FreePointer()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            // Clearing the field after the delete makes a repeated Dispose skip this branch
            // instead of deleting the same record twice.
            _ptr = null;
        }
    }

    private void ReleaseAll()
    {
        FreePointer();
    }

    /// <summary>
    /// Returns the holder itself so the call can be chained; the rules of Attach apply unchanged.
    /// </summary>
    public NativeEventSourceInf Assign(EventSourceInf* t)
    {
        Attach(t);
        return this;
    }

    /// <summary>
    /// Gives the raw pointer without transferring ownership, so the holder still deletes it on
    /// Dispose.
    /// </summary>
    public static EventSourceInf* GetPointer(NativeEventSourceInf an)
    {
        return an._ptr;
    }

    public static implicit operator EventSourceInf*(NativeEventSourceInf an)
    {
        return an._ptr;
    }

    /// <summary>
    /// After this the caller owns the record: the holder forgets it, so its Dispose no longer
    /// deletes it.
    /// </summary>
    public EventSourceInf* Detach()
    {
        EventSourceInf* c = _ptr;
        _ptr = null;
        return c;
    }

    /// <summary>
    /// Replacing the pointer deletes the old one when _bFree is set. Attaching the same pointer
    /// is a no-op, and attaching null detaches without freeing.
    /// </summary>
    public void Attach(EventSourceInf* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree) Module1.delete((void*)_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    /// <summary>
    /// Both branches end in FreePointer, since ReleaseAll only calls it, so the flag makes no
    /// difference to what is freed.
    /// </summary>
    protected virtual void Dispose(bool b)
    {
        if (b)
        {
            ReleaseAll();
        }
        else
        {
            FreePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

namespace RalteTec.GeoDataBase.Net
{
    /// <summary>
    /// 事件定义信息
    /// </summary>
    public class EvtSrcInf : IDisposable
    {
        /// <summary>
        /// Created once per object; each property reaches the record through the holder's implicit
        /// pointer conversion, which yields null once the holder has been disposed.
        /// </summary>
        private readonly NativeEventSourceInf m_pEventSrcInf;

        /// <summary>
        /// Creates a new zeroed 108-byte record, owned by this object and freed on dispose.
        /// </summary>
        public unsafe EvtSrcInf()
        {
            m_pEventSrcInf = new NativeEventSourceInf();
            // Assigning into the empty holder gives it the new record with its free flag still
            // set, so disposing this object deletes it. The name properties write up to offset 88
            // plus a 20-byte slot, so sizeof(EventSourceInf) has to reach at least byte 108.
            m_pEventSrcInf.Assign((EventSourceInf*)Module1.@new((uint)sizeof(EventSourceInf)));
        }

        /// <summary>
        /// EventSourceInf指针
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // The handle becomes IntPtr.Zero once the object is disposed, because the holder
                // nulls its pointer when it frees the record.
                var ptrSet = new IntPtr((void*)(EventSourceInf*)m_pEventSrcInf);

                return ptrSet;
            }
        }
        public unsafe RouteType Type
        {
            get
            {
                if ((EventSourceInf*)m_pEventSrcInf == null)
                {
                    return RouteType.MValPnt;
                }
                EventSourceInf* RMLoc = m_pEventSrcInf;
                // Only the first byte holds the route type: 0 reads as MValPnt, 1 as MValLin, and
                // any other byte value also reads back as MValPnt.
                switch (*((sbyte*)RMLoc))
                {
                    case 0:
                        return RouteType.MValPnt;
                    case 1:
                        return RouteType.MValLin;
                    default:
                        return RouteType.MValPnt;
                }
            }
            set
            {
                // A RouteType other than these two matches no case and leaves the stored byte as
                // it was.
                switch (value)
                {
                    case RouteType.MValPnt:
                        *((sbyte*)(EventSourceInf*)m_pEventSrcInf) = 0;
                        break;
                    case RouteType.MValLin:
                        *((sbyte*)(EventSourceInf*)m_pEventSrcInf) = 1;
                        break;
                }
            }
        }


        /// <summary>
        /// 测量单位:eMUndef=0,eMM=1,eMCM=2,eMDM=3,eMM1=10,eMKM=11,eMINCH=20,eMFOOT=21,eMYARD=22,eMMILE=23
        /// </summary>
        public unsafe Int32 Units
        {
            get
            {
                if ((EventSourceInf*)m_pEventSrcInf == null)
                {
                    return 0;
                }
                EventSourceInf* PRMLoc = m_pEventSrcInf;
                // The unit code is a 16-bit value at byte offset 2, widened to Int32 here; byte 1
                // is neither read nor written.
                return *((Int16*)((sbyte*)PRMLoc + 2));
            }
            set
            {
                if ((EventSourceInf*)m_pEventSrcInf == null)
                {
                    return;
                }
                // The value is narrowed to 16 bits. Codes such as 23 fit unchanged, while under
                // the default unchecked arithmetic 70000 would be stored as 4464.
                EventSourceInf* PRMLoc = m_pEventSrcInf;
                *((Int16*)((sbyte*)PRMLoc + 2)) = (Int16)value;
            }
        }


        public string RtIDFldName
        {
            get
            {
                unsafe
                {
                    if ((EventSourceInf*)this.m_pEventSrcInf == null)
                    {
                        return string.Empty;
                    }
                    // Reads the route ID field name as a null-terminated ANSI string that starts
                    // at offset 4.
                    return new string((sbyte*)(EventSourceInf*)this.m_pEventSrcInf + 4);
                }
            }
            set
            {
                unsafe
                {
                    // An empty string returns early, so this setter cannot be used to clear a
                    // stored name.
                    if ((EventSourceInf*)this.m_pEventSrcInf == null || string.Empty == value)
                    {
                        return;
                    }
                    sbyte* ptr1 = Module1.ManagedString2UnmanagedStringA(value);
                    // strncpy copies at most 20 bytes, the slot from offset 4 up to offset 24
                    // where the next name begins; the temporary ANSI copy is freed right after.
                    Module1.strncpy((sbyte*)(EventSourceInf*)this.m_pEventSrcInf + 4, ptr1, 20U);
                    if ((void*)ptr1 != null)
                    {
                        Module1.FreeUnmanagedString((void*)ptr1);
                    }
                }
            }
        }



        public bool MDirectionOffsetting
        {
            get
            {
                unsafe
                {
                    if ((EventSourceInf*)this.m_pEventSrcInf == null)
                    {
                        return false;
                    }
                    bool ret;
                    // The flag is a 32-bit int at offset 64, right after the three name slots; any
                    // nonzero value reads as true, and the setter stores 1 or 0.
                    ret = *((int*)((sbyte*)(EventSourceInf*)this.m_pEventSrcInf + 64)) != 0;
                    return ret;
                }
            }
            set
            {
                unsafe
                {
                    if ((EventSourceInf*)this.m_pEventSrcInf == null)
                    {
                        return;
                    }
                    *((int*)((sbyte*)(EventSourceInf*)this.m_pEventSrcInf + 64)) = value ? 1 : 0;
                }
            }
        }


        public string LatOffFldName
        {
            get
            {
                unsafe
                {
                    if ((EventSourceInf*)this.m_pEventSrcInf == null)
                    {
                        return string.Empty;
                    }
                    // Offset 24 is the second 20-byte slot, after the route ID field name.
                    return new string((sbyte*)(EventSourceInf*)this.m_pEventSrcInf + 24);
                }
            }
            set
            {
                unsafe
                {
                    if ((EventSourceInf*)this.m_pEventSrcInf == null || string.Empty == value)
                    {
                        return;
                    }
                    sbyte* ptr1 = Module1.ManagedString2UnmanagedStringA(value);
                    Module1.strncpy((sbyte*)(EventSourceInf*)this.m_pEventSrcInf + 24, ptr1, 20U);
                    if ((void*)ptr1 != null)
                    {
                        Module1.FreeUnmanagedString((void*)ptr1);
                    }
                }
            }
        }

        public string ErrFldName
        {
            get
            {
                unsafe
                {
                    if ((EventSourceInf*)this.m_pEventSrcInf == null)
                    {
                        return string.Empty;
                    }
                    // Offset 44 is the third 20-byte slot, ending where the int flag at 64 begins.
                    return new string((sbyte*)(EventSourceInf*)this.m_pEventSrcInf + 44);
                }
            }
            set
            {
                unsafe
                {
                    if ((EventSourceInf*)this.m_pEventSrcInf == null || string.Empty == value)
                    {
                        return;
                    }
                    sbyte* ptr1 = Module1.ManagedString2UnmanagedStringA(value);
                    Module1.strncpy((sbyte*)(EventSourceInf*)this.m_pEventSrcInf + 44, ptr1, 20U);
                    if ((void*)ptr1 != null)
                    {
                        Module1.FreeUnmanagedString((void*)ptr1);
                    }
                }
            }
        }

        /// <summary>
        /// 点事件测量值名字
        /// </summary>
        public string PntMidName
        {
            get
            {
                unsafe
                {
                    if ((EventSourceInf*)this.m_pEventSrcInf == null)
                    {
                        return string.Empty;
                    }
                    // Offset 68 is shared with LinFromName, so setting either property changes
                    // what the other one reads.
                    return new string((sbyte*)(EventSourceInf*)this.m_pEventSrcInf + 68);
                }
            }
            set
            {
                unsafe
                {
                    if ((EventSourceInf*)this.m_pEventSrcInf == null || string.Empty == value)
                    {
                        return;
                    }
                    sbyte* ptr1 = Module1.ManagedString2UnmanagedStringA(value);
                    Module1.strncpy((sbyte*)(EventSourceInf*)this.m_pEventSrcInf + 68, ptr1, 20U);
                    if ((void*)ptr1 != null)
                    {
                        Module1.FreeUnmanagedString((void*)ptr1);
                    }
                }
            }
        }


        /// <summary>
        /// 线事件起始位置的测量值名字
        /// </summary>
        public string LinFromName
        {
            get
            {
                unsafe
                {
                    if ((EventSourceInf*)this.m_pEventSrcInf == null)
                    {
                        return string.Empty;
                    }
                    return new string((sbyte*)(EventSourceInf*)this.m_pEventSrcInf + 68);
                }
            }
            set
            {
                unsafe
                {
                    if ((EventSourceInf*)this.m_pEventSrcInf == null || string.Empty == value)
                    {
                        return;
                    }
                    sbyte* ptr1 = Module1.ManagedString2UnmanagedStringA(value);
                    // Writing at offset 68 overwrites any PntMidName stored in the same slot.
                    Module1.strncpy((sbyte*)(EventSourceInf*)this.m_pEventSrcInf + 68, ptr1, 20U);
                    if ((void*)ptr1 != null)
                    {
                        Module1.FreeUnmanagedString((void*)ptr1);
                    }
                }
            }
        }


        /// <summary>
        /// 线事件终止位置的测量值名字
        /// </summary>
        public string LinToName
        {
            get
            {
                unsafe
                {
                    if ((EventSourceInf*)this.m_pEventSrcInf == null)
                    {
                        return string.Empty;
                    }
                    // Offset 88 is the last 20-byte slot, running up to byte 108.
                    return new string((sbyte*)(EventSourceInf*)this.m_pEventSrcInf + 88);
                }
            }
            set
            {
                unsafe
                {
                    if ((EventSourceInf*)this.m_pEventSrcInf == null || string.Empty == value)
                    {
                        return;
                    }
                    sbyte* ptr1 = Module1.ManagedString2UnmanagedStringA(value);
                    Module1.strncpy((sbyte*)(EventSourceInf*)this.m_pEventSrcInf + 88, ptr1, 20U);
                    if ((void*)ptr1 != null)
                    {
                        Module1.FreeUnmanagedString((void*)ptr1);
                    }
                }
            }
        }

        /// <summary>
        /// 释放托管资源
        /// </summary>
        public void ReleaseManagedInfo()
        {
        }

        /// <summary>
        /// Dispose(false) does nothing here. On Dispose(true) the finally block disposes the
        /// holder, freeing the native record even if ReleaseManagedInfo throws.
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseManagedInfo();
                }
                finally
                {
                    m_pEventSrcInf.Dispose();
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
