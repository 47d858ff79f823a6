/*
 * Maps the fields of one GSimpleChartInfo record to properties by fixed byte offsets, from a flag
 * at offset 0 up to a double at offset 176. Every accessor checks that the held pointer is
 * non-null. Getters then return the raw field, or 0, 0.0, false or Unknown when no record is held.
 * Setters write straight into native memory with no range checks. Boolean fields are read as a
 * byte compared with zero, so any nonzero byte reads as true. Only AnnInfoLabel comes from managed
 * state rather than from the record.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
    public class SimpleChartInfo : IDisposable
    {
        /// <summary>
        /// Owns the native record; each property reaches it through NativeChartInfo's pointer
        /// conversion and op_MemberSelection.
        /// </summary>
        private readonly NativeChartInfo m_native;
        /// <summary>
        /// Returned as is by AnnInfoLabel; no property here reads it from the record.
        /// </summary>
        private TextAnnInfo m_annInfoLabel;

        #region Public Properties

        public unsafe IntPtr Handle
        {
            get
            {
                // Zero when no record is held.
                IntPtr ip = new IntPtr((GSimpleChartInfo*)m_native);
                return ip;
            }
        }

        public unsafe bool DrawLabel
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // DrawLabel is the first byte of the record, and any nonzero value there reads
                    // as true.
                    return *(byte*)NativeChartInfo.op_MemberSelection(m_native) != 0;
                }
                return false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // The setter writes through a bool pointer, storing a single byte at offset 0, so
                // the fields after it are untouched.
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(bool*)NativeChartInfo.op_MemberSelection(m_native) = value;
                }
            }
        }

        public unsafe ChartLabelFormat FormatLabel
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // The label format is read at offset 4 as a ChartLabelFormat. The managed enum
                    // must therefore match the native field's size and values.
                    return *(ChartLabelFormat*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 4);
                }
                // Unknown is returned only when no record is held. A stored value is returned even
                // if it names no defined member.
                return ChartLabelFormat.Unknown;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(ChartLabelFormat*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 4) = value;
                }
            }
        }

        public unsafe int DigitLabel
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // DigitLabel is the int at offset 8. No range is enforced, so negative values
                    // are stored as given.
                    return *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 8);
                }
                return 0;
            }
            set
            {
                // When no record is held, setters like this one return without storing anything or
                // raising an error.
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 8) = value;
                }
            }
        }

        public unsafe TextAnnInfo AnnInfoLabel
        {
            get
            {
                // Comes from the managed field m_annInfoLabel, not from the record, so it does not
                // depend on the native pointer.
                TextAnnInfo annInfo = m_annInfoLabel;
                return annInfo;
            }
        }

        public unsafe int LineColor
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // LineColor is the int at offset 60, read as a raw 32-bit value. Bytes 12
                    // through 59, between DigitLabel and LineColor, are not touched by any
                    // property in this class.
                    return *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 60);
                }
                return 0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 60) = value;
                }
            }
        }

        public unsafe double BarWidth
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // BarWidth and BarSpace are consecutive 8-byte doubles at offsets 64 and 72.
                    return *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 64);
                }
                return 0.0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 64) = value;
                }
            }
        }

        public unsafe double BarSpace
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    return *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 72);
                }
                return 0.0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 72) = value;
                }
            }
        }

        public unsafe int BarThickPersent
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // BarThickPersent and PieSizeFixFlag are ints at offsets 80 and 84, filling
                    // the 8 bytes before the double at 88.
                    return *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 80);
                }
                // Like every int getter here, this returns 0 when no record is held, so a stored 0
                // and a missing record look the same.
                return 0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 80) = value;
                }
            }
        }

        public unsafe int PieSizeFixFlag
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // PieSizeFixFlag is treated as a plain int, and any int value is stored as
                    // given.
                    return *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 84);
                }
                return 0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 84) = value;
                }
            }
        }

        public unsafe double PieRadius
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    return *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 88);
                }
                return 0.0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 88) = value;
                }
            }
        }

        public unsafe int PieStartAngle
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // The three pie ints sit at offsets 96, 100 and 104. The next double starts at
                    // 112, so no property here uses bytes 108 to 111.
                    return *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 96);
                }
                return 0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 96) = value;
                }
            }
        }

        public unsafe int PieThickPersent
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    return *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 100);
                }
                return 0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 100) = value;
                }
            }
        }

        public unsafe int PieTiltedAngle
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    return *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 104);
                }
                return 0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 104) = value;
                }
            }
        }

        public unsafe double D3DLinWidth
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // D3DLinWidth, PlotSpace and PlotSize are doubles at offsets 112, 120 and 128.
                    return *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 112);
                }
                return 0.0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 112) = value;
                }
            }
        }

        public unsafe double PlotSpace
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    return *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 120);
                }
                return 0.0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 120) = value;
                }
            }
        }

        public unsafe double PlotSize
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // PlotSize ends at byte 135, just before the three flag bytes.
                    return *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 128);
                }
                return 0.0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 128) = value;
                }
            }
        }

        public unsafe bool DrawAxis
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // DrawAxis, DrawLegend and IsStepwise occupy single bytes at offsets 136, 137
                    // and 138.
                    return *(byte*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 136) != 0;
                }
                return false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Writing through a bool pointer changes one byte only. For example, setting
                // DrawAxis true writes 1 at offset 136 and leaves DrawLegend at 137 as it was.
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(bool*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 136) = value;
                }
            }
        }

        public unsafe bool DrawLegend
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    return *(byte*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 137) != 0;
                }
                return false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(bool*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 137) = value;
                }
            }
        }

        public unsafe bool IsStepwise
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // A byte set to 2 by native code still reads as true here, because only zero
                    // reads as false.
                    return *(byte*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 138) != 0;
                }
                return false;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(bool*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 138) = value;
                }
            }
        }

        public unsafe int StepType
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // StepType is the int at offset 140, after the three flag bytes; no property
                    // here uses byte 139.
                    return *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 140);
                }
                return 0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 140) = value;
                }
            }
        }

        public unsafe int StepAng
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // StepAng is the int at offset 144. Bytes 148 to 151 are not used here, and
                    // MaxAttSum starts at 152.
                    return *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 144);
                }
                return 0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(int*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 144) = value;
                }
            }
        }

        public unsafe double MaxAttSum
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // MaxAttSum and MinAttSum are doubles at offsets 152 and 160. Each is written
                    // on its own, with no comparison against the other.
                    return *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 152);
                }
                return 0.0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 152) = value;
                }
            }
        }

        public unsafe double MinAttSum
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    return *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 160);
                }
                return 0.0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 160) = value;
                }
            }
        }

        public unsafe double abPercent
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // abPercent is the double at offset 168, stored without any range check.
                    return *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 168);
                }
                return 0.0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 168) = value;
                }
            }
        }

        public unsafe double StartAngle
        {
            get
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    // StartAngle, at offset 176, is the last field this class touches, so the
                    // record must span at least 184 bytes.
                    return *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 176);
                }
                return 0.0;
            }
            set
            {
                if ((GSimpleChartInfo*)m_native != null)
                {
                    *(double*)((IntPtr)NativeChartInfo.op_MemberSelection(m_native) + 176) = value;
                }
            }
        }

        #endregion

        #region Common-Part

        /// <summary>
        /// Does nothing. Dispose still calls it before releasing the native record.
        /// </summary>
        public void ReleaseManagedInfo()
        {

        }

        /// <summary>
        /// The record is released only when disposing is true, and the finally block makes
        /// m_native.Dispose run even if ReleaseManagedInfo throws.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedInfo();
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
        #endregion
    }
}
