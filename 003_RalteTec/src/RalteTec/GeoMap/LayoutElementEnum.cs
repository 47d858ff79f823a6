/*
 * Wraps a native element enumerator for walking a selection set's elements forwards or backwards.
 * The enumerator is created empty and owned through a NativeElementEnum, and ElementSelectSet
 * passes its Handle to the native side to be filled. MoveToFirst and MoveToLast position the
 * cursor. Next and Prev wrap each native element they return as a new LayoutElement, giving null
 * when the native call returns no element.
 */
using System;

namespace RalteTec.GeoMap
{
    public unsafe class LayoutElementEnum : IDisposable
    {
        #region 成员变量

        private readonly NativeElementEnum m_native;

        /// <summary>
        /// An empty enumerator that owns a new native one; ElementSelectSet.ElementEnum has the
        /// native side fill it.
        /// </summary>
        public LayoutElementEnum()
        {
            // Allocates sizeof(CGElementEnum) bytes with Module1.@new and hands them to a
            // NativeElementEnum whose free flag is set, so disposing this object deletes the
            // enumerator.
            m_native = new NativeElementEnum((CGElementEnum*)Module1.@new((uint)sizeof(CGElementEnum)));
        }

        #endregion

        #region IDispose

        public void ReleaseManaged()
        {
        }

        // IDispose成员
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    // Placed in finally so the native enumerator is released even if
                    // ReleaseManaged throws.
                    m_native.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion

        public IntPtr Handle
        {
            get
            {
                IntPtr langHandle;
                unsafe
                {
                    // Uses NativeElementEnum's implicit conversion to get the raw enumerator
                    // pointer.
                    IntPtr pTempHandle = new IntPtr((CGElementEnum*)m_native);
                    langHandle = pTempHandle;
                }

                return langHandle;
            }
        }

        public Boolean MoveToFirst()
        {
            if (null == (CGElementEnum*)m_native)
            {
                return false;
            }

            unsafe
            {
                // A native result of 1 or more means the cursor moved; anything else gives false.
                return (NativeElementEnum.MemberSelection(m_native)->MoveToFirst()) > 0;
            }
        }

        public Boolean MoveToLast()
        {
            if (null == (CGElementEnum*)m_native)
            {
                return false;
            }

            unsafe
            {
                return (NativeElementEnum.MemberSelection(m_native)->MoveToLast()) > 0;
            }
        }

        public LayoutElement Next()
        {
            if (null == (CGElementEnum*)m_native)
            {
                return null;
            }

            LayoutElement element = null;

            unsafe
            {
                GElement* pGElement = NativeElementEnum.MemberSelection(m_native)->Next();
                if (null == pGElement)
                {
                    return null;
                }

                // A new wrapper is made for each element returned, so stepping over the same
                // element twice gives two distinct objects.
                element = Layout.CreateLayoutElementInstance(pGElement);
            }
            return element;
        }

        public LayoutElement Prev()
        {
            if (null == (CGElementEnum*)m_native)
            {
                return null;
            }

            LayoutElement element = null;

            unsafe
            {
                GElement* pGElement = NativeElementEnum.MemberSelection(m_native)->Prev();
                if (null == pGElement)
                {
                    return null;
                }

                element = Layout.CreateLayoutElementInstance(pGElement);
            }
            return element;
        }
    }
}
