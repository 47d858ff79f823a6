/*
 * Exposes a native group element: its child count, access to a child by index, removal of one
 * child and removal of all children. Each member first checks that the group pointer and the
 * listener are set and that the listener reports it is working; otherwise it returns Unknown, 0,
 * null or false without touching native code. Children come back as new wrappers built by
 * Layout.CreateLayoutElementInstance, so each call to GetItem yields a separate object.
 */
using System;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects;
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 矢量组合图元类
    /// </summary>
    public partial class GroupElement : FrameElement
    {
        /// <summary>
        /// 获取图元A指针
        /// </summary>
        private unsafe CGGroupElement* m_ptNative;

        /// <summary>
        /// 获取图元在内存中的指针
        /// </summary>
        /// <returns>图元指针</returns>
        public new IntPtr Handle
        {
            // Returns the base element pointer m_native, not m_ptNative.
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
                    // After Dispose the base class frees the listener and sets it to null, so a
                    // disposed group reports Unknown here.
                    if (null == m_ptNative || null == m_listener)
                    {
                        return ElementType.Unknown;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return ElementType.Unknown;
                    }

                    return ElementType.Group;
                }
            }
        }

        /// <summary>
        /// 获取包含的图元的个数
        /// </summary>
        public int Count
        {
            get
            {
                unsafe
                {
                    if (null == m_ptNative || null == m_listener)
                    {
                        return 0;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return 0;
                    }

                    // Count is read from the native group on every access; nothing is cached.
                    return m_ptNative->Count();
                }
            }
        }

        /// <summary>
        /// 根据索引获取包含的图元
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>图元数据对象</returns>
        public LayoutElement GetItem(int index)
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

                // No range check is done here: an out-of-range index reaches the native group, and
                // only a null pointer coming back is handled.
                GElement* pGeElement = m_ptNative->GetItem(index);
                if (null == pGeElement)
                {
                    return null;
                }

                IntPtr hPtr = new IntPtr(pGeElement);
                LayoutElement pGroupElement = Layout.CreateLayoutElementInstance(pGeElement);
                if (null == pGroupElement)
                {
                    return null;
                }
                return pGroupElement;
            }
        }

        /// <summary>
        /// 根据索引删除组内图元
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>true(成功) false(失败)</returns>
        public Boolean Remove(int index)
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

                // Valid indexes run from 0 to Count-1; with 3 children, index 3 or -1 returns
                // false before any native call.
                if (index < 0 || index >= m_ptNative->Count())
                {
                    return false;
                }

                // Any nonzero native result counts as success here, while Clear accepts only
                // results above zero.
                return 0 != m_ptNative->Remove(index);
            }
        }

        /// <summary>
        /// 清空组合图元
        /// </summary>
        /// <returns>true(成功) false(失败)</returns>
        public Boolean Clear()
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

                return m_ptNative->RemoveAll() > 0;
            }
        }
    }
}
