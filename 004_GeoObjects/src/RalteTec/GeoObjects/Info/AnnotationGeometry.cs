/*
 * Wraps fixed-layout native annotation records in managed objects and forwards annotation geometry
 * work to native routines. The arc, circle and image info classes each keep a handle holding a
 * pointer to their record, plus a flag that says whether the handle deletes the record on dispose.
 * Their properties read and write fields at fixed byte offsets, and Save and Load move a
 * fixed-size byte image of the record. GeoAnno keeps a native annotation record and an anchor dot.
 * It reads a type byte in that record to decide which info class to build. Its geometry operations
 * pass the record, and where placement matters the anchor dot, to native routines.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// The arc ann info.
    /// </summary>
    public class ArcAnnInfo : global::RalteTec.GeoObjects.Info.AnnInfo, IDisposable
    {
        /// <summary>
        /// The m_native.
        /// </summary>
        private readonly ArcInfoHandle m_native;

        /// <summary>
        /// Creates a new zeroed native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe ArcAnnInfo()
        {
            // The handle starts as an owner, so the record allocated on the next line is deleted
            // when this object is disposed.
            m_native = new ArcInfoHandle();
            // The allocation is sizeof(ANN_ARC_INFO) bytes. Every property below addresses it from
            // its start by a byte offset.
            m_native.op_Assign((ANN_ARC_INFO*)Module1.@new((uint)sizeof(ANN_ARC_INFO)));
        }

        /// <summary>
        /// Wraps an existing native record without taking ownership: the caller keeps it alive and
        /// frees it.
        /// </summary>
        public unsafe ArcAnnInfo(IntPtr handle)
        {
            m_native = new ArcInfoHandle();
            m_native.op_Assign((ANN_ARC_INFO*)handle.ToPointer());
            // The free flag is cleared only after the pointer is attached. From then on, disposing
            // this wrapper leaves the borrowed record alone.
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// Returns a new object that owns a copy of the native record, or null when there is no record.
        /// </summary>
        public virtual unsafe GeomInfo Clone()
        {
            // A wrapper without a record has nothing to copy, so the clone is null rather than an
            // empty object.
            if ((ANN_ARC_INFO*)m_native == null)
            {
                return null;
            }
            // The clone gets its own owned record from the parameterless constructor. The memcpy
            // then overwrites that record with this one's bytes, so disposing either object never
            // frees the other's record.
            ArcAnnInfo info = new ArcAnnInfo();
            Module1.memcpy((ANN_ARC_INFO*)info.m_native, (ANN_ARC_INFO*)m_native, (uint)sizeof(ANN_ARC_INFO));
            return info;
        }

        /// <summary>
        /// Gets a value indicating whether handle.
        /// </summary>
        public virtual IntPtr Handle
        {
            get
            {
                unsafe
                {
                    // Gives IntPtr.Zero when no record is attached. The address is usable only
                    // while this object is undisposed, and GeoAnno hands it to native calls that
                    // read or fill the record.
                    IntPtr result = new IntPtr((ANN_ARC_INFO*)m_native);
                    return result;
                }
            }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        public virtual GeomType Type
        {
            get
            {
                GeomType result = GeomType.Ann;
                return result;
            }
        }

        /// <summary>
        /// Gets or sets the lib id.
        /// </summary>
        public virtual int LibID
        {
            get
            {
                int result = 0;
                return result;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets the ann type.
        /// </summary>
        public virtual AnnType AnnType
        {
            get
            {
                // GeoAnno builds this class when the annotation's type byte is 4.
                AnnType result = AnnType.Arc;
                return result;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ovprnt.
        /// </summary>
        public virtual bool Ovprnt
        {
            get
            {
                bool result;
                unsafe
                {
                    if ((ANN_ARC_INFO*)m_native != null)
                    {
                        int ovprnt = 0;
                        result = ovprnt > 0 ? false : true;
                    }
                    else
                    {
                        result = false;
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    ANN_ARC_INFO* native = m_native;
                }
            }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public int Color
        {
            get
            {
                int result;
                unsafe
                {
                    // Record layout used by the accessors: Color as an int at offset 0, Radius as
                    // a double at 8, BeginAngle as a float at 16, EndAngle at 20 and PenWidth at
                    // 24. Bytes 4 to 7 and 28 to 31 have no accessor but are part of the 32-byte
                    // Save image.
                    if ((ANN_ARC_INFO*)m_native != null)
                    {
                        result = *(int*)(ArcInfoHandle.op_MemberSelection(m_native));
                    }
                    else
                    {
                        // Reading through a missing record gives 0 instead of failing, so a
                        // default value and an absent record look the same.
                        result = 0;
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    // Writes through a missing record are dropped silently, so no error is raised.
                    if ((ANN_ARC_INFO*)m_native != null)
                    {
                        *(int*)(ArcInfoHandle.op_MemberSelection(m_native)) = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the radius.
        /// </summary>
        public double Radius
        {
            get
            {
                double result;
                unsafe
                {
                    if ((ANN_ARC_INFO*)m_native != null)
                    {
                        // The double starts at offset 8, after the 4-byte Color and 4 more bytes.
                        result = *(double*)((IntPtr)ArcInfoHandle.op_MemberSelection(m_native) + 8);
                    }
                    else
                    {
                        result = 0;
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    if ((ANN_ARC_INFO*)m_native != null)
                    {
                        *(double*)((IntPtr)ArcInfoHandle.op_MemberSelection(m_native) + 8) = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the begin angle.
        /// </summary>
        public float BeginAngle
        {
            get
            {
                float result;
                unsafe
                {
                    if ((ANN_ARC_INFO*)m_native != null)
                    {
                        // BeginAngle is the float immediately after the 8-byte Radius.
                        result = *(float*)((IntPtr)ArcInfoHandle.op_MemberSelection(m_native) + 16);
                    }
                    else
                    {
                        result = 0;
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    if ((ANN_ARC_INFO*)m_native != null)
                    {
                        *(float*)((IntPtr)ArcInfoHandle.op_MemberSelection(m_native) + 16) = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the end angle.
        /// </summary>
        public float EndAngle
        {
            get
            {
                float result;
                unsafe
                {
                    if ((ANN_ARC_INFO*)m_native != null)
                    {
                        // EndAngle follows BeginAngle at offset 20.
                        result = *(float*)((IntPtr)ArcInfoHandle.op_MemberSelection(m_native) + 20);
                    }
                    else
                    {
                        result = 0;
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    if ((ANN_ARC_INFO*)m_native != null)
                    {
                        *(float*)((IntPtr)ArcInfoHandle.op_MemberSelection(m_native) + 20) = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the pen width.
        /// </summary>
        public float PenWidth
        {
            get
            {
                float result;
                unsafe
                {
                    if ((ANN_ARC_INFO*)m_native != null)
                    {
                        // PenWidth at offset 24 is the last accessed field. Its 4 bytes end at
                        // offset 27.
                        result = *(float*)((IntPtr)ArcInfoHandle.op_MemberSelection(m_native) + 24);
                    }
                    else
                    {
                        result = 0;
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    if ((ANN_ARC_INFO*)m_native != null)
                    {
                        *(float*)((IntPtr)ArcInfoHandle.op_MemberSelection(m_native) + 24) = value;
                    }
                }
            }
        }

        /// <summary>
        /// The save.
        /// </summary>
        /// <returns> The System.Byte[].</returns>
        public virtual byte[] Save()
        {
            byte[] result;
            unsafe
            {
                // No record gives null straight away, without allocating a buffer.
                if ((ANN_ARC_INFO*)m_native == null)
                {
                    result = null;
                }
                else
                {
                    byte[] byteBuf = null;
                    try
                    {
                        // The image is always 32 bytes, covering offsets 0 through 31: Color,
                        // Radius, both angles, PenWidth and the 4 bytes that follow it.
                        int nSize = 32;
                        // The record is staged in an unmanaged buffer, and Marshal.Copy then moves
                        // that buffer into the managed array.
                        sbyte* buf = (sbyte*)Module1.AllocUnmanagedBuffer((uint)nSize);
                        if (buf == null)
                        {
                            // A failed allocation leaves byteBuf null, so the method still ends by
                            // returning null.
                            result = null;
                        }
                        else
                        {
                            Module1.memcpy(buf, (ANN_ARC_INFO*)m_native, (uint)nSize);
                            byteBuf = new byte[nSize];

                            IntPtr ptrBuf = new IntPtr(buf);
                            System.Runtime.InteropServices.Marshal.Copy(ptrBuf, byteBuf, 0, nSize);
                            // The staging buffer is released as soon as its bytes are in the
                            // managed array.
                            Module1.FreeUnmanagedBuffer(buf);
                            buf = null;
                        }
                    }
                    catch (System.Exception)
                    {
                    }

                    // The catch leaves byteBuf as it was, so any exception also surfaces only as a
                    // null return.
                    result = byteBuf;
                }
            }
            return result;
        }

        /// <summary>
        /// The load.
        /// </summary>
        /// <param name="b">
        /// The System.Byte[].
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public virtual bool Load(byte[] b)
        {
            bool result;
            unsafe
            {
                // Returns false when there is no record or no input. The record is then untouched.
                if ((ANN_ARC_INFO*)m_native == null || b == null)
                {
                    result = false;
                }
                else
                {
                    try
                    {
                        int nSize = b.Length;
                        // Shorter arrays are rejected. Longer ones are accepted but only their
                        // first 32 bytes are used, so a 40-byte array loads bytes 0 to 31 and
                        // ignores 32 to 39.
                        if (nSize < 32)
                        {
                            result = false;
                        }
                        else
                        {
                            // The whole input array is staged, not just the 32 bytes that are
                            // kept.
                            sbyte* buf = (sbyte*)Module1.AllocUnmanagedBuffer((uint)nSize);
                            if (buf == null)
                            {
                                result = false;
                            }
                            else
                            {
                                IntPtr ptrBuf = new IntPtr(buf);
                                System.Runtime.InteropServices.Marshal.Copy(b, 0, ptrBuf, nSize);
                                // This is the only step that changes the record. Every rejection
                                // before it leaves the record as it was.
                                Module1.memcpy((ANN_ARC_INFO*)m_native, buf, 32u);
                                Module1.FreeUnmanagedBuffer(buf);
                                buf = null;
                                result = true;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        // Any exception becomes a false result.
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The release resources.
        /// </summary>
        public void ReleaseResources()
        {
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="b">
        /// The b.
        /// </param>
        protected virtual void Dispose(bool b)
        {
            // Only explicit disposal does anything here. A call with false releases nothing.
            if (b)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    // Running in finally means the handle is released even if ReleaseResources
                    // throws.
                    m_native.Dispose();
                }
            }
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization stops the runtime from finalizing this object after
            // Dispose.
            GC.SuppressFinalize(this);
        }
    }
}

/// <summary>
/// The circle ann info handle.
/// </summary>
internal class CircleInfoHandle : IDisposable
{
    /// <summary>
    /// The attached record, or null when the handle holds none.
    /// </summary>
    private unsafe ANN_CIRCLE_INFO* _ptr;
    /// <summary>
    /// True means this handle owns the record and deletes it when freeing. The constructor sets it,
    /// and borrowing wrappers clear it after attaching.
    /// </summary>
    private bool _bFree;

    /// <summary>
    /// Deletes only a record that is both owned and present, then nulls the pointer, so a repeated
    /// Dispose does nothing. A borrowed record keeps its pointer after this call.
    /// </summary>
    private unsafe void FreePointer()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }

    /// <summary>
    /// Both dispose paths end here, so explicit and non-explicit disposal behave the same way.
    /// </summary>
    private void ReleasePointer()
    {
        FreePointer();
    }

    /// <summary>
    /// This conversion is what lets the wrappers write (ANN_CIRCLE_INFO*)m_native == null. That
    /// test checks the attached pointer, not the handle object.
    /// </summary>
    public static unsafe implicit operator ANN_CIRCLE_INFO*(CircleInfoHandle handle)
    {
        ANN_CIRCLE_INFO* result = handle._ptr;
        return result;
    }

    /// <summary>
    /// Both branches end in FreePointer, whichever way disposal was requested.
    /// </summary>
    protected virtual void Dispose(bool b)
    {
        if (b)
        {
            ReleasePointer();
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

    public unsafe CircleInfoHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    /// <summary>
    /// Attaches the pointer and returns this handle, so it can be called straight after
    /// construction.
    /// </summary>
    public unsafe CircleInfoHandle op_Assign(ANN_CIRCLE_INFO* t)
    {
        Attach(t);
        CircleInfoHandle result = this;
        return result;
    }

    /// <summary>
    /// Returns the same pointer as the implicit conversion. The accessors add their byte offsets to
    /// it.
    /// </summary>
    public static unsafe ANN_CIRCLE_INFO* op_MemberSelection(CircleInfoHandle handle)
    {
        ANN_CIRCLE_INFO* result = handle._ptr;
        return result;
    }

    /// <summary>
    /// Gives up the pointer without deleting it. Whoever receives it must free it, because this
    /// handle's later Dispose no longer sees it.
    /// </summary>
    public unsafe ANN_CIRCLE_INFO* Detach()
    {
        ANN_CIRCLE_INFO* result = _ptr;
        _ptr = null;
        return result;
    }

    /// <summary>
    /// Attaching the pointer already held does nothing, which stops an owner from deleting the
    /// record it keeps. A different non-null pointer replaces the old one, and the old one is
    /// deleted first when _bFree is set. Null only detaches, without deleting.
    /// </summary>
    public unsafe void Attach(ANN_CIRCLE_INFO* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.delete(_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    /// <summary>
    /// Only changes what later frees do. It neither attaches nor deletes anything itself.
    /// </summary>
    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }
}

namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// The circle ann info.
    /// </summary>
    public class CircleAnnInfo : global::RalteTec.GeoObjects.Info.AnnInfo, IDisposable
    {
        /// <summary>
        /// The m_native.
        /// </summary>
        private readonly CircleInfoHandle m_native;

        /// <summary>
        /// Creates a new zeroed native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe CircleAnnInfo()
        {
            // The new handle owns its record, so disposing this object deletes it.
            m_native = new CircleInfoHandle();
            // The record is sizeof(ANN_CIRCLE_INFO) bytes, and all properties index into it by
            // byte offset.
            m_native.op_Assign((ANN_CIRCLE_INFO*)Module1.@new((uint)sizeof(ANN_CIRCLE_INFO)));
        }

        /// <summary>
        /// Wraps an existing native record without taking ownership: the caller keeps it alive and
        /// frees it.
        /// </summary>
        public unsafe CircleAnnInfo(IntPtr handle)
        {
            m_native = new CircleInfoHandle();
            // A zero handle reaches Attach as null and so goes through Detach. The wrapper then
            // has no record, every accessor returns its default, and Save returns null.
            m_native.op_Assign((ANN_CIRCLE_INFO*)handle.ToPointer());
            // Cleared after attaching, so Dispose leaves the caller's record alone.
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// Returns a new object that owns a copy of the native record, or null when there is no record.
        /// </summary>
        public virtual unsafe GeomInfo Clone()
        {
            // Nothing to copy without a record.
            if ((ANN_CIRCLE_INFO*)m_native == null)
            {
                return null;
            }
            // The clone owns a fresh record, and the memcpy overwrites it with this record's
            // bytes. Each object then frees only its own record.
            CircleAnnInfo info = new CircleAnnInfo();
            Module1.memcpy((ANN_CIRCLE_INFO*)info.m_native, (ANN_CIRCLE_INFO*)m_native, (uint)sizeof(ANN_CIRCLE_INFO));
            return info;
        }

        /// <summary>
        /// Gets a value indicating whether handle.
        /// </summary>
        public virtual IntPtr Handle
        {
            get
            {
                unsafe
                {
                    // IntPtr.Zero when no record is attached. GeoAnno passes this address to
                    // native calls.
                    IntPtr result = new IntPtr((ANN_CIRCLE_INFO*)m_native);
                    return result;
                }
            }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        public virtual GeomType Type
        {
            get
            {
                GeomType result = GeomType.Ann;
                return result;
            }
        }

        /// <summary>
        /// Gets or sets the lib id.
        /// </summary>
        public virtual int LibID
        {
            get
            {
                int result = 0;
                return result;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets the ann type.
        /// </summary>
        public virtual AnnType AnnType
        {
            get
            {
                // GeoAnno builds this class when the annotation's type byte is 5.
                AnnType result = AnnType.CirCle;
                return result;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ovprnt.
        /// </summary>
        public virtual bool Ovprnt
        {
            get
            {
                bool result;
                unsafe
                {
                    if ((ANN_CIRCLE_INFO*)m_native != null)
                    {
                        int ovprnt = 0;
                        result = ovprnt > 0 ? false : true;
                    }
                    else
                    {
                        result = false;
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    ANN_CIRCLE_INFO* native = m_native;
                }
            }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public int Color
        {
            get
            {
                int result;
                unsafe
                {
                    if ((ANN_CIRCLE_INFO*)m_native != null)
                    {
                        // Circle layout: Color as an int at offset 0, Radius as a double at 8,
                        // LineColor as an int at 16, PenWidth as a float at 20 and the fill flag
                        // as one byte at 24.
                        result = *(int*)(CircleInfoHandle.op_MemberSelection(m_native));
                    }
                    else
                    {
                        // A missing record reads as 0, the same as a stored zero.
                        result = 0;
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    // Without a record the assignment is dropped silently.
                    if ((ANN_CIRCLE_INFO*)m_native != null)
                    {
                        *(int*)(CircleInfoHandle.op_MemberSelection(m_native)) = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the radius.
        /// </summary>
        public double Radius
        {
            get
            {
                double result;
                unsafe
                {
                    if ((ANN_CIRCLE_INFO*)m_native != null)
                    {
                        // Radius starts at offset 8, the same place as in the arc record.
                        result = *(double*)((IntPtr)CircleInfoHandle.op_MemberSelection(m_native) + 8);
                    }
                    else
                    {
                        result = 0;
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    if ((ANN_CIRCLE_INFO*)m_native != null)
                    {
                        *(double*)((IntPtr)CircleInfoHandle.op_MemberSelection(m_native) + 8) = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the line color.
        /// </summary>
        public int LineColor
        {
            get
            {
                int result;
                unsafe
                {
                    if ((ANN_CIRCLE_INFO*)m_native != null)
                    {
                        // LineColor shares offsets 16 to 19, which the arc record uses for
                        // BeginAngle.
                        result = *(int*)((IntPtr)CircleInfoHandle.op_MemberSelection(m_native) + 16);
                    }
                    else
                    {
                        result = 0;
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    if ((ANN_CIRCLE_INFO*)m_native != null)
                    {
                        *(int*)((IntPtr)CircleInfoHandle.op_MemberSelection(m_native) + 16) = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the pen width.
        /// </summary>
        public float PenWidth
        {
            get
            {
                float result;
                unsafe
                {
                    if ((ANN_CIRCLE_INFO*)m_native != null)
                    {
                        // PenWidth here is at offset 20, not the arc record's 24.
                        result = *(float*)((IntPtr)CircleInfoHandle.op_MemberSelection(m_native) + 20);
                    }
                    else
                    {
                        result = 0;
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    if ((ANN_CIRCLE_INFO*)m_native != null)
                    {
                        *(float*)((IntPtr)CircleInfoHandle.op_MemberSelection(m_native) + 20) = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is fill.
        /// </summary>
        public bool IsFill
        {
            get
            {
                bool result;
                unsafe
                {
                    if ((ANN_CIRCLE_INFO*)m_native != null)
                    {
                        int isfill;
                        // Only the exact byte value 1 reads as filled. A stored 0, 2 or any other
                        // value gives false.
                        if (*(sbyte*)((IntPtr)CircleInfoHandle.op_MemberSelection(m_native) + 24) == 1)
                        {
                            isfill = 1;
                        }
                        else
                        {
                            isfill = 0;
                        }

                        result = isfill == 1 ? true : false;
                    }
                    else
                    {
                        result = false;
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    if ((ANN_CIRCLE_INFO*)m_native != null)
                    {
                        sbyte isfill;
                        if (value == true)
                        {
                            // The setter writes only 1 or 0, the two values the getter tells
                            // apart.
                            isfill = 1;
                        }
                        else
                        {
                            isfill = 0;
                        }

                        *((sbyte*)((IntPtr)CircleInfoHandle.op_MemberSelection(m_native) + 24)) = isfill;
                    }
                }
            }
        }

        /// <summary>
        /// The save.
        /// </summary>
        /// <returns> The System.Byte[].</returns>
        public virtual byte[] Save()
        {
            byte[] result;
            unsafe
            {
                // A missing record gives null at once.
                if ((ANN_CIRCLE_INFO*)m_native == null)
                {
                    result = null;
                }
                else
                {
                    byte[] byteBuf = null;
                    try
                    {
                        // The 32-byte image covers everything up to the fill byte at offset 24 and
                        // the 7 bytes after it.
                        int nSize = 32;
                        // Staged through an unmanaged buffer before being copied into the managed
                        // array.
                        sbyte* buf = (sbyte*)Module1.AllocUnmanagedBuffer((uint)nSize);
                        if (buf == null)
                        {
                            result = null;
                        }
                        else
                        {
                            Module1.memcpy(buf, (ANN_CIRCLE_INFO*)m_native, (uint)nSize);
                            byteBuf = new byte[nSize];

                            IntPtr ptrBuf = new IntPtr(buf);
                            System.Runtime.InteropServices.Marshal.Copy(ptrBuf, byteBuf, 0, nSize);
                            // The staging buffer is freed once its content is in the managed
                            // array.
                            Module1.FreeUnmanagedBuffer(buf);
                            buf = null;
                        }
                    }
                    catch (System.Exception)
                    {
                    }

                    // Allocation failure and any caught exception both leave byteBuf null.
                    result = byteBuf;
                }
            }

            return result;
        }

        /// <summary>
        /// The load.
        /// </summary>
        /// <param name="b">
        /// The System.Byte[].
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public virtual bool Load(byte[] b)
        {
            bool result;
            unsafe
            {
                // Returns false with no record or a null array, and changes nothing.
                if ((ANN_CIRCLE_INFO*)m_native == null || b == null)
                {
                    result = false;
                }
                else
                {
                    try
                    {
                        int nSize = b.Length;
                        // The 32-byte minimum matches Save. Extra trailing bytes are staged but
                        // ignored.
                        if (nSize < 32)
                        {
                            result = false;
                        }
                        else
                        {
                            sbyte* buf = (sbyte*)Module1.AllocUnmanagedBuffer((uint)nSize);
                            if (buf == null)
                            {
                                result = false;
                            }
                            else
                            {
                                IntPtr ptrBuf = new IntPtr(buf);
                                System.Runtime.InteropServices.Marshal.Copy(b, 0, ptrBuf, nSize);
                                // Only the first 32 bytes reach the record, and only at this
                                // point. Earlier rejections leave it unchanged.
                                Module1.memcpy((ANN_CIRCLE_INFO*)m_native, buf, 32u);
                                Module1.FreeUnmanagedBuffer(buf);
                                buf = null;
                                result = true;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        // Any exception turns into false.
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The release resources.
        /// </summary>
        public void ReleaseResources()
        {
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="b">
        /// The b.
        /// </param>
        protected virtual void Dispose(bool b)
        {
            // Only disposal with true releases the handle.
            if (b)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    // The finally block releases the handle even if ReleaseResources throws.
                    m_native.Dispose();
                }
            }
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

/// <summary>
/// The image ann info handle.
/// </summary>
internal class ImageInfoHandle : IDisposable
{
    /// <summary>
    /// The attached image record, or null.
    /// </summary>
    private unsafe ANN_IMAGE_INFO* _ptr;
    /// <summary>
    /// Set by the constructor. Wrappers that borrow a record clear it after attaching.
    /// </summary>
    private bool _bFree;

    /// <summary>
    /// Deletes an owned, present record and nulls the pointer. A second call finds nothing to free,
    /// and a borrowed pointer is kept as it is.
    /// </summary>
    private unsafe void FreePointer()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }

    /// <summary>
    /// Explicit disposal reaches the same free as the other path.
    /// </summary>
    private void ReleasePointer()
    {
        FreePointer();
    }

    /// <summary>
    /// Lets wrappers cast the handle to test or use the attached pointer directly.
    /// </summary>
    public static unsafe implicit operator ANN_IMAGE_INFO*(ImageInfoHandle handle)
    {
        ANN_IMAGE_INFO* result = handle._ptr;
        return result;
    }

    /// <summary>
    /// Both branches free through FreePointer, so the outcome does not depend on the flag.
    /// </summary>
    protected virtual void Dispose(bool b)
    {
        if (b)
        {
            ReleasePointer();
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

    public unsafe ImageInfoHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    /// <summary>
    /// Attaches and returns this handle so it can be chained.
    /// </summary>
    public unsafe ImageInfoHandle op_Assign(ANN_IMAGE_INFO* t)
    {
        Attach(t);
        ImageInfoHandle result = this;
        return result;
    }

    /// <summary>
    /// The accessors add byte offsets to this base pointer.
    /// </summary>
    public static unsafe ANN_IMAGE_INFO* op_MemberSelection(ImageInfoHandle handle)
    {
        ANN_IMAGE_INFO* result = handle._ptr;
        return result;
    }

    /// <summary>
    /// Hands the pointer out without freeing it. This handle's Dispose will not free it afterwards.
    /// </summary>
    public unsafe ANN_IMAGE_INFO* Detach()
    {
        ANN_IMAGE_INFO* result = _ptr;
        _ptr = null;
        return result;
    }

    /// <summary>
    /// Re-attaching the held pointer is a no-op, and null only detaches. A new non-null pointer
    /// replaces the old one, which is deleted first when this handle owns it.
    /// </summary>
    public unsafe void Attach(ANN_IMAGE_INFO* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.delete(_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    /// <summary>
    /// Changes ownership only for later frees.
    /// </summary>
    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }
}

namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// The image ann info.
    /// </summary>
    public class ImageAnnInfo : global::RalteTec.GeoObjects.Info.AnnInfo, IDisposable
    {
        /// <summary>
        /// The m_native.
        /// </summary>
        private readonly ImageInfoHandle m_native;

        /// <summary>
        /// Creates a new zeroed native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe ImageAnnInfo()
        {
            // An owning handle, so this object's Dispose deletes the record.
            m_native = new ImageInfoHandle();
            // The record has sizeof(ANN_IMAGE_INFO) bytes. Width and Height are read from its
            // start.
            m_native.op_Assign((ANN_IMAGE_INFO*)Module1.@new((uint)sizeof(ANN_IMAGE_INFO)));
        }

        /// <summary>
        /// Wraps an existing native record without taking ownership: the caller keeps it alive and
        /// frees it.
        /// </summary>
        public unsafe ImageAnnInfo(IntPtr handle)
        {
            m_native = new ImageInfoHandle();
            // A zero handle leads through Attach to Detach and leaves no record. Accessors then
            // return 0 and Save returns null.
            m_native.op_Assign((ANN_IMAGE_INFO*)handle.ToPointer());
            // Cleared after attaching so the caller's record outlives this wrapper.
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// Returns a new object that owns a copy of the native record, or null when there is no record.
        /// </summary>
        public virtual unsafe GeomInfo Clone()
        {
            // Without a record there is nothing to clone.
            if ((ANN_IMAGE_INFO*)m_native == null)
            {
                return null;
            }
            // The new object owns its own record, and the memcpy then overwrites it with this
            // record's bytes.
            ImageAnnInfo info = new ImageAnnInfo();
            Module1.memcpy((ANN_IMAGE_INFO*)info.m_native, (ANN_IMAGE_INFO*)m_native, (uint)sizeof(ANN_IMAGE_INFO));
            return info;
        }

        /// <summary>
        /// Gets a value indicating whether handle.
        /// </summary>
        public virtual IntPtr Handle
        {
            get
            {
                unsafe
                {
                    // IntPtr.Zero when no record is attached. Valid until this object is disposed.
                    IntPtr result = new IntPtr((ANN_IMAGE_INFO*)m_native);
                    return result;
                }
            }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        public virtual GeomType Type
        {
            get
            {
                GeomType result = GeomType.Ann;
                return result;
            }
        }

        /// <summary>
        /// Gets the ann type.
        /// </summary>
        public virtual AnnType AnnType
        {
            get
            {
                // GeoAnno builds this class when the annotation's type byte is 6. For that type it
                // also treats Text as absent.
                AnnType result = AnnType.Image;
                return result;
            }
        }

        /// <summary>
        /// Gets or sets the lib id.
        /// </summary>
        public virtual int LibID
        {
            get
            {
                int result = 0;
                return result;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ovprnt.
        /// </summary>
        public virtual bool Ovprnt
        {
            get
            {
                bool result;
                unsafe
                {
                    if ((ANN_IMAGE_INFO*)m_native != null)
                    {
                        int ovprnt = 0;
                        result = ovprnt > 0 ? false : true;
                    }
                    else
                    {
                        result = false;
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    ANN_IMAGE_INFO* native = m_native;
                }
            }
        }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        public float Height
        {
            get
            {
                float result;
                unsafe
                {
                    if ((ANN_IMAGE_INFO*)m_native != null)
                    {
                        // Height is stored as a double at offset 8 and narrowed to float on read.
                        // A stored 0.1 comes back as 0.1f, about 0.100000001. A value beyond float
                        // range reads as infinity.
                        result = (float)*(double*)((IntPtr)ImageInfoHandle.op_MemberSelection(m_native) + 8);
                    }
                    else
                    {
                        result = 0;
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    // The float value is widened exactly, so a value set here reads back
                    // unchanged.
                    if ((ANN_IMAGE_INFO*)m_native != null)
                    {
                        *(double*)((IntPtr)ImageInfoHandle.op_MemberSelection(m_native) + 8) = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        public float Width
        {
            get
            {
                float result;
                unsafe
                {
                    if ((ANN_IMAGE_INFO*)m_native != null)
                    {
                        // Width is the double at offset 0, narrowed to float on read like Height.
                        result = (float)*(double*)(ImageInfoHandle.op_MemberSelection(m_native));
                    }
                    else
                    {
                        result = 0;
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    // Without a record the write is skipped silently.
                    if ((ANN_IMAGE_INFO*)m_native != null)
                    {
                        *(double*)(ImageInfoHandle.op_MemberSelection(m_native)) = value;
                    }
                }
            }
        }

        /// <summary>
        /// The save.
        /// </summary>
        /// <returns> The System.Byte[].</returns>
        public virtual byte[] Save()
        {
            byte[] result;
            unsafe
            {
                // No record gives null without allocating.
                if ((ANN_IMAGE_INFO*)m_native == null)
                {
                    result = null;
                }
                else
                {
                    byte[] byteBuf = null;
                    try
                    {
                        // 24 bytes: Width in bytes 0 to 7, Height in 8 to 15, and 8 more bytes
                        // that have no accessor here.
                        int nSize = 24;
                        sbyte* buf = (sbyte*)Module1.AllocUnmanagedBuffer((uint)nSize);
                        if (buf == null)
                        {
                            // A null allocation ends with a null result, as the final assignment
                            // confirms.
                            result = null;
                        }
                        else
                        {
                            Module1.memcpy(buf, (ANN_IMAGE_INFO*)m_native, (uint)nSize);
                            byteBuf = new byte[nSize];

                            IntPtr ptrBuf = new IntPtr(buf);
                            System.Runtime.InteropServices.Marshal.Copy(ptrBuf, byteBuf, 0, nSize);
                            // The staging buffer is freed right after Marshal.Copy.
                            Module1.FreeUnmanagedBuffer(buf);
                            buf = null;
                        }
                    }
                    catch (System.Exception)
                    {
                    }

                    // Caught exceptions leave byteBuf null, so every failure returns null.
                    result = byteBuf;
                }
            }

            return result;
        }

        /// <summary>
        /// The load.
        /// </summary>
        /// <param name="b">
        /// The System.Byte[].
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public virtual bool Load(byte[] b)
        {
            bool result;
            unsafe
            {
                // Returns false with no record or no array, and the record is not touched.
                if ((ANN_IMAGE_INFO*)m_native == null || b == null)
                {
                    result = false;
                }
                else
                {
                    try
                    {
                        int nSize = b.Length;
                        // Needs at least 24 bytes. For a 30-byte array only bytes 0 to 23 are
                        // used.
                        if (nSize < 24)
                        {
                            result = false;
                        }
                        else
                        {
                            sbyte* buf = (sbyte*)Module1.AllocUnmanagedBuffer((uint)nSize);
                            if (buf == null)
                            {
                                result = false;
                            }
                            else
                            {
                                IntPtr ptrBuf = new IntPtr(buf);
                                System.Runtime.InteropServices.Marshal.Copy(b, 0, ptrBuf, nSize);
                                // The only step that writes the record, after all checks have
                                // passed.
                                Module1.memcpy((ANN_IMAGE_INFO*)m_native, buf, 24u);
                                Module1.FreeUnmanagedBuffer(buf);
                                buf = null;
                                result = true;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        // Exceptions are reported only as false.
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The release resources.
        /// </summary>
        public void ReleaseResources()
        {
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="b">
        /// The b.
        /// </param>
        protected virtual void Dispose(bool b)
        {
            // Only explicit disposal releases the handle.
            if (b)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    // Runs even if ReleaseResources throws.
                    m_native.Dispose();
                }
            }
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

/// <summary>
/// The ann data handle.
/// </summary>
internal partial class AnnDataHandle : IDisposable
{
    /// <summary>
    /// The annotation record, or null.
    /// </summary>
    private unsafe CAnnDat* _ptr;
    /// <summary>
    /// Ownership flag. The constructor sets it so a freshly attached record is deleted on dispose.
    /// </summary>
    private bool _bFree;

    /// <summary>
    /// Explicit disposal frees through the same FreePointer as the other path.
    /// </summary>
    private void ReleasePointer()
    {
        FreePointer();
    }

    /// <summary>
    /// Attaches and returns this handle so GeoAnno can attach in one expression.
    /// </summary>
    public unsafe AnnDataHandle op_Assign(CAnnDat* t)
    {
        Attach(t);
        AnnDataHandle result = this;
        return result;
    }

    /// <summary>
    /// Base pointer of the record. GeoAnno reads the type byte at offset 12 from it.
    /// </summary>
    public static unsafe CAnnDat* op_MemberSelection(AnnDataHandle handle)
    {
        CAnnDat* result = handle._ptr;
        return result;
    }

    /// <summary>
    /// Lets GeoAnno cast the handle to test for a record and pass it to native routines.
    /// </summary>
    public static unsafe implicit operator CAnnDat*(AnnDataHandle handle)
    {
        CAnnDat* result = handle._ptr;
        return result;
    }

    /// <summary>
    /// Returns the pointer and forgets it without deleting. The receiver then owns the record.
    /// </summary>
    public unsafe CAnnDat* Detach()
    {
        CAnnDat* result = _ptr;
        _ptr = null;
        return result;
    }

    /// <summary>
    /// Affects only later frees.
    /// </summary>
    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    /// <summary>
    /// Both branches free through FreePointer.
    /// </summary>
    protected virtual void Dispose(bool b)
    {
        if (b)
        {
            ReleasePointer();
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

    /// <summary>
    /// Starts with no record and as an owner.
    /// </summary>
    public unsafe AnnDataHandle()
    {
        _ptr = null;
        _bFree = true;
    }
}

namespace RalteTec.GeoObjects.Geometry
{
    /// <summary>
    /// The geo anno.
    /// </summary>
    public class GeoAnno : global::RalteTec.GeoObjects.Geometry.IGeometry, global::RalteTec.GeoObjects.Geometry.IGeometryExp, IDisposable
    {
        /// <summary>
        /// The m_ pos.
        /// </summary>
        private Dot m_Pos;

        /// <summary>
        /// The m_native.
        /// </summary>
        private protected readonly AnnDataHandle m_native;

        /// <summary>
        /// Creates a new zeroed native annotation record that this object owns. Derived classes
        /// that wrap an existing record destroy it and attach theirs.
        /// </summary>
        public unsafe GeoAnno()
        {
            m_native = new AnnDataHandle();
            // Almost every member below casts m_native to the record pointer and returns null or
            // false when no record is attached.
            m_native.op_Assign((CAnnDat*)Module1.@new((uint)sizeof(CAnnDat)));
        }

        /// <summary>
        /// Gets a value indicating whether handle.
        /// </summary>
        public virtual IntPtr Handle
        {
            get
            {
                unsafe
                {
                    // IntPtr.Zero without a record. Clone fills another annotation through this
                    // address.
                    IntPtr result = new IntPtr((CAnnDat*)m_native);
                    return result;
                }
            }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        public virtual GeometryType Type
        {
            get
            {
                GeometryType result = GeometryType.Anno;
                return result;
            }
        }

        /// <summary>
        /// Gets or sets ann info.
        /// </summary>
        public RalteTec.GeoObjects.Info.AnnInfo AnnInfo
        {
            get
            {
                global::RalteTec.GeoObjects.Info.AnnInfo result = null;
                unsafe
                {
                    result = null;

                    // Byte 12 of the record selects the info class: 0 text, 1 HTML, 4 arc, 5
                    // circle and 6 image. For 2, 3 or any other value nothing is built and the
                    // result stays null.
                    sbyte type = *(sbyte*)((IntPtr)AnnDataHandle.op_MemberSelection(m_native) + 12);
                    switch (type)
                    {
                        case 0:
                            // Each read builds a new object that owns its own record, and
                            // GetAnnInfo fills that record from the annotation. Editing the
                            // returned object changes only its record. The setter is the path
                            // shown here that writes info back.
                            result = new RalteTec.GeoObjects.Info.TextAnnInfo();
                            Module1.GetAnnInfo(AnnDataHandle.op_MemberSelection(m_native), (sbyte*)(result == null ? null : result.Handle.ToPointer()));
                            break;
                        case 1:
                            {
                                result = new RalteTec.GeoObjects.Info.HTMLAnnInfo();
                                Module1.GetAnnInfo(AnnDataHandle.op_MemberSelection(m_native), (sbyte*)(result == null ? null : result.Handle.ToPointer()));
                            }

                            break;
                        case 2:
                            break;
                        case 3:
                            break;
                        case 4:
                            {
                                result = new RalteTec.GeoObjects.Info.ArcAnnInfo();
                                Module1.GetAnnInfo(AnnDataHandle.op_MemberSelection(m_native), (sbyte*)(result == null ? null : result.Handle.ToPointer()));
                            }

                            break;
                        case 5:
                            {
                                result = new RalteTec.GeoObjects.Info.CircleAnnInfo();
                                Module1.GetAnnInfo(AnnDataHandle.op_MemberSelection(m_native), (sbyte*)(result == null ? null : result.Handle.ToPointer()));
                            }

                            break;
                        case 6:
                            {
                                result = new RalteTec.GeoObjects.Info.ImageAnnInfo();
                                Module1.GetAnnInfo(AnnDataHandle.op_MemberSelection(m_native), (sbyte*)(result == null ? null : result.Handle.ToPointer()));
                            }

                            break;
                    }
                }

                return result;
            }

            set
            {
                unsafe
                {
                    global::RalteTec.GeoObjects.Info.AnnInfo annInfo = null;

                    annInfo = null;
                    annInfo = value;

                    // The dispatch uses the annotation's current type byte, not the kind of object
                    // assigned. The caller must therefore pass the info class that matches that
                    // byte. For types 2, 3 or unlisted values the assignment is ignored.
                    sbyte type = *(sbyte*)((IntPtr)AnnDataHandle.op_MemberSelection(m_native) + 12);
                    switch (type)
                    {
                        case 0:
                            // A null value reaches SetAnnInfo as a null pointer.
                            Module1.SetAnnInfo(AnnDataHandle.op_MemberSelection(m_native), (sbyte*)(annInfo == null ? null : annInfo.Handle.ToPointer()));
                            break;

                        case 1:
                            Module1.SetAnnInfo(AnnDataHandle.op_MemberSelection(m_native), (sbyte*)(annInfo == null ? null : annInfo.Handle.ToPointer()));
                            break;

                        case 2:
                            break;
                        case 3:
                            break;

                        case 4:
                            Module1.SetAnnInfo(AnnDataHandle.op_MemberSelection(m_native), (sbyte*)(annInfo == null ? null : annInfo.Handle.ToPointer()));
                            break;
                        case 5:
                            Module1.SetAnnInfo(AnnDataHandle.op_MemberSelection(m_native), (sbyte*)(annInfo == null ? null : annInfo.Handle.ToPointer()));
                            break;
                        case 6:
                            Module1.SetAnnInfo(AnnDataHandle.op_MemberSelection(m_native), (sbyte*)(annInfo == null ? null : annInfo.Handle.ToPointer()));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets text.
        /// </summary>
        public virtual string Text
        {
            get
            {
                string result;
                unsafe
                {
                    // No record gives null.
                    if ((CAnnDat*)m_native == null)
                    {
                        result = null;
                    }
                    else
                    {
                        // Type 6 is the image kind, which carries no text. The getter returns null
                        // for it and the setter ignores the value.
                        if (*(sbyte*)((IntPtr)AnnDataHandle.op_MemberSelection(m_native) + 12) == 6)
                        {
                            result = null;
                        }
                        else
                        {
                            // For every other type the result is a string, possibly empty, never
                            // null.
                            result = string.Empty;

                            int count = 0;
                            sbyte* buf = (sbyte*)0;

                            // The length reported by GetAnnTextLength sizes the buffer, and the
                            // same count is passed to GetAnnText.
                            count = Module1.GetAnnTextLength(AnnDataHandle.op_MemberSelection(m_native));
                            buf = (sbyte*)Module1.AllocUnmanagedBuffer((uint)count);
                            Module1.GetAnnText(AnnDataHandle.op_MemberSelection(m_native), buf, count);
                            // The text is read as an ANSI string. The buffer is freed right after
                            // conversion, so the returned string no longer depends on native
                            // memory.
                            result = Module1.UnManagedString2ManagedStringA(buf);
                            Module1.FreeUnmanagedBuffer(buf);
                            buf = (sbyte*)0;
                        }
                    }

                    return result;
                }
            }

            set
            {
                unsafe
                {
                    if ((CAnnDat*)m_native != null)
                    {
                        if (*(sbyte*)((IntPtr)AnnDataHandle.op_MemberSelection(m_native) + 12) == 6)
                        {
                        }
                        else
                        {
                            // The managed value is turned into a temporary native ANSI copy that
                            // lives only for the SetAnnText call.
                            sbyte* nativeStr = Module1.ManagedString2UnmanagedStringA(value);
                            Module1.SetAnnText(AnnDataHandle.op_MemberSelection(m_native), nativeStr);
                            // Freeing is skipped when conversion gave no buffer.
                            if (nativeStr != null)
                            {
                                Module1.FreeUnmanagedBuffer(nativeStr);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The empty.
        /// </summary>
        /// <returns> The System.Boolean.</returns>
        public virtual bool Empty()
        {
            bool result = false;
            return result;
        }

        /// <summary>
        /// The is in rect.
        /// </summary>
        /// <param name="rc">
        /// The rc.
        /// </param>
        /// <param name="rc1">
        /// The rc 1.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public virtual bool IsInRect(Rect rc, Rect rc1)
        {
            bool result;
            unsafe
            {
                // Both variants need the reference rectangle and an anchor dot. Without either the
                // answer is false, even though rc1 alone would be enough to decide.
                if (rc == null || m_Pos == null)
                {
                    result = false;
                }
                else
                {
                    short rn = 0;
                    if (rc1 != null)
                    {
                        // With rc1 given, the annotation itself is not consulted: the test is
                        // whether rc1 lies inside rc, edges included. With rc (0,0)-(10,10), rc1
                        // (2,2)-(10,5) is inside, while (2,2)-(12,5) is not because 12 > 10.
                        if (rc1.XMin >= rc.XMin && rc1.YMin >= rc.YMin && rc1.XMax <= rc.XMax && rc1.YMax <= rc.YMax)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        // Otherwise the native test places the annotation at the anchor dot. Any
                        // positive return means inside, and 0 or a negative value means outside.
                        rn = Module1.anno_IsInRect((D_DOT*)m_Pos.Handle.ToPointer(), (CAnnDat*)m_native, rc);
                        result = rn > 0 ? true : false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The is inter rect.
        /// </summary>
        /// <param name="rc">
        /// The rc.
        /// </param>
        /// <param name="rc1">
        /// The rc 1.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public virtual bool IsInterRect(Rect rc, Rect rc1)
        {
            bool result;
            unsafe
            {
                if (rc == null || m_Pos == null)
                {
                    result = false;
                }
                else
                {
                    int rn = 0;
                    if (rc1 != null)
                    {
                        // With rc1 given, the two rectangles intersect unless they are separated
                        // on some axis. Shared edges count, so rc (0,0)-(10,10) and rc1
                        // (10,2)-(15,5) give true, because 10 < 10 is false.
                        if (rc1.XMax < rc.XMin || rc1.YMax < rc.YMin || rc1.XMin > rc.XMax || rc1.YMin > rc.YMax)
                        {
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        // Otherwise the native routine decides from the anchor dot and record.
                        // Only a positive result means intersecting.
                        rn = Module1.anno_IsInterRect((D_DOT*)m_Pos.Handle.ToPointer(), (CAnnDat*)m_native, rc);
                        result = rn > 0 ? true : false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The trans srs.
        /// </summary>
        /// <param name="srsSref">
        /// The srs sref.
        /// </param>
        /// <param name="desSref">
        /// The des sref.
        /// </param>
        /// <param name="param">
        /// The param.
        /// </param>
        /// <returns>
        /// The RalteTec.GeoObjects.Geometry.IGeometry.
        /// </returns>
        public virtual RalteTec.GeoObjects.Geometry.IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref, RalteTec.GeoObjects.SpatialRef.ElpTransParam param)
        {
            RalteTec.GeoObjects.Geometry.IGeometry result = null;
            return result;
        }

        /// <summary>
        /// The trans srs.
        /// </summary>
        /// <param name="srsSref">
        /// The srs sref.
        /// </param>
        /// <param name="desSref">
        /// The des sref.
        /// </param>
        /// <returns>
        /// The RalteTec.GeoObjects.Geometry.IGeometry.
        /// </returns>
        public virtual RalteTec.GeoObjects.Geometry.IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref)
        {
            RalteTec.GeoObjects.Geometry.IGeometry result = null;
            return result;
        }

        /// <summary>
        /// The clone.
        /// </summary>
        /// <returns> The RalteTec.GeoObjects.Geometry.IGeometry.</returns>
        public virtual RalteTec.GeoObjects.Geometry.IGeometry Clone()
        {
            unsafe
            {
                GeoAnno annoClone = null;

                // Unless overridden, the clone is a plain GeoAnno with its own owned record.
                annoClone = new GeoAnno();

                global::RalteTec.GeoObjects.Geometry.IGeometry result;
                // CopyAnnData fills the new record from this one. The anchor dot is not carried
                // over, so the clone's AnchorDot starts null and its anchor-based methods return
                // null or false until one is set.
                Module1.CopyAnnData((CAnnDat*)annoClone.Handle.ToPointer(), (CAnnDat*)m_native);
                result = annoClone;
                return result;
            }
        }

        /// <summary>
        /// Gets anchor dot.
        /// </summary>
        public Dot AnchorDot
        {
            get
            {
                // The Dot is held by reference, not copied. Moving that same Dot object moves the
                // annotation for CalRect, the rectangle tests and the transforms. Setting it to
                // null disables them.
                Dot result = m_Pos;
                return result;
            }

            set
            {
                m_Pos = value;
            }
        }

        /// <summary>
        /// Gets ann type.
        /// </summary>
        public virtual AnnType AnnType
        {
            get
            {
                // Mirror, Offset, Resize and Rotate pass this value to the native routines.
                // Derived classes supply their own kind by overriding it.
                AnnType result = AnnType.Unknown;
                return result;
            }
        }

        /// <summary>
        /// Gets the dimension.
        /// </summary>
        public virtual GeometryDimension Dimension
        {
            get
            {
                GeometryDimension result = GeometryDimension.Dim2;
                return result;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is empty.
        /// </summary>
        public virtual bool IsEmpty
        {
            get
            {
                bool result = false;
                return result;
            }
        }

        /// <summary>
        /// Gets the byte length of the saved annotation; 0 when there is no native record.
        /// </summary>
        public virtual unsafe int Length => Module1.gm_ByteLength((CGeomBase*)(CAnnDat*)m_native);

        /// <summary>
        /// Saves the native annotation record to bytes; null when there is no record or nothing
        /// was saved.
        /// </summary>
        public virtual unsafe byte[] Save() => Module1.gm_SaveBytes((CGeomBase*)(CAnnDat*)m_native);

        /// <summary>
        /// Loads the native annotation record from bytes written by Save.
        /// </summary>
        public virtual unsafe bool Load(byte[] b) => b != null && b.Length > 0 && Module1.gm_LoadBytes((CGeomBase*)(CAnnDat*)m_native, b);

        /// <summary>
        /// The bounding rectangle of the annotation placed at its anchor dot; null without a
        /// native record or anchor dot, or when the native side gives no rectangle.
        /// </summary>
        public virtual Rect CalRect()
        {
            unsafe
            {
                // Requires both the record and the anchor dot, because the rectangle depends on
                // where the annotation is placed.
                if ((CAnnDat*)m_native == null || m_Pos == null)
                {
                    return null;
                }
                Rect rc = new Rect();
                // The native routine fills the new Rect in place through its Handle. A result of 0
                // or less discards that Rect and returns null.
                if (Module1.anno_CalRect((D_DOT*)m_Pos.Handle.ToPointer(), (CAnnDat*)m_native, (D_RECT*)rc.Handle.ToPointer()) > 0)
                {
                    return rc;
                }
                return null;
            }
        }

        /// <summary>
        /// The native routine assigns the result through the ref argument. It stays null when
        /// nothing is produced.
        /// </summary>
        public virtual unsafe IGeometry Boundary()
        {
            if ((CAnnDat*)m_native == null)
            {
                return null;
            }
            IGeometry boundary = null;
            Module1.gm_GetBoundary((CGeomBase*)(CAnnDat*)m_native, ref boundary);
            return boundary;
        }

        /// <summary>
        /// The cap style is cast to short, which keeps the low 16 bits by default, so 65537 arrives
        /// as 1. The result comes back through the ref polygon.
        /// </summary>
        public virtual unsafe IGeometry Buffer(double lDis, double rDis, int endCapStyle)
        {
            if ((CAnnDat*)m_native == null)
            {
                return null;
            }
            GeoPolygon polygon = null;
            Module1.gm_Buffer((CGeomBase*)(CAnnDat*)m_native, lDis, rDis, (short)endCapStyle, ref polygon);
            return polygon;
        }

        /// <summary>
        /// Same as the three-argument form with cap style 0.
        /// </summary>
        public virtual unsafe IGeometry Buffer(double lDis, double rDis)
        {
            if ((CAnnDat*)m_native == null)
            {
                return null;
            }
            GeoPolygon polygon = null;
            Module1.gm_Buffer((CGeomBase*)(CAnnDat*)m_native, lDis, rDis, 0, ref polygon);
            return polygon;
        }

        /// <summary>
        /// Each predicate turns the other geometry into its native base with gm_GetGeomBase. Only
        /// an exact 1 from the native test means true; 0 or any other code gives false.
        /// </summary>
        public virtual unsafe bool Contains(IGeometry geom, double tolerance)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsContains2((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom), tolerance) == 1;
        }

        /// <summary>
        /// Without tolerance the native test uses its own default matching. Only a result of 1
        /// counts as containment.
        /// </summary>
        public virtual unsafe bool Contains(IGeometry geom)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsContains((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom)) == 1;
        }

        /// <summary>
        /// The hull is returned through the ref polygon and stays null if none is produced.
        /// </summary>
        public virtual unsafe IGeometry ConvexHull()
        {
            if ((CAnnDat*)m_native == null)
            {
                return null;
            }
            GeoPolygon polygon = null;
            Module1.gm_ConvexHull((CGeomBase*)(CAnnDat*)m_native, ref polygon);
            return polygon;
        }

        /// <summary>
        /// Only a native result of 1 means the geometries cross.
        /// </summary>
        public virtual unsafe bool Crosses(IGeometry geom, double tolerance)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsCrosses2((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom), tolerance) == 1;
        }

        /// <summary>
        /// Same rule without an explicit tolerance.
        /// </summary>
        public virtual unsafe bool Crosses(IGeometry geom)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsCrosses((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom)) == 1;
        }

        /// <summary>
        /// Difference, Intersection, Union and SymmetricDifference all go through gm_SpaOprator and
        /// differ only in the leading operation code. The output is assigned by ref and is null
        /// when the native side gives none.
        /// </summary>
        public virtual unsafe IGeometry Difference(IGeometry geom)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return null;
            }
            IGeometry output = null;
            Module1.gm_SpaOprator(1, (CGeomBase*)(CAnnDat*)m_native, geom, ref output);
            return output;
        }

        /// <summary>
        /// A native result of exactly 1 means disjoint. Any other value gives false.
        /// </summary>
        public virtual unsafe bool Disjoint(IGeometry geom, double tolerance)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsDisjoint2((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom), tolerance) == 1;
        }

        /// <summary>
        /// Same rule without an explicit tolerance.
        /// </summary>
        public virtual unsafe bool Disjoint(IGeometry geom)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsDisjoint((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom)) == 1;
        }

        /// <summary>
        /// Unlike the other operations there is no guard here. The value is whatever gm_DistanceTo
        /// returns for the chosen distance type.
        /// </summary>
        public virtual unsafe double Distance(DistanceType type, IGeometry geom) => Module1.gm_DistanceTo((CGeomBase*)(CAnnDat*)m_native, type, geom);

        /// <summary>
        /// Only a native result of 1 counts as equal.
        /// </summary>
        public virtual unsafe bool Equals(IGeometry geom, double tolerance)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsEquals2((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom), tolerance) == 1;
        }

        /// <summary>
        /// Same rule without an explicit tolerance.
        /// </summary>
        public virtual unsafe bool Equals(IGeometry geom)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsEquals((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom)) == 1;
        }

        /// <summary>
        /// Same shared routine as Difference, with a different operation code.
        /// </summary>
        public virtual unsafe IGeometry Intersection(IGeometry geom)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return null;
            }
            IGeometry output = null;
            Module1.gm_SpaOprator(2, (CGeomBase*)(CAnnDat*)m_native, geom, ref output);
            return output;
        }

        /// <summary>
        /// Intersects is the negation of the disjoint test and needs an exact 0. If the native test
        /// returns 1, Disjoint is true and Intersects false. If it returns anything other than 0 or
        /// 1, both are false.
        /// </summary>
        public virtual unsafe bool Intersects(IGeometry geom, double tolerance)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsDisjoint2((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom), tolerance) == 0;
        }

        /// <summary>
        /// Same rule without a tolerance: only a disjoint result of 0 means intersecting.
        /// </summary>
        public virtual unsafe bool Intersects(IGeometry geom)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsDisjoint((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom)) == 0;
        }

        /// <summary>
        /// Mirrors the annotation, placed at its anchor dot, about the line through dot1 and dot2;
        /// the result is a new geometry.
        /// </summary>
        public virtual unsafe IGeometry Mirror(Dot dot1, Dot dot2)
        {
            // The transforms need the anchor dot, because the native routine works on the
            // annotation as placed there. They pass the virtual AnnType so the native side knows
            // the kind.
            if ((CAnnDat*)m_native == null || m_Pos == null || dot1 == null || dot2 == null)
            {
                return null;
            }
            IGeometry geom = null;
            Module1.gma_Mirror(m_Pos, (CAnnDat*)m_native, dot1, dot2, AnnType, ref geom);
            return geom;
        }

        /// <summary>
        /// Returns a new geometry moved by the given x and y offsets. Both the record and the
        /// anchor dot are required.
        /// </summary>
        public virtual unsafe IGeometry Offset(double offsetx, double offsety)
        {
            if ((CAnnDat*)m_native == null || m_Pos == null)
            {
                return null;
            }
            IGeometry geom = null;
            Module1.gma_Offset(m_Pos, (CAnnDat*)m_native, offsetx, offsety, AnnType, ref geom);
            return geom;
        }

        /// <summary>
        /// Only a native result of 1 means overlapping.
        /// </summary>
        public virtual unsafe bool Overlaps(IGeometry geom, double tolerance)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsOverlaps2((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom), tolerance) == 1;
        }

        /// <summary>
        /// Same rule without an explicit tolerance.
        /// </summary>
        public virtual unsafe bool Overlaps(IGeometry geom)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsOverlaps((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom)) == 1;
        }

        /// <summary>
        /// A null pattern returns false before any native call.
        /// </summary>
        public virtual unsafe bool Relation(string desc, IGeometry geom, double tolerance)
        {
            if ((CAnnDat*)m_native == null || geom == null || desc == null)
            {
                return false;
            }
            // The pattern is passed as a temporary ANSI string. It is released with Module1.free
            // after the native call and before the result is returned.
            sbyte* pattern = Module1.ManagedString2UnmanagedStringA(desc);
            int ret = Module1._IsRelation2((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom), pattern, tolerance);
            if (pattern != null)
            {
                Module1.free(pattern);
            }
            return ret == 1;
        }

        public virtual unsafe bool Relation(string desc, IGeometry geom)
        {
            if ((CAnnDat*)m_native == null || geom == null || desc == null)
            {
                return false;
            }
            // Same conversion and release order as the tolerance overload.
            sbyte* pattern = Module1.ManagedString2UnmanagedStringA(desc);
            int ret = Module1._IsRelation((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom), pattern);
            if (pattern != null)
            {
                Module1.free(pattern);
            }
            return ret == 1;
        }

        /// <summary>
        /// The target rectangle and the anchor dot are both required. The result is a new geometry
        /// from the native routine.
        /// </summary>
        public virtual unsafe IGeometry Resize(Rect rc)
        {
            if ((CAnnDat*)m_native == null || m_Pos == null || rc == null)
            {
                return null;
            }
            IGeometry geom = null;
            Module1.gma_Resize(m_Pos, (CAnnDat*)m_native, rc, AnnType, ref geom);
            return geom;
        }

        /// <summary>
        /// Rotates about the given dot, with the annotation placed at its anchor. A null centre
        /// gives null.
        /// </summary>
        public virtual unsafe IGeometry Rotate(Dot dot, double angle)
        {
            if ((CAnnDat*)m_native == null || m_Pos == null || dot == null)
            {
                return null;
            }
            IGeometry geom = null;
            Module1.gma_Rotate(m_Pos, (CAnnDat*)m_native, dot, angle, AnnType, ref geom);
            return geom;
        }

        /// <summary>
        /// Only the record is needed. The anchor dot is not used.
        /// </summary>
        public virtual unsafe IGeometry Simplify(double tolerance)
        {
            if ((CAnnDat*)m_native == null)
            {
                return null;
            }
            IGeometry simplified = null;
            Module1.gm_Simplify((CGeomBase*)(CAnnDat*)m_native, tolerance, ref simplified);
            return simplified;
        }

        /// <summary>
        /// When the inputs are present the result always has two elements. Either element can be
        /// null if the native split fills only one or none.
        /// </summary>
        public virtual unsafe IGeometry[] Split(IGeoLine line)
        {
            if ((CAnnDat*)m_native == null || line == null)
            {
                return null;
            }
            IGeometry first = null;
            IGeometry second = null;
            Module1.gm_Split((CGeomBase*)(CAnnDat*)m_native, line, ref first, ref second);
            return new IGeometry[] { first, second };
        }

        /// <summary>
        /// Same shared routine, with the symmetric-difference code.
        /// </summary>
        public virtual unsafe IGeometry SymmetricDifference(IGeometry geom)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return null;
            }
            IGeometry output = null;
            Module1.gm_SpaOprator(4, (CGeomBase*)(CAnnDat*)m_native, geom, ref output);
            return output;
        }

        /// <summary>
        /// Only a native result of 1 means touching.
        /// </summary>
        public virtual unsafe bool Touches(IGeometry geom, double tolerance)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsTouches2((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom), tolerance) == 1;
        }

        /// <summary>
        /// Same rule without an explicit tolerance.
        /// </summary>
        public virtual unsafe bool Touches(IGeometry geom)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsTouches((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom)) == 1;
        }

        /// <summary>
        /// Same shared routine, with the union code.
        /// </summary>
        public virtual unsafe IGeometry Union(IGeometry geom)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return null;
            }
            IGeometry output = null;
            Module1.gm_SpaOprator(3, (CGeomBase*)(CAnnDat*)m_native, geom, ref output);
            return output;
        }

        /// <summary>
        /// Only a native result of exactly 1 counts as within.
        /// </summary>
        public virtual unsafe bool Within(IGeometry geom, double tolerance)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsWithin2((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom), tolerance) == 1;
        }

        /// <summary>
        /// Same rule without an explicit tolerance.
        /// </summary>
        public virtual unsafe bool Within(IGeometry geom)
        {
            if ((CAnnDat*)m_native == null || geom == null)
            {
                return false;
            }
            return Module1._IsWithin((CGeomBase*)(CAnnDat*)m_native, Module1.gm_GetGeomBase(geom)) == 1;
        }

        /// <summary>
        /// The release resources.
        /// </summary>
        public void ReleaseResources()
        {
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="b">
        /// The b.
        /// </param>
        protected virtual void Dispose(bool b)
        {
            // Only explicit disposal releases the record handle. The anchor dot is not disposed
            // here.
            if (b)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    // In finally, so the handle is released even when ReleaseResources throws.
                    m_native.Dispose();
                }
            }
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppresses finalization once Dispose has run.
            GC.SuppressFinalize(this);
        }
    }
}
