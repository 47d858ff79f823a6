/*
 * Presents an SGChartLegendInfo struct as properties by reading and writing fixed byte offsets of
 * the pointer held in a ChartLegendInfoHandle: a flag byte at 0 and floats at 4, 8, 12, 16 and 20.
 * No accessor checks the pointer, so the handle must hold a valid struct before any property is
 * used. Disposing this object disposes the handle, whose free flag decides whether the struct is
 * deleted.
 */
namespace RalteTec.GeoMap
{
    using RalteTec.GeoObjects;
    using System;
    using System.Runtime.InteropServices;

    public partial class ChartLegendInfo : IDisposable
    {
        /// <summary>
        /// Readonly, so the handle is never swapped for another during this object's life.
        /// </summary>
        private readonly unsafe ChartLegendInfoHandle m_native; //SGChartLegendInfo

        public unsafe nint Handle
        {
            get
            {
                nint num;
                nint ptr = new IntPtr((void*) ((SGChartLegendInfo*) this.m_native));
                num = ptr;
                return num;
            }
        }

        /// <summary>
        /// Any byte from 1 to 127 reads as true; because the byte is read as signed, 0x80 becomes
        /// -128 and reads as false. The setter stores exactly 1 or 0.
        /// </summary>
        public unsafe bool IsDispItemFram
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                ((*((sbyte*) ChartLegendInfoHandle.op_MemberSelection(this.m_native))) > 0);
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((sbyte*) ChartLegendInfoHandle.op_MemberSelection(this.m_native)) = value ? ((sbyte) 1) : ((sbyte) 0);
            }
        }

        /// <summary>
        /// The setter writes the same value to offsets 4 and 8, while the getter reads only offset
        /// 4; for example, setting 5.0 puts 5.0 in both slots.
        /// </summary>
        public unsafe float RectSize
        {
            get
            {
                float num;
                num = *(((float*) (((sbyte*) ChartLegendInfoHandle.op_MemberSelection(this.m_native)) + 4)));
                return num;
            }
            set
            {
                *(((float*) (((sbyte*) ChartLegendInfoHandle.op_MemberSelection(this.m_native)) + 4))) = value;
                *(((float*) (((sbyte*) ChartLegendInfoHandle.op_MemberSelection(this.m_native)) + 8))) = value;
            }
        }

        /// <summary>
        /// Offset 12 belongs to the legend struct and is unrelated to the OutSpaceLabel at offset
        /// 32 in the coordinate wrapper.
        /// </summary>
        public unsafe float OutSpaceLabel
        {
            get
            {
                float num;
                num = *(((float*) (((sbyte*) ChartLegendInfoHandle.op_MemberSelection(this.m_native)) + 12)));
                return num;
            }
            set
            {
                *(((float*) (((sbyte*) ChartLegendInfoHandle.op_MemberSelection(this.m_native)) + 12))) = value;
            }
        }

        public unsafe float OutSpaceRows
        {
            get
            {
                float num;
                num = *(((float*) (((sbyte*) ChartLegendInfoHandle.op_MemberSelection(this.m_native)) + 0x10)));
                return num;
            }
            set
            {
                *(((float*) (((sbyte*) ChartLegendInfoHandle.op_MemberSelection(this.m_native)) + 0x10))) = value;
            }
        }

        public unsafe float OutSpaceColumns
        {
            get
            {
                float num;
                num = *(((float*) (((sbyte*) ChartLegendInfoHandle.op_MemberSelection(this.m_native)) + 0x14)));
                return num;
            }
            set
            {
                *(((float*) (((sbyte*) ChartLegendInfoHandle.op_MemberSelection(this.m_native)) + 0x14))) = value;
            }
        }

        public void DisposeManaged()
        {
        }

        /// <summary>
        /// The finally block disposes the handle even if DisposeManaged throws; nothing runs when
        /// disposing is false.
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
