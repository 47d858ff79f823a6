/*
 * Thin subclass of FrameElement that forwards a native surround element handle and its parent to
 * the base and exposes the inherited native pointer as Handle.
 */
using System;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 地图周边要素
    /// </summary>
    public class MapSurroundElement : FrameElement
    {
        #region constructors
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="handle">地图周边要素句柄</param>
        /// <param name="parent">父对象</param>
        public MapSurroundElement(IntPtr handle, object parent)
            : base(handle, parent)
        {

        }

        /// <summary>
        /// Lets subclasses construct without a handle.
        /// </summary>
        protected MapSurroundElement() { }
        #endregion
        #region Properties
        /// <summary>
        /// 获取地图周边要素的句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // Uses the pointer inherited from FrameElement.
                IntPtr value = new IntPtr(m_native);
                return value;
            }
        }
        #endregion
    }
}
