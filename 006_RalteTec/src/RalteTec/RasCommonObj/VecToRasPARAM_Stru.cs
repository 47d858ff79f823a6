/*
 * Presents a native VecToRasPARAM record as typed properties for setting up a vector-to-raster
 * conversion. The constructor allocates sizeof(VecToRasPARAM) bytes with Module1.@new and attaches
 * them to a VecToRasParamPtr; Dispose disposes that holder inside a finally. Each property first
 * checks for a null record and then reads or writes a field at a fixed byte offset. The fields are
 * two ints, six doubles, two shorts, another double, an int flag and an int percentage. Handle
 * exposes the address so the filled record can be passed on as a pointer.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using RalteTec.GeoDataBase.GeoRaster;
using ATL;

namespace RalteTec.RasCommonObj
{
    public unsafe class VecToRasPARAM_Stru : IDisposable
    {
        /// <summary>
        /// This field is readonly, so the holder itself is never replaced. Only the record it
        /// points to is read and written.
        /// </summary>
        private readonly VecToRasParamPtr m_native;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe VecToRasPARAM_Stru()
        {
            m_native = new VecToRasParamPtr();
            // The allocation size comes from sizeof of the native struct, so every hard-coded
            // offset below must stay in step with that struct's layout.
            m_native.Attach((VecToRasPARAM*)Module1.@new((uint)sizeof(VecToRasPARAM)));
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <returns cref="IntPtr"/>
        public unsafe IntPtr Handle
        {
            // Yields IntPtr.Zero when the holder converts to a null pointer.
            get { return new IntPtr((void*)(VecToRasPARAM*)m_native); }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        /// <returns cref="Int32"/>
        public int Row
        {
            get
            {
                // Like every getter here, this returns the type's zero when the holder has no
                // record.
                if ((VecToRasPARAM*)m_native == null)
                    return 0;
                // Row is the int at byte offset 4. Col occupies bytes 0 to 3 before it.
                return *(int*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 4);
            }
            set
            {
                // With no record, a write is silently dropped rather than raising an error.
                if ((VecToRasPARAM*)m_native == null)
                    return;
                *(int*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 4) = value;
            }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        /// <returns cref="Int32"/>
        public int Col
        {
            get
            {
                if ((VecToRasPARAM*)m_native == null)
                    return 0;
                // Col is the first field and is read straight from the start of the record, with
                // no offset.
                return *(int*)VecToRasParamPtr.op_MemberSelection(m_native);
            }
            set
            {
                if ((VecToRasPARAM*)m_native == null)
                    return;
                *(int*)VecToRasParamPtr.op_MemberSelection(m_native) = value;
            }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        /// <returns cref="Double"/>
        public double XMin
        {
            get
            {
                if ((VecToRasPARAM*)m_native == null)
                    return 0.0;
                // The extent doubles follow in 8-byte steps: XMin at 8, XMax at 16, YMin at 24 and
                // YMax at 32.
                return *(double*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 8);
            }
            set
            {
                if ((VecToRasPARAM*)m_native == null)
                    return;
                *(double*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 8) = value;
            }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        /// <returns cref="Double"/>
        public double XMax
        {
            get
            {
                if ((VecToRasPARAM*)m_native == null)
                    return 0.0;
                return *(double*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 16);
            }
            set
            {
                if ((VecToRasPARAM*)m_native == null)
                    return;
                *(double*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 16) = value;
            }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        /// <returns cref="Double"/>
        public double YMin
        {
            get
            {
                if ((VecToRasPARAM*)m_native == null)
                    return 0.0;
                return *(double*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 24);
            }
            set
            {
                if ((VecToRasPARAM*)m_native == null)
                    return;
                *(double*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 24) = value;
            }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        /// <returns cref="Double"/>
        public double YMax
        {
            get
            {
                if ((VecToRasPARAM*)m_native == null)
                    return 0.0;
                return *(double*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 32);
            }
            set
            {
                if ((VecToRasPARAM*)m_native == null)
                    return;
                *(double*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 32) = value;
            }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        /// <returns cref="Double"/>
        public double XStep
        {
            get
            {
                if ((VecToRasPARAM*)m_native == null)
                    return 0.0;
                // The cell sizes come right after the extent, with XStep at 40 and YStep at 48.
                return *(double*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 40);
            }
            set
            {
                if ((VecToRasPARAM*)m_native == null)
                    return;
                *(double*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 40) = value;
            }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        /// <returns cref="Double"/>
        public double YStep
        {
            get
            {
                if ((VecToRasPARAM*)m_native == null)
                    return 0.0;
                return *(double*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 48);
            }
            set
            {
                if ((VecToRasPARAM*)m_native == null)
                    return;
                *(double*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 48) = value;
            }
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <returns>void</returns>
        public RasDataType CellType
        {
            // This property is write-only. The enum's numeric value is reinterpreted as
            // MSRSDataType, converted by Module1.MSRSDataType2RAS_CELLTYPE, and stored as a 2-byte
            // short at offset 56.
            set
            {
                if ((VecToRasPARAM*)m_native == null)
                    return;
                *(short*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 56) = (short)(int)Module1.MSRSDataType2RAS_CELLTYPE((MSRSDataType)value);
            }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        /// <returns cref="Int16"/>
        public short CodeFldNo
        {
            get
            {
                if ((VecToRasPARAM*)m_native == null)
                    return 0;
                // CodeFldNo is the short right after CellType, at offset 58. No property here
                // touches bytes 60 to 63.
                return *(short*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 58);
            }
            set
            {
                if ((VecToRasPARAM*)m_native == null)
                    return;
                *(short*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 58) = value;
            }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        /// <returns cref="Double"/>
        public double BkCode
        {
            get
            {
                if ((VecToRasPARAM*)m_native == null)
                    return 0.0;
                // BkCode is the double at offset 64, the next 8-byte boundary after the two
                // shorts.
                return *(double*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 64);
            }
            set
            {
                if ((VecToRasPARAM*)m_native == null)
                    return;
                *(double*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 64) = value;
            }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        /// <returns cref="Boolean"/>
        public bool IsOneBite
        {
            // U1 marshals the bool as a single byte at the native boundary.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int num;
                // The flag is a 4-byte int at offset 72. Any nonzero stored value reads as true,
                // and the setter always writes exactly 1 or 0.
                if ((VecToRasPARAM*)m_native == null)
                    num = 0;
                else
                    num = *(int*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 72) != 0 ? 1 : 0;
                return num != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if ((VecToRasPARAM*)m_native == null)
                    return;
                *(int*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 72) = value ? 1 : 0;
            }
        }

        /// <summary>
        /// 获取或设置
        /// </summary>
        /// <returns cref="VectorToRasMinRate"/>
        public VectorToRasMinRate MinRate
        {
            get
            {
                VectorToRasMinRate vectorToRasMinRate;
                if ((VecToRasPARAM*)m_native == null)
                {
                    // With no record, MinRate reports REG_ZERO_PART, which is the same as a stored
                    // 0.
                    vectorToRasMinRate = VectorToRasMinRate.REG_ZERO_PART;
                }
                else
                {
                    // The int at offset 76 holds a percentage in steps of 25. A stored 50 reads as
                    // REG_TWO_PART, while an off-step value such as 30 falls to the default and
                    // reads as REG_ZERO_PART.
                    switch (*(int*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 76))
                    {
                        case 0:
                            vectorToRasMinRate = VectorToRasMinRate.REG_ZERO_PART;
                            break;
                        case 25:
                            vectorToRasMinRate = VectorToRasMinRate.REG_ONE_PART;
                            break;
                        case 50:
                            vectorToRasMinRate = VectorToRasMinRate.REG_TWO_PART;
                            break;
                        case 75:
                            vectorToRasMinRate = VectorToRasMinRate.REG_THREE_PART;
                            break;
                        case 100:
                            vectorToRasMinRate = VectorToRasMinRate.REG_FOUR_PART;
                            break;
                        default:
                            vectorToRasMinRate = VectorToRasMinRate.REG_ZERO_PART;
                            break;
                    }
                }
                return vectorToRasMinRate;
            }
            set
            {
                if ((VecToRasPARAM*)m_native == null)
                    return;
                // This is the inverse mapping. A value outside the five named members, such as
                // (VectorToRasMinRate)7, matches no case and leaves the stored percentage
                // unchanged.
                switch (value)
                {
                    case VectorToRasMinRate.REG_ZERO_PART:
                        *(int*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 76) = 0;
                        break;
                    case VectorToRasMinRate.REG_ONE_PART:
                        *(int*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 76) = 25;
                        break;
                    case VectorToRasMinRate.REG_TWO_PART:
                        *(int*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 76) = 50;
                        break;
                    case VectorToRasMinRate.REG_THREE_PART:
                        *(int*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 76) = 75;
                        break;
                    case VectorToRasMinRate.REG_FOUR_PART:
                        *(int*)((byte*)VecToRasParamPtr.op_MemberSelection(m_native) + 76) = 100;
                        break;
                }
            }
        }

        /// <returns cref="void"/>
        public void ReleaseManagedVectorParams() {}

        /// <summary>
        /// 释放非托管资源
        /// </summary>
        /// <returns cref="void"/>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally disposes the holder even if ReleaseManagedVectorParams throws. With
                // disposing false, nothing is released.
                try
                {
                    ReleaseManagedVectorParams();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <returns cref="void"/>
        public void Dispose()
        {
            // GC.SuppressFinalize runs after the release, so the garbage collector will not run a
            // finalizer on this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
