/*
 * Holds coordinate-annotation settings read from a native SGCoordInfo block: unit, text and note
 * flags, separators, digit counts, spacing, zone and style values, plus three text styles.
 * PtrToStructure reads the scalar fields through the struct pointer and builds the text styles
 * from offsets 10, 58 and 106. The getters return the stored references, and the setters replace
 * them but ignore null. CornerNoteInfo and GridInfo load this class from their own blocks at
 * offsets 4 and 96.
 */
using System;
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
    public unsafe partial class CoordInfo
    {
        #region 坐标注记信息
        public byte Unit;
        public byte Text;
        public byte Note;
        public byte SepX;
        public byte SepY;
        public short DigitX;
        public short DigitY;
        /// <summary>
        /// The three style slots stay null until PtrToStructure or a setter fills them.
        /// </summary>
        RalteTec.GeoObjects.Info.TextAnnInfo m_anninfo;
        RalteTec.GeoObjects.Info.TextAnnInfo m_infospe;
        RalteTec.GeoObjects.Info.TextAnnInfo m_infozone;
        public float SpeSpace;
        public byte InfoX;
        public byte InfoY;
        public byte Zone;
        public byte Style;
        public short Spe;
        #endregion

        #region 值传递结构－对象转换
        /// <summary>
        /// A zero pointer returns immediately and leaves all fields unchanged. Otherwise every
        /// field and all three text styles are overwritten, with each style a fresh clone.
        /// </summary>
        public virtual void PtrToStructure(System.IntPtr ptr)
        {
            SGCoordInfo* pValue=null;

            if (ptr == IntPtr.Zero)
            {
                return;
            }
            pValue = (SGCoordInfo*)ptr.ToPointer();
            if (pValue == null)
            {
                return;
            }

            this.Unit = (byte)(pValue->Unit);
            this.Text = (byte)(pValue->Text);
            this.Note = (byte)(pValue->Note);
            this.SepX = (byte)(pValue->SepX);
            this.SepY = (byte)(pValue->SepY);
            this.DigitX = pValue->DigitX;
            this.DigitY = pValue->DigitY;
            {
                // The style blocks are 48 bytes apart: main note at 10, zone at 58, spe at 106.
                // They are loaded here in a different order from their addresses, which is
                // harmless because each read is independent.
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 10);
                TextAnnInfo info = new TextAnnInfo(ptrchild);
                object obj = info.Clone();
                m_anninfo = obj as TextAnnInfo;
            }

            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 106);
                TextAnnInfo info = new TextAnnInfo(ptrchild);
                object obj = info.Clone();
                m_infospe = obj as TextAnnInfo;
            }

            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 58);
                TextAnnInfo info = new TextAnnInfo(ptrchild);
                object obj = info.Clone();
                m_infozone = obj as TextAnnInfo;
            }

            // These fields come after the style blocks in the native layout and are read through
            // the typed pointer.
            this.SpeSpace = pValue->SpeSpace;
            this.InfoX = (byte)(pValue->InfoX);
            this.InfoY = (byte)(pValue->InfoY);
            this.Zone = (byte)(pValue->Zone);
            this.Style = (byte)(pValue->Style);
            this.Spe = pValue->Spe;
        }
        #endregion

        #region 取得注记信息
        /// <summary>
        /// Each getter returns the live stored object, not a copy, or null before it is filled.
        /// </summary>
        public RalteTec.GeoObjects.Info.TextAnnInfo GetInfo()
        {
            if (m_anninfo == null)
                return null;
            return m_anninfo;
        }

        public RalteTec.GeoObjects.Info.TextAnnInfo GetInfoSpe()
        {
            if (m_infospe == null)
                return null;
            return m_infospe;
        }

        public RalteTec.GeoObjects.Info.TextAnnInfo GetInfoZone()
        {
            if (m_infozone == null)
                return null;
            return m_infozone;
        }

        /// <summary>
        /// Each setter ignores null, so a stored style can be replaced but not cleared through it.
        /// </summary>
        public void SetInfo(RalteTec.GeoObjects.Info.TextAnnInfo info)
        {
            if (info == null)
                return;
            m_anninfo = info;
        }

        public void SetInfoSpe(RalteTec.GeoObjects.Info.TextAnnInfo info)
        {
            if (info == null)
                return;
            m_infospe = info;
        }

        public void SetInfoZone(RalteTec.GeoObjects.Info.TextAnnInfo info)
        {
            if (info == null)
                return;
            m_infozone = info;
        }
        #endregion
    }
}
