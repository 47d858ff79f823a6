/*
 * Mirrors a native common map-decoration block (SGCommonDecorationInfo) as a managed object:
 * margin settings, grid placement, graduation and coordinate digits, out-of-frame flags and
 * spaces, titles, notes, link-table strings, scale-bar type, slope interval and declination
 * values. PtrToStructure is the only loader. It reads scalar fields through the typed struct
 * pointer, and it reads arrays, strings and nested text styles at fixed byte offsets from the
 * block start, so those offsets must stay in step with the native layout. The constructor must run
 * first, because it allocates the arrays the copies fill. The Get/Set pairs expose the five
 * text-style slots that the loader fills.
 */
using System;
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
    public unsafe class CommonDecorationInfo
    {
        /// <summary>
        /// Filled by a raw three-byte copy from offset 0 of the native block, so it must keep at
        /// least three elements, as the constructor gives, or Marshal.Copy throws.
        /// </summary>
        public byte[] Margin;
        /// <summary>
        /// PtrToStructure writes indices 0 to 2, so this array must hold at least three slots; each
        /// slot is replaced by a fresh MarginLineInfo on every load.
        /// </summary>
        public MarginLineInfo[] MarginInfo;
        public float MarginDistIn;
        public float MarginDistOut;
        public byte MarginMove;
        public byte MarginRotate;
        public byte MarginCornerLine;
        public byte MarginCornerNote;
        public byte GridType;

        #region 方里网位置说明
        public byte GridXy;
        public double GridDx;
        public double GridDy;
        public short GridNx;
        public short GridNy;
        public byte GridLine;
        public byte GridLineEx;
        public float GridLineWid;
        public int GridLineClr;
        public float GridCrossLineLen;

        public byte Graduate;
        public byte GraduateLen;
        public byte Coord;
        public byte CoordDigitX;
        public byte CoordDigitY;
        #endregion

        #region 四种边框对应的文本位置和空隙
        public byte[] OutFlags;
        public float[] OutSpaces;
        #endregion

        #region 一二级标题内容
        public string MainTitle;
        public string SubTitle;
        #endregion

        #region 密级和出版说明
        public string Secret;
        public string Publish;
        #endregion

        #region 其他附加记录 左下方右下方
        public string LBNote;
        public string RBNote;
        #endregion

        #region 隶属二级说明表
        public string LinkTableLB;
        public string LinkTableLC;
        public string LinkTableLT;
        public string LinkTableCT;
        public string LinkTableRT;
        public string LinkTableRC;
        public string LinkTableRB;
        public string LinkTableCB;
        #endregion

        public ScaleBarType Type;
        public float SlopeInterval;
        public double DecMagnetic;
        public double DecMeridian;

        /// <summary>
        /// These style slots stay null until PtrToStructure or a setter fills them.
        /// </summary>
        RalteTec.GeoObjects.Info.TextAnnInfo m_marginCornerNoteInfo;
        RalteTec.GeoObjects.Info.TextAnnInfo m_coordInfo;
        RalteTec.GeoObjects.Info.TextAnnInfo m_coordKmInfo;
        RalteTec.GeoObjects.Info.TextAnnInfo m_coordZoneInfo;
        /// <summary>
        /// PtrToStructure always stores twelve entries here, but SetOutNoteInfos accepts an array
        /// of any length.
        /// </summary>
        RalteTec.GeoObjects.Info.TextAnnInfo[] m_outNoteInfos;

        #region 角注记样式
        /// <summary>
        /// Returns the stored reference itself, not a copy, so edits to the result change this
        /// object; null before a load or set.
        /// </summary>
        public RalteTec.GeoObjects.Info.TextAnnInfo GetMarginCornerNoteInfo()
        {
            if (m_marginCornerNoteInfo == null)
                return null;
            return m_marginCornerNoteInfo;
        }

        /// <summary>
        /// A null argument is ignored, so once a style is stored it cannot be cleared through this
        /// setter.
        /// </summary>
        public void SetMarginCornerNoteInfo(RalteTec.GeoObjects.Info.TextAnnInfo info)
        {
            if (info == null)
                return;
            m_marginCornerNoteInfo = info;
        }
        #endregion

        #region 横纵坐标样式
        public RalteTec.GeoObjects.Info.TextAnnInfo GetCoordInfo()
        {
            if (m_coordInfo == null)
                return null;
            return m_coordInfo;
        }

        public void SetCoordInfo(RalteTec.GeoObjects.Info.TextAnnInfo info)
        {
            if (info == null)
                return;
            m_coordInfo = info;
        }
        #endregion

        #region 横纵坐标公里数样式
        public RalteTec.GeoObjects.Info.TextAnnInfo GetCoordKmInfo()
        {
            if (m_coordKmInfo == null)
                return null;
            return m_coordKmInfo;
        }

        public void SetCoordKmInfo(RalteTec.GeoObjects.Info.TextAnnInfo info)
        {
            if (info == null)
                return;
            m_coordKmInfo = info;
        }
        #endregion

        #region 横纵分带注记样式
        public RalteTec.GeoObjects.Info.TextAnnInfo GetCoordZoneInfo()
        {
            if (m_coordZoneInfo == null)
                return null;
            return m_coordZoneInfo;
        }

        public void SetCoordZoneInfo(RalteTec.GeoObjects.Info.TextAnnInfo info)
        {
            if (info == null)
                return;
            m_coordZoneInfo = info;
        }
        #endregion

        #region 12个外注记样式
        /// <summary>
        /// Returns the live array; callers that change its elements change this object's styles.
        /// </summary>
        public RalteTec.GeoObjects.Info.TextAnnInfo[] GetOutNoteInfos()
        {
            if (m_outNoteInfos == null)
                return null;
            return m_outNoteInfos;
        }

        /// <summary>
        /// Stores the caller's array as given, with no length check, replacing the twelve-entry
        /// array a load creates.
        /// </summary>
        public void SetOutNoteInfos(RalteTec.GeoObjects.Info.TextAnnInfo[] info)
        {
            if (info == null)
                return;
            m_outNoteInfos = info;
        }
        #endregion

        #region 值传递结构－对象转换
        /// <summary>
        /// Fills every field from a native block. Each child object and array segment is located by
        /// adding a fixed byte offset to the block start. Text styles are rebuilt and cloned on
        /// each call. A zero pointer returns at once and leaves all fields as they were.
        /// </summary>
        public void PtrToStructure(System.IntPtr ptr)
        {
            SGCommonDecorationInfo* pValue;

            if (ptr == IntPtr.Zero)
            {
                return;
            }
            pValue = (SGCommonDecorationInfo*)ptr.ToPointer();

            if (pValue == null)
            {
                return;
            }
            {
                IntPtr ptrchild = new IntPtr(pValue);
                // Copies the first three raw bytes of the block into Margin; the margin line
                // records start just after, at offset 4.
                System.Runtime.InteropServices.Marshal.Copy(ptrchild,Margin, 0, 3);
            }

            // Margin line records sit at 4 + i*12, so i = 0, 1, 2 start at offsets 4, 16 and 28,
            // each handed to MarginLineInfo to decode.
            for (int i = 0; i < 3; i++)
            {
                MarginInfo[i] = new MarginLineInfo();
                if (MarginInfo[i] != null)
                {
                    IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 4 + i * 12);
                    MarginInfo[i].PtrToStructure(ptrchild);
                }
            }

            // Single-byte native fields are cast to byte here; the offsets of these reads come
            // from the SGCommonDecorationInfo declaration rather than from literals.
            this.MarginDistIn = pValue->MarginDistIn;
            this.MarginDistOut = pValue->MarginDistOut;
            this.MarginMove = (byte)(pValue->MarginMove);
            this.MarginRotate = (byte)(pValue->MarginRotate);
            this.MarginCornerLine = (byte)(pValue->MarginCornerLine);
            this.MarginCornerNote = (byte)(pValue->MarginCornerNote);
            this.GridType = (byte)(pValue->GridType);
            this.GridXy = (byte)(pValue->GridXy);
            this.GridDx = pValue->GridDx;
            this.GridDy = pValue->GridDy;
            this.GridNx = pValue->GridNx;
            this.GridNy = pValue->GridNy;
            this.GridLine = (byte)(pValue->GridLine);
            this.GridLineEx = (byte)(pValue->GridLineEx);
            this.GridLineWid = pValue->GridLineWid;
            this.GridLineClr = pValue->GridLineClr;
            this.GridCrossLineLen = pValue->GridCrossLineLen;
            this.Graduate = (byte)(pValue->Graduate);
            this.GraduateLen = (byte)(pValue->GraduateLen);
            this.Coord = (byte)(pValue->Coord);
            this.CoordDigitX = (byte)(pValue->CoordDigitX);
            this.CoordDigitY = (byte)(pValue->CoordDigitY);

            {
                // Sixteen flag bytes, offsets 295 to 310; the next segment starts at 312.
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 295);
                System.Runtime.InteropServices.Marshal.Copy(ptrchild, OutFlags, 0, 16);
            }

            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 312);
                // Sixteen floats are 64 bytes, so this segment runs from 312 to 376, which is
                // exactly where the twelve out-note styles begin.
                System.Runtime.InteropServices.Marshal.Copy(ptrchild, OutSpaces, 0, 16);
            }


            // Strings are read from fixed offsets. Each one occupies the span up to the next
            // offset: 32 bytes for MainTitle, SubTitle and Secret, 64 for Publish and each link
            // table, and 128 for LBNote and RBNote.
            this.MainTitle = Module1.UnManagedString2ManagedStringA((sbyte*)ptr.ToPointer() + 952);
            this.SubTitle = Module1.UnManagedString2ManagedStringA((sbyte*)ptr.ToPointer() + 984);
            this.Secret = Module1.UnManagedString2ManagedStringA((sbyte*)ptr.ToPointer() + 1016);
            this.Publish = Module1.UnManagedString2ManagedStringA((sbyte*)ptr.ToPointer() + 1048);
            this.LBNote = Module1.UnManagedString2ManagedStringA((sbyte*)ptr.ToPointer() + 1112);
            this.RBNote = Module1.UnManagedString2ManagedStringA((sbyte*)ptr.ToPointer() + 1240);
            this.LinkTableLB = Module1.UnManagedString2ManagedStringA((sbyte*)ptr.ToPointer() + 1368);
            this.LinkTableLC = Module1.UnManagedString2ManagedStringA((sbyte*)ptr.ToPointer() + 1432);
            this.LinkTableLT = Module1.UnManagedString2ManagedStringA((sbyte*)ptr.ToPointer() + 1496);
            this.LinkTableCT = Module1.UnManagedString2ManagedStringA((sbyte*)ptr.ToPointer() + 1560);
            this.LinkTableRT = Module1.UnManagedString2ManagedStringA((sbyte*)ptr.ToPointer() + 1624);
            this.LinkTableRC = Module1.UnManagedString2ManagedStringA((sbyte*)ptr.ToPointer() + 1688);
            this.LinkTableRB = Module1.UnManagedString2ManagedStringA((sbyte*)ptr.ToPointer() + 1752);
            this.LinkTableCB = Module1.UnManagedString2ManagedStringA((sbyte*)ptr.ToPointer() + 1816);
            // The raw value is cast to the enum with no range check, so an unknown number is kept
            // as an unnamed ScaleBarType value.
            this.Type =(ScaleBarType)(pValue->Type);
            this.SlopeInterval = pValue->SlopeInterval;
            this.DecMagnetic = pValue->DecMagnetic;
            this.DecMeridian = pValue->DecMeridian;

            {
                // Each text style is built from the pointer at its offset, and the Clone result is
                // stored. The coordinate styles at 151, 199 and 247 are 48 bytes apart, the same
                // stride the out notes use.
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 52);
                TextAnnInfo info = new TextAnnInfo(ptrchild);
                object obj = info.Clone();
                m_marginCornerNoteInfo = obj as TextAnnInfo;
            }

            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 151);
                TextAnnInfo info = new TextAnnInfo(ptrchild);
                object obj = info.Clone();
                m_coordInfo = obj as TextAnnInfo;
            }

            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 199);
                TextAnnInfo info = new TextAnnInfo(ptrchild);
                object obj = info.Clone();
                m_coordKmInfo = obj as TextAnnInfo;
            }

            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 247);
                TextAnnInfo info = new TextAnnInfo(ptrchild);
                object obj = info.Clone();
                m_coordZoneInfo = obj as TextAnnInfo;
            }

            // A new twelve-element array replaces whatever SetOutNoteInfos stored. Entry i is at
            // 376 + i*48: entry 11 starts at 904, and the run ends at 952, where MainTitle begins.
            m_outNoteInfos = new TextAnnInfo[12];
            for (int i = 0; i < m_outNoteInfos.Length; i++)
            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 376 + i * 48);
                TextAnnInfo info = new TextAnnInfo(ptrchild);
                object obj = info.Clone();
                m_outNoteInfos[i] = obj as TextAnnInfo;
            }
        }
        #endregion

        /// <summary>
        /// Allocates the fixed-size arrays that PtrToStructure copies into. MarginInfo slots stay
        /// null until a load fills them.
        /// </summary>
        public CommonDecorationInfo()
        {
            Margin = new byte[3];
            MarginInfo = new MarginLineInfo[3];

            OutFlags = new byte[16];

            OutSpaces = new float[16];
        }
    }

}
