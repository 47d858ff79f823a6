/*
 * Exposes a native marker element: its kind and its point symbol style. Both members check that
 * the element pointer and listener are set and that the listener is working, returning Unknown or
 * null otherwise.
 */
using System;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 标注图标图元
    /// </summary>
    public class MarkerElement : LayoutElement
    {
        /// <summary>
        /// 图标图元A指针
        /// </summary>
        private unsafe CGMarkerElement* m_ptNative;

        /// <summary>
        /// 构造函数：包装已有的非托管图元（不拥有该指针）
        /// </summary>
        /// <param name="handle">图元句柄</param>
        /// <param name="parent">父对象</param>
        public unsafe MarkerElement(IntPtr handle, object parent)
            : base(handle, parent)
        {
            // Same pointer as the base m_native, typed as a marker element for marker calls.
            m_ptNative = (CGMarkerElement*)handle.ToPointer();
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

                    return ElementType.Marker;
                }
            }
        }

        /// <summary>
        /// 获取图标信息
        /// </summary>
        public GeoObjects.Info.PntInfo GetPntInfo()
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

                // A new PntInfo provides the PNTSYMBOL_INFOstruct memory that GetPntInfo fills in
                // place.
                GeoObjects.Info.PntInfo pPntInfo = new GeoObjects.Info.PntInfo();
                PNTSYMBOL_INFOstruct* pPntStruct = (PNTSYMBOL_INFOstruct*)pPntInfo.Handle;
                // No result of the fill is checked; the PntInfo is returned after the call
                // whenever the element is available.
                m_ptNative->GetPntInfo(pPntStruct);

                return pPntInfo;
            }
        }
    }
}
