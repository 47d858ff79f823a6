/*
 * Wraps a native map collection for managed code: it reads the count, fetches or removes maps by
 * index, and passes the native insert and remove notifications on to managed handlers. The
 * constructor keeps two callback delegates alive, gives their function pointers to the shared
 * listener, and then subscribes that listener to the collection's events. UnRegisterMapsCallback
 * undoes both steps, and Dispose reaches it whether or not disposal is explicit. Each accessor
 * first checks the native pointer, the listener and whether the listener is still alive, and
 * returns 0, false or null if a check fails.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    public partial class Maps : DocumentItem
    {
        private object m_parent;
        /// <summary>
        /// These handles keep the callback delegates reachable while native code holds their
        /// function pointers; UnRegisterMapsCallback frees them.
        /// </summary>
        private GCHandle m_hDelegateHandleInsertMap;
        private GCHandle m_hDelegateHandleRemoveMap;
        /// <summary>
        /// These managed handlers are invoked by raise_InsertMap and raise_RemoveMap; while they
        /// are null, notifications are dropped.
        /// </summary>
        private InsertMapHandle m_InsertMap;
        private RemoveMapHandle m_RemoveMap;

        public delegate void InsertMapHandle(object sender, MapsEventArgs e);
        public delegate void RemoveMapHandle(object sender, MapsEventArgs e);

        /// <summary>
        /// Wraps the native map collection of a document without owning it. The callbacks are
        /// registered on the listener first, then the listener is attached to the collection's
        /// insert and remove events (the events object sits 12 bytes into the native object, as
        /// for the other document items). A null handle leaves an empty, inert collection.
        /// </summary>
        public unsafe Maps(IntPtr handle, object parent)
            : base()
        {
            // The flag stays false if any step below throws, so the finally block disposes the
            // base and releases whatever was already set up.
            bool flag = false;
            try
            {
                m_parent = parent;
                m_InsertMap = null;
                m_RemoveMap = null;
                m_native = (GDocumentItem*)handle.ToPointer();
                if (m_native != null)
                {
                    m_isFree = false;
                    RegisterMapsCallback();
                    Module1.CGEvents_registerObserver((CGEvents*)((byte*)m_native + 12), m_listener, global::EventType.InsertMap);
                    Module1.CGEvents_registerObserver((CGEvents*)((byte*)m_native + 12), m_listener, global::EventType.RemoveMap);
                }
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        public unsafe int Count
        {
            get
            {
                if (m_native == null || m_listener == null)
                    return 0;
                // If the listener is no longer alive, the native collection is not touched and the
                // count reads as 0.
                if (!Module1.IsListenerAlive(m_listener))
                    return 0;
                CGMaps* maps = (CGMaps*)m_native;
                if (maps == null)
                    return 0;
                return Module1.GetMapsCount(maps);
            }
        }

        public unsafe bool Remove(int index)
        {
            // The bounds check goes through Count, so with 3 maps an index of 3 or -1 returns
            // false. When the listener is dead, Count is 0, so every index fails.
            if (m_native == null || m_listener == null || index < 0 || index >= Count)
                return false;
            if (!Module1.IsListenerAlive(m_listener))
                return false;
            CGMaps* maps = (CGMaps*)m_native;
            if (maps == null)
                return false;
            // Only a positive native result is reported as success.
            return Module1.RemoveMapAt(maps, index) > 0;
        }

        public unsafe Map GetMap(int index)
        {
            if (m_native == null || m_listener == null || index < 0 || index >= Count)
                return null;
            if (!Module1.IsListenerAlive(m_listener))
                return null;
            CGMaps* maps = (CGMaps*)m_native;
            if (maps == null)
                return null;
            CGMap* map = Module1.GetMapAt(maps, index);
            if (map == null)
                return null;
            // Each call builds a new Map wrapper whose parent is this collection, so two calls for
            // the same index give distinct objects.
            return new Map(new IntPtr((void*)map), (object)this);
        }

        private void raise_InsertMap(object sender, MapsEventArgs e)
        {
            if (m_InsertMap != null)
                m_InsertMap(sender, e);
        }

        private void raise_RemoveMap(object sender, MapsEventArgs e)
        {
            if (m_RemoveMap != null)
                m_RemoveMap(sender, e);
        }

        private unsafe bool RegisterMapsCallback()
        {
            IntPtr callback = IntPtr.Zero;

            DocumentItem.EventHandle insertHandler = new DocumentItem.EventHandle(OnInsertMap);
            if (insertHandler != null)
            {
                // The GCHandle stops the delegate from being collected while the listener can
                // still call through its function pointer.
                m_hDelegateHandleInsertMap = GCHandle.Alloc(insertHandler);
                callback = Marshal.GetFunctionPointerForDelegate(insertHandler);
                // Without a listener the handle is still allocated, and UnRegisterMapsCallback
                // frees it in either case.
                if (m_listener != null)
                    Module1.AddListenerCallback(m_listener, callback.ToPointer(), global::EventType.InsertMap);
            }

            DocumentItem.EventHandle removeHandler = new DocumentItem.EventHandle(OnRemoveMap);
            if (removeHandler != null)
            {
                m_hDelegateHandleRemoveMap = GCHandle.Alloc(removeHandler);
                callback = Marshal.GetFunctionPointerForDelegate(removeHandler);
                if (m_listener != null)
                    Module1.AddListenerCallback(m_listener, callback.ToPointer(), global::EventType.RemoveMap);
            }

            // The method always returns true, and the constructor ignores the result.
            return true;
        }

        private unsafe void OnInsertMap(void* lParam)
        {
            // Null event data is dropped. Otherwise the raw pointer is wrapped in MapsEventArgs,
            // and this collection is passed as the sender.
            if (lParam != null)
                raise_InsertMap(this, new MapsEventArgs(new IntPtr(lParam)));
        }

        private unsafe void OnRemoveMap(void* lParam)
        {
            if (lParam != null)
                raise_RemoveMap(this, new MapsEventArgs(new IntPtr(lParam)));
        }

        /// <summary>
        /// Detaches the listener from the collection's events, then frees the handles that keep
        /// the callback delegates alive. Safe to call twice.
        /// </summary>
        private unsafe void UnRegisterMapsCallback()
        {
            // Observers are removed only while the listener is alive, but the handles below are
            // freed regardless.
            if (m_native != null && m_listener != null && Module1.IsListenerAlive(m_listener))
            {
                Module1.CGEvents_removeObserver((CGEvents*)((byte*)m_native + 12), m_listener, global::EventType.InsertMap);
                Module1.CGEvents_removeObserver((CGEvents*)((byte*)m_native + 12), m_listener, global::EventType.RemoveMap);
            }
            // The IsAllocated checks make a repeated call skip Free, which throws
            // InvalidOperationException on a handle that is not allocated.
            if (m_hDelegateHandleInsertMap.IsAllocated)
            {
                m_hDelegateHandleInsertMap.Free();
            }
            if (m_hDelegateHandleRemoveMap.IsAllocated)
            {
                m_hDelegateHandleRemoveMap.Free();
            }
        }

        private void ReleaseMaps()
        {
            UnRegisterMapsCallback();
        }

        // Dispose 方法
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                // The finally block lets the base release its state even if unregistering throws.
                try
                {
                    ReleaseMaps();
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
                    // The finalizer path also detaches the observers before freeing the delegate
                    // handles, then disposes the base with false.
                    UnRegisterMapsCallback();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
