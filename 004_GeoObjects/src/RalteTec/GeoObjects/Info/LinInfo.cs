/*
 * Presents a native line-style record as typed properties, reading and writing raw bytes at fixed
 * offsets through the pointer held in a LineStyleHandle. The record is either allocated here or
 * borrowed from an address the caller supplies. The layout used is: a short library ID at 0, an
 * int style ID at 2, an overprint byte at 6, three floats at 7, three ints at 19, single bytes at
 * 31–34, and floats at 35 and 39. LinStyle classifies the record from the style ID. Most accessors
 * check it first because bytes 31–34 hold different fields per category. Save and Load move the
 * first 43 bytes to and from managed arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Info
{
    public class LinInfo : GeomInfo, IDisposable
    {
        /// <summary>
        /// Assigned only in the constructors: the field is readonly and op_Assign is called nowhere
        /// else here. Every accessor of one instance therefore works on the same record.
        /// </summary>
        private readonly LineStyleHandle m_native;

        /// <summary>
        /// Creates a new zeroed native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe LinInfo()
        {
            m_native = new LineStyleHandle();
            // Allocates exactly sizeof(LINSTYLE_INFOstruct) bytes. The free flag is not cleared
            // here, unlike in the IntPtr constructor.
            m_native.op_Assign((LINSTYLE_INFOstruct*)Module1.@new((uint)sizeof(LINSTYLE_INFOstruct)));
        }

        /// <summary>
        /// Wraps an existing native record without taking ownership: the caller keeps it alive and
        /// frees it.
        /// </summary>
        public unsafe LinInfo(IntPtr handle)
        {
            m_native = new LineStyleHandle();
            m_native.op_Assign((LINSTYLE_INFOstruct*)handle.ToPointer());
            // Clearing the free flag after assignment marks the address as borrowed. Writes
            // through the properties land in the caller's memory and are visible to anyone else
            // holding that address.
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// Returns a new object that owns a copy of the native record, or null when there is no record.
        /// </summary>
        public virtual unsafe GeomInfo Clone()
        {
            if ((LINSTYLE_INFOstruct*)m_native == null)
            {
                return null;
            }
            LinInfo info = new LinInfo();
            // Copies the whole struct, not just the 43 bytes Save covers. The copy is owned by the
            // new object even when this one only borrows its record, so the two never share memory
            // afterwards and edits to one do not affect the other.
            Module1.memcpy((LINSTYLE_INFOstruct*)info.m_native, (LINSTYLE_INFOstruct*)m_native, (uint)sizeof(LINSTYLE_INFOstruct));
            return info;
        }

        public unsafe IntPtr Handle
        {
            get
            {
                // Returns the raw record address, or IntPtr.Zero when there is none. Passing it to
                // LinInfo(IntPtr) gives a second, non-owning view over the same bytes.
                IntPtr result = new IntPtr(((LINSTYLE_INFOstruct*) m_native));
                return result;
            }
        }

        public virtual GeomType Type
        {
            get { return GeomType.Lin; }
        }

        public virtual unsafe byte[] Save()
        {
            if (((LINSTYLE_INFOstruct*) m_native) == null)
            {
                return null;
            }

            byte[] names = null;
            try
            {
                sbyte* ptr;
                // 43 bytes covers offsets 0 through 42, ending with the YScale float at 39–42, so
                // every field the properties touch is serialized.
                var num = (uint) 43;
                // The record is staged through an unmanaged buffer before Marshal.Copy. A failed
                // allocation returns null, the same result as having no record.
                ptr = (sbyte*) Module1.AllocUnmanagedBuffer(num);
                if (ptr == null)
                {
                    return null;
                }
                Module1.memcpy(ptr, ((LINSTYLE_INFOstruct*) m_native), num);
                names = new byte[43];

                IntPtr db = new IntPtr(ptr);
                Marshal.Copy(db, names, 0, 43);
                Module1.FreeUnmanagedBuffer(ptr);
                ptr = (sbyte*) 0;
            }
            catch (Exception)
            {
            }

            // Exceptions are swallowed, so no exception reaches the caller. The result is null
            // when a failure happens before the array is created.
            return names;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Load(byte[] b)
        {
            if (((LINSTYLE_INFOstruct*) m_native) == null || b == null)
            {
                return false;
            }

            try
            {
                int count = b.Length;
                // An empty array is rejected as well as a null one; Load then returns false
                // without touching the record.
                if (count < 1)
                {
                    return false;
                }

                // The buffer is sized to the whole input, not to 43, so Marshal.Copy can take
                // every byte of b before the record takes its share.
                sbyte* ptr = (sbyte*) Module1.AllocUnmanagedBuffer((uint) count);
                if (ptr == null)
                {
                    return false;
                }
                IntPtr intPtr = (IntPtr) ptr;
                Marshal.Copy(b, 0, intPtr, count);
                // Only min(count, 43) bytes reach the record. A 10-byte array overwrites offsets
                // 0–9 and leaves the rest as they were, while a 100-byte array contributes only
                // its first 43 bytes. Load on the output of Save therefore restores every field
                // the properties expose.
                Module1.memcpy(((LINSTYLE_INFOstruct*) m_native), ptr, (uint) Math.Min(count, 43));
                Module1.FreeUnmanagedBuffer(ptr);
                ptr = (sbyte*) 0;
                return true;
            }
            catch (Exception)
            {
            }

            // Reached only when an exception was caught and swallowed inside the try.
            return false;
        }

        /// <summary>
        ///     线型类型
        /// </summary>
        public unsafe LineStyle LinStyle
        {
            get
            {
                LineStyle result;
                if (((LINSTYLE_INFOstruct*) m_native) != null)
                {
                    // The style ID at offset 2 drives the classification. Adding 23 lines the
                    // special negative IDs up with small case labels.
                    int i = (int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2);
                    // For example, ID -22 gives i = 1 (Arrow), ID -12 gives i = 11 (Telegraphic)
                    // and ID -2 gives i = 21 (Gradual). Arrow takes -23..-21, Telegraphic -12..-11
                    // and Gradual -3..-1.
                    i -= -23;
                    switch (i)
                    {
                        case 0:
                        case 1:
                        case 2:
                            result = LineStyle.Arrow;
                            return result;
                        case 11:
                        case 12:
                            result = LineStyle.Telegraphic;
                            return result;
                        case 20:
                        case 21:
                        case 22:
                            result = LineStyle.Gradual;
                            return result;
                    }
                    // Remaining positive IDs are General or Mark depending on the high nibble of
                    // byte 33, which LinMode writes. ID 0 and any other negative ID fall through
                    // to General.
                    if ((int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) > 0)
                    {
                        // For example, byte 33 = 0x20 gives nibble 2 (Mark) and 0x03 gives nibble
                        // 0 (General). The byte is read as sbyte and shifted arithmetically, so
                        // values from 0x80 up give a negative nibble, which also counts as Mark.
                        sbyte num = (sbyte) ((int) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 33) >> 4);
                        if (num == 0)
                        {
                            result = LineStyle.General;
                            return result;
                        }

                        result = LineStyle.Mark;
                        return result;
                    }
                }

                result = LineStyle.General;
                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null)
                {
                    // b is the current mark-mode nibble and only the Mark case consults it. Each
                    // case rewrites the style ID only when it is outside that category's range, so
                    // an existing variant such as -22 survives setting Arrow again.
                    sbyte b = (sbyte) ((int) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 33) >> 4);
                    LineStyle num = value;
                    switch (num)
                    {
                        case LineStyle.General:
                            // Any negative ID is replaced by 1 first. The LinMode call below
                            // checks LinStyle; without this step it would still see Arrow,
                            // Telegraphic or Gradual and ignore the write.
                            if ((int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) < 0)
                            {
                                *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) = 1;
                            }

                            // Clearing the mark-mode nibble is what makes a positive ID read back
                            // as General rather than Mark.
                            LinMode = LineMarkMode.GeneralMode;
                            break;
                        case LineStyle.Mark:
                            if ((int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) < 0)
                            {
                                *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) = 1;
                            }

                            // Nibbles outside 0–6 are reset to GeneralMode. Setting Mark writes no
                            // mark mode itself, so LinStyle reports Mark only once LinMode stores
                            // a nonzero nibble.
                            if (b < 0 || b > 6)
                            {
                                LinMode = LineMarkMode.GeneralMode;
                            }
                            break;
                        case LineStyle.Gradual:
                            // Any ID outside -1..-3 becomes -1; an ID already in that range is
                            // kept.
                            if ((int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) != -1
                                && (int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) != -2
                                && (int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) != -3)
                            {
                                *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) = -1;
                            }
                            break;
                        case LineStyle.Telegraphic:
                            // -11 and -12 are kept; anything else becomes -11.
                            if ((int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) != -11
                                && (int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) != -12)
                            {
                                *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) = -11;
                            }
                            break;
                        case LineStyle.Arrow:
                            // -21, -22 and -23 are kept; anything else becomes -21. Only -23
                            // enables LinHeadRatio, LinBodyRatio and LinTailRatio.
                            if ((int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) != -21
                                && (int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) != -22
                                && (int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) != -23)
                            {
                                *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) = -21;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        ///     线型ID
        /// </summary>
        public unsafe int LinStyID
        {
            get
            {
                int result;
                if (((LINSTYLE_INFOstruct*) m_native) != null)
                {
                    // Raw read of the int at offset 2, with no classification applied.
                    result = *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2);
                }
                else
                {
                    result = 0;
                }

                return result;
            }
            set
            {
                // No range check is made. Writing a value such as -11 switches LinStyle to
                // Telegraphic directly, which changes how the other properties interpret bytes
                // 31–34.
                if (((LINSTYLE_INFOstruct*) m_native) != null)
                {
                    *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) = value;
                }
            }
        }

        /// <summary>
        ///     线型库ID
        /// </summary>
        public virtual unsafe int LibID
        {
            get
            {
                int result;
                if (((LINSTYLE_INFOstruct*) m_native) != null)
                {
                    // The library ID is a 16-bit field at offset 0 and is sign-extended on read.
                    result = (int) *(short*) LineStyleHandle.op_MemberSelection(m_native);
                }
                else
                {
                    result = 0;
                }

                return result;
            }
            // Values are truncated to 16 bits: 70000 is stored and read back as 4464, and 40000
            // reads back as -25536.
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null)
                {
                    *(short*) LineStyleHandle.op_MemberSelection(m_native) = (short) value;
                }
            }
        }

        /// <summary>
        ///     标志模式
        /// </summary>
        public unsafe LineMarkMode LinMode
        {
            get
            {
                LineMarkMode result;
                // The mark mode lives in the high nibble of byte 33 and is used only for General
                // or Mark styles. Telegraphic styles use byte 33 for DePntGap, and the -23 arrow
                // uses it for LinTailRatio.
                if (((LINSTYLE_INFOstruct*) m_native) != null && ((LinStyle == LineStyle.General)
                                                                 || (LinStyle == LineStyle.Mark)))
                {
                    sbyte b = (sbyte) ((int) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 33) >> 4);
                    // Nibble values 0–6 map to modes. Anything else, including the negative values
                    // produced by a set high bit, reads as GeneralMode.
                    switch (b)
                    {
                        case 0:
                            result = LineMarkMode.GeneralMode;
                            return result;
                        case 1:
                            result = LineMarkMode.BeginMarkMode;
                            return result;
                        case 2:
                            result = LineMarkMode.EndMarkMode;
                            return result;
                        case 3:
                            result = LineMarkMode.BeginAndEndMarkMode;
                            return result;
                        case 4:
                            result = LineMarkMode.MiddleMarkMode;
                            return result;
                        case 5:
                            result = LineMarkMode.MiddleOfTwoMarkMode;
                            return result;
                        case 6:
                            result = LineMarkMode.EveryOneMarkMode;
                            return result;
                    }
                }

                result = LineMarkMode.GeneralMode;
                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null && ((LinStyle == LineStyle.General)
                                                                 || (LinStyle == LineStyle.Mark)))
                {
                    // The enum's numeric value goes into the high nibble, while & 15 keeps the low
                    // nibble. Bit 0 of that nibble is AdjustFlg and bit 1 is LineType, so a byte
                    // of 0x13 keeps its 0x3.
                    sbyte b = (sbyte) value;
                    *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 33)
                        = (sbyte) (((int) b << 4)
                                   + ((int) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 33) & 15));
                }
            }
        }

        /// <summary>
        ///     线端头类型
        /// </summary>
        public unsafe LinHeadType HeadType
        {
            get
            {
                LinHeadType result;
                if (((LINSTYLE_INFOstruct*) m_native) != null && ((LinStyle == LineStyle.General)
                                                                 || (LinStyle == LineStyle.Mark)))
                {
                    // For General and Mark styles, byte 31 holds the line-end cap as 0, 1 or 2;
                    // other values read as Round. Telegraphic styles reuse this byte for PntType
                    // and DePntType, and the -23 arrow uses it for LinHeadRatio.
                    int i = (int) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 31);
                    switch (i)
                    {
                        case 0:
                            result = LinHeadType.Round;
                            return result;
                        case 1:
                            result = LinHeadType.Square;
                            return result;
                        case 2:
                            result = LinHeadType.Butt;
                            return result;
                    }
                }

                result = LinHeadType.Round;
                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null && ((LinStyle == LineStyle.General)
                                                                 || (LinStyle == LineStyle.Mark)))
                {
                    // Values other than the three known ones leave the byte unchanged.
                    LinHeadType num = value;
                    if (num != LinHeadType.Round)
                    {
                        if (num == LinHeadType.Square)
                        {
                            *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 31) = 1;
                        }
                        else if (num == LinHeadType.Butt)
                        {
                            *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 31) = 2;
                        }
                    }
                    else
                    {
                        *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 31) = 0;
                    }
                }
            }
        }

        /// <summary>
        ///     线连接类型
        /// </summary>
        public unsafe LinJointType JointType
        {
            get
            {
                LinJointType result;
                if (((LINSTYLE_INFOstruct*) m_native) != null && ((LinStyle == LineStyle.General)
                                                                 || (LinStyle == LineStyle.Mark)))
                {
                    // Byte 32 holds the joint kind with the same 0/1/2 encoding. Telegraphic
                    // styles reuse it for PntRadius, and the -23 arrow uses it for LinBodyRatio.
                    int i = (int) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 32);
                    switch (i)
                    {
                        case 0:
                            result = LinJointType.Round;
                            return result;
                        case 1:
                            result = LinJointType.Square;
                            return result;
                        case 2:
                            result = LinJointType.Butt;
                            return result;
                    }
                }

                result = LinJointType.Round;
                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null && ((LinStyle == LineStyle.General)
                                                                 || (LinStyle == LineStyle.Mark)))
                {
                    LinJointType num = value;
                    if (num != LinJointType.Round)
                    {
                        if (num == LinJointType.Square)
                        {
                            *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 32) = 1;
                        }
                        else if (num == LinJointType.Butt)
                        {
                            *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 32) = 2;
                        }
                    }
                    else
                    {
                        *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 32) = 0;
                    }
                }
            }
        }

        /// <summary>
        ///     一般线的线形
        /// </summary>
        public unsafe LineType LineType
        {
            get
            {
                LineType result;
                // Only General styles carry a line shape. Mark styles report BreakLin regardless
                // of bit 1.
                if (((LINSTYLE_INFOstruct*) m_native) != null && LinStyle == LineStyle.General)
                {
                    // Bit 1 (value 2) of byte 33 set means SmoothLin; clear means BreakLin.
                    byte b = (byte) ((uint) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 33) & 2U);
                    if (b != 0)
                    {
                        result = RalteTec.GeoObjects.Info.LineType.SmoothLin;
                        return result;
                    }
                    result = RalteTec.GeoObjects.Info.LineType.BreakLin;
                    return result;
                }
                else
                {
                    result = RalteTec.GeoObjects.Info.LineType.BreakLin;
                }
                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null && LinStyle == LineStyle.General)
                {
                    LineType num = value;
                    if (num != RalteTec.GeoObjects.Info.LineType.BreakLin)
                    {
                        if (num == RalteTec.GeoObjects.Info.LineType.SmoothLin)
                        {
                            // |= 2 sets bit 1 only, leaving the mark-mode nibble and the AdjustFlg
                            // bit untouched.
                            IntPtr intPtr = (IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 33;
                            *(sbyte*) intPtr
                                |= 2;
                        }
                    }
                    else
                    {
                        // &= -3 clears only bit 1 (mask 0xFD) and keeps the other bits of byte 33.
                        IntPtr intPtr2 = (IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 33;
                        *(sbyte*) intPtr2
                            &= -3;
                    }
                }
            }
        }

        /// <summary>
        ///     是否调整
        /// </summary>
        public unsafe LinAdjustType AdjustFlg
        {
            get
            {
                LinAdjustType result;
                if (((LINSTYLE_INFOstruct*) m_native) != null && ((LinStyle == LineStyle.General)
                                                                 || (LinStyle == LineStyle.Mark)))
                {
                    // Bit 0 of byte 33 works inversely: set means NoAdjust and clear means Adjust.
                    // For styles other than General and Mark, the getter returns NoAdjust.
                    byte b = (byte) ((uint) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 33) & 1U);
                    if (b != 0)
                    {
                        result = LinAdjustType.NoAdjust;
                        return result;
                    }
                    result = LinAdjustType.Adjust;
                    return result;
                }
                else
                {
                    result = LinAdjustType.NoAdjust;
                }
                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null && ((LinStyle == LineStyle.General)
                                                                 || (LinStyle == LineStyle.Mark)))
                {
                    LinAdjustType num = value;
                    if (num != LinAdjustType.Adjust)
                    {
                        if (num == LinAdjustType.NoAdjust)
                        {
                            IntPtr intPtr = (IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 33;
                            *(sbyte*) intPtr
                                |= 1;
                        }
                    }
                    else
                    {
                        // &= -2 clears only bit 0 (mask 0xFE), which selects Adjust.
                        IntPtr intPtr2 = (IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 33;
                        *(sbyte*) intPtr2
                            &= -2;
                    }
                }
            }
        }

        /// <summary>
        ///     线型制作方式
        /// </summary>
        public unsafe LinStyleMakeType MakeMethod
        {
            get
            {
                LinStyleMakeType result;
                if (((LINSTYLE_INFOstruct*) m_native) != null && ((LinStyle == LineStyle.General)
                                                                 || (LinStyle == LineStyle.Mark)))
                {
                    // Byte 34 reads 0 as Byrule and 1 as Bypoint; anything else reads as Byrule.
                    // Telegraphic styles use this byte for DePntDisOfPnt, and Arrow styles use it
                    // for LinTailType.
                    int i = (int) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 34);
                    switch (i)
                    {
                        case 0:
                            result = LinStyleMakeType.Byrule;
                            return result;
                        case 1:
                            result = LinStyleMakeType.Bypoint;
                            return result;
                    }
                }

                result = LinStyleMakeType.Byrule;
                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null && ((LinStyle == LineStyle.General)
                                                                 || (LinStyle == LineStyle.Mark)))
                {
                    LinStyleMakeType num = value;
                    if (num != LinStyleMakeType.Byrule)
                    {
                        if (num == LinStyleMakeType.Bypoint)
                        {
                            *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 34) = 1;
                        }
                    }
                    else
                    {
                        *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 34) = 0;
                    }
                }
            }
        }

        /// <summary>
        ///     低速加点的特殊端点形式
        /// </summary>
        public unsafe LinPntType PntType
        {
            get
            {
                LinPntType result;
                if (((LINSTYLE_INFOstruct*) m_native) != null && LinStyle == LineStyle.Telegraphic)
                {
                    // For Telegraphic styles, byte 31 is split into two nibbles: the high nibble
                    // is this end-point shape and the low nibble is DePntType. For example, 0x21
                    // reads as UnCircle here and as Arrow in DePntType.
                    sbyte b2 = (sbyte) ((int) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 31) >> 4);
                    sbyte b = b2;
                    switch (b)
                    {
                        case 0:
                            result = LinPntType.None;
                            return result;
                        case 1:
                            result = LinPntType.Circle;
                            return result;
                        case 2:
                            result = LinPntType.UnCircle;
                            return result;
                    }
                }

                result = LinPntType.None;
                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null && LinStyle == LineStyle.Telegraphic)
                {
                    // Writes the new high nibble and keeps the low nibble via & 15, so DePntType
                    // is preserved.
                    sbyte b = (sbyte) value;
                    *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 31)
                        = (sbyte) (((int) b << 4)
                                   + ((int) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 31) & 15));
                }
            }
        }

        /// <summary>
        ///     低速加点的点端连接方式
        /// </summary>
        public unsafe LinDePntType DePntType
        {
            get
            {
                LinDePntType result;
                if (((LINSTYLE_INFOstruct*) m_native) != null && LinStyle == LineStyle.Telegraphic)
                {
                    // & 15 isolates the low nibble; values 3–15 read as None.
                    sbyte b2 = (sbyte) ((int) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 31) & 15);
                    sbyte b = b2;
                    switch (b)
                    {
                        case 0:
                            result = LinDePntType.None;
                            return result;
                        case 1:
                            result = LinDePntType.Arrow;
                            return result;
                        case 2:
                            result = LinDePntType.DoubleArrow;
                            return result;
                    }
                }

                result = LinDePntType.None;
                return result;
            }
            set
            {
                // & 240 keeps the high nibble, so PntType survives, and the new value is added
                // into the low nibble.
                if (((LINSTYLE_INFOstruct*) m_native) != null && LinStyle == LineStyle.Telegraphic)
                {
                    *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 31)
                        = (sbyte) ((int) ((sbyte) value)
                                   + ((int) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 31) & 240));
                }
            }
        }

        /// <summary>
        ///     圆圈半径
        /// </summary>
        public unsafe byte PntRadius
        {
            get
            {
                byte result;
                if (((LINSTYLE_INFOstruct*) m_native) != null && LinStyle == LineStyle.Telegraphic)
                {
                    // The sbyte is reinterpreted as a byte, so stored bits 0xC8 read as 200 rather
                    // than -56.
                    result = (byte) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 32);
                }
                else
                {
                    result = 0;
                }

                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null && LinStyle == LineStyle.Telegraphic)
                {
                    *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 32) = (sbyte) value;
                }
            }
        }

        /// <summary>
        ///     两端点之间距离
        /// </summary>
        public unsafe byte DePntGap
        {
            get
            {
                byte result;
                if (((LINSTYLE_INFOstruct*) m_native) != null && LinStyle == LineStyle.Telegraphic)
                {
                    // Under Telegraphic styles, byte 33 is this gap. For General and Mark styles
                    // the same byte holds the mark-mode nibble and the flag bits.
                    result = (byte) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 33);
                }
                else
                {
                    result = 0;
                }

                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null && LinStyle == LineStyle.Telegraphic)
                {
                    *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 33) = (sbyte) value;
                }
            }
        }

        /// <summary>
        ///     端点距离节点的距离
        /// </summary>
        public unsafe byte DePntDisOfPnt
        {
            get
            {
                byte result;
                if (((LINSTYLE_INFOstruct*) m_native) != null && LinStyle == LineStyle.Telegraphic)
                {
                    // Byte 34 is shared with MakeMethod and LinTailType under other styles.
                    result = (byte) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 34);
                }
                else
                {
                    result = 0;
                }

                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null && LinStyle == LineStyle.Telegraphic)
                {
                    *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 34) = (sbyte) value;
                }
            }
        }

        /// <summary>
        ///     箭头宽度
        /// </summary>
        public unsafe byte LinHeadRatio
        {
            get
            {
                byte result;
                // The three ratio properties require the style ID to be exactly -23. IDs -21 and
                // -22 still classify as Arrow, but here they return 0 and ignore writes.
                if (((LINSTYLE_INFOstruct*) m_native) != null && (int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) == -23)
                {
                    result = (byte) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 31);
                }
                else
                {
                    result = 0;
                }

                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null && (int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) == -23)
                {
                    *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 31) = (sbyte) value;
                }
            }
        }

        /// <summary>
        ///     箭身宽度：指箭身与箭杆相接的部分宽度
        /// </summary>
        public unsafe byte LinBodyRatio
        {
            get
            {
                byte result;
                if (((LINSTYLE_INFOstruct*) m_native) != null && (int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) == -23)
                {
                    result = (byte) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 32);
                }
                else
                {
                    result = 0;
                }

                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null && (int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) == -23)
                {
                    *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 32) = (sbyte) value;
                }
            }
        }

        /// <summary>
        ///     箭杆的宽度
        /// </summary>
        public unsafe byte LinTailRatio
        {
            get
            {
                byte result;
                if (((LINSTYLE_INFOstruct*) m_native) != null && (int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) == -23)
                {
                    // Under ID -23, byte 33 holds this ratio instead of mark-mode and flag bits.
                    result = (byte) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 33);
                }
                else
                {
                    result = 0;
                }

                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null && (int) *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 2) == -23)
                {
                    *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 33) = (sbyte) value;
                }
            }
        }

        /// <summary>
        ///     尾巴线端头的类型
        /// </summary>
        public unsafe LinHeadType LinTailType
        {
            get
            {
                LinHeadType result;
                if (((LINSTYLE_INFOstruct*) m_native) != null && LinStyle == LineStyle.Arrow)
                {
                    // Unlike the ratio properties, any Arrow ID (-21 to -23) enables this
                    // property. Byte 34 uses the same 0/1/2 cap encoding as HeadType.
                    int i = (int) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 34);
                    switch (i)
                    {
                        case 0:
                            result = LinHeadType.Round;
                            return result;
                        case 1:
                            result = LinHeadType.Square;
                            return result;
                        case 2:
                            result = LinHeadType.Butt;
                            return result;
                    }
                }

                result = LinHeadType.Round;
                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null && LinStyle == LineStyle.Arrow)
                {
                    LinHeadType num = value;
                    if (num != LinHeadType.Round)
                    {
                        if (num == LinHeadType.Square)
                        {
                            *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 34) = 1;
                        }
                        else if (num == LinHeadType.Butt)
                        {
                            *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 34) = 2;
                        }
                    }
                    else
                    {
                        *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 34) = 0;
                    }
                }
            }
        }

        /// <summary>
        ///     是否叠印
        /// </summary>
        public virtual unsafe bool Ovprnt
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                if (((LINSTYLE_INFOstruct*) m_native) != null)
                {
                    int num;
                    // Byte 6 is read signed, so only stored values 1–127 count as true; 0 and
                    // bytes 128–255 read as false.
                    if ((int) *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 6) > 0)
                    {
                        num = 1;
                    }
                    else
                    {
                        num = 0;
                    }

                    result = (num != 0);
                }
                else
                {
                    result = false;
                }

                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null)
                {
                    int num;
                    // The setter always stores exactly 1 or 0.
                    if (value)
                    {
                        num = 1;
                    }
                    else
                    {
                        num = 0;
                    }

                    *(sbyte*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 6) = (sbyte) num;
                }
            }
        }

        /// <summary>
        ///     三种色彩的输出半径
        /// </summary>
        public unsafe float[] OutPenW
        {
            get
            {
                float[] result = null;
                float[] result2;
                if (((LINSTYLE_INFOstruct*) m_native) == null)
                {
                    result2 = null;
                }
                else
                {
                    // A new array is built on every read, so changing an element of the returned
                    // array does not change the record. Assign an array to the property to write.
                    result = new float[3];
                    result[0] = *(float*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 7);
                    result[1] = *(float*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 11);
                    result[2] = *(float*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 15);
                    float[] result3 = result;
                    result2 = result3;
                }
                return result2;
            }
            set
            {
                float[] array = null;
                array = value;
                if (((LINSTYLE_INFOstruct*) m_native) != null && array != null)
                {
                    // Writes at most three floats, starting at offset 7 in 4-byte steps (7, 11,
                    // 15). A shorter array leaves the remaining slots unchanged, extra elements
                    // are ignored and a null array does nothing.
                    int num = 0;
                    while (num < array.Length && num < 3)
                    {
                        *(float*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 7 + num * 4) = array[num];
                        num++;
                    }
                }
            }
        }

        /// <summary>
        ///     三种色彩在彩色输出设备中的输出色
        /// </summary>
        public unsafe int[] OutClr
        {
            get
            {
                int[] result = null;
                int[] result2;
                if (((LINSTYLE_INFOstruct*) m_native) == null)
                {
                    result2 = null;
                }
                else
                {
                    // Same copy-on-read behaviour as OutPenW, for the ints at offsets 19, 23 and
                    // 27.
                    result = new int[3];
                    result[0] = *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 19);
                    result[1] = *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 23);
                    result[2] = *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 27);
                    int[] result3 = result;
                    result2 = result3;
                }
                return result2;
            }
            set
            {
                int[] array = null;
                array = value;
                if (((LINSTYLE_INFOstruct*) m_native) != null && array != null)
                {
                    // Writes up to three ints at offset 19 + 4 × index. For example, a two-element
                    // array updates offsets 19 and 23 and leaves 27 as it was.
                    int num = 0;
                    while (num < array.Length && num < 3)
                    {
                        *(int*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 19 + num * 4) = array[num];
                        num++;
                    }
                }
            }
        }

        /// <summary>
        ///     X比例
        /// </summary>
        public unsafe float XScale
        {
            get
            {
                float result;
                if (((LINSTYLE_INFOstruct*) m_native) != null)
                {
                    // The float at offset 35 is read and written for every style, with no
                    // classification check.
                    result = *(float*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 35);
                }
                else
                {
                    result = 0f;
                }

                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null)
                {
                    *(float*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 35) = value;
                }
            }
        }

        /// <summary>
        ///     Y比例
        /// </summary>
        public unsafe float YScale
        {
            get
            {
                float result;
                if (((LINSTYLE_INFOstruct*) m_native) != null)
                {
                    // The float at offset 39 is the last field inside the 43 bytes that Save and
                    // Load cover.
                    result = *(float*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 39);
                }
                else
                {
                    result = 0f;
                }

                return result;
            }
            set
            {
                if (((LINSTYLE_INFOstruct*) m_native) != null)
                {
                    *(float*) ((IntPtr) LineStyleHandle.op_MemberSelection(m_native) + 39) = value;
                }
            }
        }

        /// <summary>
        /// Runs inside Dispose(true) before the handle is disposed; its body is empty.
        /// </summary>
        public void PreDispose()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                // The finally block makes sure the handle is disposed even if PreDispose throws.
                // When b is false, nothing is released.
                try
                {
                    PreDispose();
                }
                finally
                {
                    ((IDisposable) m_native).Dispose();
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
