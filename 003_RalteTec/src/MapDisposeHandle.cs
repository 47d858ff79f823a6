/*
 * Owns a raw CGMapDispose pointer and frees it through Module1.Delete when it is disposed or
 * finalized, unless the free flag has been cleared. Callers read the pointer through the implicit
 * conversion or op_MemberSelection, swap it with Attach or op_Assign, and take it back out of the
 * handle with Detach. Both explicit Dispose and the finalizer reach ReleaseNative, which zeroes
 * the pointer, so a later release finds nothing to delete.
 */
using System;

	internal class MapDisposeHandle : System.IDisposable {

		unsafe private CGMapDispose* _ptr;
		/// <summary>
		/// When false, neither ReleaseNative nor Attach deletes the held pointer; both constructors
		/// start it as true.
		/// </summary>
		bool _bFree;

		public unsafe MapDisposeHandle ( CGMapDispose* t) {
			_ptr = t;
			_bFree = true;
		}
		unsafe private void ReleaseNative() {
			if (_bFree && _ptr != null) {
            CGMapDispose *old;
            void * result;

				old = _ptr;
				if( old != null) {
					result = (void *) Module1.Delete( old, 1u);
				}
				else {
				}
				// Zeroing the pointer here makes any repeated release call do nothing.
				_ptr = (CGMapDispose*) 0;
			}
		}

		private void Release() {
			ReleaseNative();
		}

		public static unsafe implicit operator CGMapDispose* (MapDisposeHandle handle) {
            CGMapDispose* ptr;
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
			// After an explicit Dispose this stops the finalizer from making a second pass, which
			// would find the pointer already zeroed.
			GC.SuppressFinalize(this);
		}

		~MapDisposeHandle() {
			Dispose(false);
		}

		#endregion

        public unsafe MapDisposeHandle(){
            _ptr = null;
            _bFree = true;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe MapDisposeHandle op_Assign(CGMapDispose* t)
        {
            Attach(t);
			MapDisposeHandle self;
			self = this;
			return self;
		}

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe CGMapDispose* op_MemberSelection(MapDisposeHandle handle) {
            CGMapDispose* ptr;
			ptr = handle._ptr;
			return ptr;
		}

		
		/// <summary>
		/// Hands the pointer to the caller without deleting it, whatever _bFree says, and leaves
		/// the handle empty.
		/// </summary>
		public unsafe  CGMapDispose* Detach() {
            CGMapDispose* result;
			CGMapDispose* old;
			old = _ptr;
			_ptr = (CGMapDispose*) 0;
			result = old;
			return result;
		}

        public unsafe void Attach(CGMapDispose* t)
        {
            if (t != null)
            {
                if ((IntPtr)_ptr != (IntPtr)t)
                {
                    CGMapDispose* old;
                    void* result;
                    old = _ptr;
                    if (_bFree && old != null)
                    {
                        // Replacing a pointer deletes the old one only when _bFree is set, while
                        // attaching the same pointer again is a no-op.
                        result = (void*)Module1.Delete(old, 1u);
                    }
                    else
                    {
                    }
                    _ptr = t;
                }
            }
            else
            {
                // Passing null drops the current pointer without deleting it.
                Detach();
            }
        }


	}
