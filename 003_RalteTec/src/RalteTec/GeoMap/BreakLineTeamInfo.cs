/*
 * Exposes line-chart options as properties that read and write the fields of a native
 * SGBreakLineTeamInfo block in place, at fixed byte offsets. Each accessor takes the raw pointer
 * from the NativeBreakLinePtr holder through op_MemberSelection, adds an offset and casts it to a
 * signed byte or a float. No values are cached on the managed side, so every read sees the native
 * block's current contents. Disposing hands the block to the holder, which deletes it only if its
 * free flag is set.
 */
using System;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// Chart options for line charts, read and written directly in the native SGBreakLineTeamInfo
    /// block.
    /// </summary>
    public unsafe class BreakLineTeamInfo : ChartTeamInfo, IDisposable
    {
        /// <summary>
        /// Every property dereferences the pointer this holder returns without a null check, so a
        /// block must be attached before any property is used.
        /// </summary>
        private readonly NativeBreakLinePtr m_native;
        public virtual ChartType StatisticalChartType
        {
            get
            {
                // A fixed answer, not read from the native block.
                ChartType result = ChartType.Line;
                return result;
            }
        }

        public virtual IntPtr Handle
        {
            get
            {
                // The implicit conversion gives the raw address, which is zero after Detach or
                // after a dispose that deleted the block.
                IntPtr result = new IntPtr((SGBreakLineTeamInfo*) m_native);
                return result;
            }
        }

        public byte OverLayType
        {
            get
            {
                // Byte at offset 0, returned as an unsigned byte.
                byte result = (byte)(*(sbyte*) NativeBreakLinePtr.op_MemberSelection(m_native));
                return result;
            }
            // Values above 127 are stored as negative signed bytes but read back unchanged through
            // the byte cast; for example, 200 is stored as -56 and read back as 200.
            set
            {
                *(sbyte*)NativeBreakLinePtr.op_MemberSelection(m_native) = (sbyte) value;
            }
        }

        public bool Is3DMode
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Offset 2; any non-zero value, including negative ones, reads as
                // true here.
                bool result = *(sbyte*)((IntPtr)NativeBreakLinePtr.op_MemberSelection(m_native) + 2) != 0;
                return result;
            }
            // The setter writes only 1 or 0, so a value written here reads back the same.
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                *(sbyte*)((IntPtr)NativeBreakLinePtr.op_MemberSelection(m_native) + 2) = (sbyte)(value ? 1 : 0);
            }
        }

        public bool IsDispLinkLine
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // For example, a raw -1 written by native code reads false here but true through
                // Is3DMode.
                int num;
                // Offset 1; unlike Is3DMode, only positive values count as true.
                if (*(sbyte*)((IntPtr)NativeBreakLinePtr.op_MemberSelection(m_native) + 1) > 0)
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
                *(sbyte*)((IntPtr)NativeBreakLinePtr.op_MemberSelection(m_native) + 1) = (sbyte)(value ? 1 : 0);
            }
        }

        public byte LinkLinMode
        {
            get
            {
                // Byte at offset 3, next to Is3DMode at offset 2.
                byte result = (byte)(*(sbyte*)((IntPtr)NativeBreakLinePtr.op_MemberSelection(m_native) + 3));
                return result;
            }
            // This setter round-trips values the same way as OverLayType, so 255 is stored as -1
            // and read back as 255.
            set
            {
                *(sbyte*)((IntPtr)NativeBreakLinePtr.op_MemberSelection(m_native) + 3) = (sbyte) value;
            }
        }

        public float PercentSerials
        {
            get
            {
                // Floats at offsets 4, 8 and 12 must match the native struct layout.
                float result = *(float*)((IntPtr)NativeBreakLinePtr.op_MemberSelection(m_native) + 4);
                return result;
            }
            set
            {
                *(float*)((IntPtr)NativeBreakLinePtr.op_MemberSelection(m_native) + 4) = value;
            }
        }

        /// <summary>
        /// Read and written in the machine's native float layout, with no conversion or range
        /// check.
        /// </summary>
        public float NodePercentX
        {
            get
            {
                float result = *(float*)((IntPtr)NativeBreakLinePtr.op_MemberSelection(m_native) + 8);
                return result;
            }
            set
            {
                *(float*)((IntPtr)NativeBreakLinePtr.op_MemberSelection(m_native) + 8) = value;
            }
        }

        /// <summary>
        /// This is the last field touched here, so the native block must be at least 16 bytes long.
        /// </summary>
        public float SpaceDataLabel
        {
            get
            {
                float result = *(float*)((IntPtr)NativeBreakLinePtr.op_MemberSelection(m_native) + 12);
                return result;
            }
            set
            {
                *(float*)((IntPtr)NativeBreakLinePtr.op_MemberSelection(m_native) + 12) = value;
            }
        }

        /// <summary>
        /// Does nothing now; kept as the step Dispose runs before freeing native memory.
        /// </summary>
        public void ClearNativeData()
        {
        }

        protected virtual void Dispose(
          [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      bool disposing)
        {
            // Native memory is only released on the disposing path; the finally releases it even
            // if ClearNativeData throws.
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
        /// A second call is harmless, because the holder clears its pointer after deleting it and
        /// then skips deletion.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
