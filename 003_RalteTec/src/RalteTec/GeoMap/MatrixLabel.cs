/*
 * Adds matrix-cell settings to a vector label by round-tripping a native BaseCellInfo struct. Each
 * getter reads the whole struct through ReadCell and returns one field of it. Each setter reads
 * the struct, changes a single field and writes it all back through WriteCell, so the other
 * settings keep their native values. When the read fails, getters return a fixed default and
 * setters do nothing. Parent is always null, and SetFreeFlag hides the base method with a virtual
 * one.
 */
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 矩阵标注
    /// </summary>
    public class MatrixLabel : VectorLabel, IMatrixCell
    {
        /// <summary>
        /// Reads the label's cell settings (type, format, frame and interior) from the native
        /// label; false when there is no native label or nothing comes back.
        /// </summary>
        private unsafe bool ReadCell(global::BaseCellInfo* info)
        {
            if ((GVectorLabel*)m_native == null)
            {
                return false;
            }
            // Only a positive native result counts as success; 0 or a negative value means info
            // was not filled and must not be read.
            return Module1.CGMatrixLabel_GetCellInfo((GVectorLabel*)m_native, info) > 0;
        }

        /// <summary>
        /// Writes the label's cell settings back to the native label; nothing happens when there is
        /// no native label.
        /// </summary>
        private unsafe void WriteCell(global::BaseCellInfo* info)
        {
            if ((GVectorLabel*)m_native != null)
            {
                Module1.CGMatrixLabel_SetCellInfo((GVectorLabel*)m_native, info);
            }
        }

        /// <summary>
        /// 图元格类型；没有本地标注时为Unknown
        /// </summary>
        public unsafe CellType CellType
        {
            get
            {
                global::BaseCellInfo info;
                // info is uninitialized stack memory; its Type field is read only after ReadCell
                // returns true.
                return ReadCell(&info) ? (CellType)info.Type : CellType.Unknown;
            }
        }

        /// <summary>
        /// 格式类型
        /// </summary>
        public unsafe CellFormatType FormatType
        {
            get
            {
                global::BaseCellInfo info;
                // A failed read gives CellFormatType.Left, which is indistinguishable from a real
                // Left setting.
                return ReadCell(&info) ? (CellFormatType)info.FType : CellFormatType.Left;
            }
            set
            {
                global::BaseCellInfo info;
                // Read first so that WriteCell sends back the current values of every other field;
                // only FType is changed.
                if (ReadCell(&info))
                {
                    info.FType = (int)value;
                    WriteCell(&info);
                }
            }
        }

        /// <summary>
        /// 是否绘制要素边框
        /// </summary>
        public unsafe bool IsDispCellFrame
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                global::BaseCellInfo info;
                // && short-circuits, so DispFrame is never read from an unfilled struct; a failed
                // read gives false.
                return ReadCell(&info) && info.DispFrame != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                global::BaseCellInfo info;
                if (ReadCell(&info))
                {
                    // Stored as a byte 1 or 0.
                    info.DispFrame = value ? (byte)1 : (byte)0;
                    WriteCell(&info);
                }
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        public unsafe int CellFrameClr
        {
            get
            {
                global::BaseCellInfo info;
                // 0 both for a failed read and for a stored color of 0.
                return ReadCell(&info) ? info.FrameClr : 0;
            }
            set
            {
                global::BaseCellInfo info;
                if (ReadCell(&info))
                {
                    info.FrameClr = value;
                    WriteCell(&info);
                }
            }
        }

        /// <summary>
        /// 边框宽度；本地以整数保存，设置时截去小数部分
        /// </summary>
        public unsafe double CellFrameWidth
        {
            get
            {
                global::BaseCellInfo info;
                return ReadCell(&info) ? info.FrameWidth : 0.0;
            }
            set
            {
                global::BaseCellInfo info;
                if (ReadCell(&info))
                {
                    // The cast truncates toward zero: 2.7 is stored as 2 and -1.5 as -1, so
                    // reading back can differ from the value set.
                    info.FrameWidth = (int)value;
                    WriteCell(&info);
                }
            }
        }

        /// <summary>
        /// 是否绘制要素内容（背景）
        /// </summary>
        public unsafe bool IsDispCellInterior
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                global::BaseCellInfo info;
                // A failed read gives false, the same as a disabled interior.
                return ReadCell(&info) && info.DrawBack != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                global::BaseCellInfo info;
                if (ReadCell(&info))
                {
                    // Stored as a byte 1 or 0 in DrawBack.
                    info.DrawBack = value ? (byte)1 : (byte)0;
                    WriteCell(&info);
                }
            }
        }

        /// <summary>
        /// 背景颜色
        /// </summary>
        public unsafe int CellInteriorClr
        {
            get
            {
                global::BaseCellInfo info;
                // 0 both when the read fails and when the stored color is 0.
                return ReadCell(&info) ? info.BackClr : 0;
            }
            set
            {
                global::BaseCellInfo info;
                if (ReadCell(&info))
                {
                    // Only BackClr changes; the frame and format fields go back as read.
                    info.BackClr = value;
                    WriteCell(&info);
                }
            }
        }

        /// <summary>
        /// 父图元格。矩阵标注是顶层的图元格，没有父图元格。
        /// </summary>
        public IMatrixCell Parent
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// 设置释放标记。默认情况下，当对象释放时，其对应的非托管指针将被释放，
        /// 除非用 A 该方法传入 false。
        /// </summary>
        /// <param name="autoFree">释放标志。</param>
        public virtual unsafe void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool autoFree)
        {
            // Hides the non-virtual VectorLabel.SetFreeFlag with the same null check and effect,
            // but virtual so subclasses of MatrixLabel can override it.
            if ((GVectorLabel*)m_native != null)
            {
                m_native.SetFreeFlag(autoFree);
            }
        }
    }
}
