/*
 * Exposes a native SGBarTeamInfo record as a bar chart's team settings by reading and writing
 * fields at fixed byte offsets from the pointer held in m_native. Each property fetches that
 * pointer through BarTeamInfoHandle.op_MemberSelection on every access. Values are therefore never
 * cached, and a change is written to the record at once. The layout it assumes is a signed byte at
 * 0, two flag bytes at 1 and 2, and four floats at 4, 8, 12 and 16. Dispose runs ClearNativeData
 * and then disposes m_native.
 */
using System;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoMap
{
    public unsafe class BarTeamInfo : ChartTeamInfo, IDisposable
    {
        /// <summary>
        /// Every property dereferences the pointer from this handle, so it must hold a valid
        /// SGBarTeamInfo until Dispose.
        /// </summary>
        private readonly BarTeamInfoHandle m_native;
        public virtual ChartType StatisticalChartType
        {
            get
            {
                ChartType result = ChartType.Bar;
                return result;
            }
        }

        public virtual IntPtr Handle
        {
            get
            {
                // Built from the pointer m_native converts to, so the IntPtr addresses the same
                // record the properties edit.
                IntPtr result = new IntPtr((SGBarTeamInfo*) m_native);
                return result;
            }
        }

        public byte OverLayType
        {
            get
            {
                // Byte 0 is stored as sbyte; the round trip keeps every byte value, e.g. 200 is
                // written as -56 and read back as 200.
                byte result = (byte)(*(sbyte*) BarTeamInfoHandle.op_MemberSelection(m_native));
                return result;
            }
            set
            {
                *(sbyte*)BarTeamInfoHandle.op_MemberSelection(m_native) = (sbyte) value;
            }
        }

        public bool Is3DMode
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                int num;
                // The flag byte is read signed and only values above zero count as true. So 1
                // reads true while 0 or 128 (seen as -128) read false; the setter writes only 0 or
                // 1.
                if (*(sbyte*)((IntPtr)BarTeamInfoHandle.op_MemberSelection(m_native) + 1) > 0)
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
                *(sbyte*)((IntPtr)BarTeamInfoHandle.op_MemberSelection(m_native) + 1) = (sbyte)(value ? 1 : 0);
            }
        }

        public bool IsDispFram
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                int num;
                if (*(sbyte*)((IntPtr)BarTeamInfoHandle.op_MemberSelection(m_native) + 2) > 0)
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
                *(sbyte*)((IntPtr)BarTeamInfoHandle.op_MemberSelection(m_native) + 2) = (sbyte)(value ? 1 : 0);
            }
        }

        public float Thick3D
        {
            get
            {
                // Offset 4 follows the three single-byte fields, leaving byte 3 untouched by these
                // properties; the floats sit four bytes apart up to offset 16.
                float result = *(float*)((IntPtr)BarTeamInfoHandle.op_MemberSelection(m_native) + 4);
                return result;
            }
            set
            {
                *(float*)((IntPtr)BarTeamInfoHandle.op_MemberSelection(m_native) + 4) = value;
            }
        }

        public float PercentSerials
        {
            get
            {
                float result = *(float*)((IntPtr)BarTeamInfoHandle.op_MemberSelection(m_native) + 8);
                return result;
            }
            set
            {
                *(float*)((IntPtr)BarTeamInfoHandle.op_MemberSelection(m_native) + 8) = value;
            }
        }

        public float PercentClasses
        {
            get
            {
                float result = *(float*)((IntPtr)BarTeamInfoHandle.op_MemberSelection(m_native) + 12);
                return result;
            }
            set
            {
                *(float*)((IntPtr)BarTeamInfoHandle.op_MemberSelection(m_native) + 12) = value;
            }
        }

        public float SpaceDataLabel
        {
            get
            {
                float result = *(float*)((IntPtr)BarTeamInfoHandle.op_MemberSelection(m_native) + 16);
                return result;
            }
            set
            {
                *(float*)((IntPtr)BarTeamInfoHandle.op_MemberSelection(m_native) + 16) = value;
            }
        }

        public void ClearNativeData()
        {
        }

        protected virtual void Dispose(
          [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      bool disposing)
        {
            if (disposing)
            {
                // The finally makes m_native.Dispose run even if ClearNativeData throws; with
                // disposing false nothing is released.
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

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
