/*
 * Holds a magnetic north line's angle, width and note text style, read from a native
 * SGMagNorthLineInfo block by PtrToStructure. The note style is built from offset 12 and cloned.
 * The getter returns the stored style, and the setter replaces it but ignores null.
 */
using System;
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
    public class MagNorthLineInfo
    {
        public double Angle;
        public float Width;
        RalteTec.GeoObjects.Info.TextAnnInfo m_NoteInfo;

        #region 值传递结构--对象转换
        /// <summary>
        /// A zero pointer leaves the fields unchanged. Otherwise Angle and Width are copied, and
        /// the note style is replaced with a fresh clone.
        /// </summary>
        public unsafe void PtrToStructure(System.IntPtr ptr)
        {
            SGMagNorthLineInfo* pValue = null;

            if (ptr == IntPtr.Zero)
            {
                return;
            }
            pValue = (SGMagNorthLineInfo*)ptr.ToPointer();
            if (pValue == null)
            {
                return;
            }

            this.Angle = pValue->Angle;
            this.Width = pValue->Width;
            {
                // Offset 12 equals the size of one double plus one float, the two fields read just
                // before.
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 12);
                TextAnnInfo info = new TextAnnInfo(ptrchild);
                object obj = info.Clone();
                m_NoteInfo = obj as TextAnnInfo;
            }
        }
        #endregion

        #region 地理注记信息
        /// <summary>
        /// Returns the live style, or null until a load or setter fills it.
        /// </summary>
        public RalteTec.GeoObjects.Info.TextAnnInfo GetNoteInfo()
        {
            if (m_NoteInfo == null)
                return null;
            return m_NoteInfo;
        }

        /// <summary>
        /// A null argument is ignored, so the stored style cannot be cleared through this setter.
        /// </summary>
        public void SetNoteInfo(RalteTec.GeoObjects.Info.TextAnnInfo info)
        {
            if (info == null)
                return;
            m_NoteInfo = info;
        }
        #endregion
    }

}
