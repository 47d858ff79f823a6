/*
 * Exposes a native map element: its kind, the map it shows, the map name, whether the inner frame
 * follows the map extent, grid visibility and grid style. Each member checks that the element
 * pointer and listener are set and that the listener is working. When they are not, getters return
 * Unknown, null or false, and setters return without effect. Native results are wrapped in managed
 * objects: the map in a Map parented to this element, the name through a string conversion helper
 * and the grid style in a GridStyle.
 */
using System;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 地图图元
    /// </summary>
    public class MapElement : FrameElement
    {
        /// <summary>
        /// 地图图元A指针
        /// </summary>
        private unsafe CGMapElement* m_ptNative;

        /// <summary>
        /// 构造函数：包装已有的非托管图元（不拥有该指针）
        /// </summary>
        /// <param name="handle">图元句柄</param>
        /// <param name="parent">父对象</param>
        public unsafe MapElement(IntPtr handle, object parent)
            : base(handle, parent)
        {
            // Same pointer as the base m_native, typed as a map element for map-specific calls.
            m_ptNative = (CGMapElement*)handle.ToPointer();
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
                    // A disposed element has a null listener and reports Unknown.
                    if (null == m_ptNative || null == m_listener)
                    {
                        return ElementType.Unknown;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return ElementType.Unknown;
                    }

                    return ElementType.Map;
                }
            }
        }

        /// <summary>
        /// 获取地图
        /// </summary>
        public Map GetMap()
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

                // A null map pointer from the native element gives null rather than an empty Map.
                CGMap* ptMap = m_ptNative->GetMap();
                if (null == ptMap)
                {
                    return null;
                }

                // Each call builds a new Map wrapper around the native map, passing this element
                // as its parent.
                Map pMap = new Map((IntPtr)ptMap, this);
                return pMap;
            }
        }


        /// <summary>
        /// 获取地图名称r中文地图名称gb
        /// </summary>
        public string MapName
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

                    // The native name pointer is turned into a managed string by Module1's
                    // conversion helper on each read.
                    return Module1.UnManagedString2ManagedStringA(m_ptNative->GetMapName());
                }
            }
        }

        /// <summary>
        /// 是否自动按地图范围大小修改内图框范围
        /// </summary>
        public bool IsAutoSuitToData
        {
            get
            {
                unsafe
                {
                    if (null == m_ptNative || null == m_listener)
                    {

                        return false;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return false;
                    }

                    // Read straight from the native element each time; nothing is cached in the
                    // wrapper.
                    return m_ptNative->IsAutoSuitToData();
                }
            }
            // When the element is unavailable the new value is dropped silently, and reading it
            // back then gives false.
            set
            {
                unsafe
                {
                    if (null == m_ptNative || null == m_listener)
                    {
                        return;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return;
                    }

                    m_ptNative->SetIsAutoSuitToData(value);
                }
            }
        }

        /// <summary>
        /// 是否显示地图格网;
        /// </summary>
        public bool IsGridVisible
        {
            get
            {
                unsafe
                {
                    if (null == m_ptNative || null == m_listener)
                    {

                        return false;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return false;
                    }

                    return m_ptNative->IsGridVisible();
                }
            }
            set
            {
                unsafe
                {
                    if (null == m_ptNative || null == m_listener)
                    {
                        return;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return;
                    }

                    // As with IsAutoSuitToData, an unavailable element ignores the value and later
                    // reads as false.
                    m_ptNative->SetIsGridVisible(value);
                }
            }
        }

        /// <summary>
        /// 获取地图格网
        /// </summary>
        public GridStyle GetGrid()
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

                // Each call creates a separate native grid style, which GetGridStyle fills; it is
                // then handed to the GridStyle wrapper and not released here.
                CGGridStyle* pGridStyle = Module1.Jmem_CreateGridStyle();
                m_ptNative->GetGridStyle(pGridStyle);

                return new GridStyle((IntPtr)pGridStyle);
            }
        }
    }
}
