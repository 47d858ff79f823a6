/*
 * Wraps a native set of pick results, counting and indexing it through Module1 and handing out one
 * Result3DItem per element. Its pointer comes in through the Handle setter. The free flag tracks
 * whether the wrapper or the set's maker keeps that pointer.
 */
namespace RalteTec.Scene3D {
    using System;
    using System.Runtime.InteropServices;
    
    public partial class Result3DSet : IDisposable {
        private bool m_bFree;
        private unsafe CG3DResultSet* m_set;
        /// <summary>
        /// Starts empty: Num is 0 and the indexer returns null until a handle is set.
        /// </summary>
        public unsafe Result3DSet() {
            this.m_set = null;
            this.m_bFree = true;
        }
        
        private void ReleaseSet() {
            this.FreeSet();
        }
        
        public unsafe System.IntPtr Handle {
            get {
                System.IntPtr ptr1;
                IntPtr ptr = new System.IntPtr(((void*) this.m_set));
                ptr1 = ptr;
                return ptr1;
            }
            // Takes a set that its maker keeps (a pick tool's result), after freeing any set this
            // wrapper owned.
            set {
                // Freeing must come first, because the old pointer is overwritten on the next line
                // and would otherwise be lost.
                this.FreeSet();
                this.m_set = ((CG3DResultSet*) value.ToPointer());
                this.m_bFree = false;
            }
        }
        
        public unsafe int Num {
            get {
                int num1;
                if ((this.m_set == null)) {
                    num1 = 0;
                } else {
                    num1 = Module1.GetResultSetNum(this.m_set);
                }
                return num1;
            }
        }
        
        /// <summary>
        /// Range checking is left to GetResultSetItem; a null return there yields null here. Each
        /// call wraps a new item around the same native result.
        /// </summary>
        public unsafe Result3DItem this[int index] {
            get {
                Result3DItem item1;
                CG3DResult* resultPtr1;
                Result3DItem item = null;
                if ((this.m_set == null)) {
                    item1 = null;
                } else {
                    resultPtr1 = Module1.GetResultSetItem(this.m_set, index);
                    if ((resultPtr1 != null)) {
                        item = new Result3DItem(((IntPtr) ((void*) resultPtr1)));
                        item1 = item;
                    } else {
                        item1 = null;
                    }
                }
                return item1;
            }
        }
        
        /// <summary>
        /// Both branches end in FreeSet, since ReleaseSet only forwards to it.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                this.ReleaseSet();
            } else {
                this.FreeSet();
            }
        }
        
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
