using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    public unsafe partial class LayoutElement : IDisposable
    {
        /// <summary>
        /// Base native element pointer; derived wrappers also keep a typed pointer of their own.
        /// </summary>
        public unsafe GElement* m_native;
        public bool m_isFree;
        protected unsafe CGeoMapListener* m_listener;
        private object m_parent;

        #region 处理层或元素被修改

        //被删对象回调
        private unsafe delegate void EventHandle(void* lParam);
        /// <summary>
        /// Managed subscribers for the element-death event; the native listener is hooked only
        /// while this is non-null.
        /// </summary>
        private LayoutElement.UpdateElementHandle m_UpdateElement;//事件定义	
        /// <summary>
        /// Keeps the callback delegate alive; without it the GC could collect the delegate while
        /// native code still holds its function pointer.
        /// </summary>
        GCHandle m_hDelegateHandleUpdateElement;

        /// <summary>
        /// 元素弃用
        /// </summary>
        public delegate void UpdateElementHandle(object sender, ElementEventArgs e);
        public event UpdateElementHandle UpdateElement
        {
            add
            {
                // Registers with native code only for the first subscriber, so later subscribers
                // do not add duplicate native listeners.
                if (m_UpdateElement == null)
                {
                    if (m_listener != null)
                        //直接调用JOLT内的委托注册
                        if (m_listener->IsWorking())
                            m_native->AddListener(m_listener, EventType.EventElementBeDeath);

                }
                m_UpdateElement = (LayoutElement.UpdateElementHandle)
                    System.Delegate.Combine(m_UpdateElement, value);
            }
            remove
            {
                m_UpdateElement = (LayoutElement.UpdateElementHandle)
                    System.Delegate.Remove(m_UpdateElement, value);
                // Unregisters natively only after the last subscriber is removed, mirroring the
                // add path.
                if (m_UpdateElement == null)
                {
                    if (m_listener != null)
                        //直接调用JOLT内的委托注册
                        if (m_listener->IsWorking())
                            m_native->DelListener(m_listener, EventType.EventElementBeDeath);

                }

            }
        }
        private void raise_UpdateElement(object sender, ElementEventArgs e)
        {
            if (m_UpdateElement != null)
                m_UpdateElement(sender, e);
        }
        //被修改对象回调
        bool RegisterLayoutCallback()
        {
            LayoutElement.EventHandle pEventHandle = null;
            pEventHandle = null;

            pEventHandle = new LayoutElement.EventHandle(this.OnUpdateElement);
            if (pEventHandle != null)
            {
                // The GCHandle is allocated on every call; calling this more than once overwrites
                // the earlier handle.
                m_hDelegateHandleUpdateElement = GCHandle.Alloc(pEventHandle);
                IntPtr pv_Handle = Marshal.GetFunctionPointerForDelegate(pEventHandle);
                if (m_listener != null)
                    m_listener->SetEventHandler(pv_Handle.ToPointer(), EventType.EventElementBeDeath);
            }
            return true;
        }
        /// <summary>
        /// Called from native code; a null parameter is dropped and never reaches subscribers.
        /// </summary>
        private void OnUpdateElement(void* lParam)
        {
            if (null == lParam)
                return;
            IntPtr HWND = new IntPtr(lParam);
            raise_UpdateElement(this, new ElementEventArgs(HWND));
        }


        #endregion
        #region IDispose

        private void ReleaseAll()
        {
            FreeNative();
        }

        // IDispose成员
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                ReleaseAll();
            }
            else
            {
                FreeNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // FreeNative runs on both dispose paths, so skipping the finalizer still frees the
            // native element.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region 属性
        public IntPtr Handle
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

        #endregion
    }
    
}
