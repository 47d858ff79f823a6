/*
 * Describes corner annotations. CornerNotePos holds alignment and X/Y spacing for one side.
 * CornerNoteInfo holds a type byte, a CoordInfo and two CornerNotePos. Both classes copy in either
 * direction with native blocks: PtrToStructure reads and StructureToPtr writes. CornerNoteInfo
 * hands its children the addresses at offsets 4, 204 and 216 of its own block. Reads always create
 * new children, while writes skip any child that is null.
 */
using System;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 四角注记位置信息
    /// </summary>
    public unsafe class CornerNotePos
    {
        public byte AlignMargin;
        public byte SpaceWith;
        public float SpaceX;
        public float SpaceY;

        #region 值传递结构－对象转换
        /// <summary>
        /// A zero pointer leaves the fields unchanged; otherwise the two signed native bytes are
        /// cast to byte and the two floats are copied.
        /// </summary>
        public void PtrToStructure(System.IntPtr ptr)
        {
            SGCornerNotePos* pValue = null;

            if (ptr == IntPtr.Zero)
            {
                return;
            }
            pValue = (SGCornerNotePos*)ptr.ToPointer();
            if (pValue == null)
            {
                return;
            }

            this.AlignMargin = (byte)(pValue->AlignMargin);
            this.SpaceWith = (byte)(pValue->SpaceWith);
            this.SpaceX = pValue->SpaceX;
            this.SpaceY = pValue->SpaceY;
        }

        /// <summary>
        /// The exact inverse of PtrToStructure: the same four fields written back into the native
        /// block at the pointer.
        /// </summary>
        public void StructureToPtr(System.IntPtr ptr)
        {
            SGCornerNotePos* pValue = null;
            if (ptr == IntPtr.Zero)
            {
                return;
            }
            pValue = (SGCornerNotePos*)ptr.ToPointer();
            if (pValue == null)
            {
                return;
            }
            // Bytes above 127 wrap to negative when cast to sbyte, for example 200 becomes -56;
            // reading converts them back to the same byte value.
            pValue->AlignMargin = (sbyte)AlignMargin;
            pValue->SpaceWith = (sbyte)SpaceWith;
            pValue->SpaceX = SpaceX;
            pValue->SpaceY = SpaceY;
        }
        #endregion
    }

    /// <summary>
    /// 四角注记信息
    /// </summary>
    public unsafe class CornerNoteInfo
    {
        public byte Type;
        CoordInfo m_Coord;
        CornerNotePos m_PosX;
        CornerNotePos m_PosY;

        #region 值传递结构－对象转换
        /// <summary>
        /// Reads the type and then creates new CoordInfo and position objects, replacing any set
        /// earlier; a zero pointer changes nothing.
        /// </summary>
        public void PtrToStructure(System.IntPtr ptr)
        {
            SGCornerNoteInfo* pValue = null;

            if (ptr == IntPtr.Zero)
            {
                return;
            }
            pValue = (SGCornerNoteInfo*)ptr.ToPointer();
            if (pValue == null)
            {
                return;
            }
            // A negative signed native type is mapped into 0 to 255 by adding 256, so -1 becomes
            // 255 and -56 becomes 200.
            if (pValue->Type < 0)
            {
                this.Type = (byte)(256 + pValue->Type);
            }
            else
            {
                this.Type = (byte)(pValue->Type);
            }

            //SGCoordInfo
            m_Coord = new CoordInfo();
            if (m_Coord != null)
            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 4);
                m_Coord.PtrToStructure(ptrchild);
            }
            // The position records are 12 bytes apart (204 and 216). The coordinate block fills 4
            // to 204.
            m_PosX = new CornerNotePos();
            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 204);
                m_PosX.PtrToStructure(ptrchild);
            }

            m_PosY = new CornerNotePos();
            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 216);
                m_PosY.PtrToStructure(ptrchild);
            }
        }

        /// <summary>
        /// Writes the type and then each non-null child at the same offsets the read uses. If a
        /// child is null, its native bytes are left as they were.
        /// </summary>
        public void StructureToPtr(System.IntPtr ptr)
        {
            SGCornerNoteInfo* pValue = null;
            if (ptr == IntPtr.Zero)
            {
                return;
            }
            pValue = (SGCornerNoteInfo*)ptr.ToPointer();
            if (pValue == null)
            {
                return;
            }
            pValue->Type = (sbyte)Type;

            // The CoordInfo is written in place at offset 4 of this block.
            if (m_Coord != null)
            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 4);
                m_Coord.StructureToPtr(ptrchild);
            }

            if (m_PosX != null)
            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 204);
                m_PosX.StructureToPtr(ptrchild);
            }
            if (m_PosY != null)
            {
                IntPtr ptrchild = new IntPtr((byte*)ptr.ToPointer() + 216);
                m_PosY.StructureToPtr(ptrchild);
            }
        }
        #endregion

        #region 取得坐标注记信息
        /// <summary>
        /// Returns the live CoordInfo, which is replaced on every PtrToStructure call.
        /// </summary>
        public CoordInfo GetCoord()
        {
            if (m_Coord == null)
                return null;
            return m_Coord;
        }

        /// <summary>
        /// A null argument is ignored, so a stored child cannot be cleared through this setter.
        /// </summary>
        public void SetCoord(CoordInfo info)
        {
            if (info == null)
                return;
            m_Coord = info;
        }

        /// <summary>
        /// Position getters return the stored object itself, or null before a load or set.
        /// </summary>
        public CornerNotePos GetPosX()
        {
            if (m_PosX == null)
                return null;
            return m_PosX;
        }

        public void SetPosX(CornerNotePos info)
        {
            if (info == null)
                return;
            m_PosX = info;
        }

        public CornerNotePos GetPosY()
        {
            if (m_PosY == null)
                return null;
            return m_PosY;
        }

        public void SetPosY(CornerNotePos info)
        {
            if (info == null)
                return;
            m_PosY = info;
        }
        #endregion
    }
}
