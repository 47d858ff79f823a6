/*
 * Wraps a natively allocated listener block and attaches managed delegates to it as native
 * function pointers for four event types. A caller assigns the callback fields, then calls
 * RegisterCallback. For each non-null delegate, RegisterCallback takes a GCHandle and passes the
 * delegate's function pointer to Module1.SetEventCallback with the matching EventType. Dispose
 * frees those handles, and Handle exposes the native block as an IntPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GISControl
{
    class Listen : IDisposable
    {
        /// <summary>
        /// Native code invokes these with a raw pointer argument, so handlers must be declared
        /// unsafe to use it.
        /// </summary>
        public unsafe delegate void EventHandle(void* handle);

        /// <summary>
        /// The native block belongs to this instance; it is the target of every SetEventCallback
        /// call and the value returned by Handle.
        /// </summary>
        unsafe public CGISControlListener* m_listener;

        /// <summary>
        /// Creates the native listener with no callback set (at least 88 bytes, as MapListener's).
        /// </summary>
        unsafe public Listen()
        {
            // Math.Max requests whichever is larger; for example, if the struct were 64 bytes, 88
            // would be allocated.
            m_listener = (CGISControlListener*)Module1.@new((uint)Math.Max(sizeof(CGISControlListener), 88));
        }

        //重绘之前                
        GCHandle layoutViewPreRefreshDelegateHandle;
        // 重绘之后
        GCHandle layoutViewPostRefreshDelegateHandle;
        // 显示比例尺
        GCHandle refreshStateBarDisplayScaleDelegateHandle;
        // 显示点位置
        GCHandle refreshStateBarPositionDotDelegateHandle;

        /// <summary>
        /// These must be set before RegisterCallback, because it reads each field only once when it
        /// runs.
        /// </summary>
        public EventHandle layoutViewPreRefreshCallback;
        public EventHandle layoutViewPostRefreshCallback;
        public EventHandle refreshStateBarDisplayScaleCallback;
        public EventHandle refreshStateBarPositionDotCallback;

        /// <summary>
        /// The bool crosses to native callers as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool RegisterCallback()
        {
            if (layoutViewPreRefreshCallback != null)
            {
                // The handle keeps this delegate instance alive even if the field is later
                // cleared, so the function pointer handed to native code is not left pointing at a
                // collected delegate.
                layoutViewPreRefreshDelegateHandle = GCHandle.Alloc(layoutViewPreRefreshCallback);

                IntPtr intPtr = Marshal.GetFunctionPointerForDelegate(layoutViewPreRefreshCallback);
                // With a null listener the handle is still allocated, but nothing is registered
                // for this event.
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, intPtr.ToPointer(), EventType.LAYOUTVIEWPREREFRESH);
                }
            }

            if (layoutViewPostRefreshCallback != null)
            {
                layoutViewPostRefreshDelegateHandle = GCHandle.Alloc(layoutViewPostRefreshCallback);

                IntPtr intPtr = Marshal.GetFunctionPointerForDelegate(layoutViewPostRefreshCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, intPtr.ToPointer(), EventType.LAYOUTVIEWPOSTREFRESH);
                }
            }

            if (refreshStateBarDisplayScaleCallback != null)
            {
                refreshStateBarDisplayScaleDelegateHandle = GCHandle.Alloc(refreshStateBarDisplayScaleCallback);

                IntPtr intPtr = Marshal.GetFunctionPointerForDelegate(refreshStateBarDisplayScaleCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, intPtr.ToPointer(), EventType.REFRESHSTATEBARDISPLAYSCALE);
                }
            }

            if (refreshStateBarPositionDotCallback != null)
            {
                refreshStateBarPositionDotDelegateHandle = GCHandle.Alloc(refreshStateBarPositionDotCallback);

                IntPtr intPtr = Marshal.GetFunctionPointerForDelegate(refreshStateBarPositionDotCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, intPtr.ToPointer(), EventType.REFRESHSTATEBARPOSITIONDOT);
                }
            }

            // Returns true in every case, including when no callback was set.
            return true;
        }

        void FinalRelease()
        {
            // IsAllocated skips handles whose callback was null, and after Free it reads false, so
            // a second call does nothing.
            if (layoutViewPreRefreshDelegateHandle.IsAllocated)
            {
                layoutViewPreRefreshDelegateHandle.Free();
            }

            if (layoutViewPostRefreshDelegateHandle.IsAllocated)
            {
                layoutViewPostRefreshDelegateHandle.Free();
            }

            if (refreshStateBarDisplayScaleDelegateHandle.IsAllocated)
            {
                refreshStateBarDisplayScaleDelegateHandle.Free();
            }

            if (refreshStateBarPositionDotDelegateHandle.IsAllocated)
            {
                refreshStateBarPositionDotDelegateHandle.Free();
            }
        }

        unsafe public IntPtr Handle
        {
            get
            {
                // Yields IntPtr.Zero when no listener block exists.
                return new IntPtr(m_listener);
            }
        }

        //  实现IDisposable接口中的释放方法
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bIsDisposing)
        {
            // Handle release runs whichever value bIsDisposing has.
            if (bIsDisposing)
            {
                FinalRelease();
            }
            else
            {
                FinalRelease();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
