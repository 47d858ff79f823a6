/*
 * Exposes a native ANN_STR_INFO text annotation record through typed properties that read and
 * write it at fixed byte offsets, with the pointer held in an AnnotationStringHolder. The first 48
 * bytes form the layout used here: floats for size, spacing, angles, expansion and offsets; two
 * 16-bit font indexes; byte 24 for a font index plus a shadow marker; and bytes 30 and 31 for
 * style codes and flags. Save and Load copy exactly those 48 bytes to and from a byte array.
 * OutLine, Back, BackExp and BackClr read and reset each other, so change them as one group. Every
 * accessor does nothing, or returns zero or false, when no record is attached.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// 文本几何对象信息类
    /// </summary>
    public class TextAnnInfo : AnnInfo, IDisposable
    {
        private readonly AnnotationStringHolder m_native;

        /// <summary>
        /// Creates a new zeroed native record that this object owns and frees on dispose.
        /// </summary>
        public unsafe TextAnnInfo()
        {
            m_native = new AnnotationStringHolder();
            // Allocates sizeof(ANN_STR_INFO) bytes and attaches them through the holder's
            // op_Assign. Unlike the IntPtr constructor, this path never calls SetFreeFlag(false).
            m_native.op_Assign((ANN_STR_INFO*)Module1.@new((uint)sizeof(ANN_STR_INFO)));
        }

        /// <summary>
        /// Wraps an existing native record without taking ownership: the caller keeps it alive and
        /// frees it.
        /// </summary>
        public unsafe TextAnnInfo(IntPtr handle)
        {
            m_native = new AnnotationStringHolder();
            m_native.op_Assign((ANN_STR_INFO*)handle.ToPointer());
            // SetFreeFlag(false) is called after attaching, matching the borrowed-record path of
            // HTMLAnnInfo(IntPtr).
            m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// Returns a new object that owns a copy of the native record, or null when there is no record.
        /// </summary>
        public virtual unsafe GeomInfo Clone()
        {
            if ((ANN_STR_INFO*)m_native == null)
            {
                return null;
            }
            TextAnnInfo info = new TextAnnInfo();
            // The clone gets its own allocation from its constructor and then receives a
            // byte-for-byte copy of the whole struct, rather than sharing this object's pointer.
            Module1.memcpy((ANN_STR_INFO*)info.m_native, (ANN_STR_INFO*)m_native, (uint)sizeof(ANN_STR_INFO));
            return info;
        }

        /// <summary>
        /// Gives the record as bytes so each property can add its offset. It has no null check of
        /// its own, which is why every accessor tests m_native first.
        /// </summary>
        private unsafe sbyte* NativeBytes => (sbyte*)AnnotationStringHolder.op_MemberSelection(m_native);

        /// <summary>
        /// 获取文本对象类型,为GeomType.Ann
        /// </summary>
        public virtual GeomType Type => GeomType.Ann;

        /// <summary>
        /// 获取或设置创建文本对象的几何库,为预留字段,默认值为0
        /// </summary>
        public virtual int LibID
        {
            get
            {
                var num = 0;
                return num;
            }
            set
            {
            }
        }

        /// <summary>
        /// 获取CAnnSTRInfo的指针
        /// </summary>
        public virtual unsafe IntPtr Handle
        {
            get
            {
                IntPtr intPtr;
                // Hands out the raw address without transferring ownership; this object still
                // controls when the record is released.
                var num = new IntPtr((void*)(ANN_STR_INFO*)m_native);
                intPtr = num;
                return intPtr;
            }
        }

        /// <summary>
        /// 获取文本注记对象类型，为AnnType.Text
        /// </summary>
        public virtual AnnType AnnType => AnnType.Text;

        /// <summary>
        /// 获取或设置文本的高度
        /// </summary>
        public unsafe float Height
        {
            get
            {
                float single;
                // Height is the float at offset 0. The following float properties use offsets 4,
                // 8, 12 and 16 in the same way.
                single = (ANN_STR_INFO*)m_native != null ? *(float*)NativeBytes : 0f;
                return single;
            }
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    *(float*)NativeBytes = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置文字宽度
        /// </summary>
        public unsafe float Width
        {
            get
            {
                float single;
                // Width sits at offset 4, directly after Height. With no record the getter returns
                // 0 and assignments are dropped.
                single = (ANN_STR_INFO*)m_native != null ? *(float*)(4 + NativeBytes) : 0f;
                return single;
            }
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    *(float*)(4 + NativeBytes) = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置文字间距
        /// </summary>
        public unsafe float Space
        {
            get
            {
                float single;
                // Space is the float at offset 8. Like the other floats it is stored unchecked, so
                // negative values go straight into the record.
                single = (ANN_STR_INFO*)m_native != null ? *(float*)(8 + NativeBytes) : 0f;
                return single;
            }
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    *(float*)(8 + NativeBytes) = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置字角度
        /// </summary>
        public unsafe float FontAngle
        {
            get
            {
                float single;
                // FontAngle at offset 12 and Angle at offset 16 are separate floats, so setting
                // one leaves the other unchanged.
                single = (ANN_STR_INFO*)m_native != null ? *(float*)(12 + NativeBytes) : 0f;
                return single;
            }
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    *(float*)(12 + NativeBytes) = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置字符角度
        /// </summary>
        public unsafe float Angle
        {
            get
            {
                float single;
                single = (ANN_STR_INFO*)m_native != null ? *(float*)(16 + NativeBytes) : 0f;
                return single;
            }
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    *(float*)(16 + NativeBytes) = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置文字字库ID
        /// </summary>
        public unsafe int Ifnt
        {
            get
            {
                int num;
                // Ifnt is a 16-bit field at offset 20. The getter widens it to int and the setter
                // truncates to short, so values outside -32768 to 32767 wrap; for example, 70000
                // is stored as 4464.
                num = (ANN_STR_INFO*)m_native != null ? *(short*)(20 + NativeBytes) : 0;
                return num;
            }
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    *(short*)(20 + NativeBytes) = (short)value;
                }
            }
        }

        /// <summary>
        /// 获取或设置字体的书写方式,默认为TextItalicType.Normal
        /// </summary>
        public unsafe TextItalicType ItalicType
        {
            get
            {
                TextItalicType textItalicType;
                if ((ANN_STR_INFO*)m_native != null)
                {
                    // Byte 30 is read as a signed code: 1 to 4 map to the four italic kinds, and
                    // any other value reads as Normal. A byte that also carries a style bit, such
                    // as 1 plus 16 for Bold (17), therefore reads as Normal.
                    var num = *(30 + NativeBytes);
                    switch (num)
                    {
                        case 1:
                            {
                                textItalicType = TextItalicType.LeftItalic;
                                return textItalicType;
                            }
                        case 2:
                            {
                                textItalicType = TextItalicType.RightItalic;
                                return textItalicType;
                            }
                        case 3:
                            {
                                textItalicType = TextItalicType.LeftTowerAloft;
                                return textItalicType;
                            }
                        case 4:
                            {
                                textItalicType = TextItalicType.RightTowerAloft;
                                return textItalicType;
                            }
                        default:
                            {
                                textItalicType = TextItalicType.Normal;
                                return textItalicType;
                            }
                    }
                }
                textItalicType = TextItalicType.Normal;
                return textItalicType;
            }
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    // Each case writes the whole byte 30, so it replaces any Bold, UnderLine,
                    // StrikeOut, OutLine or Hollow bits already stored there. Set ItalicType
                    // before those flags if both are needed.
                    switch (value)
                    {
                        case TextItalicType.LeftItalic:
                            {
                                *(30 + NativeBytes) = 1;
                                return;
                            }
                        case TextItalicType.RightItalic:
                            {
                                *(30 + NativeBytes) = 2;
                                return;
                            }
                        case TextItalicType.LeftTowerAloft:
                            {
                                *(30 + NativeBytes) = 3;
                                return;
                            }
                        case TextItalicType.RightTowerAloft:
                            {
                                *(30 + NativeBytes) = 4;
                                return;
                            }
                        default:
                            {
                                *(30 + NativeBytes) = 0;
                                return;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置粗体样式
        /// </summary>
        public unsafe bool Bold
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                // Bold is bit 16 of byte 30. The setter sets or clears only that bit and leaves
                // the other bits unchanged.
                if (!((ANN_STR_INFO*)m_native != null) || (*(30 + NativeBytes) & 16) == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    if (!value)
                    {
                        // The mask is built as an sbyte so that ~16 stays within one byte;
                        // clearing 31 this way gives 15.
                        sbyte num = 16;
                        *(30 + NativeBytes) = (sbyte)(*(30 + NativeBytes) & ~num);
                    }
                    else
                    {
                        *(30 + NativeBytes) = (sbyte)(*(30 + NativeBytes) | 16);
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置斜体样式
        /// </summary>
        public unsafe bool Italic
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                // Italic is true only when byte 30 equals exactly 2, the code ItalicType uses for
                // RightItalic. Any extra style bit makes it read false, since 2 plus 16 gives 18.
                if (!((ANN_STR_INFO*)m_native != null) || *(30 + NativeBytes) != 2)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Only true is written, as code 2 over the whole byte; passing false leaves byte
                // 30 unchanged.
                if ((ANN_STR_INFO*)m_native != null && value)
                {
                    *(30 + NativeBytes) = 2;
                }
            }
        }

        /// <summary>
        /// 获取或设置下划线样式
        /// </summary>
        public unsafe bool UnderLine
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                // UnderLine is bit 32 of byte 30, tested and changed the same way as Bold.
                if (!((ANN_STR_INFO*)m_native != null) || (*(30 + NativeBytes) & 32) == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    if (!value)
                    {
                        sbyte num = 32;
                        *(30 + NativeBytes) = (sbyte)(*(30 + NativeBytes) & ~num);
                    }
                    else
                    {
                        *(30 + NativeBytes) = (sbyte)(*(30 + NativeBytes) | 32);
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置中划线样式
        /// </summary>
        public unsafe bool StrikeOut
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                // StrikeOut is bit 64 of byte 30, the highest bit used by these flags.
                if (!((ANN_STR_INFO*)m_native != null) || (*(30 + NativeBytes) & 64) == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    if (!value)
                    {
                        sbyte num = 64;
                        *(30 + NativeBytes) = (sbyte)(*(30 + NativeBytes) & ~num);
                    }
                    else
                    {
                        *(30 + NativeBytes) = (sbyte)(*(30 + NativeBytes) | 64);
                    }
                }
            }
        }

        /// <summary>
        /// 获取是否OutLine,为TRUE时表示blur前景或背景色,blur扩张系数范围为0--4,为FALSE时对BackExp和blurClr值初始化为0
        /// </summary>
        public unsafe bool OutLine
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                // OutLine is bit 4 of byte 30.
                if (!((ANN_STR_INFO*)m_native != null) || (*(30 + NativeBytes) & 4) == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    if (!value)
                    {
                        sbyte num = 4;
                        *(30 + NativeBytes) = (sbyte)(*(30 + NativeBytes) & ~num);
                        // When the outline is turned off, BackExp and BackClr are reset to 0 only
                        // if Back is also off, because both effects use those two fields.
                        var flag = Back;
                        if (!flag)
                        {
                            BackExp = 0f;
                            BackClr = 0;
                        }
                    }
                    else
                    {
                        *(30 + NativeBytes) = (sbyte)(*(30 + NativeBytes) | 4);
                        // Turning the outline on resets an expansion factor above 4 to 0. For
                        // example, 6.5 becomes 0 while 3 is kept.
                        if ((double)*(float*)(32 + NativeBytes) > 4)
                        {
                            *(float*)(32 + NativeBytes) = 0f;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置空心样式
        /// </summary>
        public unsafe bool Hollow
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                // Hollow is bit 8 of byte 30, set and cleared like the other style bits.
                if (!((ANN_STR_INFO*)m_native != null) || (*(30 + NativeBytes) & 8) == 0)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    if (!value)
                    {
                        sbyte num = 8;
                        *(30 + NativeBytes) = (sbyte)(*(30 + NativeBytes) & ~num);
                    }
                    else
                    {
                        *(30 + NativeBytes) = (sbyte)(*(30 + NativeBytes) | 8);
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置阴影样式
        /// </summary>
        public unsafe bool Shadow
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                // Byte 24 holds the font index plus 5 when a shadow is on, so values above 4 read
                // as shadowed. For example, index 2 with a shadow is stored as 7.
                if (!((ANN_STR_INFO*)m_native != null) || *(24 + NativeBytes) <= 4)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    if (!value)
                    {
                        // Adding or removing 5 only when the marker is absent or present keeps
                        // repeated sets from shifting the index; setting true twice on 2 gives 7,
                        // not 12.
                        if (*(24 + NativeBytes) >= 5)
                        {
                            *(24 + NativeBytes) = (sbyte)(*(24 + NativeBytes) - 5);
                        }
                    }
                    else if (*(24 + NativeBytes) < 5)
                    {
                        *(24 + NativeBytes) = (sbyte)(*(24 + NativeBytes) + 5);
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置汉字字库ID
        /// </summary>
        public unsafe int ChineseFontIndex
        {
            get
            {
                int num;
                // ChineseFontIndex is the 16-bit field at offset 22, right after Ifnt, and it
                // truncates to short the same way.
                num = (ANN_STR_INFO*)m_native != null ? *(short*)(22 + NativeBytes) : 0;
                return num;
            }
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    *(short*)(22 + NativeBytes) = (short)value;
                }
            }
        }

        /// <summary>
        /// 获取或设置字形索引（不含阴影标记）
        /// </summary>
        public unsafe int ShadowFontIndex
        {
            get
            {
                int num;
                if (!((ANN_STR_INFO*)m_native != null))
                {
                    num = 0;
                }
                else
                {
                    // Strips the shadow marker, so a stored 7 reads as 2 and a stored 3 reads as
                    // 3.
                    num = *(24 + NativeBytes) < 5 ? *(24 + NativeBytes) : *(24 + NativeBytes) - 5;
                }
                return num;
            }
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    // The current shadow marker is kept: writing 3 over a stored 7 gives 8, and
                    // writing 3 over a stored 2 gives 3. Index 5 written without a shadow is
                    // stored as 5, which then reads back as shadowed with index 0.
                    if (*(24 + NativeBytes) < 5)
                    {
                        *(24 + NativeBytes) = (sbyte)value;
                    }
                    else
                    {
                        *(24 + NativeBytes) = (sbyte)(value + 5);
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置是否用汉字排版(是/否)
        /// </summary>
        public unsafe bool IsFixedWidth
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                if ((ANN_STR_INFO*)m_native != null)
                {
                    // Byte 25 works inverted: 0 means fixed width, and the setter writes 0 for
                    // true and 1 for false.
                    bool flag1 = *(25 + NativeBytes) == 0;
                    flag = flag1;
                }
                else
                {
                    flag = false;
                }
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                var flag = true;
                // flag is the constant true, so value != flag is the same as !value.
                if ((ANN_STR_INFO*)m_native != null)
                {
                    *(25 + NativeBytes) = value != flag ? (sbyte)1 : (sbyte)0;
                }
            }
        }

        /// <summary>
        /// 获取或设置文字腔体颜色
        /// </summary>
        public unsafe int Color
        {
            get
            {
                int num;
                // Color is a 4-byte int at offset 26, spanning bytes 26 to 29 just before the
                // style byte 30.
                num = (ANN_STR_INFO*)m_native != null ? *(int*)(26 + NativeBytes) : 0;
                return num;
            }
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    *(int*)(26 + NativeBytes) = value;
                }
            }
        }

        /// <summary>
        /// 获取是否用字样库的填充色填充(是/否)
        /// </summary>
        public unsafe bool IsFilled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                if ((ANN_STR_INFO*)m_native != null)
                {
                    // IsFilled is true only when byte 31 equals 1. Back writes this same byte, so
                    // setting Back to true also makes IsFilled true, and setting Back to false
                    // clears it.
                    bool flag1 = *(31 + NativeBytes) == 1;
                    flag = flag1;
                }
                else
                {
                    flag = false;
                }
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                var flag = true;
                // The setter writes 1 for true and 0 for false, the opposite of IsFixedWidth's
                // byte.
                if ((ANN_STR_INFO*)m_native != null)
                {
                    *(31 + NativeBytes) = value != flag ? (sbyte)0 : (sbyte)1;
                }
            }
        }

        /// <summary>
        /// 获取或设置背景或前景色扩张系数
        /// </summary>
        public unsafe float BackExp
        {
            get
            {
                float single;
                // BackExp is the float at offset 32, used as the expansion factor by both the
                // outline and the back effect. Its own setter applies no range check; only turning
                // OutLine on resets values above 4.
                single = (ANN_STR_INFO*)m_native != null ? *(float*)(32 + NativeBytes) : 0f;
                return single;
            }
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    *(float*)(32 + NativeBytes) = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置blur效果是否显示
        /// </summary>
        public unsafe bool Back
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                if ((ANN_STR_INFO*)m_native != null)
                {
                    // Back reads true only when byte 31 is 1 and the outline bit is off, so the
                    // two effects are never reported together.
                    if (OutLine || *(31 + NativeBytes) != 1)
                    {
                        flag = false;
                        return flag;
                    }
                    flag = true;
                    return flag;
                }
                flag = false;
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    if (!value)
                    {
                        *(31 + NativeBytes) = 0;
                        var flag = OutLine;
                        if (!flag)
                        {
                            // Clearing Back resets BackExp and BackClr unless the outline is still
                            // on and using them.
                            BackExp = 0f;
                            BackClr = 0;
                        }
                    }
                    else
                    {
                        // Byte 31 is set first, so OutLine, cleared next, sees Back on and keeps
                        // BackExp and BackClr.
                        *(31 + NativeBytes) = 1;
                        OutLine = false;
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置文字背景或前景色
        /// </summary>
        public unsafe int BackClr
        {
            get
            {
                int num;
                // BackClr is the int at offset 36, the colour shared by the outline and back
                // effects.
                num = (ANN_STR_INFO*)m_native != null ? *(int*)(36 + NativeBytes) : 0;
                return num;
            }
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    *(int*)(36 + NativeBytes) = value;
                }
            }
        }

        /// <summary>
        /// 文字注记不压盖设置
        /// </summary>
        public virtual unsafe bool Ovprnt
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                if (!((ANN_STR_INFO*)m_native != null))
                {
                    flag = false;
                }
                else
                {
                    var val = 0;
                    // Ovprnt uses the whole style byte 30. It reads true when the byte is 0 or
                    // negative, and the setter stores 0 for true and 1 for false, replacing any
                    // italic code or style bits.
                    val = *(30 + NativeBytes);
                    var flag1 = val <= 0;
                    flag = flag1;
                }
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                var flag = true;
                if ((ANN_STR_INFO*)m_native != null)
                {
                    *(30 + NativeBytes) = value != flag ? (sbyte)1 : (sbyte)0;
                }
            }
        }

        /// <summary>
        /// 获取或设置X偏移值
        /// </summary>
        public unsafe float OffsetX
        {
            get
            {
                float single;
                // OffsetX and OffsetY are the floats at offsets 40 and 44, the last two fields
                // within the 48 bytes that Save and Load handle.
                single = (ANN_STR_INFO*)m_native != null ? *(float*)(40 + NativeBytes) : 0f;
                return single;
            }
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    *(float*)(40 + NativeBytes) = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置Y偏移值
        /// </summary>
        public unsafe float OffsetY
        {
            get
            {
                float single;
                single = (ANN_STR_INFO*)m_native != null ? *(float*)(44 + NativeBytes) : 0f;
                return single;
            }
            set
            {
                if ((ANN_STR_INFO*)m_native != null)
                {
                    *(float*)(44 + NativeBytes) = value;
                }
            }
        }

        /// <summary>
        /// 保存文本对象数据
        /// </summary>
        /// <returns></returns>
        public virtual unsafe byte[] Save()
        {
            byte[] numArray;
            if ((ANN_STR_INFO*)m_native == null)
            {
                numArray = null;
            }
            else
            {
                byte[] numArray1 = null;
                try
                {
                    // 48 bytes cover every offset the properties use, from Height at 0 through
                    // OffsetY ending at byte 48. Any part of the struct past that is not saved.
                    var num = 48;
                    var numPointer1 = (sbyte*)Module1.AllocUnmanagedBuffer((uint)num);
                    if (numPointer1 != null)
                    {
                        // The record goes through a temporary unmanaged buffer before Marshal.Copy
                        // puts it into the managed array. The buffer is released once the copy is
                        // done.
                        Module1.memcpy(numPointer1, (ANN_STR_INFO*)m_native, (uint)num);
                        numArray1 = new byte[num];
                        IntPtr intPtr = new IntPtr(numPointer1);
                        Marshal.Copy(intPtr, numArray1, 0, num);
                        Module1.FreeUnmanagedBuffer(numPointer1);
                    }
                    else
                    {
                        numArray = null;
                        return numArray;
                    }
                }
                catch (Exception)
                {
                }
                // A swallowed exception leaves whatever numArray1 held, so the caller may get null
                // even though a record exists.
                numArray = numArray1;
            }
            return numArray;
        }

        /// <summary>
        /// 载入文本对象数据
        /// </summary>
        /// <param name="bData"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool Load(byte[] bData)
        {
            bool flag;
            if ((ANN_STR_INFO*)m_native == null || bData == null)
            {
                flag = false;
            }
            else
            {
                try
                {
                    var length = bData.Length;
                    // Arrays under 48 bytes return false without touching the record. Longer
                    // arrays are accepted, and a 60-byte array loads only its first 48 bytes.
                    if (length >= 48)
                    {
                        var numPointer1 = (sbyte*)Module1.AllocUnmanagedBuffer((uint)length);
                        if (numPointer1 != null)
                        {
                            IntPtr intPtr = (IntPtr)numPointer1;
                            // Marshal.Copy moves the full array, which is why the temporary buffer
                            // is sized to bData.Length rather than 48.
                            Marshal.Copy(bData, 0, intPtr, length);
                            // Only the first 48 bytes are written over the record, matching
                            // exactly what Save produces, so the two round-trip every property
                            // defined here.
                            Module1.memcpy((ANN_STR_INFO*)m_native, numPointer1, 48u);
                            Module1.FreeUnmanagedBuffer(numPointer1);
                            flag = true;
                        }
                        else
                        {
                            flag = false;
                            return flag;
                        }
                    }
                    else
                    {
                        flag = false;
                        return flag;
                    }
                }
                catch
                {
                    // Any exception during the copy becomes false instead of propagating.
                    flag = false;
                }
            }
            return flag;
        }

        public void ReleaseResources()
        {
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="b"></param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            // Only the disposing call releases the holder; Dispose(false) leaves it alone.
            if (b)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    // The holder is disposed in finally, so this runs even if ReleaseResources
                    // throws.
                    m_native.Dispose();
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
