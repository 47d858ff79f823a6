/*
 * Exposes layout page-size operations on a native CGLayoutDispose object through a managed
 * IDisposable wrapper that keeps its pointer in a LayoutDisposeHandle. Each member reads the
 * pointer from the handle and returns false, or does nothing, when it is zero. Otherwise it
 * forwards to the matching Module1 function and turns the numeric result into a bool. Disposing
 * the wrapper disposes the handle, and the handle deletes the native object unless its free flag
 * was cleared.
 */
using System;

namespace RalteTec.GeoMap
{
    public class LayoutDispose : IDisposable {
        /// <summary>
        /// Every native call goes through this handle, and the zero check in each member is made on
        /// the pointer that it converts to.
        /// </summary>
        readonly private LayoutDisposeHandle m_native ;

        public unsafe  IntPtr Handle 
        {

	        get
            { 
		       IntPtr _retVal;
		       // The implicit conversion yields the raw pointer, which is wrapped as an IntPtr, so
		       // an empty handle gives IntPtr.Zero.
		       IntPtr _t0 = new System.IntPtr((void*) ((CGLayoutDispose*)m_native));
		       _retVal = _t0;
		       return _retVal;
            }
	    }

        public unsafe bool IsStretchElement
        {
            get
            {
                bool _retVal;
                // With no native object the getter reports false without calling into Module1, and
                // the setter below drops the assigned value.
                if (IntPtr.Zero == (IntPtr)((CGLayoutDispose*) m_native))
                {
                    _retVal = false;
                }
                else
                {
                    _retVal = Module1.GetStretchElement( LayoutDisposeHandle.op_MemberSelection(m_native));
                }
                return _retVal;
            }
            set
            {
                if (IntPtr.Zero != (IntPtr)((CGLayoutDispose*) m_native))
                {
                    Module1.SetStretchElement(LayoutDisposeHandle.op_MemberSelection(m_native),  value);
                }
            }
        }
        public unsafe bool SetStandardSize(PageType type,  Double wid ,  Double hei ,  bool bDispose )
        {
		    bool _retVal;
		    UInt32 _tt0;
		
		    if( IntPtr.Zero == (IntPtr)((CGLayoutDispose*) m_native))
		    {
			    _retVal = false;
		    }
		    else
		    {
    			
            
				// The managed PageType is cast to the global PageType by numeric value, so the two
				// enums must keep matching member values. Any nonzero unsigned result counts as
				// success.
				_tt0 =  Module1.SetStandardSize( LayoutDisposeHandle.op_MemberSelection(m_native), (global::PageType) type,  wid,  hei,  bDispose );
			    if(_tt0 != 0)
			    {
				    _retVal = true;
			    }
			    else
			    {
				    _retVal = false;
			    }
		    }
		    
		    return _retVal;
        }
        public unsafe bool SetCustomSize(Double wid ,  Double hei ,  bool bDispose )
        {
		    Boolean _retVal;
		    UInt32 _tt0;
		
		    if( IntPtr.Zero == (IntPtr)((CGLayoutDispose*) m_native))
		    {
			    _retVal = false;
		    }
		    else
		    {
    			
            
				// Same conversion as SetStandardSize: any nonzero result is success.
				_tt0 =  Module1.SetCustomSize( LayoutDisposeHandle.op_MemberSelection(m_native),  wid,  hei,  bDispose );
			    if(_tt0 != 0)
			    {
				    _retVal = true;
			    }
			    else
			    {
				    _retVal = false;
			    }
		    }
		
		    return _retVal;
        }
        public unsafe bool SetSizeToAllElementsRect(bool bDispose )
        { 
		    Boolean _retVal;
		    UInt32 _tt0;
		
		    if( IntPtr.Zero == (IntPtr)((CGLayoutDispose*) m_native))
		    {
			    _retVal = false;
		    }
		    else
		    {
    			
            
			    _tt0 =   Module1.SetSizeToAllElementsRect( LayoutDisposeHandle.op_MemberSelection(m_native), bDispose );
			    if(_tt0 != 0)
			    {
				    _retVal = true;
			    }
			    else
			    {
				    _retVal = false;
			    }
		    }
		
		    return _retVal;

        }
        public unsafe bool ChangeWidthAndHeight(bool bDispose )
        {
		    Boolean _retVal;
		    Int32 _tt0;

		    if( IntPtr.Zero == (IntPtr)((CGLayoutDispose*) m_native))
		    {
			    _retVal = false;
		    }
		    else
		    {
    			
              _tt0 = Module1.ChangeWidthAndHeight( LayoutDisposeHandle.op_MemberSelection(m_native), bDispose );
			    // Unlike the Set methods, this result is signed and only positive values count as
			    // success; for example, -1 and 0 both give false.
			    if(_tt0 > 0)
			    {
				    _retVal = true;
			    }
			    else
			    {
				    _retVal = false;
			    }
		    }
		
		    return _retVal;
        }
        public unsafe bool OnDispose()
        {
		    bool _retVal;
		    Int32 _ti0;

		    if( IntPtr.Zero == (IntPtr)((CGLayoutDispose*) m_native))
		    {
			    _retVal = false;
		    }
		    else
		    {
    			
                _ti0 = Module1.OnDispose( LayoutDisposeHandle.op_MemberSelection(m_native));
			    // Same positive-only rule as ChangeWidthAndHeight.
			    if(_ti0 > 0)
			    {
				    _retVal = true;
			    }
			    else
			    {
				    _retVal = false;
			    }
		    }
		
		    return _retVal;

        }

        /// <summary>
        /// Empty hook that Dispose(true) runs before it disposes the handle.
        /// </summary>
        public void ReleaseManaged() {
        }

		#region IDisposable 成员

        /// <summary>
        /// Only the disposing path does work. This class has no finalizer, so if Dispose is never
        /// called, the handle's own finalizer is what releases the native pointer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    // Placed in finally so the native object is still released when ReleaseManaged
                    // throws.
                    m_native.Dispose();
                }
            }
        }

        public  void Dispose() {
           Dispose(true);
		   System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}

	/// <summary>
	/// Holds the CGLayoutDispose pointer under the same rules as MapDisposeHandle: it is deleted
	/// through Module1.Delete on dispose or finalization unless SetFreeFlag(false) was called.
	/// </summary>
	internal class LayoutDisposeHandle : System.IDisposable {

		unsafe private CGLayoutDispose* _ptr;
		bool _bFree;

		public unsafe LayoutDisposeHandle ( CGLayoutDispose* t) {
			_ptr = t;
			_bFree = true;
		}

		unsafe private void ReleaseNative() {
			if (_bFree && _ptr != null) {
            CGLayoutDispose *old;
            void * result;

				old = _ptr;
				if( old != null) {
					result = (void *) Module1.Delete( old, 1u);
				}
				else {
				}
				// Clearing the pointer keeps a later Dispose or the finalizer from deleting it
				// twice.
				_ptr = (CGLayoutDispose*) 0;
			}
		}

		private void Release() {
			ReleaseNative();
		}

        public static unsafe implicit operator CGLayoutDispose*(LayoutDisposeHandle handle)
        {
            CGLayoutDispose* ptr;
			ptr = handle._ptr;
			return ptr;
		}

		public void SetFreeFlag(bool bfree) {
			_bFree = bfree;
		}

		#region IDisposable 成员

		protected virtual void Dispose ( bool disposing) {
			if (disposing) {
				Release();
			}
			else {
				this.ReleaseNative();
			}
		}

		public  void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~LayoutDisposeHandle() {
			Dispose(false);
		}

		#endregion

        public unsafe LayoutDisposeHandle(){
            _ptr = null;
            _bFree = true;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public unsafe LayoutDisposeHandle op_Assign(CGLayoutDispose* t)
        {
            // Returns this so the call can be used like an assignment expression.
            Attach(t);
			LayoutDisposeHandle self;
			self = this;
			return self;
		}

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe CGLayoutDispose* op_MemberSelection(LayoutDisposeHandle handle) {
            CGLayoutDispose* ptr;
			ptr = handle._ptr;
			return ptr;
		}
	

		/// <summary>
		/// Releases ownership: the caller now holds the pointer and must free it, because the
		/// handle no longer will.
		/// </summary>
		public unsafe  CGLayoutDispose* Detach() {
            CGLayoutDispose* result;
			CGLayoutDispose* old;
			old = _ptr;
			_ptr = (CGLayoutDispose*) 0;
			result = old;
			return result;
		}

		public unsafe void Attach( CGLayoutDispose* t) {
            if (t != null) {
                if ((IntPtr)_ptr != (IntPtr)t) {
                    CGLayoutDispose* old;
                    void* result;
                    old = _ptr;
                    if (_bFree && old != null)
                    {
                        // Replacing a pointer deletes the old one only when _bFree is true.
                        result = (void *) Module1.Delete(old, 1u);
                    }
                    else {
                    }
                    _ptr = t;
                }
            }
            else {
                // A null argument empties the handle without deleting the previous pointer.
                Detach();
            }
        }

	}
