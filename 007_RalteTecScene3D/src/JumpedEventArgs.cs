using System;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.Scene3D
{
    /// <summary>
    /// 外围控件自身Insert键按下回调事件参数
    /// </summary>
    public class JumpedEventArgs : EventArgs
    {
        /// <summary>
        /// Visible extent passed to jump handlers; it is read-only after construction.
        /// </summary>
        Rect m_rc;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="rc">可视视域</param>
        public JumpedEventArgs(Rect rc)
        {
            this.m_rc = rc;
        }

        /// <summary>
        /// 可视视域
        /// </summary>
        public Rect rc
        {
            get
            {
                return m_rc;
            }
        }

    }
}
