/*
 * Presents a native point-symbol record as typed properties by reading and writing fixed byte
 * offsets through a NativeSymbolInfoHandle. The offsets used are: 0 LibID (short), 2 SymID, 6
 * Height, 10 Width, 14 Angle, 18 to 29 three OutPenW floats, 30 to 41 three OutClr ints, 42 Ovprnt
 * and 43 FillFlg (signed bytes), 44 BackExp and 48 BackClr. That layout ends at byte 52, which is
 * the size Save and Load copy. Each accessor first checks that a record is attached. Without one,
 * getters return 0, false or null and setters do nothing. Clone copies the record by sizeof, while
 * Save and Load move a flat 52-byte image.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Info
{
    public class PntInfo : GeomInfo, IDisposable
    {
        /// <summary>
        /// The one handle used for the object's whole life; every accessor reaches the record
        /// through it, and Dispose passes on to its Dispose.
        /// </summary>
        private readonly NativeSymbolInfoHandle m_native;

        /// <summary>
        /// Creates a new zeroed native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe PntInfo()
        {
            m_native = new NativeSymbolInfoHandle();
            // The block from Module1.@new is handed to the handle through op_Assign, with the
            // handle's free flag left as created.
            m_native.op_Assign((PNTSYMBOL_INFOstruct*)Module1.@new((uint)sizeof(PNTSYMBOL_INFOstruct)));
        }

        /// <summary>
        /// Wraps an existing native record without taking ownership: the caller keeps it alive and
        /// frees it.
        /// </summary>
        public unsafe PntInfo(IntPtr handle)
        {
            m_native = new NativeSymbolInfoHandle();
            m_native.op_Assign((PNTSYMBOL_INFOstruct*)handle.ToPointer());
            // The free flag is turned off only after op_Assign has installed the caller's pointer.
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// Returns a new object that owns a copy of the native record, or null when there is no record.
        /// </summary>
        public virtual unsafe GeomInfo Clone()
        {
            if ((PNTSYMBOL_INFOstruct*)m_native == null)
            {
                return null;
            }
            // The new object allocates its own record, so the memcpy fills separate memory and the
            // clone can be disposed independently of this one.
            PntInfo info = new PntInfo();
            Module1.memcpy((PNTSYMBOL_INFOstruct*)info.m_native, (PNTSYMBOL_INFOstruct*)m_native, (uint)sizeof(PNTSYMBOL_INFOstruct));
            return info;
        }

        public unsafe nint Handle => (nint)(PNTSYMBOL_INFOstruct*)m_native;
        public virtual GeomType Type => GeomType.Pnt;

        public unsafe virtual int LibID
        {
            get
            {
                int result;
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    // The setter keeps only the low 16 bits, so assigning 70000 stores 4464 and
                    // reads back as 4464.
                    result = *(short*)NativeSymbolInfoHandle.op_MemberSelection(m_native);
                }
                else
                {
                    result = 0;
                }
                return result;
            }
            set
            {
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    *(short*)NativeSymbolInfoHandle.op_MemberSelection(m_native) = (short)value;
                }
            }
        }

        public unsafe virtual bool Ovprnt
        {
            get
            {
                bool result;
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    bool flag6;
                    int val = 0;
                    // Only a byte above zero reads as false: 1 gives false, 0 gives true, and a
                    // negative byte such as -1 also gives true.
                    val = *(sbyte*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 42);
                    if (val > 0)
                    {
                        flag6 = false;
                    }
                    else
                    {
                        flag6 = true;
                    }
                    result = flag6;
                }
                else
                {
                    result = false;
                }
                return result;
            }
            set
            {
                // The setter writes 0 for true and 1 for false, which matches the getter's test,
                // so a written value reads back unchanged.
                bool flag2 = true;
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    if (value == flag2)
                    {
                        *(sbyte*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 42) = 0;
                    }
                    else
                    {
                        *(sbyte*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 42) = 1;
                    }
                }
            }
        }

        /// <summary>
        /// The 52 bytes are staged in a temporary unmanaged buffer and then copied into a new
        /// array. The result is null when no record is attached or the buffer cannot be allocated.
        /// </summary>
        public unsafe virtual byte[] Save()
        {
            sbyte* ptr6;
            int num3;
            byte[] buff;
            if ((PNTSYMBOL_INFOstruct*)m_native == null)
            {
                buff = null;
            }
            else
            {
                byte[] array14 = null;
                try
                {
                    num3 = 52;
                    ptr6 = (sbyte*)Module1.AllocUnmanagedBuffer((uint)num3);
                    if (ptr6 == null)
                    {
                        return null;
                    }
                    Module1.memcpy((void*)ptr6, (void*)(PNTSYMBOL_INFOstruct*)m_native, (uint)num3);
                    array14 = new byte[num3];
                    IntPtr source = new IntPtr((void*)ptr6);
                    Marshal.Copy(source, array14, 0, num3);
                    Module1.FreeUnmanagedBuffer((void*)ptr6);
                    ptr6 = null;
                }
                catch (Exception)
                {
                }
                // Exceptions are swallowed. The result is null if the failure came before array14
                // was created, and otherwise it is that array.
                buff = array14;
            }
            return buff;
        }

        /// <summary>
        /// Returns false for a missing record, a null array, fewer than 52 bytes, an allocation
        /// failure or any exception, and true once the record is overwritten.
        /// </summary>
        public unsafe virtual bool Load(byte[] b)
        {
            sbyte* ptr7;
            bool result;
            if ((PNTSYMBOL_INFOstruct*)m_native == null || b == null)
            {
                result = false;
            }
            else
            {
                try
                {
                    int length = b.Length;
                    if (length < 52)
                    {
                        return false;
                    }
                    // The whole array is staged, but only its first 52 bytes reach the record. For
                    // a 60-byte array, bytes 52 to 59 are ignored.
                    ptr7 = (sbyte*)Module1.AllocUnmanagedBuffer((uint)length);
                    if (ptr7 == null)
                    {
                        return false;
                    }
                    IntPtr destination = (IntPtr)ptr7;
                    Marshal.Copy(b, 0, destination, length);
                    Module1.memcpy((void*)(PNTSYMBOL_INFOstruct*)m_native, (void*)ptr7, 52u);
                    Module1.FreeUnmanagedBuffer((void*)ptr7);
                    ptr7 = null;
                    result = true;
                }
                catch (Exception)
                {
                    result = false;
                }
            }
            return result;
        }

        public unsafe int SymID
        {
            get
            {
                int result;
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    // SymID occupies bytes 2 to 5, directly after the 2-byte LibID.
                    result = *(int*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 2);
                }
                else
                {
                    result = 0;
                }
                return result;
            }
            set
            {
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    *(int*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 2) = value;
                }
            }
        }

        public unsafe float Height
        {
            get
            {
                float result;
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    // Height, Width and Angle are consecutive 4-byte floats at 6, 10 and 14.
                    result = *(float*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 6);
                }
                else
                {
                    result = 0f;
                }
                return result;
            }
            set
            {
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    *(float*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 6) = value;
                }
            }
        }

        public unsafe float Width
        {
            get
            {
                float result;
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    result = *(float*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 10);
                }
                else
                {
                    result = 0f;
                }
                return result;
            }
            set
            {
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    *(float*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 10) = value;
                }
            }
        }

        public unsafe float Angle
        {
            get
            {
                float result;
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    result = *(float*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 14);
                }
                else
                {
                    result = 0f;
                }
                return result;
            }
            set
            {
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    *(float*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 14) = value;
                }
            }
        }

        public unsafe float[] OutPenW
        {
            get
            {
                float[] array2 = null;
                float[] result;
                float[] array4 = null;
                if ((PNTSYMBOL_INFOstruct*)m_native == null)
                {
                    result = null;
                }
                else
                {
                    // Each call builds a fresh three-element copy, so editing the returned array
                    // leaves the record unchanged until it is assigned back through the setter.
                    array2 = new float[3];
                    array2[0] = *(float*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 18);
                    array2[1] = *(float*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 22);
                    array2[2] = *(float*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 26);
                    array4 = array2;
                    result = array4;
                }
                return result;
            }
            set
            {
                float[] array3 = null;
                array3 = value;
                if ((PNTSYMBOL_INFOstruct*)m_native != null && array3 != null)
                {
                    // At most three elements are written, element i at 18 + i * 4. A two-element
                    // array updates offsets 18 and 22 and leaves 26 as it was, and elements past
                    // the third are ignored.
                    for (int num2 = 0; num2 < array3.Length && num2 < 3; num2++)
                    {
                        *(float*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 18 + num2 * 4) = array3[num2];
                    }
                }
            }
        }

        public unsafe int[] OutClr
        {
            get
            {
                int[] array = null;
                int[] result;
                int[] array3 = null;
                if ((PNTSYMBOL_INFOstruct*)m_native == null)
                {
                    result = null;
                }
                else
                {
                    // Like OutPenW, this returns a new copy of the three stored ints on each call.
                    array = new int[3];
                    array[0] = *(int*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 30);
                    array[1] = *(int*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 34);
                    array[2] = *(int*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 38);
                    array3 = array;
                    result = array3;
                }
                return result;
            }
            set
            {
                int[] array3 = null;
                array3 = value;
                if ((PNTSYMBOL_INFOstruct*)m_native != null && array3 != null)
                {
                    // Element i goes to 30 + i * 4, so index 2 lands at 38 and the last int ends
                    // at byte 42, where Ovprnt begins.
                    for (int num2 = 0; num2 < array3.Length && num2 < 3; num2++)
                    {
                        *(int*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 30 + num2 * 4) = array3[num2];
                    }
                }
            }
        }

        public unsafe int FillFlg
        {
            get
            {
                int result;
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    // The stored byte is sign-extended on read, and the setter keeps only the low
                    // 8 bits, so 200 is stored as -56 and reads back as -56.
                    result = *(sbyte*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 43);
                }
                else
                {
                    result = 0;
                }
                return result;
            }
            set
            {
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    *(sbyte*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 43) = (sbyte)value;
                }
            }
        }

        public unsafe float BackExp
        {
            get
            {
                float result;
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    result = *(float*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 44);
                }
                else
                {
                    result = 0f;
                }
                return result;
            }
            set
            {
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    *(float*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 44) = value;
                }
            }
        }

        public unsafe int BackClr
        {
            get
            {
                int result;
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    // BackClr fills bytes 48 to 51, the last four of the 52-byte image Save and
                    // Load copy.
                    result = *(int*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 48);
                }
                else
                {
                    result = 0;
                }
                return result;
            }
            set
            {
                if ((PNTSYMBOL_INFOstruct*)m_native != null)
                {
                    *(int*)((byte*)NativeSymbolInfoHandle.op_MemberSelection(m_native) + 48) = value;
                }
            }
        }

        /// <summary>
        /// Has no body; Dispose calls it before the handle is disposed.
        /// </summary>
        public void ReleaseResources()
        {
        }

        /// <summary>
        /// Only the disposing branch acts, and there is no finalizer here. The finally block makes
        /// m_native.Dispose run even if ReleaseResources throws.
        /// </summary>
        protected virtual void Dispose(bool bDispose)
        {
            if (bDispose)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
