/*
 * Wraps a natively allocated map-control listener and hands it managed delegates as native
 * function pointers, one per map event type. Callers assign the public delegate fields first and
 * then call RegisterCallback. For each non-null delegate it takes a GCHandle so the delegate stays
 * reachable, then passes its function pointer to Module1.SetEventCallback with the matching
 * EventType. The native pointer is exposed through Handle. Dispose frees every allocated GCHandle
 * and deletes the native listener, after which Handle yields IntPtr.Zero and RegisterCallback
 * returns false.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GISControl
{
    /// <summary>
    /// Owns one native CGISControlListener from construction until Dispose. It is unsafe because it
    /// holds a raw pointer and marshals delegates whose signature takes a void pointer.
    /// </summary>
    internal unsafe class MapListener : IDisposable
    {
        #region ·Êº¯Êý

        /// <summary>
        /// Signature of every event callback: one untyped native pointer in, nothing out. It
        /// carries no UnmanagedFunctionPointer attribute, so Marshal.GetFunctionPointerForDelegate
        /// produces a stub using the platform's default unmanaged calling convention.
        /// </summary>
        public unsafe delegate void EventHandle(void* handle);

        #endregion

        #region ×Ö¶Î

        /// <summary>
        /// Public callback slots, all null by default. Only the slots that are non-null when
        /// RegisterCallback runs are handed to native code. A delegate assigned or replaced after
        /// that call is not seen by the native listener.
        /// </summary>
        public EventHandle preMoveCallback;
        public EventHandle postMoveCallback;
        public EventHandle preZoomInMapCallback;
        public EventHandle postZoomInMapCallback;
        public EventHandle preZoomOutMapCallback;
        public EventHandle postZoomOutMapCallback;
        public EventHandle doingWheelCallback;
        public EventHandle preFinishWheelCallback;
        public EventHandle dataViewBeginDrawingCallback;
        public EventHandle dataViewFinishDrawingCallback;
        public EventHandle dataViewPreRefreshCallback;
        public EventHandle dataViewPostRefreshCallback;
        public EventHandle refreshStateBarDisplayScaleCallback;
        public EventHandle refreshStateBarPositionDotCallback;
        public EventHandle endDrawCallback;
        public EventHandle dataViewPreDrawthemeCallback;
        public EventHandle dataViewPreDrawLableCallback;
        public EventHandle dataViewGetBoundCallback;

        /// <summary>
        /// Each handle starts as the default struct with IsAllocated false, and only
        /// RegisterCallback allocates it. A handle stays false for any event whose delegate was
        /// null, which is why ReleaseCallback checks IsAllocated before freeing.
        /// </summary>
        private GCHandle preMoveDelegateHandle;
        private GCHandle postMoveDelegateHandle;
        private GCHandle preZoomInMapDelegateHandle;
        private GCHandle postZoomInMapDelegateHandle;
        private GCHandle preZoomOutMapDelegateHandle;
        private GCHandle postZoomOutMapDelegateHandle;
        private GCHandle doingWheelDelegateHandle;
        private GCHandle preFinishWheelDelegateHandle;
        private GCHandle dataViewBeginDrawingDelegateHandle;
        private GCHandle dataViewFinishDrawingDelegateHandle;
        private GCHandle dataViewPreRefreshDelegateHandle;
        private GCHandle dataViewPostRefreshDelegateHandle;
        private GCHandle refreshStateBarDisplayScaleDelegateHandle;
        private GCHandle refreshStateBarPositionDotDelegateHandle;
        private GCHandle endDrawDelegateHandle;
        private GCHandle dataViewPreDrawthemeDelegateHandle;
        private GCHandle dataViewPreDrawLableDelegateHandle;
        private GCHandle dataViewGetBoundDelegateHandle;
        /// <summary>
        /// Native listener owned by this object: allocated in the constructor, deleted and set to
        /// null in ReleaseCallback. Null means already released, and every method treats it that
        /// way.
        /// </summary>
        private CGISControlListener* m_listener;

        #endregion

        #region ·½·¨

        /// <summary>
        /// Creates the native listener with no callback set. The native listener has its vtable
        /// at offset 0 and the listen flag at 84 (Module1.SetEventCallback), so at least 88 bytes
        /// are taken.
        /// </summary>
        public MapListener()
        {
            // The allocation size is the larger of the struct size and 88, so the native side's
            // writes up to offset 84 stay inside the block. For example, if
            // sizeof(CGISControlListener) is 4, Math.Max(4, 88) asks for 88 bytes; a struct of 120
            // bytes would get 120.
            m_listener = (CGISControlListener*)Module1.@new((uint)Math.Max(sizeof(CGISControlListener), 88));
        }

        /// <summary>
        ///×¢²áµØÍ¼¿Ø¼þµÄ»Øµ÷º¯Êý¡£
        /// </summary>
        /// <returns>True-³É¹¦£»false-Ê§°Ü¡£</returns>
        public bool RegisterCallback()
        {
            // The only failure path: the listener was already released by Dispose, so there is
            // nothing to register against and no handles are allocated.
            if (m_listener == null) return false;

            //×¢²áµØÍ¼²Ù×÷Ç°µÄÊÂ¼þ
            if (preMoveCallback != null)
            {
                // A Normal GCHandle keeps the delegate reachable after this method returns.
                // Without it, the delegate could be collected while native code still holds its
                // function pointer, and a later premove event would call into freed code.
                preMoveDelegateHandle = GCHandle.Alloc(preMoveCallback);
                // This pointer is valid only while the delegate itself is alive, which the handle
                // above guarantees until ReleaseCallback frees it.
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(preMoveCallback);
                if (m_listener != null)
                {
                    // The EventType value tells the native listener which event slot this function
                    // pointer fills. Every block below repeats the same allocate, get-pointer,
                    // register sequence with its own field, handle and EventType.
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_premove);
                }
            }

            //×¢²áµØÍ¼²Ù×÷ºóµÄÊÂ¼þ
            if (postMoveCallback != null)
            {
                postMoveDelegateHandle = GCHandle.Alloc(postMoveCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(postMoveCallback);
                if (m_listener != null)
                {
                    // This call passes EventType.eventype_postmove, with that exact spelling, for
                    // the post-move slot.
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventype_postmove);
                }
            }

            //×¢²áµØÍ¼·Å´óÇ°µÄÊÂ¼þ
            if (preZoomInMapCallback != null)
            {
                preZoomInMapDelegateHandle = GCHandle.Alloc(preZoomInMapCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(preZoomInMapCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_prezoominmap);
                }
            }

            //×¢²áµØÍ¼·Å´óºóµÄÊÂ¼þ
            if (postZoomInMapCallback != null)
            {
                postZoomInMapDelegateHandle = GCHandle.Alloc(postZoomInMapCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(postZoomInMapCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_postzoominmap);
                }
            }

            //×¢²áµØÍ¼ËõÐ¡Ç°µÄÊÂ¼þ
            if (preZoomOutMapCallback != null)
            {
                preZoomOutMapDelegateHandle = GCHandle.Alloc(preZoomOutMapCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(preZoomOutMapCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_prezoomoutmap);
                }
            }

            //×¢²áµØÍ¼ËõÐ¡ºóµÄÊÂ¼þ
            if (postZoomOutMapCallback != null)
            {
                postZoomOutMapDelegateHandle = GCHandle.Alloc(postZoomOutMapCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(postZoomOutMapCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_postzoomoutmap);
                }
            }

            //×¢²áÂÖÅÌ¹ý³ÌÖÐµÄÊÂ¼þ
            if (doingWheelCallback != null)
            {
                doingWheelDelegateHandle = GCHandle.Alloc(doingWheelCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(doingWheelCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_doingwheel);
                }
            }

            //×¢²áÂÖÅÌÍê³ÉÇ°µÄÊÂ¼þ
            if (preFinishWheelCallback != null)
            {
                preFinishWheelDelegateHandle = GCHandle.Alloc(preFinishWheelCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(preFinishWheelCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_prefinishwheel);
                }
            }

            //×¢²áÊý¾ÝÊÓÍ¼¿ªÊ¼»æÖÆµÄÊÂ¼þ
            if (dataViewBeginDrawingCallback != null)
            {
                dataViewBeginDrawingDelegateHandle = GCHandle.Alloc(dataViewBeginDrawingCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(dataViewBeginDrawingCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_dataviewbeginDrawing);
                }
            }

            //×¢²áÊý¾ÝÊÓÍ¼½áÊø»æÖÆµÄÊÂ¼þ
            if (dataViewFinishDrawingCallback != null)
            {
                dataViewFinishDrawingDelegateHandle = GCHandle.Alloc(dataViewFinishDrawingCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(dataViewFinishDrawingCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_dataviewfinishDrawing);
                }
            }

            //×¢²áÊý¾ÝÊÓÍ¼ÖØ»æÇ°×ö±¸¹¤×÷µÄÊÂ¼þ
            if (dataViewPreRefreshCallback != null)
            {
                dataViewPreRefreshDelegateHandle = GCHandle.Alloc(dataViewPreRefreshCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(dataViewPreRefreshCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_dataviewpreRefresh);
                }
            }

            //×¢²áÊý¾ÝÊÓÍ¼ÖØ»æºó×ö±¸¹¤×÷µÄÊÂ¼þ
            if (dataViewPostRefreshCallback != null)
            {
                dataViewPostRefreshDelegateHandle = GCHandle.Alloc(dataViewPostRefreshCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(dataViewPostRefreshCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_dataviewpostRefresh);
                }
            }

            //×¢²áË¢ÐÂBAR±ÈÀýÃæ°åµÄÊÂ¼þ
            if (refreshStateBarDisplayScaleCallback != null)
            {
                refreshStateBarDisplayScaleDelegateHandle = GCHandle.Alloc(refreshStateBarDisplayScaleCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(refreshStateBarDisplayScaleCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_refreshstatebarDisplayscale);
                }
            }

            //×¢²áË¢ÐÂBAR×ø±êµãÃæ°åµÄÊÂ¼þ
            if (refreshStateBarPositionDotCallback != null)
            {
                refreshStateBarPositionDotDelegateHandle = GCHandle.Alloc(refreshStateBarPositionDotCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(refreshStateBarPositionDotCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_refreshstatebarPositiondot);
                }
            }

            //×¢²á»æÖÆÍê³ÉµÄÊÂ¼þ
            if (endDrawCallback != null)
            {
                endDrawDelegateHandle = GCHandle.Alloc(endDrawCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(endDrawCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_enddraw);
                }
            }

            //×¢²áÊý¾ÝÊÓÍ¼»æÖÆÖ÷Ìâ²ãµÄÊÂ¼þ
            if (dataViewPreDrawthemeCallback != null)
            {
                dataViewPreDrawthemeDelegateHandle = GCHandle.Alloc(dataViewPreDrawthemeCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(dataViewPreDrawthemeCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_dataviewpreDrawtheme);
                }
            }

            //×¢²áÊý¾ÝÊÓÍ¼»æÖÆ×¢¼Ç²ãµÄÊÂ¼þ
            if (dataViewPreDrawLableCallback != null)
            {
                dataViewPreDrawLableDelegateHandle = GCHandle.Alloc(dataViewPreDrawLableCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(dataViewPreDrawLableCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_dataviewpreDrawLable);
                }
            }

            //×¢²áÊý¾ÝÊÓÍ¼ÇóÈ¡·¶Î§µÄÊÂ¼þ
            if (dataViewGetBoundCallback != null)
            {
                dataViewGetBoundDelegateHandle = GCHandle.Alloc(dataViewGetBoundCallback);
                IntPtr proc1 = Marshal.GetFunctionPointerForDelegate(dataViewGetBoundCallback);
                if (m_listener != null)
                {
                    Module1.SetEventCallback(m_listener, (void*)proc1, EventType.eventtype_dataviewgetbound);
                }
            }
            // Returns true whenever the listener exists, even when every delegate field was null
            // and nothing was registered.
            return true;
        }

        /// <summary>
        /// ½â¹Ì»Øµ÷º¯Êý
        /// </summary>
        private void ReleaseCallback()
        {
            // The IsAllocated guard matters because GCHandle.Free on an unallocated handle throws
            // InvalidOperationException. Free called on the field resets it, so a second
            // ReleaseCallback finds every handle unallocated and skips it.
            if (preMoveDelegateHandle.IsAllocated) preMoveDelegateHandle.Free();
            if (postMoveDelegateHandle.IsAllocated) postMoveDelegateHandle.Free();

            if (preZoomInMapDelegateHandle.IsAllocated) preZoomInMapDelegateHandle.Free();
            if (postZoomInMapDelegateHandle.IsAllocated) postZoomInMapDelegateHandle.Free();

            if (preZoomOutMapDelegateHandle.IsAllocated) preZoomOutMapDelegateHandle.Free();
            if (postZoomOutMapDelegateHandle.IsAllocated) postZoomOutMapDelegateHandle.Free();

            if (doingWheelDelegateHandle.IsAllocated) doingWheelDelegateHandle.Free();
            if (preFinishWheelDelegateHandle.IsAllocated) preFinishWheelDelegateHandle.Free();
            if (dataViewFinishDrawingDelegateHandle.IsAllocated) dataViewFinishDrawingDelegateHandle.Free();

            if (dataViewBeginDrawingDelegateHandle.IsAllocated) dataViewBeginDrawingDelegateHandle.Free();
            if (dataViewPreRefreshDelegateHandle.IsAllocated) dataViewPreRefreshDelegateHandle.Free();

            if (dataViewPostRefreshDelegateHandle.IsAllocated) dataViewPostRefreshDelegateHandle.Free();
            if (refreshStateBarDisplayScaleDelegateHandle.IsAllocated) refreshStateBarDisplayScaleDelegateHandle.Free();

            if (refreshStateBarPositionDotDelegateHandle.IsAllocated) refreshStateBarPositionDotDelegateHandle.Free();
            if (endDrawDelegateHandle.IsAllocated) endDrawDelegateHandle.Free();
            if (dataViewPreDrawthemeDelegateHandle.IsAllocated) dataViewPreDrawthemeDelegateHandle.Free();

            if (dataViewPreDrawLableDelegateHandle.IsAllocated) dataViewPreDrawLableDelegateHandle.Free();
            if (dataViewGetBoundDelegateHandle.IsAllocated) dataViewGetBoundDelegateHandle.Free();

            // Releases the native listener through the same module that allocated it. The null
            // check keeps a repeated release from deleting the block twice.
            if (m_listener != null) Module1.delete((void*)this.m_listener);

            // Clearing the pointer makes later calls see the released state: RegisterCallback
            // returns false, Handle returns IntPtr.Zero, and a further release does nothing.
            m_listener = null;
        }

        /// <summary>
        /// ½â¹ÌÊÂ¼þ¼àÌýÆ÷´æ´¢µÄ¿Õ¼ä
        /// </summary>
        private void ReleaseListener()
        {
            // Dispose(true) reaches ReleaseCallback only through this forwarder, so both dispose
            // paths free the same handles and the same native block.
            ReleaseCallback();
        }

        /// <summary>
        /// Raw address of the native listener for code that needs to pass it on. It is only
        /// meaningful between construction and Dispose, and a copy kept past Dispose points at
        /// deleted memory.
        /// </summary>
        public IntPtr Handle
        {
            // Builds the IntPtr from the pointer field on each read. After release the field is
            // null, so this returns IntPtr.Zero.
            get { return new IntPtr(m_listener); }
        }

        #endregion

        #region IDisposable ³ÉÔ±

        /// <summary>
        /// Both branches end in ReleaseCallback; disposing only chooses whether the call goes
        /// through ReleaseListener. Derived classes can override this, but the release here must
        /// still run to free the handles and the native block.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseListener();
            }
            else
            {
                ReleaseCallback();
            }
        }

        public void Dispose()
        {
            Dispose(true);            
            // Dispose(true) has already released the handles and the native listener, so any
            // finalizer on this object or a derived type is told to skip its pass.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
