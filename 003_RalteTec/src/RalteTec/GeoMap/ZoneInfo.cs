/*
 * Holds zone settings: a position as two doubles, plus a style byte, line width and line colour.
 * The class copies these five fields in both directions with a native SGZoneInfo block, through
 * PtrToStructure and StructureToPtr. Neither method does anything when the pointer is zero.
 */
using System;

namespace RalteTec.GeoMap
{
    public unsafe class ZoneInfo
    {
        public double X;
        public double Y;
        public byte Style;
        public float LineWid;
        public int LineClr;

        #region 值传递结构－对象转换
        /// <summary>
        /// Copies the five native fields into this object, casting the signed style byte to byte.
        /// </summary>
        public void PtrToStructure(System.IntPtr ptr)
        {
            SGZoneInfo* pValue = null;

            if (ptr == IntPtr.Zero)
            {
                return;
            }
            pValue = (SGZoneInfo*)ptr.ToPointer();
            if (pValue == null)
            {
                return;
            }
            this.X = pValue->X;
            this.Y = pValue->Y;
            this.Style = (byte)(pValue->Style);
            this.LineWid = pValue->LineWid;
            this.LineClr = pValue->LineClr;
        }

        /// <summary>
        /// Writes the same five fields back through the struct pointer, the inverse of
        /// PtrToStructure.
        /// </summary>
        public void StructureToPtr(System.IntPtr ptr)
        {
            SGZoneInfo* pValue = null;
            if (ptr == IntPtr.Zero)
            {
                return;
            }
            pValue = (SGZoneInfo*)ptr.ToPointer();
            if (pValue == null)
            {
                return;
            }
            pValue->X = X;
            pValue->Y = Y;
            // A Style above 127 wraps to a negative sbyte, for example 130 becomes -126, and reads
            // back as 130.
            pValue->Style = (sbyte)(this.Style);
            pValue->LineWid = LineWid;
            pValue->LineClr = LineClr;
        }
        #endregion
    }
}
