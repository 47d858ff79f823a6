/*
 * Pick tool that reports what lies under a left click in a 3D scene. On a left mouse-down, it
 * stores the pointer returned by ctm as m_set's handle and writes 0 to a byte of the native tool.
 * On a left mouse-up, once started and with a result set present, it raises Picked with the click
 * point and m_set. Success is marked by whether the set's handle is non-null. Start runs Init only
 * while m_bInit is false. Stop calls ctn when m_isNew, detaches the tool and calls Free, which
 * disposes m_set and clears m_bInit so the next Start initializes again.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using RalteTec.GeoMap;

namespace RalteTec.Scene3D
{
    /// <summary>
    /// Sel3DSet is the tool's own m_set, not a copy, and Free disposes it when the tool stops, so
    /// handlers should use it before Stop.
    /// </summary>
    public class Pick3DEventArgs : EventArgs
    {
        private  bool m_success;
        private Result3DSet m_selset;
	    private Point m_point;

        public Pick3DEventArgs([MarshalAs(UnmanagedType.U1)] bool success, Point point,Result3DSet selset)
        {
            m_success = success;
            m_selset = selset;
            m_point = point;
        }

        public bool IsSuccess
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_success;
            }
        }
 
        public Result3DSet Sel3DSet
        {
            get
            {
                return m_selset;
            }
        }
                
        public Point Point
        {
            get
            {
                return m_point;
            }
        }
    }
    
    public partial class G3DPickTool : G3DBasTool
    {
        public delegate void PickHandler(System.Object sender, Pick3DEventArgs e);
        
        private PickHandler m_picked;
        private bool m_bInit;
	    /// <summary>
	    /// While this is null, both mouse handlers skip their work; Free disposes it and sets it
	    /// back to null.
	    /// </summary>
	    private Result3DSet m_set;
        private SceneControl m_control;
        /// <summary>
        /// Set true by the constructor; gates the ctn call in Stop.
        /// </summary>
        private bool m_isNew;
        /// <summary>
        /// The finally disposes the base only if an assignment threw; in a normal run num becomes
        /// true and nothing is disposed.
        /// </summary>
        public G3DPickTool(SceneControl control)
        {
            bool num = false;
            try
            {
                m_bInit = false;
                m_control = control;
                m_isNew = true;
                num = true;
            }
            finally
            {
                if (!num)
                {
                    base.Dispose(true);
                }
            }
        }
        public event PickHandler Picked
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_picked = (PickHandler)System.Delegate.Combine(m_picked, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_picked = (PickHandler)System.Delegate.Remove(m_picked, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_Picked(object value0, Pick3DEventArgs value1)
        {
            PickHandler _tmp0;
            _tmp0 = m_picked;
            if (_tmp0 != null)
            {
                _tmp0(value0, value1);
            }
        }
        private void ReleaseUnmanaged()
        {
            Free();
        }

        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        public override unsafe System.Int32 OnMouseUp(System.Object sender,MouseEventArgs e) 
        {
            Pick3DEventArgs evt = null;
            Point point;
            int num;
            // All three are needed: the left button, a completed Init and a result set; otherwise
            // nothing is raised and 0 is returned.
            if (e.Button == MouseButtons.Left && m_bInit && m_set != null)
            {
                evt = null;
                point = new Point(e.X, e.Y);
                IntPtr handle;
                handle = m_set.Handle;
                // If mouse-down stored a null pointer from ctm, the handle is zero here, so Picked
                // fires with IsSuccess false but still carries the point.
                if (handle.ToPointer() == null)
                {
                    evt = new Pick3DEventArgs(false, point, m_set);
                }
                else
                {
                    evt = new Pick3DEventArgs(true, point, m_set);
                }
                raise_Picked(this, evt);
            }
            num = 0;
            return num;
        }
            
        public override unsafe Int32 OnMouseDown(System.Object sender,MouseEventArgs e) 
        {
            int num;
            if (e.Button == MouseButtons.Left)
            {
                if (m_set != null)
                {
                    IntPtr intPtr;
                    // Done on mouse-down so the set already holds the native result by mouse-up.
                    intPtr = new IntPtr((void*)Module1.ctm((CGIS3DPickTool*)m_pBasTool));
                    m_set.Handle = intPtr;
                }
                // The native tool is written to only when it exists; the reset happens on every
                // left press, whether or not m_set is present.
                if (m_pBasTool != null)
                {
                    *(sbyte*)((IntPtr)m_pBasTool + 12) = 0;
                }
            }
            num = 0;
            return num;
        }
		
        public override void Start()
        {
            if (!m_bInit)
            {
                m_bInit = Init();
            }
        }
		
        public override unsafe void Stop()
        {
            if (m_pBasTool != null && m_isNew)
            {
                Module1.ctn((CGIS3DPickTool*)m_pBasTool);
            }
            if (m_control != null)
            {
                m_control.SetActiveTool(null);
            }
            Free();
        }
		
        private void tool_OnFinish(System.Object sender, ToolEventArgs e)
        {

        }
		
        /// <summary>
        /// The cast always succeeds because the field is non-null here; after disposal m_set is
        /// null and m_bInit false, so the mouse handlers stay idle until Start runs Init again.
        /// </summary>
        private void Free()
        {
            if (m_set != null)
            {
				IDisposable disposable;
                disposable = (IDisposable)m_set;
				if (disposable != null)
				{
                    disposable.Dispose();
				}
                m_set = null;
            }
            m_bInit = false;
        }

        /// <summary>
        /// Both ReleaseManaged and ReleaseUnmanaged come down to Free, so either branch frees m_set
        /// before the base cleanup.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManaged();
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
                    ReleaseUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
