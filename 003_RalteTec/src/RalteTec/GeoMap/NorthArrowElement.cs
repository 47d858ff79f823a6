/*
 * Wraps a native north arrow element, keeping a typed pointer alongside the base element and
 * guarding every native call on that pointer, a listener and a module validity check.
 */
using System;
using RalteTec.GeoObjects;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 指北针元素
    /// </summary>
    public class NorthArrowElement : MapSurroundElement
    {
        #region Instance

        /// <summary>
        /// Typed pointer cast from the same handle passed to the base; nothing in this class frees
        /// it.
        /// </summary>
        private unsafe CGNorthArrowElement* m_ptNative;

        /// <summary>
        /// 构造函数：包装已有的非托管图元（不拥有该指针）
        /// </summary>
        /// <param name="handle">图元句柄</param>
        /// <param name="parent">父对象</param>
        public unsafe NorthArrowElement(IntPtr handle, object parent)
            : base(handle, parent)
        {
            m_ptNative = (CGNorthArrowElement*)handle.ToPointer();
        }

        #endregion

        #region Properties

        /// <summary>
        /// 获取指北针元素的句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr value = new IntPtr(m_native);
                return value;
            }
        }

        /// <summary>
        /// 只读属性，编辑元素类型
        /// </summary>
        public override unsafe ElementType Type
        {
            get
            {
                // Without a pointer or listener the type is reported as Unknown rather than
                // NorthArrow.
                if (m_ptNative == null || m_listener == null)
                    return ElementType.Unknown;
                if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                    return ElementType.Unknown;

                return ElementType.NorthArrow;
            }
        }

        /// <summary>
        /// 指北针旋转角度，单位为度，顺时针。
        /// </summary>
        public unsafe double Angle
        {
            get
            {
                // Returns 0.0 when the element is unavailable, which cannot be told apart from a
                // real angle of 0.
                if (m_ptNative == null || m_listener == null)
                    return 0.0;
                if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                    return 0.0;
                double angle = Module1.GetNorthArrowElementAngle(m_ptNative);
                return angle;
            }
            set
            {
                if (m_ptNative == null || m_listener == null)
                    return;
                if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                    return;
                // Writes are dropped without notice when any guard fails.
                Module1.SetNorthArrowElementAngle(m_ptNative, value);
                return;
            }
        }
    }
    #endregion
}
