/*
 * Defines the concrete legend cell kinds built on BaseCellInfo: label, image, symbol, separator
 * and blank cells. Each constructor sets the matching CellType and its defaults. Each
 * PtrToStructure or StructureToPtr override first passes its own native struct pointer to the base
 * method for the shared fields, then reads or writes its extra fields. Strings are read from
 * native buffers through an ANSI conversion and written through temporary unmanaged copies.
 * LabelCellInfo overrides only the reading direction, so writing one uses the base method and
 * sends just the shared fields.
 */
using System;
using RalteTec.GeoObjects.Info;
namespace RalteTec.GeoMap
{    
    /// <summary>
    /// 标注图元格对象类
    /// </summary>
    public class LabelCellInfo : BaseCellInfo
    {

        // Methods

        public LabelCellInfo()
        {
            // Precision starts at 6 and Info at a fresh TextAnnInfo, so a label cell built in
            // managed code has annotation settings before any native read.
            this.Type = CellType.Label;
            this.Precision = 6;
            this.Info = new RalteTec.GeoObjects.Info.TextAnnInfo();

        }

        public override unsafe void PtrToStructure(IntPtr ptr)
        {
            global::LabelCellInfo* pStruct = null;

            if (IntPtr.Zero == ptr)
            {
            }
            else
            {
                pStruct = (global::LabelCellInfo*)ptr.ToPointer();
                if (pStruct == null)
                {
                    return;
                }

                // The same address is handed to the base reader, which treats the start of the
                // native label struct as the shared cell fields.
                IntPtr ptrT = new IntPtr(pStruct);
                base.PtrToStructure(ptrT);

                SimpleExp = Module1.UnManagedString2ManagedStringA(pStruct->SimpleExp);
                Format = Module1.UnManagedString2ManagedStringA(pStruct->Format);
                // Precision is copied as an int with no range check. SimpleExp and Format come
                // back as ANSI-converted strings.
                Precision = pStruct->Precision;
                //克隆标注参数
                IntPtr pT = new IntPtr(pStruct->info);
                // The TextAnnInfo wrapper built over the native info pointer is cloned, and only
                // the clone is kept in Info.
                Info = new TextAnnInfo(pT).Clone() as TextAnnInfo;
            }
        }

        /// <summary> 
        /// 简单表达式
        /// </summary>
        public string SimpleExp;
        /// <summary>
        /// 格式表达式
        /// </summary>
        public string Format;

        /// <summary>
        /// 数据精度
        /// </summary>
        public int Precision;

        /// <summary>
        /// 公共标注参数
        /// </summary>
        public TextAnnInfo Info;

    }


    /// <summary>
    /// 影像图元格对象类
    /// </summary>
    public class ImageCellInfo : BaseCellInfo
    {
        public ImageCellInfo()
        {
            this.Type = CellType.Image;
            // An image cell starts at 24 by 24 with no rotation. CustomSize starts at 0, and
            // neither copy method reads or writes it.
            this.CustomSize = 0;
            this.CustomWidth = 24L;
            this.CustomHeight = 24L;
            this.Ang = 0.0;
        }

        public override unsafe void PtrToStructure(IntPtr ptr)
        {
            global::ImageCellInfo* pStruct = null;

            if (IntPtr.Zero == ptr)
            {
            }
            else
            {
                pStruct = (global::ImageCellInfo*)ptr.ToPointer();
                if (pStruct == null)
                {
                    return;
                }
                IntPtr ptrT = new IntPtr(pStruct);
                base.PtrToStructure(ptrT);

                CustomHeight = (double)pStruct->CustomHeight;
                CustomWidth = (double)pStruct->CustomWidth;

                Ang = (double)pStruct->Ang;
                // Field is read as an ANSI string from the native buffer. StructureToPtr writes it
                // back through a temporary unmanaged copy.
                Field = Module1.UnManagedString2ManagedStringA(pStruct->Field);
            }

        }

        public override unsafe void StructureToPtr(IntPtr ptr)
        {
            global::ImageCellInfo* pStruct = null;

            if (IntPtr.Zero == ptr)
            {
            }
            else
            {
                pStruct = (global::ImageCellInfo*)ptr.ToPointer();
                if (pStruct == null)
                {
                    return;
                }

                IntPtr ptrT = new IntPtr(pStruct);
                // The base writer fills the shared cell fields first, and the image fields then go
                // to their places in the same native struct.
                base.StructureToPtr(ptrT);

                pStruct->CustomHeight = CustomHeight;
                pStruct->CustomWidth = CustomWidth;

                pStruct->Ang = Ang;

                sbyte* str;

                str = (sbyte*)0;
                // If the conversion yields null, the native Field buffer keeps its previous
                // contents.
                str = Module1.ManagedString2UnmanagedStringA(Field);
                if (str != null)
                {
                    // At most 255 bytes are copied into the fixed 256-byte native Field buffer,
                    // so it keeps a terminating null.
                    Module1.strncpy(pStruct->Field, str, (uint)255);
                    if (str != null)
                    {
                        // The temporary ANSI copy is freed once strncpy has copied it, so it is
                        // not left allocated.
                        Module1.free((void*)str);
                        str = (sbyte*)0;
                    }
                }
            }

        }


        /// <summary>
        /// 由筛选字段和图例库确定用的图例的自定义的高度
        /// </summary>
        public double CustomHeight;
        /// <summary>
        /// 由筛选字段和图例库确定用的图例的自定义的宽度
        /// </summary>
        public double CustomWidth;
        /// <summary>
        /// 是否自定义图例的高度
        /// </summary>
        public int CustomSize;
        /// <summary>
        /// 角度
        /// </summary>
        public double Ang;
        /// <summary>
        /// 图片路径
        /// </summary>
        public string Field;
    }

   
    /// <summary>
    /// 符号图元格对象类
    /// </summary>
    public class SymbolCellInfo : BaseCellInfo
    {

        public SymbolCellInfo()
        {
            // A symbol cell adds only IdField to the base settings. The frame and fill defaults
            // come from BaseCellInfo.
            this.Type = CellType.Symbol;
        }

        public override unsafe void PtrToStructure(IntPtr ptr)
        {
            global::SymbolCellInfo* pStruct = null;

            if (IntPtr.Zero == ptr)
            {
            }
            else
            {
                pStruct = (global::SymbolCellInfo*)ptr.ToPointer();
                if (pStruct == null)
                {
                    return;
                }
                IntPtr ptrT = new IntPtr(pStruct);
                base.PtrToStructure(ptrT);
                // IdField is read as an ANSI string from the native struct.
                IdField = Module1.UnManagedString2ManagedStringA(pStruct->IdField);
            }

        }

        public override unsafe void StructureToPtr(IntPtr ptr)
        {
            global::SymbolCellInfo* pStruct = null;
            if (IntPtr.Zero == ptr)
            {
            }
            else
            {
                pStruct = (global::SymbolCellInfo*)ptr.ToPointer();
                if (pStruct == null)
                {
                    return;
                }
                IntPtr ptrT = new IntPtr(pStruct);
                base.StructureToPtr(ptrT);

                sbyte* str;

                str = (sbyte*)0;
                // If the conversion yields null, the native IdField is left as it was. Otherwise
                // the temporary copy is freed right after strncpy.
                str = Module1.ManagedString2UnmanagedStringA(IdField);
                if (str != null)
                {
                    // The copy is capped at 255 bytes. A longer ID is cut short and stays
                    // null-terminated.
                    Module1.strncpy(pStruct->IdField, str, (uint)255);
                    if (str != null)
                    {
                        Module1.free((void*)str);
                        str = (sbyte*)0;
                    }
                }
            }

        }

        /// <summary>
        /// 符号库中的ID
        /// </summary>
        public string IdField;
    }

    /// <summary>
    /// 分隔图元格
    /// </summary>
    public class SeperatorCellInfo : BaseCellInfo
    {
        // Methods
        public SeperatorCellInfo()
        {
            // A new separator is landscape, with colour 1 and zero width, until a native read or
            // the caller changes it.
            this.Type = CellType.Seperator;
            this.Clr = 1;
            this.Width = 0.0;
            this.Orientation = SeperatorOrientation.Landscape;
        }

        public override unsafe void PtrToStructure(IntPtr ptr)
        {
            global::SeperatorCellInfo* pStruct = null;

            if (IntPtr.Zero == ptr)
            {
            }
            else
            {
                pStruct = (global::SeperatorCellInfo*)ptr.ToPointer();
                if (pStruct == null)
                {
                    return;
                }
                IntPtr ptrT = new IntPtr(pStruct);
                base.PtrToStructure(ptrT);
                // The orientation crosses as an int and is cast back to SeperatorOrientation, so
                // the enum values must match the native ones.
                Orientation = (SeperatorOrientation)pStruct->Orientation;
                Width = (double)pStruct->Width;
                Clr = (int)pStruct->Clr;
            }

        }

        public override unsafe void StructureToPtr(IntPtr ptr)
        {
            global::SeperatorCellInfo* pStruct = null;

            if (IntPtr.Zero == ptr)
            {
            }
            else
            {
                pStruct = (global::SeperatorCellInfo*)ptr.ToPointer();
                if (pStruct == null)
                {
                    return;
                }
                IntPtr ptrT = new IntPtr(pStruct);
                base.StructureToPtr(ptrT);

                // Writing mirrors the read. After the base fields, orientation goes as an int,
                // width as a double and colour as an int.
                pStruct->Orientation = (int)Orientation;
                pStruct->Width = Width;
                pStruct->Clr = Clr;
            }

        }

        // Fields
        /// <summary>
        /// 分割线方向
        /// </summary>
        public SeperatorOrientation Orientation;
        /// <summary>
        /// 分割线宽度
        /// </summary>
        public double Width;
        /// <summary>
        /// 分割线颜色
        /// </summary>
        public int Clr;
    }


    /// <summary>
    /// 空白图元格
    /// </summary>
    public class BlankCellInfo : BaseCellInfo
    {
        // Methods
        public BlankCellInfo()
        {
            // A blank cell only reserves space. Its width and height start at 0 and are its only
            // fields beyond the base ones.
            this.Type = CellType.Blank;
            this.Width = 0.0;
            this.Height = 0.0;
        }


        public override unsafe void PtrToStructure(IntPtr ptr)
        {
            global::BlankCellInfo* pStruct = null;
            if (IntPtr.Zero == ptr)
            {
            }
            else
            {
                pStruct = (global::BlankCellInfo*)ptr.ToPointer();
                if (pStruct == null)
                {
                    return;
                }
                IntPtr ptrT = new IntPtr(pStruct);
                base.PtrToStructure(ptrT);
                // Width and height are copied as doubles with no range check, so zero or negative
                // sizes pass through unchanged.
                Width = (double)pStruct->Width;
                Height = (double)pStruct->Height;
            }

        }

        public override unsafe void StructureToPtr(IntPtr ptr)
        {
            global::BlankCellInfo* pStruct = null;
            if (IntPtr.Zero == ptr)
            {
            }
            else
            {
                pStruct = (global::BlankCellInfo*)ptr.ToPointer();
                if (pStruct == null)
                {
                    return;
                }

                IntPtr ptrT = new IntPtr(pStruct);
                base.StructureToPtr(ptrT);
                pStruct->Width = Width;
                pStruct->Height = Height;
            }

        }
        // Fields
        /// <summary>
        /// 宽度大小
        /// </summary>
        public double Width;
        /// <summary>
        /// 高度大小
        /// </summary>
        public double Height;
    }
}
