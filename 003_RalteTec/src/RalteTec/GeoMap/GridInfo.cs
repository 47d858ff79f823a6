/*
 * Holds settings for a built-in grid and for placing its coordinate notes. CoordPos holds
 * alignment and spacing for one axis and copies in both directions with a native SGCoordPos block.
 * GridInfo holds grid type, interval, start and end coordinates, counts, line style, main and
 * three-level sub-graduation settings, mid notes, a nested CoordInfo, two CoordPos and a text
 * style. GridInfo only reads from a native SGGridInfo block. Its nested objects are located at
 * fixed offsets 96, 296, 312 and 388 of that block, and each read replaces them with fresh
 * instances.
 */
using System;
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
    #region 公共整饰数据结构CoordPos＝坐标位置注记控制信息结构
    /// <summary>
    /// 坐标位置注记控制信息结构
    /// </summary>
    public unsafe class CoordPos
    {
        /// <summary>
        /// Alignment and spacing values for coordinate notes along one axis, mirrored
        /// field-for-field from SGCoordPos.
        /// </summary>
        public byte AlignMargin;
        public byte AlignGrid;
        public float SpaceGrid1;
        public float SpaceGrid2;
        public float SpaceMargin;

        #region 值传递结构－对象转换
        /// <summary>
        /// A zero pointer leaves the fields unchanged; otherwise the two signed bytes are cast to
        /// byte and the three floats are copied.
        /// </summary>
        public void PtrToStructure(System.IntPtr ptr)
        {
            SGCoordPos* pValue = null;

            if (ptr == IntPtr.Zero)
            {
                return;
            }
            pValue = (SGCoordPos*)ptr.ToPointer();
            if (pValue == null)
            {
                return;
            }

            this.AlignMargin =(byte)(pValue->AlignMargin);
            this.AlignGrid = (byte)(pValue->AlignGrid);
            this.SpaceGrid1 = pValue->SpaceGrid1;
            this.SpaceGrid2 = pValue->SpaceGrid2;
            this.SpaceMargin = pValue->SpaceMargin;
        }


        /// <summary>
        /// Mirrors PtrToStructure, writing the five fields back through the same struct pointer.
        /// </summary>
        public void StructureToPtr(System.IntPtr ptr)
        {
            SGCoordPos* pValue = null;
            if (ptr == IntPtr.Zero)
            {
                return;
            }
            pValue = (SGCoordPos*)ptr.ToPointer();
            if (pValue == null)
            {
                return;
            }
            // Byte values above 127 wrap when cast to sbyte, for example 255 becomes -1; a later
            // read turns them back into 255.
            pValue->AlignMargin= (sbyte)AlignMargin;
            pValue->AlignGrid = (sbyte)AlignGrid;
            pValue->SpaceGrid1 = SpaceGrid1;
            pValue->SpaceGrid2 = SpaceGrid2;
            pValue->SpaceMargin = SpaceMargin;
        }
        #endregion
    }
    #endregion

    #region 公共整饰数据结构GridInfo=内置方里网信息结构
    /// <summary>
    /// 内置方里网信息结构
    /// </summary>
    public class GridInfo
    {
        /// <summary>
        /// 方里网类型: file_gridonly/file_gridframe/file_gridneat/file_gridcross/
        /// </summary>
        public byte Type;
        /// <summary>
        /// 方里网标识:layer_gridxy/layer_gridgeo
        /// </summary>
        public byte Cxy;

        /// <summary>
        /// X 方向间隔
        /// </summary>
        public double Dx;
        /// <summary>
        /// Y 方向间隔
        /// </summary>
        public double Dy;
        /// <summary>
        /// 起点X坐标
        /// </summary>
        public double Sx;
        /// <summary>
        /// 起点Y坐标
        /// </summary>
        public double Sy;
        /// <summary>
        /// 终点X坐标
        /// </summary>
        public double Ex;
        /// <summary>
        /// 终点Y坐标
        /// </summary>
        public double Ey;
        /// <summary>
        /// X 方向间隔数 (short)
        /// </summary>
        public short Nx;
        /// <summary>
        /// Y 方向间隔数 (short)
        /// </summary>
        public short Ny;

        /// <summary>
        /// 是否要画内标准网格线 网格线样式: 0:普通线 1:十字丝 2:标尺
        /// </summary>
        public byte Line;
        /// <summary>
        /// 是否向外扩展
        /// </summary>
        public byte LineEx;
        /// <summary>
        /// 十字丝长度
        /// </summary>
        public float LineCrossLen;
        /// <summary>
        /// 网格线宽度(单位：毫米)
        /// </summary>
        public float LineWid;
        /// <summary>
        /// 网格线颜色
        /// </summary>
        public int LineClr;

        /// <summary>
        /// 是否要画内坐标注记:Y/N
        /// </summary>
        public byte Coord;
        /// <summary>
        /// 是否要画内标准网格线标尺刻度 网格线刻度: 0 不画 1 内侧 2 两边
        /// </summary>
        public byte Graduate;
        /// <summary>
        /// 标尺刻度相对网格线位置
        /// </summary>
        public byte GraduatePos;
        /// <summary>
        /// 主刻度线长度(单位:毫米)
        /// </summary>
        public float GraduateLen;
        /// <summary>
        /// 主刻度线粗细(单位：毫米)
        /// </summary>
        public float GraduateWid;
        /// <summary>
        /// 主刻度线颜色
        /// </summary>
        public int GraduateClr;
        /// <summary>
        /// 是否画子刻度(长,中,短)
        /// </summary>
        public byte[] SubGraduate;
        /// <summary>
        /// 子刻度线长度(单位:毫米)
        /// </summary>
        public float[] SubGraduateLen;
        /// <summary>
        /// 子刻度线粗细(单位：毫米)
        /// </summary>
        public float[] SubGraduateWid;
        /// <summary>
        /// 子刻度线颜色
        /// </summary>
        public int[] SubGraduateClr;
        /// <summary>
        /// 子刻度位置是否在网格线上
        /// </summary>
        public byte SubOnGridLine;
        /// <summary>
        /// 子刻度坐标注记标识
        /// </summary>
        public byte[] SubCoord;
        /// <summary>
        /// 横向有效位
        /// </summary>
        public short[] SubDigitX;
        /// <summary>
        /// 纵向有效位
        /// </summary>
        public short[] SubDigitY;
        /// <summary>
        /// 是否要画中间经纬度
        /// </summary>
        public byte MidNote;
        /// <summary>
        /// 地理注记位置
        /// </summary>
        public byte MidNotePos;
        /// <summary>
        /// 横向方向中间注记
        /// </summary>
        public byte MidNoteX;
        /// <summary>
        /// 纵向方向中间注记
        /// </summary>
        public byte MidNoteY;
        /// <summary>
        /// 坐标注记信息
        /// </summary>
        CoordInfo m_Coord;
        /// <summary>
        /// 横坐标侧注记控制信息
        /// </summary>
        CoordPos m_PosX;
        /// <summary>
        /// 纵坐标侧注记控制信息
        /// </summary>
        CoordPos m_PosY;
        /// <summary>
        /// 地理注记信息
        /// </summary>
        RalteTec.GeoObjects.Info.TextAnnInfo m_MidNoteInfo;

        #region	值传递结构--对象转换
        /// <summary>
        /// Copies every scalar from the native grid block, rebuilds the seven three-element
        /// sub-graduation arrays, and loads the coordinate, position and mid-note children from
        /// fixed offsets. A zero pointer returns before any field changes.
        /// </summary>
        public unsafe void PtrToStructure(System.IntPtr ptr)
        {
            SGGridInfo* pValue = null;

            if (ptr == IntPtr.Zero)
            {
                return;
            }
            pValue = (SGGridInfo*)ptr.ToPointer();


            if (pValue == null)
            {
                return;
            }
            // Type and Cxy map negative signed bytes into 0 to 255 by adding 256; for example a
            // native Cxy of -2 becomes 254.
            if (pValue->Type < 0)
            {
                this.Type = (byte)(256 + pValue->Type);
            }
            else
            {
                this.Type = (byte)(pValue->Type);
            }
            if (pValue->Cxy < 0)
            {
                this.Cxy = (byte)(256 + pValue->Cxy);
            }
            else
            {
                this.Cxy = (byte)(pValue->Cxy);
            }
            // The interval and start/end coordinates are copied as doubles unchanged.
            this.Dx = pValue->Dx;
            this.Dy = pValue->Dy;
            this.Sx = pValue->Sx;
            this.Sy = pValue->Sy;
            this.Ex = pValue->Ex;
            this.Ey = pValue->Ey;

            this.Nx = pValue->Nx;
            this.Ny = pValue->Ny;

            // Line, LineEx and the other flag bytes are cast straight to byte; unlike Type and
            // Cxy, they have no separate negative branch.
            this.Line = (byte)(pValue->Line);
            this.LineEx = (byte)(pValue->LineEx);
            this.LineCrossLen = pValue->LineCrossLen;
            this.LineWid = pValue->LineWid;
            this.LineClr = pValue->LineClr;
            this.Coord = (byte)(pValue->Coord);
            this.Graduate = (byte)(pValue->Graduate);
            this.GraduatePos = (byte)(pValue->GraduatePos);
            this.GraduateLen = pValue->GraduateLen;
            this.GraduateWid = pValue->GraduateWid;
            this.GraduateClr = pValue->GraduateClr;

            // New arrays replace the constructor's arrays on every load, so a caller holding an
            // earlier array reference will not see the new values.
            this.SubGraduate = new byte[3];         //1,2,3
            for (int i = 0; i < 3; i++)
            {
                // Each sub-graduation array is filled from a native fixed buffer by index 0 to 2,
                // one entry per sub level.
                this.SubGraduate[i] = (byte)(pValue->SubGraduate[i]);
            }

            this.SubGraduateLen = new float[3];     //1,2,3
            for (int i = 0; i < 3; i++)
            {
                this.SubGraduateLen[i] = pValue->SubGraduateLen[i];
            }

            this.SubGraduateWid = new float[3];     //1,2,3
            for (int i = 0; i < 3; i++)
            {
                this.SubGraduateWid[i] = pValue->SubGraduateWid[i];
            }

            this.SubGraduateClr = new int[3];       //1,2,3
            for (int i = 0; i < 3; i++)
            {
                this.SubGraduateClr[i] = pValue->SubGraduateClr[i];
            }

            this.SubCoord = new byte[3];           //1,2,3
            for (int i = 0; i < 3; i++)
            {
                this.SubCoord[i] = (byte)(pValue->SubCoord[i]);
            }

            this.SubDigitX = new short[3];   //1,2,3
            for (int i = 0; i < 3; i++)
            {
                this.SubDigitX[i] = pValue->SubDigitX[i];
            }

            this.SubDigitY = new short[3];        //1,2,3
            for (int i = 0; i < 3; i++)
            {
                this.SubDigitY[i] = pValue->SubDigitY[i];
            }

            // The coordinate annotation block starts at offset 96 and runs to 296, the same
            // 200-byte span CornerNoteInfo gives it.
            m_Coord = new CoordInfo();
            if (m_Coord != null)
            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 96);
                m_Coord.PtrToStructure(ptrchild);
            }


            // The two CoordPos records sit at 296 and 312, 16 bytes apart.
            m_PosX = new CoordPos();
            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 296);
                m_PosX.PtrToStructure(ptrchild);
            }

            m_PosY = new CoordPos();
            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 312);
                m_PosY.PtrToStructure(ptrchild);
            }

            // The mid-note flags are read through the typed pointer; their text style is loaded
            // below from offset 388.
            this.MidNote = (byte)(pValue->MidNote);
            this.MidNotePos = (byte)(pValue->MidNotePos);
            this.MidNoteX = (byte)(pValue->MidNoteX);
            this.MidNoteY = (byte)(pValue->MidNoteY);

            {
                // The mid-note text style is built from offset 388 and cloned before it is stored.
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 388);
                TextAnnInfo info = new TextAnnInfo(ptrchild);
                object obj = info.Clone();
                m_MidNoteInfo = obj as TextAnnInfo;
            }

        }

        #endregion

        /// <summary>
        /// Gives each sub-graduation array its three slots so an object that has not been loaded
        /// can still be indexed 0 to 2.
        /// </summary>
        public GridInfo()
        {
            SubGraduate = new byte[3];         //1,2,3
            SubGraduateLen = new float[3];     //1,2,3
            SubGraduateWid = new float[3];     //1,2,3
            SubGraduateClr = new int[3];       //1,2,3
            SubCoord = new byte[3];           //1,2,3
            SubDigitX = new short[3];   //1,2,3
            SubDigitY = new short[3];       //1,2,3
        }

        #region 取得坐标注记信息
        /// <summary>
        /// Returns the live child, which every PtrToStructure call replaces; null only if neither a
        /// load nor a setter has filled it.
        /// </summary>
        public CoordInfo GetCoord()
        {
            if (m_Coord == null)
                return null;
            return m_Coord;
        }

        /// <summary>
        /// The Set methods in this region ignore null, so a stored child cannot be cleared through
        /// them.
        /// </summary>
        public void SetCoord(CoordInfo info)
        {
            if (info == null)
                return;
            m_Coord = info;
        }

        public CoordPos GetPosX()
        {
            if (m_PosX == null)
                return null;
            return m_PosX;
        }

        public void SetPosX(CoordPos info)
        {
            if (info == null)
                return;
            m_PosX = info;
        }

        public CoordPos GetPosY()
        {
            if (m_PosY == null)
                return null;
            return m_PosY;
        }

        public void SetPosY(CoordPos info)
        {
            if (info == null)
                return;
            m_PosY = info;
        }
        #endregion

        #region 地理注记信息
        /// <summary>
        /// Returns the stored mid-note style itself, not a copy.
        /// </summary>
        public RalteTec.GeoObjects.Info.TextAnnInfo GetMidNoteInfo()
        {
            if (m_MidNoteInfo == null)
                return null;
            return m_MidNoteInfo;
        }

        /// <summary>
        /// A null argument is ignored, so the existing style is kept.
        /// </summary>
        public void SetMidNoteInfo(RalteTec.GeoObjects.Info.TextAnnInfo info)
        {
            if (info == null)
                return;
            m_MidNoteInfo = info;
        }
        #endregion
    }
    #endregion
}
