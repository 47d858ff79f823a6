/*
 * Exposes the pie-chart options of a native SGPieTeamInfo block as managed properties, each
 * reading or writing one field at a fixed byte offset from the pointer held in m_native. Nothing
 * is cached on the managed side, so a value set here is seen at once by native code holding
 * Handle, and a native change shows up on the next read. The layout used is three single-byte
 * fields at offsets 0 to 2, a 16-bit short at 4 and eight floats at 8 to 36. Dispose(true) runs
 * ClearNativeData and then disposes the pointer wrapper.
 */
using System;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// Chart options for pie charts, read and written directly in the native SGPieTeamInfo block.
    /// </summary>
    public unsafe class PieTeamInfo : ChartTeamInfo, IDisposable
    {
        /// <summary>
        /// The one wrapper that every accessor dereferences through op_MemberSelection; none of
        /// them checks it for null, so it must point at a live block whenever a property is
        /// touched.
        /// </summary>
        private readonly NativePieTeamInfoPtr m_native;
        /// <summary>
        /// Fixed for this class and not stored in the native block, so no setter exists and the
        /// value cannot drift from the data.
        /// </summary>
        public virtual ChartType StatisticalChartType
        {
            get
            {
                // Reports ChartType.Pie.
                ChartType result = ChartType.Pie;
                return result;
            }
        }

        /// <summary>
        /// The same address the properties offset from, so native code given this handle shares
        /// every value written here.
        /// </summary>
        public virtual IntPtr Handle
        {
            get
            {
                // Raw native address; not valid after this object is disposed.
                IntPtr result = new IntPtr((SGPieTeamInfo*) m_native);
                return result;
            }
        }

        public bool Is3DMode
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                int num;
                // Offset 0; only a positive byte reads as true.
                if (*(sbyte*)NativePieTeamInfoPtr.op_MemberSelection(m_native) > 0)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                bool result = num != 0;
                return result;
            }
            // Stores exactly 1 or 0, so a value set here reads back unchanged; a byte of 2 written
            // natively would also read true.
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                *(sbyte*)NativePieTeamInfoPtr.op_MemberSelection(m_native) = (sbyte)(value ? 1 : 0);
            }
        }

        /// <summary>
        /// Round trip example: setting 200 stores the signed byte -56, and the getter's cast back
        /// to byte yields 200 again.
        /// </summary>
        public byte DataLabelType
        {
            get
            {
                // Offset 1, returned as an unsigned byte so stored values above 127 are kept.
                byte result = (byte)(*(sbyte*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 1));
                return result;
            }
            set
            {
                *(sbyte*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 1) = (sbyte) value;
            }
        }

        /// <summary>
        /// Same rule as Is3DMode: 1 or 0 on write, any byte above zero reads true.
        /// </summary>
        public bool IsDispFrame
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                int num;
                // Offset 2; negative stored bytes read as false.
                if (*(sbyte*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 2) > 0)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                bool result = num != 0;
                return result;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                *(sbyte*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 2) = (sbyte)(value ? 1 : 0);
            }
        }

        /// <summary>
        /// Occupies bytes 4 and 5, so a write here cannot touch the flag bytes at 0 to 2 or the
        /// first float at 8.
        /// </summary>
        public short LabelInterval
        {
            get
            {
                // A 16-bit value at offset 4, after one byte of padding at offset 3.
                short result = *(short*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 4);
                return result;
            }
            set
            {
                *(short*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 4) = value;
            }
        }

        public float Radius
        {
            get
            {
                // Floats run from offset 8 to 36 in steps of 4; each must match the native struct
                // layout, and moving one shifts every field after it.
                float result = *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 8);
                return result;
            }
            set
            {
                *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 8) = value;
            }
        }

        /// <summary>
        /// Offset 12 sits between Radius at 8 and RadiusX at 16, so changing its size or offset
        /// would overlap one of them.
        /// </summary>
        public float FirstAngle
        {
            get
            {
                float result = *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 12);
                return result;
            }
            set
            {
                *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 12) = value;
            }
        }

        public float RadiusX
        {
            get
            {
                // RadiusX and RadiusY at 16 and 20 are separate from Radius at 8; writing one
                // leaves the others unchanged.
                float result = *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 16);
                return result;
            }
            set
            {
                *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 16) = value;
            }
        }

        public float RadiusY
        {
            get
            {
                float result = *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 20);
                return result;
            }
            set
            {
                *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 20) = value;
            }
        }

        /// <summary>
        /// Offset 24; it is stored whether or not Is3DMode is set, as the setter checks nothing.
        /// </summary>
        public float Thick3D
        {
            get
            {
                float result = *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 24);
                return result;
            }
            set
            {
                *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 24) = value;
            }
        }

        /// <summary>
        /// No range check is made on write; any float, including negative values or NaN, goes
        /// straight into the block.
        /// </summary>
        public float PercentSeparate
        {
            get
            {
                float result = *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 28);
                return result;
            }
            set
            {
                *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 28) = value;
            }
        }

        public float PercentInside
        {
            get
            {
                float result = *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 32);
                return result;
            }
            set
            {
                *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 32) = value;
            }
        }

        /// <summary>
        /// Offset 36 is the last field read, so the native block must be at least 40 bytes long for
        /// this access to stay inside it.
        /// </summary>
        public float OutSpaceLabel
        {
            get
            {
                float result = *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 36);
                return result;
            }
            set
            {
                *(float*)((IntPtr)NativePieTeamInfoPtr.op_MemberSelection(m_native) + 36) = value;
            }
        }

        /// <summary>
        /// Does nothing now; Dispose still runs it before freeing native memory.
        /// </summary>
        public void ClearNativeData()
        {
        }

        /// <summary>
        /// Called with false it releases nothing, so only the explicit Dispose path frees the
        /// native block.
        /// </summary>
        protected virtual void Dispose(
          [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      bool disposing)
        {
            // Native memory is only released when disposing; the finally releases it even if
            // ClearNativeData throws.
            if (disposing)
            {
                try
                {
                    this.ClearNativeData();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        /// <summary>
        /// Dispose(true) comes before GC.SuppressFinalize, so if the native release throws,
        /// finalization is not suppressed.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
