/*
 * Declares managed layer wrappers derived from MapLayer, and lets the group layer raise .NET
 * events when the native side inserts, removes or moves a child layer. RegisterGroupLayerCallback
 * wraps OnInsertLayer, OnRemoveLayer and OnMoveLayer in DocumentItem.EventHandle delegates. It
 * keeps each delegate alive with a GCHandle and hands its unmanaged function pointer to the
 * listener under the matching event type. When the native side calls back, the pointer argument is
 * wrapped in GroupLayerEventArgs and the matching event is raised. Each event's accessors register
 * the native observer only while at least one handler is attached. Dispose runs __OnFinalize,
 * calls the base, then frees the three handles; the other classes share that dispose shape, and
 * FileLayer6x adds a save call on its native layer.
 */
using System;
using RalteTec.GeoMap;
using System.Runtime.InteropServices;
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 组合图层类。
    /// </summary>
    public partial class GroupLayer : MapLayer
    {
        object m_parent;
        /// <summary>
        /// Only forwards to __OnFinalize, so the disposing and finalizing branches of Dispose
        /// perform the same cleanup before reaching the base.
        /// </summary>
        void __OnDispose()
        {
            this.__OnFinalize();
        }

        /// <summary>
        /// <para>析构函数</para>
        /// </summary>
        /// <param name="disposing"><para>是不是也要释放托管资源</para></param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Either branch wraps its cleanup in try/finally so base.Dispose still runs if
            // __OnFinalize throws.
            if (disposing)
            {
                try
                {
                    this.__OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.__OnFinalize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
            // The callback handles are freed after the base dispose, on both the disposing and the
            // finalizing path.
            this.FreeGroupLayerHandles();
        }
        /// <summary>
        /// Releases the GC handles that keep the group layer callback delegates alive.
        /// </summary>
        private void FreeGroupLayerHandles()
        {
            // GCHandle.Free throws InvalidOperationException on an unallocated handle, so each
            // field is checked first; because Free is called on the field itself, a second Dispose
            // finds IsAllocated false and skips it.
            if (m_hDelegateHandleInsertLayer.IsAllocated)
            {
                m_hDelegateHandleInsertLayer.Free();
            }
            if (m_hDelegateHandleRemoveLayer.IsAllocated)
            {
                m_hDelegateHandleRemoveLayer.Free();
            }
            if (m_hDelegateHandleMoveLayer.IsAllocated)
            {
                m_hDelegateHandleMoveLayer.Free();
            }
        }
                #region 图层通知类事件及其触发函数
        /// <summary>
        /// <para>定义了一种方法，用于将处理图层插入通知的实例化实体传递给 GoeMap 命令 客户。</para>
        /// </summary>
        /// <param name="sender"><para>传递的消息来自哪一个图层</para></param>
        /// <param name="e"><para>图层消息参数</para></param>
        public delegate void InsertLayerHandle(object sender, GroupLayerEventArgs e);
        /// <summary>
        /// <para>定义了一种方法，在组合图层中插入图层事件发生时，用于将处理图层插入通知的实例化实体传递给 GoeMap 命令 客户。</para>
        /// </summary>
        public unsafe event InsertLayerHandle InsertLayer
        {
            add
            {
                // The native observer is registered only on the change from no handlers to the
                // first one, and only with a valid listener; later adds just extend the multicast
                // delegate. Example: adding A calls CGEvents_registerObserver, adding B does not.
                // The event source passed is m_native offset by 12 bytes, the same address every
                // accessor in these classes uses.
                if ((null == this.m_InsertLayer) && (null != m_listener) && Module1.GListener_isProValid(this.m_listener))
                {
                    Module1.CGEvents_registerObserver((CGEvents*)((byte*)m_native + 12), m_listener, global::EventType.GroupLayerInsertLayer);
                }
                this.m_InsertLayer += value;
            }
            remove
            {
                // The handler is removed before the null test so the last removal is detected.
                // Example: with A and B attached, removing B keeps the observer and removing A
                // then unregisters it.
                this.m_InsertLayer -= value;
                if ((null == this.m_InsertLayer) && (null != m_listener) && Module1.GListener_isProValid(this.m_listener))
                {
                    Module1.CGEvents_removeObserver((CGEvents*)((byte*)m_native + 12), m_listener, global::EventType.GroupLayerInsertLayer);
                }
            }
        }
        /// <summary>
        /// Multicast handler list behind InsertLayer; null means nobody is subscribed.
        /// </summary>
        private InsertLayerHandle m_InsertLayer;
        /// <summary>
        /// Called from OnInsertLayer; with no subscriber the notification is simply dropped.
        /// </summary>
        private void raise_InsertLayer(object sender, GroupLayerEventArgs e)
        {
            if (null != m_InsertLayer)
            {
                m_InsertLayer(sender, e);
            }
        }
        /// <summary>
        /// Keeps the insert callback delegate reachable while the listener holds its function
        /// pointer; set in RegisterGroupLayerCallback and freed in FreeGroupLayerHandles.
        /// </summary>
        GCHandle m_hDelegateHandleInsertLayer;

        /// <summary>
        /// <para>定义了一种方法，用于将处理图层删除通知的实例化实体传递给 GoeMap 命令 客户。</para>
        /// </summary>
        /// <param name="sender"><para>传递的消息来自哪一个图层</para></param>
        /// <param name="e"><para>图层消息参数</para></param>
        public delegate void RemoveLayerHandle(object sender, GroupLayerEventArgs e);
        /// <summary>
        /// <para>删除图层事件</para>
        /// </summary>
        public unsafe event RemoveLayerHandle RemoveLayer
        {
            add
            {
                // Same first-subscriber registration rule as InsertLayer, keyed on
                // GroupLayerRemoveLayer.
                if ((null == this.m_RemoveLayer) && (null != m_listener) && Module1.GListener_isProValid(this.m_listener))
                {
                    Module1.CGEvents_registerObserver((CGEvents*)((byte*)m_native + 12), m_listener, global::EventType.GroupLayerRemoveLayer);
                }
                this.m_RemoveLayer += value;
            }
            remove
            {
                this.m_RemoveLayer -= value;
                // Unregisters only when the last RemoveLayer handler has gone and the listener is
                // still valid.
                if ((null == this.m_RemoveLayer) && (null != m_listener) && Module1.GListener_isProValid(this.m_listener))
                {
                    Module1.CGEvents_removeObserver((CGEvents*)((byte*)m_native + 12), m_listener, global::EventType.GroupLayerRemoveLayer);
                }
            }
        }
        private RemoveLayerHandle m_RemoveLayer;
        private void raise_RemoveLayer(object sender, GroupLayerEventArgs e)
        {
            if (null != m_RemoveLayer)
            {
                m_RemoveLayer(sender, e);
            }
        }
        /// <summary>
        /// Keeps the remove callback delegate alive for the listener; freed in
        /// FreeGroupLayerHandles.
        /// </summary>
        GCHandle m_hDelegateHandleRemoveLayer;

        /// <summary>
        /// <para>定义了一种方法，用于将处理图层移动通知的实例化实体传递给 GoeMap 命令 客户。</para>
        /// </summary>
        /// <param name="sender"><para>传递的消息来自哪一个图层</para></param>
        /// <param name="e"><para>图层消息参数</para></param>
        public delegate void MoveLayerHandle(object sender, GroupLayerEventArgs e);
        /// <summary>
        /// <para>组合图层中移动子图层事件</para>
        /// </summary>
        public unsafe event MoveLayerHandle MoveLayer
        {
            add
            {
                // Same first-subscriber registration rule, keyed on GroupLayerMoveLayer.
                if ((null == this.m_MoveLayer) && (null != m_listener) && Module1.GListener_isProValid(this.m_listener))
                {
                    Module1.CGEvents_registerObserver((CGEvents*)((byte*)m_native + 12), m_listener, global::EventType.GroupLayerMoveLayer);
                }
                this.m_MoveLayer += value;
            }
            remove
            {
                this.m_MoveLayer -= value;
                // Unregisters only when the last MoveLayer handler has gone and the listener is
                // still valid.
                if ((null == this.m_MoveLayer) && (null != m_listener) && Module1.GListener_isProValid(this.m_listener))
                {
                    Module1.CGEvents_removeObserver((CGEvents*)((byte*)m_native + 12), m_listener, global::EventType.GroupLayerMoveLayer);
                }
            }
        }
        private MoveLayerHandle m_MoveLayer;
        private void raise_MoveLayer(object sender, GroupLayerEventArgs e)
        {
            if (null != m_MoveLayer)
            {
                m_MoveLayer(sender, e);
            }
        }
        /// <summary>
        /// Keeps the move callback delegate alive for the listener; freed in FreeGroupLayerHandles.
        /// </summary>
        GCHandle m_hDelegateHandleMoveLayer;

        /// <summary>
        /// For each of the three events, builds a delegate over the matching On method and stores a
        /// GCHandle to it in the corresponding field. It then gives the listener the delegate's
        /// unmanaged function pointer under that event type. Without the GCHandle the collector
        /// could reclaim the delegate while native code still calls through the pointer. Returns
        /// true on every path.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe protected bool RegisterGroupLayerCallback()
        {
            DocumentItem.EventHandle OnInsertLayerAddr = null;
            DocumentItem.EventHandle OnRemoveLayerAddr = null;
            DocumentItem.EventHandle OnMoveLayerAddr = null;
            OnInsertLayerAddr = null;
            OnRemoveLayerAddr = null;
            OnMoveLayerAddr = null;
            OnInsertLayerAddr = new DocumentItem.EventHandle(this.OnInsertLayer);
            if (null != OnInsertLayerAddr)
            {
                GCHandle m_hDelegateHandleInsertLayer = GCHandle.Alloc(OnInsertLayerAddr);
                this.m_hDelegateHandleInsertLayer = m_hDelegateHandleInsertLayer;
                IntPtr FunctionAddr = Marshal.GetFunctionPointerForDelegate(OnInsertLayerAddr);
                // With no listener the handle is still allocated but no callback is installed, so
                // InsertLayer never fires.
                if (null != m_listener)
                {
                    Module1.GListener_SetEventCallback(m_listener, FunctionAddr.ToPointer(), global::EventType.GroupLayerInsertLayer);
                }
            }

            OnRemoveLayerAddr = new DocumentItem.EventHandle(this.OnRemoveLayer);
            if (null != OnRemoveLayerAddr)
            {
                GCHandle m_hDelegateHandleRemoveLayer = GCHandle.Alloc(OnRemoveLayerAddr);
                this.m_hDelegateHandleRemoveLayer = m_hDelegateHandleRemoveLayer;
                IntPtr FunctionAddr = Marshal.GetFunctionPointerForDelegate(OnRemoveLayerAddr);
                // Same rule as for insert: no listener means the remove callback is not installed.
                if (null != m_listener)
                {
                    Module1.GListener_SetEventCallback(m_listener, FunctionAddr.ToPointer(), global::EventType.GroupLayerRemoveLayer);
                }
            }

            OnMoveLayerAddr = new DocumentItem.EventHandle(this.OnMoveLayer);
            if (null != OnMoveLayerAddr)
            {
                GCHandle m_hDelegateHandleMoveLayer = GCHandle.Alloc(OnMoveLayerAddr);
                this.m_hDelegateHandleMoveLayer = m_hDelegateHandleMoveLayer;
                IntPtr FunctionAddr = Marshal.GetFunctionPointerForDelegate(OnMoveLayerAddr);
                // Same rule as for insert: no listener means the move callback is not installed.
                if (null != m_listener)
                {
                    Module1.GListener_SetEventCallback(m_listener, FunctionAddr.ToPointer(), global::EventType.GroupLayerMoveLayer);
                }
            }

            return true;
        }
        /// <summary>
        /// Listener callback for an inserted child layer: a null argument is ignored, otherwise the
        /// raw pointer becomes GroupLayerEventArgs and InsertLayer is raised with this group layer
        /// as sender.
        /// </summary>
        unsafe protected void OnInsertLayer(void* lParam)
        {
            if (null == lParam)
            {
                return;
            }
            IntPtr ptrNew = new IntPtr(lParam);
            this.raise_InsertLayer(this, new GroupLayerEventArgs(ptrNew));
        }
        /// <summary>
        /// Same as OnInsertLayer, raising RemoveLayer.
        /// </summary>
        unsafe protected void OnRemoveLayer(void* lParam)
        {
            if (null == lParam)
            {
                return;
            }
            IntPtr ptrNew = new IntPtr(lParam);
            this.raise_RemoveLayer(this, new GroupLayerEventArgs(ptrNew));

        }
        /// <summary>
        /// Same as OnInsertLayer, raising MoveLayer.
        /// </summary>
        unsafe protected void OnMoveLayer(void* lParam)
        {
            if (null == lParam)
            {
                return;
            }
            IntPtr ptrNew = new IntPtr(lParam);
            this.raise_MoveLayer(this, new GroupLayerEventArgs(ptrNew));
        }

        #endregion
    }

    /// <summary>
    /// 对象图层
    /// </summary>
    public partial class ObjectLayer : MapLayer
    {
        object m_parent;
        void __OnDispose()
        {
            this.__OnFinalize();
        }

        /// <summary>
        /// <para>析构函数</para>
        /// </summary>
        /// <param name="disposing"><para>是不是也要释放托管资源</para></param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.__OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.__OnFinalize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    /// <summary>
    /// 6x文件图层
    /// </summary>
    public partial class FileLayer6x : GroupLayer
    {

        object m_parent;
        void __OnDispose()
        {
            this.__OnFinalize();
        }
        /// <summary>
        /// Reads m_native as a CG6XFileLayer and passes bSave to CG6XFileLayer_save; a native
        /// result above zero gives true, zero or less gives false, and a layer with no native
        /// pointer returns false without calling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SaveOrGiveUpEdit([MarshalAs(UnmanagedType.U1)] bool bSave)
        {
            if (null != m_native)
            {
                CG6XFileLayer* pNativeLayer = (CG6XFileLayer*)m_native;
                return Module1.CG6XFileLayer_save(pNativeLayer, bSave) > 0 ? true : false;
            }
            return false;
        }

        /// <summary>
        /// The base here is GroupLayer.Dispose, so after this cleanup the group callback handles
        /// are freed as well.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.__OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.__OnFinalize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
	}
	public partial class NetClsLayer : GroupLayer
	{
		object m_parent;

		void __OnDispose()
		{
			this.__OnFinalize();
		}

		/// <summary>
		/// As for FileLayer6x, base.Dispose reaches GroupLayer.Dispose, which also frees the group
		/// callback handles.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.__OnDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					this.__OnFinalize();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
