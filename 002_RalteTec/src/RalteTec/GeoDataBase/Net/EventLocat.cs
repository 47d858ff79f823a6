/*
 * Wraps a native event-source resource record so managed code can read and write its fields in
 * place. NativeEventSrcResInf holds the raw pointer and, while its free flag is set, deletes it
 * when it is replaced or disposed. EvtSrcResInf allocates the record through Module1.@new, hands
 * it to that holder, and maps each property to a fixed byte offset: two 32-bit integers at 108 and
 * 112, and five 20-byte character slots at 116, 136, 156, 176 and 196. Every accessor checks the
 * holder's pointer first, so after Dispose getters return 0 or an empty string and setters do
 * nothing. Handle exposes the same address for native calls.
 */
using System;

/// <summary>
/// Holds one EventSrcResInf pointer. _bFree starts true, so by default the holder deletes whatever
/// it holds when that pointer is replaced or disposed.
/// </summary>
internal unsafe class NativeEventSrcResInf : IDisposable
{
    private EventSrcResInf* _ptr;
    /// <summary>
    /// When false, neither FreePointer nor Attach deletes the pointer, so releasing it is left to
    /// whoever owns it. The flag is read at the moment of each delete, not when the pointer was
    /// attached.
    /// </summary>
    private bool _bFree;

    public NativeEventSrcResInf()
    {
        _ptr = null;
        _bFree = true;
    }

    private void FreePointer()
    {
        // Setting the field to null after the delete makes a second Dispose a no-op rather than a
        // second delete of the same address.
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            _ptr = null;
        }
    }

    private void ReleaseAll()
    {
        FreePointer();
    }

    /// <summary>
    /// Returns this so that creating the holder and attaching a pointer can be chained, as the
    /// EvtSrcResInf constructor does.
    /// </summary>
    public NativeEventSrcResInf Assign(EventSrcResInf* t)
    {
        Attach(t);
        return this;
    }

    public static EventSrcResInf* GetPointer(NativeEventSrcResInf an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Both this operator and GetPointer read the field directly, so passing a null holder throws
    /// NullReferenceException instead of yielding a null pointer.
    /// </summary>
    public static implicit operator EventSrcResInf*(NativeEventSrcResInf an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Hands the pointer back without deleting it. The caller then owns it, and a later Dispose of
    /// this holder frees nothing.
    /// </summary>
    public EventSrcResInf* Detach()
    {
        EventSrcResInf* c = _ptr;
        _ptr = null;
        return c;
    }

    /// <summary>
    /// Replacing the pointer deletes the old one when _bFree is set. Attaching the same pointer
    /// is a no-op, and attaching null detaches without freeing.
    /// </summary>
    public void Attach(EventSrcResInf* t)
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

    /// <summary>
    /// Call with false before disposing when the native object is owned elsewhere. Otherwise the
    /// holder deletes it.
    /// </summary>
    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    /// <summary>
    /// Both branches end in FreePointer, so the outcome is the same whether the argument is true or
    /// false.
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
    /// 事件源资源信息
    /// </summary>
    public class EvtSrcResInf : IDisposable
    {
        /// <summary>
        /// Readonly and assigned in the constructor, so the holder itself is never null. Only the
        /// pointer inside it can become null, and every accessor checks for that.
        /// </summary>
        private readonly NativeEventSrcResInf m_pEventSrcResInf;

        /// <summary>
        /// Creates a new zeroed 216-byte record, owned by this object and freed on dispose.
        /// </summary>
        public unsafe EvtSrcResInf()
        {
            m_pEventSrcResInf = new NativeEventSrcResInf();
            // Allocates sizeof(EventSrcResInf) bytes natively. Assign gives the holder ownership
            // with its free flag left true, so disposing this object deletes the record.
            m_pEventSrcResInf.Assign((EventSrcResInf*)Module1.@new((uint)sizeof(EventSrcResInf)));
        }

        /// <summary>
        /// EventSrcResInf指针
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // Goes through the implicit conversion, so after Dispose this returns IntPtr.Zero.
                // A Handle taken earlier still holds the old address.
                var ptrSet = new IntPtr((void*)(EventSrcResInf*)m_pEventSrcResInf);

                return ptrSet;
            }
        }


        /// <summary>
        /// 点事件资源索引
        /// </summary>
        public unsafe Int32 DsID
        {
            get
            {
                if ((EventSrcResInf*)m_pEventSrcResInf == null)
                {
                    return 0;
                }
                EventSrcResInf* PRMLoc = m_pEventSrcResInf;
                // Reads the 32-bit value at offset 108 directly in native memory. A native call
                // that writes the record through Handle is seen here at once, with no copy to
                // refresh.
                return *((Int32*)((sbyte*)PRMLoc + 108));
            }
            set
            {
                if ((EventSrcResInf*)m_pEventSrcResInf == null)
                {
                    return;
                }
                EventSrcResInf* PRMLoc = m_pEventSrcResInf;
                *((Int32*)((sbyte*)PRMLoc + 108)) = value;
            }
        }


        /// <summary>
        /// 线事件资源索引
        /// </summary>
        public unsafe Int32 gdbID
        {
            get
            {
                if ((EventSrcResInf*)m_pEventSrcResInf == null)
                {
                    return 0;
                }
                EventSrcResInf* PRMLoc = m_pEventSrcResInf;
                // Offset 112 is the 32-bit slot immediately after DsID at 108.
                return *((Int32*)((sbyte*)PRMLoc + 112));
            }
            set
            {
                if ((EventSrcResInf*)m_pEventSrcResInf == null)
                {
                    return;
                }
                EventSrcResInf* PRMLoc = m_pEventSrcResInf;
                *((Int32*)((sbyte*)PRMLoc + 112)) = value;
            }
        }


        /// <summary>
        /// 事件源类名
        /// </summary>
        public string OclsName
        {
            get
            {
                unsafe
                {
                    if ((EventSrcResInf*)this.m_pEventSrcResInf == null)
                    {
                        return string.Empty;
                    }
                    // Reads bytes from offset 116 up to the first zero byte. When the name was
                    // written by the setter, the zero at index 19 keeps this read inside the
                    // 20-byte slot.
                    return new string((sbyte*)(EventSrcResInf*)this.m_pEventSrcResInf + 116);
                }
            }
            set
            {
                unsafe
                {
                    // A null record, a null value or an empty string leaves the name unchanged. At
                    // most 19 bytes are kept, and the slot's last byte is always the terminator.
                    if ((EventSrcResInf*)this.m_pEventSrcResInf == null || string.Empty == value)
                    {
                        return;
                    }
                    sbyte* ptr1 = Module1.ManagedString2UnmanagedStringA(value);
                    if ((void*)ptr1 != null)
                    {
                        // strncpy pads with zeros when the source is shorter than 20 bytes and
                        // adds no terminator when it is 20 or longer. That is why byte 19 is
                        // forced to zero on the next line.
                        Module1.strncpy((sbyte*)(EventSrcResInf*)this.m_pEventSrcResInf + 116, ptr1, 20U);
                        ((sbyte*)(EventSrcResInf*)this.m_pEventSrcResInf + 116)[19] = 0;
                        // Released only after its bytes are copied, so the record keeps its own
                        // copy and holds no reference to the temporary buffer.
                        Module1.FreeUnmanagedString((void*)ptr1);
                    }
                }
            }
        }


        /// <summary>
        /// 线路ID字段名
        /// </summary>

        public string RIDName
        {
            get
            {
                unsafe
                {
                    if ((EventSrcResInf*)this.m_pEventSrcResInf == null)
                    {
                        return string.Empty;
                    }
                    // This slot starts at offset 136, 20 bytes after the class-name slot, so the
                    // two slots never overlap.
                    return new string((sbyte*)(EventSrcResInf*)this.m_pEventSrcResInf + 136);
                }
            }
            set
            {
                unsafe
                {
                    // Same rules as the class name. For example, a 30-character ASCII field name
                    // keeps its first 19 characters, because strncpy copies 20 bytes and byte 19
                    // is then overwritten with zero.
                    if ((EventSrcResInf*)this.m_pEventSrcResInf == null || string.Empty == value)
                    {
                        return;
                    }
                    sbyte* ptr1 = Module1.ManagedString2UnmanagedStringA(value);
                    if ((void*)ptr1 != null)
                    {
                        Module1.strncpy((sbyte*)(EventSrcResInf*)this.m_pEventSrcResInf + 136, ptr1, 20U);
                        ((sbyte*)(EventSrcResInf*)this.m_pEventSrcResInf + 136)[19] = 0;
                        Module1.FreeUnmanagedString((void*)ptr1);
                    }
                }
            }
        }


        /// <summary>
        /// 测量起始值字段名： 如里程1，已桩号1
        /// </summary>
        public string RMSName
        {
            get
            {
                unsafe
                {
                    if ((EventSrcResInf*)this.m_pEventSrcResInf == null)
                    {
                        return string.Empty;
                    }
                    // Slot at offset 156, the third of the five 20-byte name slots.
                    return new string((sbyte*)(EventSrcResInf*)this.m_pEventSrcResInf + 156);
                }
            }
            set
            {
                unsafe
                {
                    if ((EventSrcResInf*)this.m_pEventSrcResInf == null || string.Empty == value)
                    {
                        return;
                    }
                    sbyte* ptr1 = Module1.ManagedString2UnmanagedStringA(value);
                    if ((void*)ptr1 != null)
                    {
                        Module1.strncpy((sbyte*)(EventSrcResInf*)this.m_pEventSrcResInf + 156, ptr1, 20U);
                        ((sbyte*)(EventSrcResInf*)this.m_pEventSrcResInf + 156)[19] = 0;
                        Module1.FreeUnmanagedString((void*)ptr1);
                    }
                }
            }
        }



        /// <summary>
        /// 测量起始值字段名： 如里程1，已桩号2
        /// </summary>

        public string RFMsName
        {
            get
            {
                unsafe
                {
                    if ((EventSrcResInf*)this.m_pEventSrcResInf == null)
                    {
                        return string.Empty;
                    }
                    // Slot at offset 176, between the RMSName slot and the RTMsName slot.
                    return new string((sbyte*)(EventSrcResInf*)this.m_pEventSrcResInf + 176);
                }
            }
            set
            {
                unsafe
                {
                    if ((EventSrcResInf*)this.m_pEventSrcResInf == null || string.Empty == value)
                    {
                        return;
                    }
                    sbyte* ptr1 = Module1.ManagedString2UnmanagedStringA(value);
                    if ((void*)ptr1 != null)
                    {
                        Module1.strncpy((sbyte*)(EventSrcResInf*)this.m_pEventSrcResInf + 176, ptr1, 20U);
                        ((sbyte*)(EventSrcResInf*)this.m_pEventSrcResInf + 176)[19] = 0;
                        Module1.FreeUnmanagedString((void*)ptr1);
                    }
                }
            }
        }


        /// <summary>
        /// 测量终止值字段名： 如里程2，已桩号3
        /// </summary>
        public string RTMsName
        {
            get
            {
                unsafe
                {
                    if ((EventSrcResInf*)this.m_pEventSrcResInf == null)
                    {
                        return string.Empty;
                    }
                    // Slot at offset 196, the last one; it ends at byte 216, the end of the
                    // record.
                    return new string((sbyte*)(EventSrcResInf*)this.m_pEventSrcResInf + 196);
                }
            }
            set
            {
                unsafe
                {
                    if ((EventSrcResInf*)this.m_pEventSrcResInf == null || string.Empty == value)
                    {
                        return;
                    }
                    sbyte* ptr1 = Module1.ManagedString2UnmanagedStringA(value);
                    if ((void*)ptr1 != null)
                    {
                        Module1.strncpy((sbyte*)(EventSrcResInf*)this.m_pEventSrcResInf + 196, ptr1, 20U);
                        ((sbyte*)(EventSrcResInf*)this.m_pEventSrcResInf + 196)[19] = 0;
                        Module1.FreeUnmanagedString((void*)ptr1);
                    }
                }
            }
        }

        /// <summary>
        /// 释放托管资源
        /// </summary>
        public void ReleaseManagedResInf()
        {
        }

        /// <summary>
        /// Only the disposing path releases anything. The finally block frees the native record
        /// even if ReleaseManagedResInf throws.
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseManagedResInf();
                }
                finally
                {
                    m_pEventSrcResInf.Dispose();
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
