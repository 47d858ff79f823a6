/*
 * Wraps a native element selection set and forwards each operation to it through the pointer held
 * in m_native. Every member first checks that pointer and, when it is null, returns false, 0 or
 * null instead of calling native code. Native integer results become booleans by testing for a
 * value above zero, and native elements that come back are wrapped through
 * Layout.CreateLayoutElementInstance. Disposing the set disposes the handle.
 */
using System;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 元素选择集类
    /// </summary>
    public unsafe partial class ElementSelectSet : IDisposable
    {
        /// <summary>
        /// Handle to the native selection set; each member converts it to a CGElementSelectSet
        /// pointer before use.
        /// </summary>
        private readonly SelectSetHandle m_native;
        private Object m_parent;

        /// <summary>
        /// 向当前选择集中添加所有布局活动区域中的图元
        /// </summary>
        /// <returns>true(成功) false(失败)</returns>
        public Boolean AppendAll()
        {
            if (null == (CGElementSelectSet*)m_native)
            {
                return false;
            }

            // A native result of 1 or more counts as success; 0 or a negative value gives false.
            return ((CGElementSelectSet*)m_native)->AppendAll() > 0;
        }

        /// <summary>
        /// 清空选择集
        /// </summary>
        public Boolean Clear()
        {
            if (null == (CGElementSelectSet*)m_native)
            {
                return false;
            }

            return ((CGElementSelectSet*)m_native)->ClearAll() > 0;
        }

        /// <summary>
        /// 获取当前选择集中图元的个数
        /// </summary>
        public int Count
        {
            get
            {
                if (null == (CGElementSelectSet*)m_native)
                {
                    return 0;
                }

                return ((CGElementSelectSet*)m_native)->Count();
            }
            
        }

        /// <summary>
        /// 根据数据集索引获取数据集中的数据对象
        /// </summary>
        /// <param name="index">数据集索引</param>
        public LayoutElement GetElement(int index)
        {
            if (null == (CGElementSelectSet*)m_native)
            {
                return null;
            }
            unsafe
            {
                LayoutElement element = null;
                // The index goes to the native set unchecked; only a null pointer coming back from
                // it is turned into a null result.
                GElement* pGeElement = ((CGElementSelectSet*)m_native)->GetElement(index);
                if (null == pGeElement)
                {
                    return null;
                }
                element = Layout.CreateLayoutElementInstance(pGeElement);
                return element;
            }
        }

        public LayoutElementEnum ElementEnum
        {
            get
            {
                if (null == (CGElementSelectSet*)m_native)
                    return null;

                // A fresh enumerator that owns its own native enumerator is created, and its raw
                // pointer is passed to GetElementEnum for the native set to fill; the caller
                // receives it and must dispose it.
                LayoutElementEnum geElementEnum = new LayoutElementEnum();
                if (null == geElementEnum)
                    return null;

                CGElementEnum* pNativeElementEnum;
                unsafe
                {
                    pNativeElementEnum = (CGElementEnum*)geElementEnum.Handle;
                }

                // A result of 0 or below means the fill failed, and null is returned instead of
                // the enumerator.
                if (((CGElementSelectSet*)m_native)->GetElementEnum(pNativeElementEnum) <= 0)
                    return null;

                return geElementEnum;                
            }
        }

        /// <summary>
        /// 获取包含选择集的图框图元
        /// </summary>
        public LayoutElement GetDomainElement()
        {
            if (null == (CGElementSelectSet*)m_native)
                return null;

            LayoutElement pGeElement = null;
            unsafe
            {
                // Returns the frame element that contains the selection, wrapped like any other
                // element, or null when the native set reports none.
                GElement* pGElement = ((CGElementSelectSet*)m_native)->GetDomainElement();
                if (null == pGElement)
                    return null;

                pGeElement = Layout.CreateLayoutElementInstance(pGElement);
            }
            return pGeElement;
        }

        /// <summary>
        /// 判断图元是否可被选择
        /// </summary>
        /// <param name="element">图元</param>
        public Boolean ElementSelectable(LayoutElement element)
        {
            if (null == (CGElementSelectSet*)m_native || null == element)
            {
                return false;
            }

            unsafe
            {
                // The element's pointer is read through the base Handle and passed straight to the
                // native check.
                GElement* pGElement = (GElement*)element.Handle;
                return ((CGElementSelectSet*)m_native)->ElementSelectable(pGElement);
            }
        }

        /// <summary>
        /// 对选择集中的图元进行排列
        /// </summary>
        public Boolean Align(ElementAlignType alignType)
        {
            if (null == (CGElementSelectSet*)m_native)
            {
                return false;
            }

            unsafe
            {
                // The managed enum is cast by numeric value to the native enum of the same name,
                // so both must keep matching numbers; MakeSame and Distribute rely on the same
                // cast.
                return ((CGElementSelectSet*)m_native)->Align((global::ElementAlignType)alignType) > 0;
            }
        }

        /// <summary>
        /// 设置选中的图元与当前设置相同
        /// </summary>
        public Boolean MakeSame(ElementMakeSameType makeSameType)
        {
            if (null == (CGElementSelectSet*)m_native)
            {
                return false;
            }

            unsafe
            {
                return ((CGElementSelectSet*)m_native)->MakeSame((global::ElementMakeSameType)makeSameType) > 0;
            }
        }

        /// <summary>
        /// 对选择集中的图元进行均分
        /// </summary>
        public Boolean Distribute(ElementDistributeType distributeType)
        {
            if (null == (CGElementSelectSet*)m_native)
            {
                return false;
            }

            unsafe
            {
                return ((CGElementSelectSet*)m_native)->Distribute((global::ElementDistributeType)distributeType) > 0;
            }
        }

        #region IDispose

        public void ReleaseManagedResources()
        {
        }

        // IDispose成员
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    // Placed in finally so the native handle is disposed even if releasing managed
                    // resources throws.
                    m_native.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
