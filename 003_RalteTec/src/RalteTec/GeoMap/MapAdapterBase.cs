/*
 * Manages two kinds of native memory from managed code. NativeCustomBaseInfoPtr holds a raw
 * GCustomBaseInfo pointer, and a free flag decides whether the holder deletes it when replaced or
 * disposed. CustomBaseInfo allocates one such descriptor and reads and writes it as fixed-size
 * ANSI text fields and two Int16 fields at fixed byte offsets. DocumentItem pairs a native item
 * pointer, which subclasses attach, with a native listener that it allocates and frees itself. Its
 * public GetProperty checks the pointers first and then calls a protected lookup that subclasses
 * override.
 */
using System;
using System.Security;

/// <summary>
/// Owns its pointer while _bFree is set, which is the default. In that state, Attach with a
/// different pointer and Dispose both delete the held pointer through Module1.delete. After
/// SetFreeFlag(false) the holder is a borrowed view and never deletes.
/// </summary>
class NativeCustomBaseInfoPtr : IDisposable
{
        private unsafe global::GCustomBaseInfo* _ptr;
        private Boolean _bFree;
        public unsafe NativeCustomBaseInfoPtr()
        {
            this._ptr = null;
            this._bFree = true;
        }
        private unsafe void ReleaseNative()
        {
            if (this._bFree && this._ptr != null)
            {
                global::Module1.delete(this._ptr);
                this._ptr = null;
            }
        }
        private void DisposeManaged()
        {
            this.ReleaseNative();
        }
        /// <summary>
        /// Works like C++ assignment: it attaches t under the rules of Attach and returns this same
        /// holder, so an owned pointer that gets replaced is deleted.
        /// </summary>
        public unsafe NativeCustomBaseInfoPtr op_Assign(global::GCustomBaseInfo* t)
        {
            this.Attach(t);
            return this;
        }
        public static unsafe global::GCustomBaseInfo* op_MemberSelection(NativeCustomBaseInfoPtr an)
        {
            return an._ptr;
        }
        /// <summary>
        /// Returns the held pointer, which is null before any Attach and after Detach or an owned
        /// release; the null checks in CustomBaseInfo depend on this.
        /// </summary>
        public unsafe static implicit operator global::GCustomBaseInfo*(NativeCustomBaseInfoPtr an)
        {
            return an._ptr;
        }
        /// <summary>
        /// Gives up the pointer without deleting it, so the caller takes over its lifetime and the
        /// holder then reads as null.
        /// </summary>
        public unsafe global::GCustomBaseInfo* Detach()
        {
            global::GCustomBaseInfo* pointer = this._ptr;
            this._ptr = null;
            return pointer;
        }
        public unsafe void Attach(global::GCustomBaseInfo* t)
        {
            if (t == null)
            {
                // Attaching null only drops the held pointer; it never deletes it.
                this.Detach();
            }
            else if (this._ptr != t)
            {
                // Deletes the old pointer only when _bFree is set; at first _ptr may be null.
                if (this._bFree)
                {
                    global::Module1.delete(this._ptr);
                }
                // Re-attaching the pointer already held skips this branch, so an owned pointer is
                // never deleted and then kept.
                this._ptr = t;
            }
        }
        public void SetFreeFlag(Boolean bfree)
        {
            this._bFree = bfree;
        }
        /// <summary>
        /// Both paths end in ReleaseNative, which nulls _ptr after deleting, so a second Dispose
        /// does nothing.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.ReleaseNative();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
}

namespace RalteTec.GeoMap
{
public partial class CustomBaseInfo : IDisposable
{
        /// <summary>
        /// An owning holder: nothing here clears its free flag, so disposal deletes the descriptor.
        /// </summary>
        private readonly NativeCustomBaseInfoPtr m_native;
        /// <summary>
        /// A new descriptor owns zeroed native memory of the descriptor's size.
        /// </summary>
        public unsafe CustomBaseInfo()
        {
            this.m_native = new NativeCustomBaseInfoPtr();
            this.m_native.Attach((global::GCustomBaseInfo*)global::Module1.@new((uint)sizeof(global::GCustomBaseInfo)));
        }
        /// <summary>
        /// Raw pointer into memory this object owns. It is valid only until Dispose and is zero
        /// afterwards.
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr((global::GCustomBaseInfo*)this.m_native);
            }
        }
        /// <summary>
        /// The clone first allocates its own descriptor. Module1.csp is then called with the
        /// clone's pointer first and this object's second, and each object later frees only its own
        /// memory.
        /// </summary>
        public unsafe CustomBaseInfo Clone()
        {
            CustomBaseInfo clone = new CustomBaseInfo();
            IntPtr handle = clone.Handle;
            global::Module1.csp((global::GCustomBaseInfo*)handle.ToPointer(), (global::GCustomBaseInfo*)this.m_native);
            return clone;
        }
        /// <summary>
        /// A 64-byte (0x40) ANSI field at offset 0 of the descriptor; the getter returns null once
        /// the descriptor is gone.
        /// </summary>
        public unsafe String DllName
        {
            get
            {
                if ((global::GCustomBaseInfo*)this.m_native == null)
                {
                    return null;
                }
                return global::Module1.UnManagedString2ManagedStringA((sbyte*)NativeCustomBaseInfoPtr.op_MemberSelection(this.m_native));
            }
            set
            {
                if ((global::GCustomBaseInfo*)this.m_native == null)
                {
                    return;
                }
                sbyte* text = global::Module1.ManagedString2UnmanagedStringA(value);
                if (text == null)
                {
                    return;
                }
                UInt32 length = global::Module1.strlen(text);
                // Truncates to 63 bytes so the terminator fits in the 64-byte field. For example,
                // a 100-character name copies 63 bytes and writes the 0 at index 63, the field's
                // last byte.
                if (length > 0x40 - 1)
                {
                    length = 0x40 - 1;
                }
                sbyte* target = (sbyte*)NativeCustomBaseInfoPtr.op_MemberSelection(this.m_native);
                global::Module1.memcpy(target, text, length);
                target[length] = 0;
                // The temporary unmanaged copy reaches Module1.dic only on this path; if
                // conversion returns null, the setter returns earlier and leaves the field
                // unchanged.
                global::Module1.dic(text);
            }
        }
        /// <summary>
        /// The next 64-byte field, at offset 0x40 directly after DllName, with the same 63-byte
        /// limit.
        /// </summary>
        public unsafe String ClassName
        {
            get
            {
                if ((global::GCustomBaseInfo*)this.m_native == null)
                {
                    return null;
                }
                return global::Module1.UnManagedString2ManagedStringA((sbyte*)NativeCustomBaseInfoPtr.op_MemberSelection(this.m_native) + 0x40);
            }
            set
            {
                if ((global::GCustomBaseInfo*)this.m_native == null)
                {
                    return;
                }
                sbyte* text = global::Module1.ManagedString2UnmanagedStringA(value);
                if (text == null)
                {
                    return;
                }
                UInt32 length = global::Module1.strlen(text);
                if (length > 0x40 - 1)
                {
                    length = 0x40 - 1;
                }
                sbyte* target = (sbyte*)NativeCustomBaseInfoPtr.op_MemberSelection(this.m_native) + 0x40;
                global::Module1.memcpy(target, text, length);
                target[length] = 0;
                global::Module1.dic(text);
            }
        }
        /// <summary>
        /// Starts at 0x80 (128) and is 0x104 (260) bytes long, so at most 259 bytes of text are
        /// copied.
        /// </summary>
        public unsafe String RenderName
        {
            get
            {
                if ((global::GCustomBaseInfo*)this.m_native == null)
                {
                    return null;
                }
                return global::Module1.UnManagedString2ManagedStringA((sbyte*)NativeCustomBaseInfoPtr.op_MemberSelection(this.m_native) + 0x80);
            }
            set
            {
                if ((global::GCustomBaseInfo*)this.m_native == null)
                {
                    return;
                }
                sbyte* text = global::Module1.ManagedString2UnmanagedStringA(value);
                if (text == null)
                {
                    return;
                }
                UInt32 length = global::Module1.strlen(text);
                if (length > 0x104 - 1)
                {
                    length = 0x104 - 1;
                }
                sbyte* target = (sbyte*)NativeCustomBaseInfoPtr.op_MemberSelection(this.m_native) + 0x80;
                global::Module1.memcpy(target, text, length);
                target[length] = 0;
                global::Module1.dic(text);
            }
        }
        /// <summary>
        /// Follows RenderName at 0x80 + 0x104 = 0x184 (388) and is also 260 bytes long, so it ends
        /// at 0x288.
        /// </summary>
        public unsafe String Descript
        {
            get
            {
                if ((global::GCustomBaseInfo*)this.m_native == null)
                {
                    return null;
                }
                return global::Module1.UnManagedString2ManagedStringA((sbyte*)NativeCustomBaseInfoPtr.op_MemberSelection(this.m_native) + 0x184);
            }
            set
            {
                if ((global::GCustomBaseInfo*)this.m_native == null)
                {
                    return;
                }
                sbyte* text = global::Module1.ManagedString2UnmanagedStringA(value);
                if (text == null)
                {
                    return;
                }
                UInt32 length = global::Module1.strlen(text);
                if (length > 0x104 - 1)
                {
                    length = 0x104 - 1;
                }
                sbyte* target = (sbyte*)NativeCustomBaseInfoPtr.op_MemberSelection(this.m_native) + 0x184;
                global::Module1.memcpy(target, text, length);
                target[length] = 0;
                global::Module1.dic(text);
            }
        }
        /// <summary>
        /// An Int16 at offset 0x288 (648), directly after Descript. The getter returns -1 when
        /// there is no descriptor, and a set in that state is silently dropped.
        /// </summary>
        public unsafe Int16 MidWareType
        {
            get
            {
                if ((global::GCustomBaseInfo*)this.m_native == null)
                {
                    return -1;
                }
                return *((Int16*)((byte*)NativeCustomBaseInfoPtr.op_MemberSelection(this.m_native) + 0x288));
            }
            set
            {
                if ((global::GCustomBaseInfo*)this.m_native != null)
                {
                    *((Int16*)((byte*)NativeCustomBaseInfoPtr.op_MemberSelection(this.m_native) + 0x288)) = value;
                }
            }
        }
        /// <summary>
        /// An Int16 at 0x28a, the two bytes after MidWareType, with the same -1 and no-op behaviour
        /// when there is no descriptor.
        /// </summary>
        public unsafe Int16 GeoDataType
        {
            get
            {
                if ((global::GCustomBaseInfo*)this.m_native == null)
                {
                    return -1;
                }
                return *((Int16*)((byte*)NativeCustomBaseInfoPtr.op_MemberSelection(this.m_native) + 0x28a));
            }
            set
            {
                if ((global::GCustomBaseInfo*)this.m_native != null)
                {
                    *((Int16*)((byte*)NativeCustomBaseInfoPtr.op_MemberSelection(this.m_native) + 0x28a)) = value;
                }
            }
        }
        public void DisposeManaged()
        {
        }
        /// <summary>
        /// Only the disposing path releases the descriptor, and the finally block frees it even if
        /// DisposeManaged throws. Afterwards the properties return null or -1.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
                }
                finally
                {
                    ((IDisposable)this.m_native).Dispose();
                }
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
}

public partial class DocumentItem : IDisposable
{
        /// <summary>
        /// Null in the base class until a subclass attaches a native item; every member here checks
        /// it first.
        /// </summary>
        protected unsafe global::GDocumentItem* m_native;
        /// <summary>
        /// Set to true by the constructor; the base disposal never reads it and does not delete
        /// m_native.
        /// </summary>
        public Boolean m_isFree;
        /// <summary>
        /// Allocated by the constructor and deleted and nulled on disposal, after which the public
        /// GetProperty returns null.
        /// </summary>
        protected unsafe global::CGeoMapListener* m_listener;
        /// <summary>
        /// Every document item gets its own native listener, which the subclasses register for the
        /// item's events; no native item is attached yet, and the item counts as free until a
        /// subclass adopts a pointer it does not own.
        /// </summary>
        protected unsafe DocumentItem()
        {
            this.m_native = null;
            this.m_isFree = true;
            this.m_listener = (global::CGeoMapListener*)global::Module1.@new((uint)sizeof(global::CGeoMapListener));
        }
        /// <summary>
        /// The kind of document item, as the native item reports it; 0 when there is no native item.
        /// </summary>
        public virtual unsafe DocItemType DocItemType
        {
            get
            {
                if (this.m_native == null)
                {
                    return (DocItemType)0;
                }
                return (DocItemType)global::Module1.GDocumentItem_GetType(this.m_native);
            }
        }
        /// <summary>
        /// Reads a named property of the native item. A plain document item keeps no named
        /// properties, so it reports none; the item types that have some override this.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected virtual bool GetProperty(String name, out Object value)
        {
            value = null;
            return false;
        }
        private unsafe void ReleaseListener()
        {
            if (this.m_listener != null)
            {
                global::Module1.delete(this.m_listener);
                this.m_listener = null;
            }
        }
        private void DisposeManaged()
        {
            this.ReleaseListener();
        }
        /// <summary>
        /// Zero until a subclass attaches a native item.
        /// </summary>
        public virtual unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr(this.m_native);
            }
        }
        /// <summary>
        /// Returns null in several cases: no native item, no listener, a null or empty name,
        /// Module1.cyf rejecting the listener, or the overridable lookup reporting false. A null
        /// result therefore does not tell which of these happened.
        /// </summary>
        public virtual unsafe Object GetProperty(String name)
        {
            Object value = null;
            if (this.m_native == null || this.m_listener == null || String.IsNullOrEmpty(name))
            {
                return null;
            }
            if (!global::Module1.cyf(this.m_listener))
            {
                return null;
            }
            if (!this.GetProperty(name, out value))
            {
                return null;
            }
            return value;
        }
        /// <summary>
        /// The base class frees only the listener, on both paths. ReleaseListener nulls the field,
        /// so disposing again is harmless.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.ReleaseListener();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The shape of native event callbacks: a single untyped pointer to the event data.
        /// </summary>
        protected unsafe delegate void EventHandle(void* lParam);
}
}
