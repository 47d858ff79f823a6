/*
 * Holds the settings of a FrameNo spatial index: its fixed type, three flags, a class id and a
 * rectangle. All of these are plain fields that callers set and read back without any check or
 * conversion.
 */
using System;

using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoDataBase
{
    public class FrameNoIndex : ISIndex
    {
        private SIndexType m_type;
        /// <summary>
        /// All three flags start as false.
        /// </summary>
        private bool m_hasFrameData;
        private bool m_isFrmNoKnown;
        private bool m_useRectCenter;
        /// <summary>
        /// Starts at 0 until it is set.
        /// </summary>
        private int m_divClsID;
        /// <summary>
        /// Null until set; the getter returns the same Rect object that was stored, so later
        /// changes to that object are seen here.
        /// </summary>
        private Rect m_divRect;

        public FrameNoIndex()
        {
            m_type = SIndexType.FrameNo;
        }

        public virtual SIndexType Type
        {
            get
            {
                return m_type;
            }
        }

        /// <summary>
        /// 帧数据是否准备好了。
        /// </summary>
        public virtual bool HasFrameData
        {
            get
            {
                return m_hasFrameData;
            }
            set
            {
                m_hasFrameData = value;
            }
        }

        /// <summary>
        /// 图幅批次是否已知；None类型不需要批次，屏视窗指针开始的“点线面”类型，是在视窗初始化后，一次性完成index查询的。所以，这些视窗的IsFrameNoKnown恒为“真”。
        /// </summary>
        public virtual bool IsFrameNoKnown
        {
            get
            {
                return m_isFrmNoKnown;
            }

            set
            {
                m_isFrmNoKnown = value;
            }
        }

        /// <summary>
        /// 要素的图幅索引方式：true代表以矩框的中心位置计算，false代表以整个矩塔计算。几个比方服都可用GeoPoint成员的InOrNear64计算。
        /// </summary>
        public virtual bool UseRectCenter
        {
            get
            {
                return m_useRectCenter;
            }
            set
            {
                m_useRectCenter = value;
            }
        }

        /// <summary>
        /// 框架类别表的ClsID。
        /// </summary>
        public virtual int DivClsID
        {
            get
            {
                return m_divClsID;
            }
            set
            {
                m_divClsID = value;
            }
        }

        /// <summary>
        /// 以DivClsID为辅数据集的区域。
        /// </summary>
        public virtual Rect DivRect
        {
            get
            {
                return m_divRect;
            }
            set
            {
                m_divRect = value;
            }
        }
    }
}
