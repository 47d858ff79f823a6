/*
 * Holds the settings shared by every legend cell (cell type, alignment, frame and fill) and copies
 * them to and from a native cell struct through a raw pointer. PtrToStructure reads the struct
 * into the fields, and StructureToPtr writes the fields back. Both do nothing for IntPtr.Zero. The
 * derived cell classes call these base methods on their own struct pointer before handling their
 * extra fields, so each native derived struct is read as if it starts with this base layout.
 */
using System;
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 基本图元格对象类
    /// </summary>
    public class BaseCellInfo
    {
        // Methods
        /// <summary>
        /// 构建函数
        /// </summary>
        public BaseCellInfo()
        {
            // A new cell has no type, left alignment, no frame and no fill, a frame of colour 1
            // and width 1, and fill colour 9. Derived constructors then overwrite Type.
            this.Type = CellType.Unknown;
            this.FType = CellFormatType.Left;
            this.DispFrame = false;
            this.FrameClr = 1;
            this.FrameWidth = 1;
            this.DrawBack = false;
            this.BackClr = 9;
        }

        public virtual unsafe void PtrToStructure(IntPtr ptr)
        {
            global::BaseCellInfo* pStruct = null;

            if (IntPtr.Zero == ptr)
            {
            }
            else
            {
                pStruct = (global::BaseCellInfo*)ptr.ToPointer();
                if (pStruct == null)
                {
                    return;
                }

                Type = (CellType)pStruct->Type;
                FType = (CellFormatType)pStruct->FType;
                // The native flags are bytes. Any non-zero value reads as true, and StructureToPtr
                // writes them back as exactly 1 or 0.
                DispFrame = pStruct->DispFrame != 0;
                FrameClr = (int)pStruct->FrameClr;
                FrameWidth = (int)pStruct->FrameWidth;
                DrawBack = pStruct->DrawBack != 0;
                BackClr = (int)pStruct->BackClr;
            }

        }


        /// <summary>
        /// 转换为指向结构的指针 
        /// </summary>
        /// <param name="ptr"></param>
        public virtual unsafe void StructureToPtr(IntPtr ptr)
        {
            global::BaseCellInfo* pStruct = null;
            if (IntPtr.Zero == ptr)
            {
            }
            else
            {
                pStruct = (global::BaseCellInfo*)ptr.ToPointer();
                if (pStruct == null)
                {
                    return;
                }

                pStruct->Type = (int)Type;
                pStruct->FType = (int)FType;
                pStruct->DispFrame = DispFrame ? (byte)1 : (byte)0;
                pStruct->FrameClr = FrameClr;
                pStruct->FrameWidth = FrameWidth;
                pStruct->DrawBack = DrawBack ? (byte)1 : (byte)0;
                pStruct->BackClr = BackClr;
            }

        }

        /// <summary>
        /// 图元格类型
        /// </summary>
        public CellType Type;
        /// <summary>
        /// 格式类型
        /// </summary>
        public CellFormatType FType;
        /// <summary>
        /// 是否显示边框
        /// </summary>
        public bool DispFrame;
        /// <summary>
        /// 边框颜色
        /// </summary>
        public int FrameClr;
        /// <summary>
        /// 边框宽度
        /// </summary>
        public int FrameWidth;
        /// <summary>
        /// 填充
        /// </summary>
        public bool DrawBack;
        /// <summary>
        /// 填充颜色
        /// </summary>
        public int BackClr;
    }
}
