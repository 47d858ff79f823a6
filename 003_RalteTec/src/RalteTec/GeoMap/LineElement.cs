/*
 * Exposes a native line element: its kind, its geometry and its line style. Each member checks
 * that the element pointer and listener are set and that the listener is working, and returns
 * Unknown or null otherwise. Geometry and style are read by creating an empty managed object and
 * letting the native element fill the native structure behind its Handle.
 */
using System;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图廓线图元类
    /// </summary>
    public class LineElement : LayoutElement
    {
        /// <summary>
        /// 线图元A指针
        /// </summary>
        private unsafe CGLineElement* m_ptNative;

        /// <summary>
        /// 构造函数：包装已有的非托管图元（不拥有该指针）
        /// </summary>
        /// <param name="handle">图元句柄</param>
        /// <param name="parent">父对象</param>
        public unsafe LineElement(IntPtr handle, object parent)
            : base(handle, parent)
        {
            // Same pointer as the base m_native, typed as a line element so line-specific calls
            // can be made.
            m_ptNative = (CGLineElement*)handle.ToPointer();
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
                    // After Dispose the listener is null, so the kind falls back to Unknown.
                    if (null == m_ptNative || null == m_listener)
                    {
                        return ElementType.Unknown;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return ElementType.Unknown;
                    }

                    return ElementType.Line;
                }
            }
        }

        /// <summary>
        /// 获取线图元几何对象
        /// </summary>
        public IGeoLine Geometry
        {
            get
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
                    // An empty line is created, and its native CAnyLine is passed to GetGeometry
                    // to be filled in place.
                    GeoVarLine pLine = new GeoVarLine();
                    int nRes;
                    unsafe
                    {
                        CAnyLine* pCAnyLine = (CAnyLine*)pLine.Handle;
                        nRes = m_ptNative->GetGeometry(pCAnyLine);
                    }
                    // A result of 0 or less means nothing was filled, and null is returned instead
                    // of the empty line.
                    if (nRes <= 0)
                    {
                        return null;
                    }
                    return pLine;
                }
            }
        }


        /// <summary>
        /// 获取线图元信息
        /// </summary>
        public GeoObjects.Info.LinInfo GetLinInfo()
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

                // A new managed style object supplies the LINSTYLE_INFOstruct memory that the
                // native call writes into.
                GeoObjects.Info.LinInfo pLinInfo = new GeoObjects.Info.LinInfo();
                LINSTYLE_INFOstruct* pLinStruct = (LINSTYLE_INFOstruct*)pLinInfo.Handle;
                // No result of the fill is checked before the style object is returned.
                m_ptNative->GetLinInfo(pLinStruct);

                return pLinInfo;
            }
        }
    }
}
