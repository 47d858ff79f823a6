/*
 * Base for scene tools: it holds the native tool pointer that subclasses cast to their own native
 * types. Every mouse, key and context-menu handler defaults to doing nothing and returning 0, and
 * Start and Stop are empty, so a subclass overrides only what it uses. Six tool events each keep a
 * private delegate field with synchronized add and remove, and are fired through a protected
 * raise_ method. The public On* methods forward control events to those raise_ methods, casting
 * GISEventArgs to ToolEventArgs. Disposal follows the Dispose(bool) pattern, and both branches
 * reach ejt.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalteTec.GeoMap;


namespace RalteTec.Scene3D
{
    public partial class G3DBasTool : IDisposable
    {
        /// <summary>
        /// Shared with subclasses, which cast it to CG3DDisplayTool or CGIS3DPickTool; Handle
        /// returns it as an IntPtr, which is zero while it is null.
        /// </summary>
        protected unsafe CG3DBaseTool *m_pBasTool;
        private bool m_bFree;

        public virtual unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr(m_pBasTool);
            }
        }
	    
        /// <summary>
        /// Default subtype 0 for tools that do not override it.
        /// </summary>
        public virtual int SubType 
        {
            get
            {
                int retVal = 0 ;
                return retVal ;
            }
        }
        
	    
        /// <summary>
        /// Only records the flag in m_bFree; nothing is freed by this call.
        /// </summary>
        public void AutoFreeHandle([MarshalAs(UnmanagedType.U1)] bool bFree) 
        {
            m_bFree = bFree;
        }
        
	    /// <summary>
	    /// Each default handler ignores the event and returns 0; a subclass overrides just the
	    /// handlers its tool reacts to, as the pick tool does for mouse down and up.
	    /// </summary>
	    public virtual Int32 OnMouseMove(System.Object sender, MouseEventArgs e)
        {
            int retVal = 0 ;
            return retVal ;
        }
        
        public virtual Int32 OnMouseUp(System.Object sender,MouseEventArgs e) 
        {
            int retVal = 0 ;
            return retVal ;
        }
            
        public virtual Int32 OnMouseDbClick(System.Object sender,MouseEventArgs e) 
        {
            int retVal = 0 ;
            return retVal ;
        }
            
        public virtual Int32 OnMouseDown(System.Object sender,MouseEventArgs e) 
        {
            int retVal = 0 ;
            return retVal ;
        }

	    public virtual Int32 OnMouseWheel(System.Object sender,MouseEventArgs e) 
	    {
            int retVal = 0 ;
            return retVal ;
	    }
            
        public virtual Int32 OnKeyDown(System.Object sender,KeyEventArgs e) 
        {
            int retVal = 0 ;
            return retVal ;
        }
            
        public virtual Int32 OnKeyUp(System.Object sender,KeyEventArgs e) 
        {
            int retVal = 0 ;
            return retVal ;
        }
            
        public virtual Int32 OnContextMenu(int X,int Y) 
        {
            int retVal = 0 ;
            return retVal ;
        }
		
        public virtual void Start()
        {

        }
		
        public virtual void Stop()
        {
             
        }
		
        /// <summary>
        /// The cast throws InvalidCastException when the GISEventArgs passed is not a
        /// ToolEventArgs; every On* forwarder below casts the same way.
        /// </summary>
        public void OnActive(System.Object sender, GISEventArgs e)
        {
            raise_Active(sender, (ToolEventArgs)e);
        }

        public void OnUnactive(System.Object sender, GISEventArgs e)
        {
            raise_Unactive(sender, (ToolEventArgs)e);
        }

        public void OnFinish(System.Object sender, GISEventArgs e)
        {
            raise_Finish(sender, (ToolEventArgs)e);
        }

        public void OnCancel(System.Object sender, GISEventArgs e)  
        { 
            raise_Cancel(sender, (ToolEventArgs)e); 
        } 

        public void OnPreRefresh(System.Object sender, GISEventArgs e) 
        {
            raise_PreRefresh(sender, (ToolEventArgs)e);
        }


        public void OnPostRefresh(System.Object sender, GISEventArgs e)
        {
            raise_PostRefresh(sender, (ToolEventArgs)e);
        }		

        /// <summary>
        /// Backing delegate for Active; null while nobody is subscribed.
        /// </summary>
        private ToolEventHandler m_active;
        public event ToolEventHandler Active
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler; Combine on a null field simply yields the new handler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_active = (ToolEventHandler)System.Delegate.Combine(m_active, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_active = (ToolEventHandler)System.Delegate.Remove(m_active, value);
            }
        }
        
        /// <summary>
        /// The field is copied to a local before the null test, so a handler removed on another
        /// thread between test and call cannot cause a call through null; with no subscribers
        /// nothing happens.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_Active(object value0, ToolEventArgs value1)
        {
            ToolEventHandler _tmp0 = null;
            _tmp0 = m_active;
            if (_tmp0 != null)
            {
                _tmp0(value0, value1);
            }
        }

        private ToolEventHandler m_unactive;
        public event ToolEventHandler Unactive
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_unactive = (ToolEventHandler)System.Delegate.Combine(m_unactive, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_unactive = (ToolEventHandler)System.Delegate.Remove(m_unactive, value);
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_Unactive(object value0, ToolEventArgs value1)
        {
            ToolEventHandler _tmp0 = null;
            _tmp0 = m_unactive;
            if (_tmp0 != null)
            {
                _tmp0(value0, value1);
            }
        }

        /// <summary>
        /// Subclasses raise this when their work completes; the cut-surface tool passes the surface
        /// it built in the ToolEventArgs.
        /// </summary>
        private ToolEventHandler m_finish;
        public event ToolEventHandler Finish
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_finish = (ToolEventHandler)System.Delegate.Combine(m_finish, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_finish = (ToolEventHandler)System.Delegate.Remove(m_finish, value);
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_Finish(object value0, ToolEventArgs value1)
        {
            ToolEventHandler _tmp0 = null;
            _tmp0 = m_finish;
            if (_tmp0 != null)
            {
                _tmp0(value0, value1);
            }
        }

        private ToolEventHandler m_cancel;
        public event ToolEventHandler Cancel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_cancel = (ToolEventHandler)System.Delegate.Combine(m_cancel, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_cancel = (ToolEventHandler)System.Delegate.Remove(m_cancel, value);
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_Cancel(object value0, ToolEventArgs value1)
        {
            ToolEventHandler _tmp0 = null;
            _tmp0 = m_cancel;
            if (_tmp0 != null)
            {
                _tmp0(value0, value1);
            }
        }

        private ToolEventHandler m_preRefresh;
        public event ToolEventHandler PreRefresh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_preRefresh = (ToolEventHandler)System.Delegate.Combine(m_preRefresh, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_preRefresh = (ToolEventHandler)System.Delegate.Remove(m_preRefresh, value);
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_PreRefresh(object value0, ToolEventArgs value1)
        {
            ToolEventHandler _tmp0 = null;
            _tmp0 = m_preRefresh;
            if (_tmp0 != null)
            {
                _tmp0(value0, value1);
            }
        }

        private ToolEventHandler m_postRefresh;
        public event ToolEventHandler PostRefresh
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_postRefresh = (ToolEventHandler)System.Delegate.Combine(m_postRefresh, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_postRefresh = (ToolEventHandler)System.Delegate.Remove(m_postRefresh, value);
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_PostRefresh(object value0, ToolEventArgs value1)
        {
            ToolEventHandler _tmp0 = null;
            _tmp0 = m_postRefresh;
            if (_tmp0 != null)
            {
                _tmp0(value0, value1);
            }
        }
		
        /// <summary>
        /// A true flag goes through ReleaseManaged, which calls ejt, and a false flag calls ejt
        /// directly, so both reach the same native cleanup; subclasses override this and pass the
        /// same flag on to it.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseManaged();
            }
            else
            {
                ejt();
            }
        }

        /// <summary>
        /// SuppressFinalize after Dispose(true) stops any finalizer from repeating the cleanup.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Private, so the subclasses' own ReleaseManaged methods do not replace it; each class's
        /// Dispose(bool) runs its own release and then calls this one through base.Dispose.
        /// </summary>
        private void ReleaseManaged()
        {
            ejt();
        }
    }
}
