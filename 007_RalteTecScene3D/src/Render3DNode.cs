/*
 * Wraps a native render node pointer and forwards visibility, flashing, highlighting, half
 * display, bounding box and transparency requests to native functions in Module1. Each request
 * first checks the pointer; when it is null, the request returns a failure value (-1, or false for
 * SetVisible) without touching native code. Disposal with disposing true runs DestroyNode, which
 * is declared elsewhere in this partial class.
 */
namespace RalteTec.Scene3D {
    using System;
    using System.Runtime.InteropServices;
    
    public partial class Render3DNode : IDisposable {
        private bool m_bFree;
        private unsafe CG3DRenderNode* m_sceneNode;
        /// <summary>
        /// The handle is taken as a raw pointer without checks, and bFree is stored as given.
        /// </summary>
        public unsafe Render3DNode(IntPtr handle, [MarshalAs(UnmanagedType.U1)] bool bFree) {
            this.m_bFree = bFree;
            this.m_sceneNode = ((CG3DRenderNode*) handle.ToPointer());
        }
        
        /// <summary>
        /// With no node, Handle is IntPtr.Zero and every operation returns its failure value; the
        /// free flag starts true.
        /// </summary>
        public unsafe Render3DNode() {
            this.m_sceneNode = null;
            this.m_bFree = true;
        }
        
        public unsafe System.IntPtr Handle {
            get {
                System.IntPtr ptr1;
                IntPtr ptr = new System.IntPtr(((void*) this.m_sceneNode));
                ptr1 = ptr;
                return ptr1;
            }
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetVisible([MarshalAs(UnmanagedType.U1)] bool visible) {
            bool bool1;
            if ((this.m_sceneNode != null)) {
                bool1 = Module1.SetRenderNodeVisible(this.m_sceneNode, visible);
            } else {
                bool1 = false;
            }
            return bool1;
        }
        
        public unsafe int FlashMdl([MarshalAs(UnmanagedType.U1)] bool isShow) {
            int num1;
            if ((this.m_sceneNode != null)) {
                num1 = Module1.FlashRenderNode(this.m_sceneNode, isShow);
            } else {
                num1 = -1;
            }
            return num1;
        }
        
        public unsafe int HightDispMdl([MarshalAs(UnmanagedType.U1)] bool isShow, string materialName) {
            sbyte* numPtr1;
            int num;
            if ((this.m_sceneNode != null)) {
                // The name is copied to a native ANSI buffer for the call and freed only after
                // HighlightRenderNode returns, because freeing it earlier would leave the native
                // side reading released memory. The null check skips the free when no buffer came
                // back.
                numPtr1 = Module1.ManagedString2UnmanagedStringA(materialName);
                int num1 = Module1.HighlightRenderNode(this.m_sceneNode, isShow, numPtr1);
                if ((numPtr1 != null)) {
                    Module1.FreeUnmanaged(((void*) numPtr1));
                }
                numPtr1 = null;
                num = num1;
            } else {
                num = -1;
            }
            return num;
        }
        
        public unsafe int HALFDispMdl([MarshalAs(UnmanagedType.U1)] bool isShow) {
            int num1;
            if ((this.m_sceneNode != null)) {
                num1 = Module1.HalfDisplayRenderNode(this.m_sceneNode, isShow);
            } else {
                num1 = -1;
            }
            return num1;
        }
        
        public unsafe int DispScenceBox([MarshalAs(UnmanagedType.U1)] bool bDisp) {
            int num1;
            if ((this.m_sceneNode != null)) {
                num1 = Module1.DisplayRenderNodeBox(this.m_sceneNode, bDisp);
            } else {
                num1 = -1;
            }
            return num1;
        }
        
        public unsafe int SetTransparency(short trans) {
            int num1;
            // Transparency must lie in 0 through 100 inclusive. For example, 100 is passed on,
            // while 101 or -1 returns -1 with no native call.
            if (((this.m_sceneNode != null) 
                        && ((trans >= 0) && (trans <= 100)))) {
                num1 = Module1.SetRenderNodeTransparency(this.m_sceneNode, trans);
            } else {
                num1 = -1;
            }
            return num1;
        }
        
        /// <summary>
        /// With disposing false, nothing is released here; Dispose() passes true and then
        /// suppresses finalization.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                this.DestroyNode();
            }
        }
        
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
