/*
 * Exposes a GStatChartInfo struct, held through a StatChartInfoHandle, as flags, two text-style
 * blocks, an annotation string and an embedded legend, each at fixed byte offsets. Unlike the
 * coordinate and legend wrappers, every accessor here first checks the native pointer. With no
 * pointer, getters return false, null or an empty string, and setters do nothing. Text styles are
 * copied out into new TextInfo objects and copied back field by field, so editing a returned
 * TextInfo changes nothing until it is passed to the matching setter.
 */
namespace RalteTec.GeoMap
{
    using RalteTec.GeoObjects;
    using System;
    using System.Runtime.InteropServices;

    public class StatChartInfo : IDisposable
    {
        /// <summary>
        /// Flags occupy bytes 0 to 3 (IsChartTeam, IsLegend, IsTitle, IsAnno), the title style runs
        /// from 32 to 57, the annotation style from 58 to 83, the annotation text starts at 84, and
        /// the legend struct starts at 856.
        /// </summary>
        private readonly unsafe StatChartInfoHandle m_native; //GStatChartInfo

        public unsafe nint Handle
        {
            get
            {
                nint num;
                // Reads the pointer through StatChartInfoHandle's implicit conversion, so an empty
                // handle yields zero.
                nint ptr = new IntPtr((void*) ((GStatChartInfo*) this.m_native));
                num = ptr;
                return num;
            }
        }

        public unsafe ChartBaseInfo GetBaseInfo()
        {
            ChartBaseInfo info2;
            if ((nint) ((GStatChartInfo*) this.m_native) == 0L)
            {
                info2 = null;
            }
            else
            {
                info2 = new ChartBaseInfo();
            }
            return info2;
        }

        public unsafe TextInfo GetAnnoInfo()
        {
            TextInfo info5;
            // The annotation block uses the title block's layout shifted by 26 bytes: Ifnt 58,
            // ChineseFontIndex 60, ExtFontIndex 62, Height 64, Width 68, Space 72, Angle 76, Color
            // 80. For example, the title Height at 38 plus 26 gives 64.
            if ((nint) ((GStatChartInfo*) this.m_native) == 0L)
            {
                info5 = null;
            }
            else
            {
                TextInfo info2 = new TextInfo();
                // Each field is fetched again through op_MemberSelection, which just returns the
                // handle's current pointer.
                info2.Angle = *(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x4c)));
                info2.ChineseFontIndex = *(((short*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 60)));
                info2.Color = *(((int*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 80)));
                info2.Height = *(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x40)));
                info2.Width = *(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x44)));
                info2.Ifnt = *(((short*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x3a)));
                info2.ExtFontIndex = *(((short*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x3e)));
                info2.Space = *(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x48)));
                info5 = info2;
            }
            return info5;
        }

        public unsafe bool IsAnno
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                if ((nint) ((GStatChartInfo*) this.m_native) == 0L)
                {
                    flag = false;
                }
                else
                {
                    // Any nonzero byte counts as true here, unlike the signed comparison in the
                    // legend and coordinate wrappers; the setter writes a C# bool into the same
                    // byte.
                    flag = *((byte*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 3)) != 0;
                }
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Writes are skipped when the handle is empty, so setting a flag before a struct
                // is attached has no effect.
                if ((nint) ((GStatChartInfo*) this.m_native) != 0L)
                {
                    (*((bool*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 3))) = value;
                }
            }
        }

        public unsafe ChartLegendInfo GetLegendInfo()
        {
            ChartLegendInfo info2;
            if ((nint) ((GStatChartInfo*) this.m_native) == 0L)
            {
                info2 = null;
            }
            else
            {
                // Points at offset 856 inside this chart's own block rather than at a separate
                // allocation. The returned legend therefore reads and writes the chart's memory
                // and can be used only while that block lives.
                nint ptr = new IntPtr((void*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 856));
                ChartLegendInfo info = new ChartLegendInfo(ptr);
                info2 = info;
            }
            return info2;
        }

        public unsafe bool IsChartTeam
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                if ((nint) ((GStatChartInfo*) this.m_native) == 0L)
                {
                    flag = false;
                }
                else
                {
                    flag = *((byte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) != 0;
                }
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((nint) ((GStatChartInfo*) this.m_native) != 0L)
                {
                    (*((bool*) StatChartInfoHandle.op_MemberSelection(this.m_native))) = value;
                }
            }
        }

        public unsafe bool IsLegend
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                if ((nint) ((GStatChartInfo*) this.m_native) == 0L)
                {
                    flag = false;
                }
                else
                {
                    flag = *((byte*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 1)) != 0;
                }
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((nint) ((GStatChartInfo*) this.m_native) != 0L)
                {
                    (*((bool*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 1))) = value;
                }
            }
        }

        public unsafe bool IsTitle
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag;
                if ((nint) ((GStatChartInfo*) this.m_native) == 0L)
                {
                    flag = false;
                }
                else
                {
                    flag = *((byte*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 2)) != 0;
                }
                return flag;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((nint) ((GStatChartInfo*) this.m_native) != 0L)
                {
                    (*((bool*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 2))) = value;
                }
            }
        }

        public unsafe void setBaseInfo(ChartBaseInfo info)
        {
        }

        /// <summary>
        /// Mirror of GetAnnoInfo: each field goes back to the offset it was read from, so a get,
        /// edit and set round trip touches only the annotation block.
        /// </summary>
        public unsafe void SetAnnoInfo(TextInfo info)
        {
            // Both the pointer and the argument must be non-null; otherwise the call is ignored
            // without an error.
            if ((((nint) ((GStatChartInfo*) this.m_native)) != 0L) && (null != info))
            {
                (*(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x4c)))) = info.Angle;
                (*(((short*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 60)))) = (short) info.ChineseFontIndex;
                (*(((int*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 80)))) = info.Color;
                (*(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x40)))) = info.Height;
                (*(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x44)))) = info.Width;
                (*(((short*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x3a)))) = (short) info.Ifnt;
                (*(((short*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x3e)))) = (short) info.ExtFontIndex;
                (*(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x48)))) = info.Space;
            }
        }

        public unsafe TextInfo GetTitleInfo()
        {
            TextInfo info5;
            // Title layout: Ifnt 32, ChineseFontIndex 34, ExtFontIndex 36, Height 38, Width 42,
            // Space 46, Angle 50, Color 54. That is three shorts, then three floats, a float and
            // an int, 26 bytes in all. Floats start at 38, so the offsets imply no four-byte
            // alignment.
            if ((nint) ((GStatChartInfo*) this.m_native) == 0L)
            {
                info5 = null;
            }
            else
            {
                TextInfo info2 = new TextInfo();
                info2.Angle = *(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 50)));
                info2.ChineseFontIndex = *(((short*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x22)));
                info2.Color = *(((int*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x36)));
                info2.Height = *(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x26)));
                info2.Width = *(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x2a)));
                info2.Ifnt = *(((short*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x20)));
                info2.ExtFontIndex = *(((short*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x24)));
                info2.Space = *(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x2e)));
                info5 = info2;
            }
            return info5;
        }

        /// <summary>
        /// Writes to the same offsets that GetTitleInfo reads and, like SetAnnoInfo, ignores a null
        /// argument or an empty handle.
        /// </summary>
        public unsafe void SetTitleInfo(TextInfo info)
        {
            if ((((nint) ((GStatChartInfo*) this.m_native)) != 0L) && (null != info))
            {
                (*(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 50)))) = info.Angle;
                (*(((short*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x22)))) = (short) info.ChineseFontIndex;
                (*(((int*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x36)))) = info.Color;
                (*(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x26)))) = info.Height;
                (*(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x2a)))) = info.Width;
                (*(((short*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x20)))) = (short) info.Ifnt;
                (*(((short*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x24)))) = (short) info.ExtFontIndex;
                (*(((float*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x2e)))) = info.Space;
            }
        }

        public unsafe string StrAnno
        {
            get
            {
                string str;
                if ((nint) ((GStatChartInfo*) this.m_native) == 0L)
                {
                    str = string.Empty;
                }
                else
                {
                    // Converts the native text stored from offset 84 into a managed string.
                    str = Module1.UnManagedString2ManagedStringA((sbyte*) (((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x54));
                }
                return str;
            }
            set
            {
                // A null value or an empty handle leaves the stored text unchanged.
                if ((((nint) ((GStatChartInfo*) this.m_native)) != 0L) && (value != null))
                {
                    sbyte* sourceAnsi = Module1.ManagedString2UnmanagedStringA(value);
                    if (sourceAnsi != null)
                    {
                        // lstrcpynA copies at most 255 bytes plus a terminator into the 256-byte
                        // area at 84, so a 300-character ANSI string is stored as its first 255;
                        // the temporary copy is then freed with dic.
                        Module1.lstrcpynA((((sbyte*) StatChartInfoHandle.op_MemberSelection(this.m_native)) + 0x54), sourceAnsi, 0x100);
                        Module1.dic((void*) sourceAnsi);
                    }
                }
            }
        }

        public void DisposeManaged()
        {
        }

        /// <summary>
        /// The finally block disposes the handle even if DisposeManaged throws; StatChartInfoHandle
        /// then deletes the struct only if its free flag is set.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManaged();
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
    }
}
