/*
 * Exposes a native polygon element: its kind and its fill pattern style. Both members check that
 * the element pointer and listener are set and that the listener is working, returning Unknown or
 * null otherwise.
 */
using System;
using RalteTec.GeoDataBase;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图廓块图元类
    /// </summary>
    public class PolygonElement : FrameElement
    {
        /// <summary>
        /// 多边形图元A指针
        /// </summary>
        private unsafe CGPolygonElement* m_ptNative;

        /// <summary>
        /// 构造函数：包装已有的非托管图元（不拥有该指针）
        /// </summary>
        /// <param name="handle">图元句柄</param>
        /// <param name="parent">父对象</param>
        public unsafe PolygonElement(IntPtr handle, object parent)
            : base(handle, parent)
        {
            // Same pointer as the base m_native, typed as a polygon element for polygon calls.
            m_ptNative = (CGPolygonElement*)handle.ToPointer();
        }

        /// <summary>
        /// 获取图元在内存中的指针
        /// </summary>
        /// <returns>图元指针</returns>
        public new IntPtr Handle
        {
            get
            {
                IntPtr langHandle;
                unsafe
                {
                    // Returns the base pointer m_native, which is the same address as m_ptNative.
                    IntPtr pTempHandle = new IntPtr(m_native);
                    langHandle = pTempHandle;
                }

                return langHandle;
            }
        }

        /// <summary>
        ///获取图元类型
        /// </summary>
        public override ElementType Type
        {
            get
            {
                unsafe
                {
                    // After Dispose the listener is null, so the kind is Unknown.
                    if (null == m_ptNative || null == m_listener)
                    {
                        return ElementType.Unknown;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return ElementType.Unknown;
                    }

                    return ElementType.Polygon;
                }
            }
        }

        /// <summary>
        /// 获取区域图元信息
        /// </summary>
        public GeoObjects.Info.RegInfo GetRegInfo()
        {
            unsafe
            {
                if (null == m_ptNative || null == m_listener)
                {
                    return null;
                }
                if (!m_listener->IsWorking())
                {
                    return null;
                }

                // A new RegInfo supplies the PATTERN_INFOstruct memory that GetRegInfo writes
                // into.
                GeoObjects.Info.RegInfo pRegInfo = new GeoObjects.Info.RegInfo();
                //将结构体赋值给C#类内容
                PATTERN_INFOstruct* pRegStruct = (PATTERN_INFOstruct*)pRegInfo.Handle;
                // No result of the fill is checked; the RegInfo is returned as soon as the call
                // finishes.
                m_ptNative->GetRegInfo(pRegStruct);

                return pRegInfo;
            }
        }
    }
}
