/*
 * Reads one native pick result through fixed byte offsets from its pointer: a local point at 8, a
 * world point at 32, a has-model byte at 56, three ids at 60, and a node pointer at 0. Each getter
 * returns null (or false) when no pointer is held. Otherwise it builds a fresh managed object on
 * every call, so nothing is cached between reads.
 */
namespace RalteTec.Scene3D {
    using RalteTec.GeoObjects.Geometry;
    using System;
    using System.Runtime.InteropServices;
    
    public class Result3DItem : IDisposable {
        private unsafe CG3DResult* m_select;
        /// <summary>
        /// Stores the pointer as given; it must stay valid for as long as the getters are used,
        /// since every read goes through it.
        /// </summary>
        public unsafe Result3DItem(IntPtr select) {
            this.m_select = ((CG3DResult*) select.ToPointer());
        }
        
        public Result3DItem() {
        }
        
        private void ReleaseItem() {
        }
        
        public unsafe System.IntPtr Handle {
            get {
                System.IntPtr ptr1;
                IntPtr ptr = new System.IntPtr(((void*) this.m_select));
                ptr1 = ptr;
                return ptr1;
            }
        }
        
        public unsafe Dot3D LocalPos {
            get {
                Dot3D dot1;
                if ((this.m_select == null)) {
                    dot1 = null;
                } else {
                    // Three consecutive 8-byte doubles at offsets 8, 16 and 24 are passed in order
                    // to Dot3D. The result is a copy, so changing it does not write back to native
                    // memory.
                    dot1 = new Dot3D(*(((double*) (((int) this.m_select) + 8))), *(((double*) (((int) this.m_select) + 16))), *(((double*) (((int) this.m_select) + 24))));
                }
                return dot1;
            }
        }
        
        public unsafe Dot3D WorldPos {
            get {
                Dot3D dot1;
                if ((this.m_select == null)) {
                    dot1 = null;
                } else {
                    dot1 = new Dot3D(*(((double*) (((int) this.m_select) + 32))), *(((double*) (((int) this.m_select) + 40))), *(((double*) (((int) this.m_select) + 48))));
                }
                return dot1;
            }
        }
        
        public unsafe bool HasModel {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                bool bool1;
                if ((this.m_select == null)) {
                    bool1 = false;
                } else {
                    // Any nonzero byte at offset 56 counts as true.
                    bool1 = (*(((byte*) (((int) this.m_select) + 56))) != 0);
                }
                return bool1;
            }
        }
        
        public unsafe ModelInfo Info {
            get {
                ModelInfo info1;
                if ((this.m_select == null)) {
                    info1 = null;
                } else {
                    // Each id is read as a 32-bit int at offsets 60, 64 and 68 and cast to uint,
                    // so a stored -1 becomes 4294967295.
                    info1 = new ModelInfo(((uint) *(((int*) (((int) this.m_select) + 60)))), ((uint) *(((int*) (((int) this.m_select) + 64)))), ((uint) *(((int*) (((int) this.m_select) + 68)))));
                }
                return info1;
            }
        }
        
        public unsafe Render3DNode RenderNode {
            get {
                Render3DNode node1;
                if ((this.m_select == null)) {
                    node1 = null;
                } else {
                    // The 32-bit value at offset 0 is taken as the node pointer and wrapped with
                    // the free flag false, marking it as a node this wrapper did not create.
                    node1 = new Render3DNode(((IntPtr) (*(((int*) this.m_select)))), false);
                }
                return node1;
            }
        }
        
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                this.ReleaseItem();
            }
        }
        
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
