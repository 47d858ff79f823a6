/*
 * Wraps a native display tool that draws shapes or labels in a scene view. Start attaches the tool
 * to the control's SceneView once through Init, then calls dwy for the label type and dwx for any
 * other, using the type last given to SetShapeType. SetShapeType should therefore run before
 * Start. The setters pass colors, styles and names straight to the native tool and return its
 * result unchanged. Each string argument is converted to a native string and released with dyh
 * right after the call. DrawToolEventArgs carries a draw's outcome to DrawEnd subscribers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RalteTec.GeoMap;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;
using System.Security;


namespace RalteTec.Scene3D
{
    /// <summary>
    /// Read-only result of a draw: success flag, shape type, element name and points. The list is
    /// stored by reference, so DrawDots is the caller's own list object.
    /// </summary>
    public class DrawToolEventArgs:EventArgs
    {
        private bool m_success;
        private DrawType m_drawType;
        private string m_elmtName;
        private List<Dot> m_listDots;
        public DrawToolEventArgs([MarshalAs(UnmanagedType.U1)] bool success, DrawType drawType, string name,List<Dot> listDots)
        {
            m_success = success;
            m_drawType = drawType;
            m_elmtName = name;
            m_listDots = listDots;
        }

        public bool IsSuccess
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_success;
            }
        }

        public DrawType DrawGeoType
        {
            get
            {
                return m_drawType;
            }
        }

        public string ElementName
        {
            get
            {
                return m_elmtName;
            }
        }

        public List<Dot> DrawDots
        {
            get
            {
                return m_listDots;
            }
        }
    }
    public partial class G3DDrawTool :G3DBasTool
    {
        public delegate void DrawEndHandler(object sender, DrawToolEventArgs e);

        /// <summary>
        /// Backing delegate for DrawEnd; raise_DrawEnd copies it first, so a handler removed
        /// concurrently cannot leave a null call.
        /// </summary>
        private DrawEndHandler m_drawEnd;
        private bool m_bInit;
        /// <summary>
        /// Set by SetShapeType and read by Start to choose between dwy and dwx.
        /// </summary>
        private DrawType m_drawType;
        private SceneControl m_control;
        
        // methods
        private void ReleaseManaged()
        {
            ejz();
        }
        /// <summary>
        /// If Init fails, m_bInit stays false and Start returns without enabling anything; the next
        /// Start tries Init again.
        /// </summary>
        public override unsafe void Start()
        {
            if (!m_bInit) 
            {
                m_bInit = Init();
            }
            if (!m_bInit) 
            {
                return;
            }
            if (m_drawType == DrawType.DRAW_TYPE_LABEL) 
            {
                Module1.dwy((CG3DDisplayTool*)m_pBasTool, 1);
            }
            else 
            {
                //激活绘制
                Module1.dwx((CG3DDisplayTool*)m_pBasTool, 1);
            }
            return;
        }
        //end Start

        public override unsafe void Stop()
        {
            // Only detaches from the control; m_bInit stays true, so a later Start skips Init and
            // goes straight to the enable call.
            if (m_control != null)
            {
                m_control.SetActiveTool(null);
            }
            return;
        }

        // events
        public event DrawEndHandler DrawEnd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_drawEnd = (DrawEndHandler)System.Delegate.Combine(m_drawEnd, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_drawEnd = (DrawEndHandler)System.Delegate.Remove(m_drawEnd, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_DrawEnd(object value0, DrawToolEventArgs value1)
        {
            DrawEndHandler _tmp0;
            _tmp0 = m_drawEnd;
            if (_tmp0 != null)
            {
                _tmp0(value0, value1);
            }
        }
        //end DrawEnd

        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool Init()
        {
            // m_control must be set before Start; success is reported whenever dwz returns, since
            // dwz's result is not checked.
            bool retVal = false;
            IntPtr handle = m_control.SceneView ;
            Module1.dwz((CG3DDisplayTool *) m_pBasTool, (CGSceneView*)handle.ToPointer());
            retVal = true;
            return retVal;
        }
        //end Init

        public unsafe void SetShapeType(DrawType drawType)
        {
            // The type is stored before the native call so a later Start picks the matching enable
            // call; the cast to ShapeType maps by numeric value.
            m_drawType = drawType;
            Module1.dww((CG3DDisplayTool *)m_pBasTool, (ShapeType)drawType);
        }
        //end SetShapeType

        public unsafe int SetDrawAgs(uint bdColor, uint fillColor, Single opacity, Single lineWidth, LineStyle lineType)
        {
            // LineStyle is cast to LineType by numeric value; the other arguments pass unchanged.
            int rst= Module1.dwv((CG3DDisplayTool *)m_pBasTool, bdColor, fillColor, opacity, lineWidth, (LineType)lineType);
            return rst;
        }

        public unsafe int RemoveElement(string name) 
        {
            sbyte* name2;
            // The converted string is freed with dyh right after the native call, and only if the
            // conversion returned non-null; SetLabelImg and RemoveLabel follow the same pattern.
            name2 = Module1.ManagedString2UnmanagedStringA(name);
            int rst,rst2;
            rst = Module1.dwu((CG3DDisplayTool*)m_pBasTool, name2);
            if (name2 != null)
            {
                Module1.dyh((void*)name2);
            }
            name2 = null;
            rst2 = rst;
            return rst2;
        }

        public unsafe void SetLabelImg(string imgName) 
        {
            sbyte* imgName2;
            imgName2 = Module1.ManagedString2UnmanagedStringA(imgName);
            Module1.dwt((CG3DDisplayTool*) m_pBasTool, imgName2);
            if (imgName2 != null)
            {
                Module1.dyh((void*)imgName2);
            }
            imgName2 = null;
        }// end SetLabelImg

       /// <summary>
        /// 移去显控子对象
       /// </summary>
       /// <param name="labName"></param>
       /// <returns></returns>
        public unsafe int RemoveLabel(string labName)
        {
            int retVal, retVal2;
            sbyte* labName2;
            labName2 = Module1.ManagedString2UnmanagedStringA(labName);
            retVal = Module1.dws((CG3DDisplayTool*) m_pBasTool, labName2);
            if (labName2 != null)
            {
                Module1.dyh((void*)labName2);
            }
            labName2 = null;
            retVal2 = retVal;
            return retVal2;
        }//end RemoveLabel

        /// <summary>
        /// 清除图上所有显控要素
        /// </summary>
        /// <returns></returns>
        public unsafe int RemoveAllLabel()
        {
            // Returns dwr's result unchanged.
            int retVal = Module1.dwr((CG3DDisplayTool*)m_pBasTool);
            return retVal;
        }//end RemoveAllLabel

        // methods
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // ReleaseManaged here calls ejz, so both branches run ejz first and then the base
            // cleanup with ejt inside finally.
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
                    ejz();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }


    }
}
