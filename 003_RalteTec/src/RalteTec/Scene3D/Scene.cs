/*
 * Wraps native 3D scene objects in managed classes and routes native notifications to .NET events.
 * Scene and Scenes each turn instance methods into delegates and hand their function pointers to
 * the native listener. GC handles keep those delegates alive until disposal. Scene also switches
 * each native event type on when its first subscriber arrives and off when the last one leaves.
 * The emitter and affector classes hold typed native pointers and release them through
 * DReleaseObject only when the wrapper owns them. In every class the derived cleanup runs first
 * and the base cleanup runs afterwards in a finally block, so the base finds the shared pointer
 * already cleared.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects;
using RalteTec;
using RalteTec.GeoMap;

namespace RalteTec.Scene3D
{
    public unsafe partial class Scene : RalteTec.GeoMap.DocumentItem
    {
        /// <summary>
        /// Holds the delegate behind each function pointer given to the native listener in
        /// RegisterMapCallback. The native side stores only raw pointers, which do not keep a
        /// delegate reachable, so each handle stays allocated until OnUnsafeDispose frees it.
        /// </summary>
        private GCHandle m_hDelegateHandlePropertyChanged;
		private GCHandle m_hDelegateHandleInsertLayer;
		private GCHandle m_hDelegateHandleRemoveLayer;
		private GCHandle m_hDelegateHandleMoveLayer;
		
		/// <summary>
		/// These two handles keep the delegates for native event types 98 and 99 alive; those
		/// delegates feed raise_Add3DElement and raise_Remove3DElement.
		/// </summary>
		private GCHandle m_hDelegateHandleAdd3DElement;
        private GCHandle m_hDelegateHandleRemove3DElement;

        private LocalSDDriver m_localsdd;

        /// <summary>
        /// Wraps an existing native item without owning it: m_isFree is set to false, so
        /// OnUnsafeDispose never deletes the native scene. A null handle returns early, leaving a
        /// wrapper with a null pointer and no callbacks registered.
        /// </summary>
        public Scene(IntPtr handle)
        {
            // The flag becomes true both on the early null return and after setup finishes. Only
            // an exception thrown before either point leaves it false, and then the finally block
            // disposes the base part of the half-built object.
            bool bIsDispose = false;
            try
            {
                // Clearing the backing delegates means the first add on each event finds null and
                // turns that native event type on.
                m_PropertyChanged = null;
                m_InsertLayer = null;
                m_RemoveLayer = null;
                m_MoveLayer = null;

                // The IntPtr is used directly as the native document item, so this wrapper and
                // whoever supplied the handle point to the same object.
                m_native = (GDocumentItem*)(handle.ToPointer());
                if (m_native == null)
                {
                    bIsDispose = true;
                    return;
                }

                m_isFree = false;
                // The six callback pointers are stored on the listener first; only then is the
                // listener initialised and attached to the native event source.
                RegisterMapCallback();

                Module1.InitGEventsPtr(m_listener, true);
                // The native event source sits 12 bytes past m_native, and every event accessor in
                // this class uses the same address expression. Event type 58 is attached here for
                // the whole life of the wrapper, whether or not anyone subscribes.
                Module1.SetEventInnerCallback((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, (EventType)(58));

                m_localsdd = null;
                bIsDispose = true;
            }
            finally
            {
                if (!bIsDispose)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Creates a fresh native scene through GetNewScene and goes through the same registration
        /// steps as the handle constructor. This constructor does not set m_isFree, so whether
        /// OnUnsafeDispose deletes the scene depends on the value the base class gives that field.
        /// </summary>
        public Scene()
        {
            bool bIsDispose = false;
            try
            {
                m_PropertyChanged = null;
                m_InsertLayer = null;
                m_RemoveLayer = null;
                m_MoveLayer = null;

                m_native = (GDocumentItem*)Module1.GetNewScene();
                // If native creation returns null, the wrapper is left empty and no callbacks are
                // registered.
                if (m_native == null)
                {
                    bIsDispose = true;
                    return;
                }

                RegisterMapCallback();

                Module1.InitGEventsPtr(m_listener, true);
                Module1.SetEventInnerCallback((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, (EventType)(58));

                m_localsdd = null;
                bIsDispose = true;
            }
            finally
            {
                if (!bIsDispose)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Forwards to OnUnsafeDispose, so the disposing path and the finalizer path do exactly the
        /// same cleanup.
        /// </summary>
        private void OnDispose()
        {
            OnUnsafeDispose();
        }

        /// <summary>
        /// Frees the GC handles that keep the callback delegates alive, and the native scene when
        /// this wrapper owns it.
        /// </summary>
        private void OnUnsafeDispose()
        {
            // Each IsAllocated check turns a repeated call into a no-op for that handle, because
            // Free clears the handle.
            if (m_hDelegateHandlePropertyChanged.IsAllocated)
                m_hDelegateHandlePropertyChanged.Free();
            if (m_hDelegateHandleInsertLayer.IsAllocated)
                m_hDelegateHandleInsertLayer.Free();
            if (m_hDelegateHandleRemoveLayer.IsAllocated)
                m_hDelegateHandleRemoveLayer.Free();
            if (m_hDelegateHandleMoveLayer.IsAllocated)
                m_hDelegateHandleMoveLayer.Free();
            if (m_hDelegateHandleAdd3DElement.IsAllocated)
                m_hDelegateHandleAdd3DElement.Free();
            if (m_hDelegateHandleRemove3DElement.IsAllocated)
                m_hDelegateHandleRemove3DElement.Free();
            // The native scene is deleted only when this wrapper owns it. Setting the pointer to
            // null afterwards makes any later call skip the delete.
            if (m_isFree && m_native != null)
            {
                Module1.delete(m_native);
                m_native = null;
            }
        }

        /// <summary>
        /// Signature for PropertyChanged handlers; SceneArgs is built from the raw pointer the
        /// native callback receives.
        /// </summary>
        public delegate void PropertyChangeHandle( 
            object sender, SceneArgs e
        );

        /// <summary>
        /// Native event type 94 is enabled only while at least one handler is attached. It is the
        /// same type that RegisterMapCallback binds to OnPropertyChanged.
        /// </summary>
        public event PropertyChangeHandle  PropertyChanged
        {
            add
            {
                // The empty check happens before the combine, so only the transition from zero to
                // one subscriber turns the native event on.
                if (m_PropertyChanged == null)
                {
                    if (m_listener != null)
                    {
                        // If the listener exists but is not usable, the handler is still stored,
                        // yet the native event stays off. A later subscriber will not turn it on
                        // either, because the list is no longer empty.
                        if (Module1.IsPtrCanUseFlag(m_listener))
                        {
							Module1.SetEventInnerCallback((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, (EventType)(94));
                        }
                    }
                }

                m_PropertyChanged += value;
            }
          
            remove
            {
                // The handler is removed first, so the check below sees the list after removal.
                // Removing the last handler turns native event 94 off again.
                m_PropertyChanged -= value;
                if (m_PropertyChanged == null)
                {
                    if (m_listener != null)
                    {
                        if (Module1.IsPtrCanUseFlag(m_listener))
                        {
							Module1.UnSetEventInnerCallback((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, (EventType)(94));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Backing multicast delegate. A null value means no subscribers, and both accessors rely
        /// on that to decide when to toggle the native event.
        /// </summary>
        private PropertyChangeHandle m_PropertyChanged;

        void raise_PropertyChanged(
            object sender, SceneArgs e)
        {
            // The null test lets a native notification arrive with no subscribers without raising
            // anything.
            if (m_PropertyChanged != null)
            {
                m_PropertyChanged(sender, e);

            }
        }

        public delegate void InsertLayerHandle( 
            object sender, SceneEventArgs e
        );

        /// <summary>
        /// Same on-demand pattern as PropertyChanged, using native event type 91, which
        /// RegisterMapCallback binds to OnInsertLayer.
        /// </summary>
        public event InsertLayerHandle  InsertLayer
        {
            add
            {
                if (m_InsertLayer == null)
                {
                    if (m_listener != null)
                    {
                        if (Module1.IsPtrCanUseFlag(m_listener))
                        {
							Module1.SetEventInnerCallback((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, (EventType)(91));
                        }
                    }
                }

                m_InsertLayer += value;
            }
          
            remove
            {
                m_InsertLayer -= value;
                if (m_InsertLayer == null)
                {
                    if (m_listener != null)
                    {
                        if (Module1.IsPtrCanUseFlag(m_listener))
                        {
							Module1.UnSetEventInnerCallback((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, (EventType)(91));
                        }
                    }
                }
            }
        }

        private InsertLayerHandle m_InsertLayer;

        void raise_InsertLayer(
            object sender, SceneEventArgs e)
        {
            if (m_InsertLayer != null)
            {
                m_InsertLayer(sender, e);

            }
        }

        public delegate void RemoveLayerHandle( 
            object sender, SceneEventArgs e
        );

        /// <summary>
        /// Same on-demand pattern, using native event type 92, which is bound to OnRemoveLayer.
        /// </summary>
        public event RemoveLayerHandle  RemoveLayer
        {
            add
            {
                if (m_RemoveLayer == null)
                {
                    if (m_listener != null)
                    {
                        if (Module1.IsPtrCanUseFlag(m_listener))
                        {
							Module1.SetEventInnerCallback((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, (EventType)(92));
                        }
                    }
                }

                m_RemoveLayer += value;
            }
          
            remove
            {
                m_RemoveLayer -= value;
                if (m_RemoveLayer == null)
                {
                    if (m_listener != null)
                    {
                        if (Module1.IsPtrCanUseFlag(m_listener))
                        {
							Module1.UnSetEventInnerCallback((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, (EventType)(92));
                        }
                    }
                }
            }
        }

        private RemoveLayerHandle m_RemoveLayer;

        void raise_RemoveLayer(
            object sender, SceneEventArgs e)
        {
            if (m_RemoveLayer != null)
            {
                m_RemoveLayer(sender, e);

            }
        }

        public delegate void MoveLayerHandle( 
            object sender, SceneEventArgs e
        );

        /// <summary>
        /// Same on-demand pattern, using native event type 93, which is bound to OnMoveLayer.
        /// </summary>
        public event MoveLayerHandle  MoveLayer
        {
            add
            {
                if (m_MoveLayer == null)
                {
                    if (m_listener != null)
                    {
                        if (Module1.IsPtrCanUseFlag(m_listener))
                        {
							Module1.SetEventInnerCallback((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, (EventType)(93));
                        }
                    }
                }

                m_MoveLayer += value;
            }
          
            remove
            {
                m_MoveLayer -= value;
                if (m_MoveLayer == null)
                {
                    if (m_listener != null)
                    {
                        if (Module1.IsPtrCanUseFlag(m_listener))
                        {
							Module1.UnSetEventInnerCallback((CGEvents*)((byte*)m_native + 12), (GListener*)m_listener, (EventType)(93));
                        }
                    }
                }
            }
        }

        private MoveLayerHandle m_MoveLayer;

        void raise_MoveLayer(
            object sender, SceneEventArgs e)
        {
            if (m_MoveLayer != null)
            {
                m_MoveLayer(sender, e);

            }
        }




        public delegate void Add3DElementHandle( 
            object sender, Render3DElemEventArgs e
        );		
	
        /// <summary>
        /// Invoked by raise_Add3DElement when native event 98 reaches OnAdd3DElement. No add or
        /// remove accessor in this class enables or disables that event type.
        /// </summary>
        private Add3DElementHandle m_Add3DElement;

        void raise_Add3DElement(
            object sender, Render3DElemEventArgs e)
        {
            if (m_Add3DElement != null)
            {
                m_Add3DElement(sender, e);

            }
        }

        public delegate void Remove3DElementHandle( 
            object sender, Render3DElemEventArgs e
        );		
	
        /// <summary>
        /// Invoked by raise_Remove3DElement when native event 99 reaches OnRemove3DElement.
        /// </summary>
        private Remove3DElementHandle m_Remove3DElement;

        void raise_Remove3DElement(
            object sender, Render3DElemEventArgs e)
        {
            if (m_Remove3DElement != null)
            {
                m_Remove3DElement(sender, e);

            }
        }


        /// <summary>
        /// Builds one delegate per handler method and registers its function pointer on the
        /// listener under a fixed event type: 94, 91, 92, 93, 98 and 99 in that order. It is called
        /// once from each constructor, before the listener is initialised.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool RegisterMapCallback()
        {
            IntPtr pHandle = IntPtr.Zero;
           
            GeoMap.DocumentItem.EventHandle inter = null;
            // Each delegate is bound to an instance method of this wrapper, so a native callback
            // lands on the object that registered it.
            inter = new DocumentItem.EventHandle(OnPropertyChanged);

            GeoMap.DocumentItem.EventHandle inter0 = null;
            inter0 = new DocumentItem.EventHandle(OnInsertLayer);
           
            GeoMap.DocumentItem.EventHandle inter1 = null;
            inter1 = new DocumentItem.EventHandle(OnRemoveLayer);
         
            GeoMap.DocumentItem.EventHandle inter2 = null;
            inter2 = new DocumentItem.EventHandle(OnMoveLayer);
         
            GeoMap.DocumentItem.EventHandle inter3 = null;
            inter3 = new DocumentItem.EventHandle(OnAdd3DElement);
           
            GeoMap.DocumentItem.EventHandle inter4 = null;
            inter4 = new DocumentItem.EventHandle(OnRemove3DElement);
            
            if (inter != null)
            {
                // GCHandle.Alloc with the default Normal type keeps the delegate reachable. The
                // unmanaged thunk from GetFunctionPointerForDelegate stays valid only while its
                // delegate is alive.
                m_hDelegateHandlePropertyChanged = GCHandle.Alloc(inter);
                pHandle = Marshal.GetFunctionPointerForDelegate(inter);
                // Without a listener the handle is still allocated but no callback is set;
                // OnUnsafeDispose frees it either way.
                if (m_listener != null)
                {
                    // Event type 94 is bound to OnPropertyChanged here. The PropertyChanged
                    // accessors only turn delivery of that type on or off.
                    Module1.SetCListenerCallback(m_listener, 
                        pHandle.ToPointer(), (EventType)(94));			
                }
            }         
            
            if (inter0 != null)
            {
                m_hDelegateHandleInsertLayer = GCHandle.Alloc(inter0);
                pHandle = Marshal.GetFunctionPointerForDelegate(inter0);
                if (m_listener != null)
                {
                    // Event type 91 goes to OnInsertLayer; pHandle is reused, so it now holds this
                    // delegate's pointer.
                    Module1.SetCListenerCallback(m_listener, 
                        pHandle.ToPointer(), (EventType)(91));			
                }
            }         
             
            
            if (inter1 != null)
            {
                m_hDelegateHandleRemoveLayer = GCHandle.Alloc(inter1);
                pHandle = Marshal.GetFunctionPointerForDelegate(inter1);
                if (m_listener != null)
                {
                    Module1.SetCListenerCallback(m_listener, 
                        pHandle.ToPointer(), (EventType)(92));			
                }
            }         
          
            
            if (inter2 != null)
            {
                m_hDelegateHandleMoveLayer = GCHandle.Alloc(inter2);
                pHandle = Marshal.GetFunctionPointerForDelegate(inter2);
                if (m_listener != null)
                {
                    Module1.SetCListenerCallback(m_listener, 
                        pHandle.ToPointer(), (EventType)(93));			
                }
            }         
                     
            if (inter3 != null)
            {
                m_hDelegateHandleAdd3DElement = GCHandle.Alloc(inter3);
                pHandle = Marshal.GetFunctionPointerForDelegate(inter3);
                if (m_listener != null)
                {
                    // Event types 98 and 99 carry element notifications to OnAdd3DElement and
                    // OnRemove3DElement, which wrap them in Render3DElemEventArgs.
                    Module1.SetCListenerCallback(m_listener, 
                        pHandle.ToPointer(), (EventType)(98));			
                }
            }         
            
            
            if (inter4 != null)
            {
                m_hDelegateHandleRemove3DElement = GCHandle.Alloc(inter4);
                pHandle = Marshal.GetFunctionPointerForDelegate(inter4);
                if (m_listener != null)
                {
                    Module1.SetCListenerCallback(m_listener, 
                        pHandle.ToPointer(), (EventType)(99));			
                }
            }         
                 
            // The method returns true on every path, and both constructors ignore the result.
            bool b=true;
            return b;

		}


        /// <summary>
        /// Native entry point for event type 94. A null payload is dropped; otherwise the raw
        /// pointer is wrapped in SceneArgs and raised with this wrapper as sender.
        /// </summary>
        private void OnPropertyChanged(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            IntPtr pHandle = new IntPtr(lParam);
            raise_PropertyChanged(this,
                new SceneArgs( pHandle));
        }          
   
        /// <summary>
        /// Native entry point for event type 91: a null payload is ignored, and any other pointer
        /// becomes a SceneEventArgs raised through InsertLayer.
        /// </summary>
        private void OnInsertLayer(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            IntPtr pHandle = new IntPtr(lParam);
            raise_InsertLayer(this,
                new SceneEventArgs( pHandle));
        }          
   
        /// <summary>
        /// Native entry point for event type 92, with the same null filtering and wrapping as
        /// OnInsertLayer.
        /// </summary>
        private void OnRemoveLayer(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            IntPtr pHandle = new IntPtr(lParam);
            raise_RemoveLayer(this,
                new SceneEventArgs( pHandle));
        }          
   
        /// <summary>
        /// Native entry point for event type 93, with the same null filtering and wrapping as
        /// OnInsertLayer.
        /// </summary>
        private void OnMoveLayer(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            IntPtr pHandle = new IntPtr(lParam);
            raise_MoveLayer(this,
                new SceneEventArgs( pHandle));
        }
               
        /// <summary>
        /// Native entry point for event type 98. The pointer is wrapped in Render3DElemEventArgs
        /// instead of a scene argument type.
        /// </summary>
        private void OnAdd3DElement(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            IntPtr pHandle = new IntPtr(lParam);
            raise_Add3DElement(this,
                new Render3DElemEventArgs( pHandle));
        }		
   
        /// <summary>
        /// Native entry point for event type 99, using the same wrapping as OnAdd3DElement.
        /// </summary>
        private void OnRemove3DElement(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            IntPtr pHandle = new IntPtr(lParam);
            raise_Remove3DElement(this,
                new Render3DElemEventArgs( pHandle));
        }

        /// <summary>
        /// Both branches run the same cleanup, because OnDispose only forwards to OnUnsafeDispose;
        /// they differ only in the flag passed on to the base.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    OnDispose();
                }
                finally
                {
                    // The finally block makes the base class release its part even when the scene
                    // cleanup throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    OnUnsafeDispose();
                }
                finally
                {
                    base.Dispose(false);
                }
            }         
        }
    }
    
    public unsafe partial class Scenes : RalteTec.GeoMap.DocumentItem
    {
        /// <summary>
        /// Keep the delegates for native event types 86 and 87 reachable for as long as the
        /// collection wrapper lives.
        /// </summary>
        private GCHandle m_hDelegateHandleInsertScene;
        private GCHandle m_hDelegateHandleRemoveScene;		
		

        private void OnDispose()
        {
            OnUnsafeDispose();
        }

        /// <summary>
        /// Wraps an existing native scene collection without owning it. A null handle leaves an
        /// empty wrapper whose members return their defaults.
        /// </summary>
        public Scenes(IntPtr handle)
        {
            bool bIsDispose = false;
            try
            {
                m_InsertScene = null;
                m_RemoveScene = null;

                m_native = (GDocumentItem*)(handle.ToPointer());
                if (m_native == null)
                {
                    bIsDispose = true;
                    return;
                }

                // Marks the collection as not owned by this wrapper. Nothing in this class deletes
                // the native object in any case.
                m_isFree = false;
                // As in Scene, the callbacks are set on the listener before it is switched on.
                RegisterScenesCallback();
                // Unlike Scene, no event source is attached with SetEventInnerCallback after the
                // listener is initialised.
                Module1.InitGEventsPtr(m_listener, true);
                bIsDispose = true;
            }
            finally
            {
                if (!bIsDispose)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Frees the GC handles that keep the callback delegates alive.
        /// </summary>
        private void OnUnsafeDispose()
        {
            // Only the two GC handles are released here. The native collection is never deleted by
            // this class.
            if (m_hDelegateHandleInsertScene.IsAllocated)
                m_hDelegateHandleInsertScene.Free();
            if (m_hDelegateHandleRemoveScene.IsAllocated)
                m_hDelegateHandleRemoveScene.Free();
        }
        

        public delegate void InsertSceneHandle( 
            object sender, ScenesEventArgs e
        );		
	
        /// <summary>
        /// Backing delegate reached only through raise_InsertScene, which OnInsertScene calls for
        /// native event 86.
        /// </summary>
        private InsertSceneHandle m_InsertScene;

        void raise_InsertScene(
            object sender, ScenesEventArgs e)
        {
            if (m_InsertScene != null)
            {
                m_InsertScene(sender, e);

            }
        }

        public delegate void RemoveSceneHandle( 
            object sender, ScenesEventArgs e
        );		
	
        /// <summary>
        /// Backing delegate reached only through raise_RemoveScene, which OnRemoveScene calls for
        /// native event 87.
        /// </summary>
        private RemoveSceneHandle m_RemoveScene;

        void raise_RemoveScene(
            object sender, ScenesEventArgs e)
        {
            if (m_RemoveScene != null)
            {
                m_RemoveScene(sender, e);

            }
        }        

        /// <summary>
        /// Returns 0 when the wrapper is empty, when there is no listener, or when the listener is
        /// not usable. Otherwise it asks the native collection, so the value can change between
        /// calls as scenes are inserted or removed.
        /// </summary>
        public Int32 Count
        {
            get
            {
                CGScenes *scenes=null;
                Int32 count;
                if (m_native == null || m_listener == null)
                {
                    return 0;
                }

                if (!Module1.IsPtrCanUseFlag(m_listener))
                {
                    return 0;      
                }

                // The same native pointer that the base class holds as a document item is read
                // here as the scene collection.
                scenes= (CGScenes*)m_native;
                count=Module1.GetScenesCount(scenes);
                return count;
            }
        }

        /// <summary>
        /// Returns false for every failed precondition and for a native result of zero or below, so
        /// the caller cannot tell which step failed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean Remove(Int32 index)
        {            
            CGScenes *scenes=null;
            if (m_native == null || m_listener == null)
            {
                return false;
            }
            // Count reads the listener flag itself. If the listener is not usable, Count returns 0
            // and any index fails here, before the explicit flag check below. With 3 scenes,
            // indices 0 to 2 pass and 3 is rejected.
            if (index < 0 || index >= Count)
            {
                return false;
            }
            if (!Module1.IsPtrCanUseFlag(m_listener))
            {
                return false;
            }
            scenes=(CGScenes*)m_native;
            // Any result of zero or less from RemoveScene counts as failure.
            if (Module1.RemoveScene(scenes, index) <= 0)
            {
                return false;
            }
            return true;		
        }

        /// <summary>
        /// Returns null for an empty wrapper, an unusable listener, an index outside 0 to Count-1,
        /// or a null native scene.
        /// </summary>
        public Scene GetScene(Int32 index)
        {
            CGScene *scene=null;
            CGScenes *scenes=null;
            if (m_native == null || m_listener == null)
            {
                return null;
            }
            if (!Module1.IsPtrCanUseFlag(m_listener))
            {
                return null;
            }
            if (index < 0 || index >= Count)
            {
                return null;
            }
            scenes=(CGScenes*)m_native;
            scene = Module1.GetScene(scenes, index);
            if (scene == null)
            {
                return null;
            }
            IntPtr pHandle = new IntPtr(scene);
            // Every call builds a new non-owning Scene wrapper around the same native scene. Each
            // wrapper allocates its own six GC handles and keeps them until it is disposed.
            return new Scene(pHandle);
        }

        /// <summary>
        /// Registers OnInsertScene under event type 86 and OnRemoveScene under event type 87,
        /// pinning each delegate with a GC handle in the same way as Scene.RegisterMapCallback.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private  bool RegisterScenesCallback()
        {

            IntPtr pHandle = IntPtr.Zero;

            GeoMap.DocumentItem.EventHandle inter = null;
            inter = new DocumentItem.EventHandle(OnInsertScene);
            GeoMap.DocumentItem.EventHandle inter0 = null;
            inter0 = new DocumentItem.EventHandle(OnRemoveScene);
            if (inter != null)
            {
                m_hDelegateHandleInsertScene = GCHandle.Alloc(inter);
                pHandle = Marshal.GetFunctionPointerForDelegate(inter);
                if (m_listener != null)
                {
                    Module1.SetCListenerCallback(m_listener, 
                        pHandle.ToPointer(), (EventType)(86));			
                }
            }         
            
            if (inter0 != null)
            {
                m_hDelegateHandleRemoveScene = GCHandle.Alloc(inter0);
                pHandle = Marshal.GetFunctionPointerForDelegate(inter0);
                if (m_listener != null)
                {
                    Module1.SetCListenerCallback(m_listener, 
                        pHandle.ToPointer(), (EventType)(87));			
                }
            }         
            
            // Always returns true; the constructor discards the value.
            bool b=true;
            return b;
           

        }

        /// <summary>
        /// Native entry point for event type 86: a null payload is ignored, and any other pointer
        /// is raised as ScenesEventArgs.
        /// </summary>
        private void OnInsertScene(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            IntPtr pHandle = new IntPtr(lParam);
            raise_InsertScene(this,
                new ScenesEventArgs( pHandle));

        }   
   
        /// <summary>
        /// Native entry point for event type 87, with the same null filtering as OnInsertScene.
        /// </summary>
        private void OnRemoveScene(void* lParam)
        {
            if (lParam == null)
            {
                return;
            }
            IntPtr pHandle = new IntPtr(lParam);
            raise_RemoveScene(this,
                new ScenesEventArgs( pHandle));

        }

        /// <summary>
        /// The same cleanup runs in both branches, and the base is disposed in a finally block
        /// either way.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    OnDispose();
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
                    OnUnsafeDispose();
                }
                finally
                {
                    base.Dispose(false);
                }
            }         
        }
    }

    public abstract unsafe partial class Emitter : IDisposable
    {
        /// <summary>
        /// Runs only when Dispose() was never called, because Dispose() suppresses finalization. It
        /// takes the non-disposing path, which here does the same release.
        /// </summary>
        ~Emitter()
        {
            Dispose(false);
        }

        /// <summary>
        /// Wraps a pointer owned elsewhere: with m_bfree false, the release methods in this class
        /// and its subclasses return without freeing anything.
        /// </summary>
        public Emitter(IntPtr handle)
        {
            m_bfree = false;
            m_native = (CG3DEmitter*)handle.ToPointer();
        }

        /// <summary>
        /// Marks the wrapper as owning but leaves the pointer null, so a release does nothing until
        /// a pointer is assigned.
        /// </summary>
        public Emitter()
        {
            m_bfree = true;
            m_native = null;
        }

        private void OnDispose()
        {
            OnUnsafeDispose();
        }

        /// <summary>
        /// Releases the native emitter only when this wrapper owns it, and clears the pointer so a
        /// second call does nothing.
        /// </summary>
        private unsafe void OnUnsafeDispose()
        {
            // Nothing is released unless a pointer is present and owned. Clearing the pointer
            // afterwards means a second call returns at this check.
            if (m_native == null || !m_bfree)
            {
                return;
            }
            Module1.DReleaseObject(m_native, 1);
            m_native = null;
        }

        /// <summary>
        /// Returns IntPtr.Zero when no native emitter is attached. Subclasses override it to return
        /// their typed pointer instead.
        /// </summary>
        public  virtual IntPtr Handle
        {
            get
            {
                IntPtr pHandle = new IntPtr(m_native);
                return pHandle;
            }			
        }

        /// <summary>
        /// Both branches do the same work, since OnDispose just forwards to OnUnsafeDispose.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            if (bDisposing)
            {
                OnDispose();
            }
            else
            {
                OnUnsafeDispose();
            }
        }

        public void Dispose()
        {
            // Finalization is suppressed only after Dispose(true) returns, so if Dispose(true)
            // throws, the finalizer can still run later.
            Dispose(true);
                GC.SuppressFinalize(this);
        }

        public abstract EmitterType GetEmitterType();

        /// <summary>
        /// private protected makes this field visible to derived classes in the same assembly only.
        /// Subclasses clear it alongside their own typed pointer.
        /// </summary>
        private protected unsafe CG3DEmitter *m_native;
        /// <summary>
        /// Ownership flag read by every release method in the hierarchy; true means this wrapper
        /// calls DReleaseObject.
        /// </summary>
        protected bool m_bfree;
    }
        
    public  unsafe partial class BoxEmitter :  Emitter
    {
        private void OnDispose()
        {
            OnUnsafeDispose();
        }

        /// <summary>
        /// Releases through the typed pointer when owned and clears both fields, so the base
        /// release that follows finds nothing left to free.
        /// </summary>
        private unsafe void OnUnsafeDispose()
        {
            // The typed pointer is the one tested and released. m_native is cleared along with it,
            // so Emitter.OnUnsafeDispose returns early afterwards.
            if (m_native_inner == null || !m_bfree)
            {
                return;
            }
            Module1.DReleaseObject(m_native_inner, 1);
            m_native_inner = null;
            m_native = null;
        }

        /// <summary>
        /// Returns a constant that identifies the subclass, independent of any native state.
        /// </summary>
        public override EmitterType GetEmitterType()
        {
            return EmitterType.Box_Emitter_Type;
        }

        /// <summary>
        /// Returns the typed pointer rather than the base one, giving IntPtr.Zero once disposal has
        /// cleared it.
        /// </summary>
        public override IntPtr Handle
        {
            get
            {
                IntPtr pHandle = new IntPtr(m_native_inner);
                return pHandle;
            }			
        }
      
        /// <summary>
        /// Does nothing when no native box emitter is attached. The three sizes are passed through
        /// unchanged, with no range checks here.
        /// </summary>
        public  void SetBoxInfo(float fWidth, float fHeight, float fDepth)
        {
            if (m_native_inner == null)
            {
                return;      
            }

            Module1.SetBoxInfo(m_native_inner, fWidth, fHeight, fDepth);
        }

        private unsafe CGBoxEmitter *m_native_inner;
		

        /// <summary>
        /// Dispose真正实现的函数
		/// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Subclass cleanup runs before the base, and the base call sits in a finally
                    // block, so the base still runs if this cleanup throws.
                    OnDispose();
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
                    OnUnsafeDispose();
                }
                finally
                {
                    base.Dispose(false);
                }
            }         
        }
    }

    public  unsafe partial class PointEmitter :  Emitter
    {
        private void OnDispose()
        {
            OnUnsafeDispose();
        }

        /// <summary>
        /// Releases through the typed pointer when owned and clears both fields, so the base
        /// release that follows finds nothing left to free.
        /// </summary>
        private unsafe void OnUnsafeDispose()
        {
            // Same release rule as the other emitters: it acts only when the typed pointer is set
            // and owned, then clears both pointers.
            if (m_native_inner == null || !m_bfree)
            {
                return;
            }
            Module1.DReleaseObject(m_native_inner, 1);
            m_native_inner = null;
            m_native = null;
        }

        /// <summary>
        /// Constant type tag; the point emitter has no setter of its own in this class.
        /// </summary>
        public override EmitterType GetEmitterType()
        {
            return EmitterType.Point_Emitter_Type;
        }

        public override IntPtr Handle
        {
            get
            {
                // IntPtr.Zero when the typed pointer is null, including after an owned release.
                IntPtr pHandle = new IntPtr(m_native_inner);
                return pHandle;
            }			
        }

        /// <summary>
        /// Dispose真正实现的函数
		/// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    OnDispose();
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
                    OnUnsafeDispose();
                }
                finally
                {
                    base.Dispose(false);
                }
            }         
        }

        private unsafe CGPointEmitter *m_native_inner;
    }

    public  unsafe partial class CylinderEmitter :  Emitter
    {
        private void OnDispose()
        {
            OnUnsafeDispose();
        }

        /// <summary>
        /// Releases through the typed pointer when owned and clears both fields, so the base
        /// release that follows finds nothing left to free.
        /// </summary>
        private unsafe void OnUnsafeDispose()
        {
            if (m_native_inner == null || !m_bfree)
            {
                return;
            }
            // Released through the typed pointer; nulling m_native right after stops the base from
            // releasing the same object a second time.
            Module1.DReleaseObject(m_native_inner, 1);
            m_native_inner = null;
            m_native = null;
        }

        public override EmitterType GetEmitterType()
        {
            return EmitterType.Cylinder_Emitter_Type;
        }

        public override IntPtr Handle
        {
            get
            {
                IntPtr pHandle = new IntPtr(m_native_inner);
                return pHandle;
            }			
        }

        /// <summary>
        /// No-op without a native cylinder emitter; the three values go to SetCylinderInfo as
        /// given.
        /// </summary>
        public  void SetCylinderInfo(float fWidth, float fHeight, float fDepth)
        {
            if (m_native_inner == null)
            {
                return;      
            }

            Module1.SetCylinderInfo(m_native_inner, fWidth, fHeight, fDepth);
        }

        private unsafe CGCylinderEmitter *m_native_inner;
		

        /// <summary>
        /// Dispose真正实现的函数
		/// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    OnDispose();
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
                    OnUnsafeDispose();
                }
                finally
                {
                    base.Dispose(false);
                }
            }         
        }
    }

    public  unsafe partial class EllisoidEmitter :  Emitter
    {
        private void OnDispose()
        {
            OnUnsafeDispose();
        }

        /// <summary>
        /// Releases through the typed pointer when owned and clears both fields, so the base
        /// release that follows finds nothing left to free.
        /// </summary>
        private unsafe void OnUnsafeDispose()
        {
            if (m_native_inner == null || !m_bfree)
            {
                return;
            }
            // Same ownership check and double clear as the other emitter subclasses.
            Module1.DReleaseObject(m_native_inner, 1);
            m_native_inner = null;
            m_native = null;
        }

        public override EmitterType GetEmitterType()
        {
            return EmitterType.Ellisoid_Emitter_Type;
        }

        public override IntPtr Handle
        {
            get
            {
                IntPtr pHandle = new IntPtr(m_native_inner);
                return pHandle;
            }			
        }

        /// <summary>
        /// No-op without a native ellipsoid emitter; otherwise the three values are forwarded
        /// unchanged.
        /// </summary>
        public  void SetEllisoidInfo(float fWidth, float fHeight, float fDepth)
        {
            if (m_native_inner == null)
            {
                return;      
            }

            Module1.SetEllisoidInfo(m_native_inner, fWidth, fHeight, fDepth);
        }

        private unsafe CGEllisoidEmitter *m_native_inner;
		

        /// <summary>
        /// Dispose真正实现的函数
		/// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    OnDispose();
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
                    OnUnsafeDispose();
                }
                finally
                {
                    base.Dispose(false);
                }
            }         
        }
    }

    public  unsafe partial class HollowEllosoidEmitter :  Emitter
    {
        private void OnDispose()
        {
            OnUnsafeDispose();
        }

        /// <summary>
        /// Releases through the typed pointer when owned and clears both fields, so the base
        /// release that follows finds nothing left to free.
        /// </summary>
        private unsafe void OnUnsafeDispose()
        {
            if (m_native_inner == null || !m_bfree)
            {
                return;
            }
            // The release happens only for an owned, non-null typed pointer. Both pointers are
            // then cleared so later disposal calls find nothing to free.
            Module1.DReleaseObject(m_native_inner, 1);
            m_native_inner = null;
            m_native = null;
        }

        public override EmitterType GetEmitterType()
        {
            return EmitterType.HollowEllosoid_Emitter_Type;
        }

        public override IntPtr Handle
        {
            get
            {
                IntPtr pHandle = new IntPtr(m_native_inner);
                return pHandle;
            }			
        }
      
        /// <summary>
        /// Passes the three inner sizes to SetHollowEllisoidInfo; nothing happens when no native
        /// object is attached.
        /// </summary>
        public  void SetHollowEllisoidInfo(float fInner_Width, float fInner_Height, float fInner_Depth)
        {
            if (m_native_inner == null)
            {
                return;      
            }

            Module1.SetHollowEllisoidInfo(m_native_inner, fInner_Width, fInner_Height, fInner_Depth);
        }

        private unsafe CGHollowEllosoidEmitter *m_native_inner;
		

        /// <summary>
        /// Dispose真正实现的函数
		/// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    OnDispose();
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
                    OnUnsafeDispose();
                }
                finally
                {
                    base.Dispose(false);
                }
            }         
        }
    }

    public  unsafe partial class RingEmitter :  Emitter
    {
        private void OnDispose()
        {
            OnUnsafeDispose();
        }

        /// <summary>
        /// Releases through the typed pointer when owned and clears both fields, so the base
        /// release that follows finds nothing left to free.
        /// </summary>
        private unsafe void OnUnsafeDispose()
        {
            if (m_native_inner == null || !m_bfree)
            {
                return;
            }
            // Same owned-only release, followed by clearing both pointers.
            Module1.DReleaseObject(m_native_inner, 1);
            m_native_inner = null;
            m_native = null;
        }

        public override EmitterType GetEmitterType()
        {
            return EmitterType.Ring_Emitter_Type;
        }

        public override IntPtr Handle
        {
            get
            {
                IntPtr pHandle = new IntPtr(m_native_inner);
                return pHandle;
            }			
        }
      
        /// <summary>
        /// Unlike the other setters, this one takes two values; it returns silently when no native
        /// ring emitter is attached.
        /// </summary>
        public  void SetRingInfo(float fInner_Width, float fInner_Height)
        {
            if (m_native_inner == null)
            {
                return;      
            }

            Module1.SetRingInfo(m_native_inner, fInner_Width, fInner_Height);
        }

        private unsafe CGRingEmitter *m_native_inner;
		

        /// <summary>
        /// Dispose真正实现的函数
		/// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    OnDispose();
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
                    OnUnsafeDispose();
                }
                finally
                {
                    base.Dispose(false);
                }
            }         
        }
    }

    public  abstract unsafe class Affector :
        IDisposable
    {
        /// <summary>
        /// Runs only when Dispose() was never called, and it performs the same release as the
        /// explicit path.
        /// </summary>
        ~Affector()
        {
            Dispose(false);
        }

        /// <summary>
        /// Takes a pointer owned elsewhere; with m_bfree false, OnDispose leaves it alone.
        /// </summary>
        public  Affector(IntPtr handle)
        {
            
			m_bfree = false;
            m_native = (CG3DAffector *)handle.ToPointer();
        }

        /// <summary>
        /// Owning but empty: a release does nothing until a pointer is assigned.
        /// </summary>
        public Affector()
        {
            m_bfree = true;
            m_native = null;
        }      


        /// <summary>
        /// Returns early for a null pointer or a non-owned one. After a release the pointer is
        /// null, so repeated calls do nothing.
        /// </summary>
        private unsafe void OnDispose()
        {
           
            if (m_native == null)
            {
                return;
            }

            if(!m_bfree)
            {
                return;
            } 
             
            Module1.DReleaseObject(m_native, 1);

            m_native=null;
        }


        /// <summary>
        /// 对象句柄
        /// </summary>
        public virtual IntPtr Handle
        {
            // IntPtr.Zero when no native affector is attached.
            get
            {
                IntPtr pHandle = new IntPtr(m_native);
                return pHandle;
            }			
        }

        /// <summary>
        /// Both branches call OnDispose, so disposing and finalizing release the object in the same
        /// way.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            if (bDisposing)
            {
                
                OnDispose();
                
            }
            else
            {
                OnDispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
                GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each subclass returns a fixed tag from this method.
        /// </summary>
        public  abstract AffectorType GetAffectorType();

        private protected unsafe CG3DAffector *m_native;

        /// <summary>
        /// 是否释放NET控件持有的对象
        /// </summary>
        protected bool m_bfree;
    }
    public  unsafe class LinearAffector :  Affector
    {
        /// <summary>
        /// The parameterless Affector constructor runs first, setting m_bfree to true and m_native
        /// to null. This body then adopts the handle and turns ownership off.
        /// </summary>
        public unsafe LinearAffector(IntPtr handle)
        {
            bool bIsDispose = false;
            try
            {
                if (m_native != null)
                {
                    Module1.DReleaseObject(m_native, (uint)1);
                    m_native = null;
                }
                // Both fields point at the same native object through different pointer types;
                // Handle returns the typed one.
                m_native_inner = (CG3DLinearAffector*)handle.ToPointer();
                m_native = (CG3DAffector*)m_native_inner;
          
                // Because ownership is off, neither this class nor Affector ever calls
                // DReleaseObject for a wrapper built by this constructor.
                m_bfree = false;

                bIsDispose = true;
            }
            finally
            {
                // If an exception escapes the body before the flag is set, the base part is
                // disposed in the finally block.
                if (!bIsDispose)
                {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Releases the typed pointer only when it is set and owned, then clears both fields so
        /// Affector.OnDispose returns at its null check.
        /// </summary>
        private unsafe void OnDispose()
        {
       
            if (m_native_inner == null)
            {
                return;
            }

            if(!m_bfree)
            {
                return;
            } 
             
            Module1.DReleaseObject(m_native_inner,(uint)1);

            m_native_inner=null;
            m_native=null;
        }


        public override IntPtr Handle
        {
            get
            {
                IntPtr pHandle = new IntPtr(m_native_inner);
                return pHandle;
            }			
        }
        
        /// <summary>
        /// Runs the subclass release and then the base release, with the base call in a finally
        /// block in both branches.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    OnDispose();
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
                    OnDispose();                    
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        


        private unsafe CG3DLinearAffector *m_native_inner;

        /// <summary>
        /// Constant tag for the linear affector.
        /// </summary>
        public override AffectorType GetAffectorType()
        {
            return AffectorType.Linear_Type;
        }
    }

    public  unsafe class ColourFaderAffector :  Affector
    {
        /// <summary>
        /// Same construction sequence as LinearAffector: the base defaults run first, then the
        /// handle is adopted without ownership.
        /// </summary>
        public unsafe ColourFaderAffector(IntPtr handle)
        {
            bool bIsDispose = false;
            try
            {
                if (m_native != null)
                {
                    Module1.DReleaseObject(m_native, (uint)1);
                    m_native = null;
                }
                // The typed and base pointers both point at the adopted object.
                m_native_inner = (CG3DColourFaderAffector*)handle.ToPointer();
                m_native = (CG3DAffector*)m_native_inner;
          
                m_bfree = false;

                bIsDispose = true;
            }
            finally
            {
                if (!bIsDispose)
                {
                    base.Dispose(true);
                }
            }
        }
        private unsafe void OnDispose()
        {
       
            if (m_native_inner == null)
            {
                return;
            }

            if(!m_bfree)
            {
                return;
            } 
             
            // Runs only for an owned pointer; clearing both fields afterwards keeps the base from
            // releasing it again.
            Module1.DReleaseObject(m_native_inner,(uint)1);

            m_native_inner=null;
            m_native=null;
        }


        public override IntPtr Handle
        {
            get
            {
                IntPtr pHandle = new IntPtr(m_native_inner);
                return pHandle;
            }			
        }
        
        /// <summary>
        /// Subclass release first, then the base in a finally block in both branches.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    OnDispose();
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
                    OnDispose();                    
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        


        private unsafe CG3DColourFaderAffector *m_native_inner;

        /// <summary>
        /// Constant tag for this affector type.
        /// </summary>
        public override AffectorType GetAffectorType()
        {
            return AffectorType.ColourFader_Type;
        }
    }

    public  unsafe class ColourFader2Affector :  Affector
    {
        /// <summary>
        /// Adopts the handle as a non-owned ColourFader2 affector after the base constructor's
        /// defaults, like the other affector constructors.
        /// </summary>
        public unsafe ColourFader2Affector(IntPtr handle)
        {
            bool bIsDispose = false;
            try
            {
                if (m_native != null)
                {
                    Module1.DReleaseObject(m_native, (uint)1);
                    m_native = null;
                }
                m_native_inner = (CG3DColourFader2Affector*)handle.ToPointer();
                m_native = (CG3DAffector*)m_native_inner;
          
                m_bfree = false;

                bIsDispose = true;
            }
            finally
            {
                if (!bIsDispose)
                {
                    base.Dispose(true);
                }
            }
        }
        private unsafe void OnDispose()
        {
       
            if (m_native_inner == null)
            {
                return;
            }

            if(!m_bfree)
            {
                return;
            } 
             
            // Owned release through the typed pointer, then both fields are cleared so the base
            // skips its own release.
            Module1.DReleaseObject(m_native_inner,(uint)1);

            m_native_inner=null;
            m_native=null;
        }


        public override IntPtr Handle
        {
            get
            {
                IntPtr pHandle = new IntPtr(m_native_inner);
                return pHandle;
            }			
        }
        /// <summary>
        /// Returns 0 when no native object is attached, which a caller cannot tell apart from a
        /// native value of 0.
        /// </summary>
        public unsafe Int32  GetStateChange()
        {
            if (m_native_inner == null)
            {
                return 0;
            }
		
            Int32 StateChange=Module1.GetStateChange(m_native_inner);	
            return StateChange;

        }
        /// <summary>
        /// Silently ignored without a native object; otherwise the count is passed to the native
        /// setter unchanged.
        /// </summary>
        public unsafe void  SetStateChange(Int32 count)
        {
            if (m_native_inner == null)
            {
                return ;
            }
		
            Module1.SetStateChange(m_native_inner,count);
        }

        /// <summary>
        /// Same ordering as the other affectors: this class's OnDispose, then the base Dispose in a
        /// finally block.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    OnDispose();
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
                    OnDispose();                    
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        


        private unsafe CG3DColourFader2Affector *m_native_inner;

        /// <summary>
        /// Constant tag for this affector type.
        /// </summary>
        public override AffectorType GetAffectorType()
        {
            return AffectorType.ColourFader2_Type;
        }
    }
}
