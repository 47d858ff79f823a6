/*
 * Exposes an SGVCoordInfo struct, held through a NativeVCoordHandle, as typed properties that each
 * read or write one fixed byte offset of the native memory. Flag and style bytes fill offsets 0 to
 * 11, two shorts sit at 12 and 14, and six floats run from 16 to 39, so the struct spans at least
 * 40 bytes. The properties are declared out of offset order, so the offset in each accessor, not
 * its position in the class, defines the layout. Disposing the object disposes the handle.
 */
namespace RalteTec.GeoMap
{
    using RalteTec.GeoObjects;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Offset map: 0 Is3DMode, 1 LimitBoundType, 2 PrecisionType, 3 IsDispLabel, 4 IsDispAxisName,
    /// 5 GradLineStyle, 6 GridLineStyle, 7 IsDispUnit, 8 Unit, 9 Valid, 10 Science, 11 Logarithm,
    /// 12 LogBase, 14 ValidDigit, 16 GradLen, 20 GradSubLen, 24 Thick3D, 28 GapGradLines, 32
    /// OutSpaceLabel, 36 OutSpaceName.
    /// </summary>
    public class ChartVCoordInfo : IDisposable
    {
        /// <summary>
        /// Every accessor dereferences the pointer from this handle without a null check, so the
        /// handle must hold a live struct for as long as the properties are used.
        /// </summary>
        private readonly unsafe NativeVCoordHandle m_native; //SGVCoordInfo

        public unsafe nint Handle
        {
            get
            {
                nint num;
                nint ptr = new IntPtr((void*) ((SGVCoordInfo*) this.m_native));
                num = ptr;
                return num;
            }
        }

        /// <summary>
        /// All bool properties here follow one pattern: the byte is read as signed and compared
        /// with zero, so 1 to 127 mean true while 0 and 128 to 255 mean false. The setter writes
        /// only 1 or 0.
        /// </summary>
        public unsafe bool Is3DMode
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                ((*((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native))) > 0);
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) = value ? ((sbyte) 1) : ((sbyte) 0);
            }
        }

        /// <summary>
        /// Byte properties copy the raw bits through an sbyte view, so values round-trip unchanged;
        /// for example, 200 is stored as -56 and the getter's byte cast turns it back into 200.
        /// </summary>
        public unsafe byte LimitBoundType
        {
            get
            {
                byte num;
                num = (byte) *((sbyte*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 1));
                return num;
            }
            set
            {
                *(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 1) = *((sbyte*) &value);
            }
        }

        public unsafe byte PrecisionType
        {
            get
            {
                byte num;
                num = (byte) *((sbyte*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 2));
                return num;
            }
            set
            {
                *(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 2) = *((sbyte*) &value);
            }
        }

        /// <summary>
        /// The flag at 7 sits just before the Unit byte at 8, but the two are stored separately, so
        /// setting Unit does not turn this flag on.
        /// </summary>
        public unsafe bool IsDispUnit
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                ((*(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 7)) > 0);
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 7) = value ? ((sbyte) 1) : ((sbyte) 0);
            }
        }

        public unsafe byte Unit
        {
            get
            {
                byte num;
                num = (byte) *((sbyte*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 8));
                return num;
            }
            set
            {
                *(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 8) = *((sbyte*) &value);
            }
        }

        public unsafe bool Valid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                ((*(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 9)) > 0);
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 9) = value ? ((sbyte) 1) : ((sbyte) 0);
            }
        }

        public unsafe bool Science
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                ((*(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 10)) > 0);
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 10) = value ? ((sbyte) 1) : ((sbyte) 0);
            }
        }

        public unsafe bool Logarithm
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                ((*(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 11)) > 0);
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 11) = value ? ((sbyte) 1) : ((sbyte) 0);
            }
        }

        /// <summary>
        /// The shorts at 12 and 14 are copied as-is as two bytes each, directly after the last flag
        /// byte at 11.
        /// </summary>
        public unsafe short LogBase
        {
            get
            {
                short num;
                num = *(((short*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 12)));
                return num;
            }
            set
            {
                *(((short*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 12))) = *((short*) &value);
            }
        }

        public unsafe short ValidDigit
        {
            get
            {
                short num;
                num = *(((short*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 14)));
                return num;
            }
            set
            {
                *(((short*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 14))) = *((short*) &value);
            }
        }

        /// <summary>
        /// Declared after the shorts but stored at offset 3, between PrecisionType and
        /// IsDispAxisName.
        /// </summary>
        public unsafe bool IsDispLabel
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                ((*(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 3)) > 0);
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 3) = value ? ((sbyte) 1) : ((sbyte) 0);
            }
        }

        public unsafe bool IsDispAxisName
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                ((*(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 4)) > 0);
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 4) = value ? ((sbyte) 1) : ((sbyte) 0);
            }
        }

        public unsafe byte GradLineStyle
        {
            get
            {
                byte num;
                num = (byte) *((sbyte*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 5));
                return num;
            }
            set
            {
                *(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 5) = *((sbyte*) &value);
            }
        }

        public unsafe byte GridLineStyle
        {
            get
            {
                byte num;
                num = (byte) *((sbyte*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 6));
                return num;
            }
            set
            {
                *(((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 6) = *((sbyte*) &value);
            }
        }

        /// <summary>
        /// The floats from 16 onward take four bytes each, at 16, 20, 24, 28, 32 and 36, so the
        /// last one ends at byte 39.
        /// </summary>
        public unsafe float GradLen
        {
            get
            {
                float num;
                num = *(((float*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 16)));
                return num;
            }
            set
            {
                *(((float*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 16))) = value;
            }
        }

        public unsafe float GradSubLen
        {
            get
            {
                float num;
                num = *(((float*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 20)));
                return num;
            }
            set
            {
                *(((float*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 20))) = value;
            }
        }

        /// <summary>
        /// Stored at 0x1c, which is 28, after Thick3D at 24, even though it is declared before
        /// Thick3D.
        /// </summary>
        public unsafe float GapGradLines
        {
            get
            {
                float num;
                num = *(((float*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 0x1c)));
                return num;
            }
            set
            {
                *(((float*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 0x1c))) = value;
            }
        }

        public unsafe float Thick3D
        {
            get
            {
                float num;
                num = *(((float*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 24)));
                return num;
            }
            set
            {
                *(((float*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 24))) = value;
            }
        }

        /// <summary>
        /// Same name as ChartLegendInfo.OutSpaceLabel but in a different struct: here it is offset
        /// 32 of SGVCoordInfo, not offset 12 of the legend.
        /// </summary>
        public unsafe float OutSpaceLabel
        {
            get
            {
                float num;
                num = *(((float*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 0x20)));
                return num;
            }
            set
            {
                *(((float*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 0x20))) = value;
            }
        }

        /// <summary>
        /// Offset 0x24 is 36, the last field this class touches; bytes past 39 are never read or
        /// written here.
        /// </summary>
        public unsafe float OutSpaceName
        {
            get
            {
                float num;
                num = *(((float*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 0x24)));
                return num;
            }
            set
            {
                *(((float*) (((sbyte*) NativeVCoordHandle.op_MemberSelection(this.m_native)) + 0x24))) = value;
            }
        }

        public void DisposeManaged()
        {
        }

        /// <summary>
        /// Only the disposing path does any work, and the finally block still disposes the handle
        /// if DisposeManaged throws.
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

        /// <summary>
        /// Suppresses finalization after the explicit dispose; the class declares no finalizer, so
        /// the false branch of Dispose(bool) runs only if a subclass calls it.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
