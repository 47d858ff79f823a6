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

        #region 构造
        /// <summary>
        /// Wraps an existing native element that it does not own. The element gets its own
        /// listener, and the element-death callback is set on it; the listener is attached to the
        /// element only while UpdateElement has subscribers.
        /// </summary>
        /// <param name="handle">GElement 指针</param>
        /// <param name="parent">父对象</param>
        public LayoutElement(IntPtr handle, Object parent)
        {
            m_native = (GElement*)handle.ToPointer();
            m_isFree = false;
            m_parent = parent;
            m_listener = (CGeoMapListener*)Module1.@new((uint)sizeof(CGeoMapListener));
            RegisterLayoutCallback();
        }

        /// <summary>
        /// For derived classes that attach their native element themselves; until then there is
        /// none, and the wrapper counts as owning what it attaches.
        /// </summary>
        protected LayoutElement()
        {
            m_native = null;
            m_isFree = true;
            m_parent = null;
            m_listener = (CGeoMapListener*)Module1.@new((uint)sizeof(CGeoMapListener));
            RegisterLayoutCallback();
        }
        #endregion

        /// <summary>
        /// 获取图元类型。The base element has no kind of its own; each element class overrides this.
        /// </summary>
        public virtual ElementType Type
        {
            get
            {
                return ElementType.Unknown;
            }
        }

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
                            m_native->AddListener(m_listener, global::EventType.EventElementBeDeath);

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
                            m_native->DelListener(m_listener, global::EventType.EventElementBeDeath);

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
                    m_listener->SetEventHandler(pv_Handle.ToPointer(), global::EventType.EventElementBeDeath);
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

        /// <summary>
        /// Detaches the listener from the element, frees the callback handle and the listener, and
        /// deletes the native element only when this wrapper owns it. Safe to call twice.
        /// </summary>
        private void FreeNative()
        {
            if (m_listener != null)
            {
                if (m_native != null && m_UpdateElement != null && m_listener->IsWorking())
                    m_native->DelListener(m_listener, global::EventType.EventElementBeDeath);
                Module1.delete(m_listener);
                m_listener = null;
            }
            if (m_hDelegateHandleUpdateElement.IsAllocated)
            {
                m_hDelegateHandleUpdateElement.Free();
            }
            HandleGlue.Release(m_isFree, ref m_native);
        }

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
