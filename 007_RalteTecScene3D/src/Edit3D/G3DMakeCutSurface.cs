/*
 * Builds a cutting surface in a 3D scene from the polyline whose points are held in the native
 * list m_dots. On a right mouse-up with at least two points and a scene box, it stretches the line
 * to the box and has CreateCutFoldSurf build a surface into a new GeoAnySurface. That surface is
 * copied into the model's own surface and its center is recomputed. Any entity this tool appended
 * earlier is then swapped for the model, and Finish is raised. OnMouseUp does nothing until Start
 * has set m_bInit, and Stop removes the appended entity before releasing the tool.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalteTec.GeoMap;

namespace RalteTec.Scene3D.Edit3D
{
    public partial class G3DMakeCutSurface : G3DBasTool
    {
        private bool m_bInit;
        private Result3DSet m_set;
        private SceneControl m_control;
        private UInt32 m_state;
        /// <summary>
        /// Native point list; cgd gives its count and cgg empties it, which happens after each
        /// right click whether or not a surface was made.
        /// </summary>
        private unsafe std.ci* m_dots;
        /// <summary>
        /// Passed once to cfv with 1 and then set to null, so the same display is never passed
        /// twice.
        /// </summary>
        private unsafe CG3DXORLineisplay* m_drawline;
        private unsafe CG3DCatchBaseTool* m_drawpoint;
        private unsafe SCENE_3DBOX* m_pBox;
        /// <summary>
        /// Scene id of the model last appended; a positive value means an entity is present and is
        /// removed before the next append and in Stop.
        /// </summary>
        private int m_entityid;
        private unsafe CGModel* m_model;
        /// <summary>
        /// Fetched from m_model through dwo on first use and reused afterwards, so each later cut
        /// is written into it by dwn.
        /// </summary>
        private unsafe CAnySurface* m_anysurface;
        private unsafe D_3DOT* m_pCenter;
        /// <summary>
        /// Gates the ctn call on m_pBasTool in Stop.
        /// </summary>
        private bool m_isNew;
        // methods
        private void ReleaseManaged()
        {
            ekb();
        }

        /// <summary>
        /// Returns 0 on every path; only the right button does any work.
        /// </summary>
        public override unsafe Int32 OnMouseUp(System.Object sender, MouseEventArgs e)
        {
            int retVal;
            Model pModel = null;
            RalteTec.GeoObjects.Geometry3D.GeoAnySurface anySurface = null;
            CG3DXORLineisplay* drawLine;
            int pNumPt;
            ToolEventArgs toolEvent;
            RalteTec.GeoObjects.Info.RegInfo regInfo = null;
            toolEvent = null;
            if (!m_bInit)
            {
                retVal = 0;
                return retVal;
            }
            if (e.Button == MouseButtons.Right)
            {
                pNumPt = (int)Module1.cgd(m_dots);
                // A line needs two points: after one click and a right click, pNumPt is 1, so the
                // points are cleared and the line display dropped without building anything.
                if (pNumPt < 2 || m_pBox == null)
                {
                    Module1.cgg(m_dots);
                    if (m_drawline != null)
                    {
                        drawLine = m_drawline;
                        if (drawLine != null)
                        {
                            Module1.cfv(drawLine, 1);
                        }
                    }
                    m_drawline = null;
                    retVal = 0;
                    return retVal;
                }
                anySurface = new RalteTec.GeoObjects.Geometry3D.GeoAnySurface();
                MAT_INFOstruct* info;
                IntPtr info1;
                IntPtr pInSurface = anySurface.Handle;
                CAnySurface* anySurface1 = (CAnySurface*)pInSurface.ToPointer();
                // Runs before CreateCutFoldSurf so the surface is built from the line stretched to
                // the box rather than from the clicked segment alone.
                Module1.ExtendFoldLinToBoxF(m_pBox, m_dots, pNumPt);
                int rst = Module1.CreateCutFoldSurf(m_pBox, m_dots, anySurface1);
                if (m_drawline != null)
                {
                    drawLine = m_drawline;
                    if (drawLine != null)
                    {
                        Module1.cfv(drawLine, 1);
                    }
                }
                m_drawline = null;
                // A result below 1 means no surface; the points are cleared, but the earlier
                // entity and m_anysurface are left as they were.
                if (rst < 1)
                {
                    Module1.cgg(m_dots);
                    retVal = 0;
                    return retVal;
				}
                if (m_anysurface == null)
                {
                    m_anysurface = Module1.dwo(m_model);
                }
                IntPtr intPtr = anySurface.Handle;
                Module1.dwn(m_anysurface, (CAnySurface*)intPtr.ToPointer());
                Module1.CalCutSurfaceCenterDot(m_anysurface, m_pCenter);
                IntPtr intPtr1 = new IntPtr((void*)m_model);
                pModel = new Model(intPtr1);
                regInfo = pModel.GetRegionInfo();
                info1 = regInfo.Handle;
                info = (MAT_INFOstruct*)info1.ToPointer();
                *(int*)((IntPtr)info + 6) = 3;
                // Removing the old entity first keeps at most one cut surface from this tool in
                // the scene; m_entityid then holds the new id.
                if (m_entityid > 0)
                {
                    m_control.Remove((UInt32)m_entityid);
                }

                m_entityid = (int)m_control.Append(pModel);				
                // Finish receives the GeoAnySurface built on this click, not m_anysurface.
                toolEvent = new ToolEventArgs(0, anySurface);
                raise_Finish(this, toolEvent);
                Module1.cgg(m_dots);
            }
            retVal = 0;
            return retVal;

		}

		/// <summary>
		/// Init runs only while m_bInit is false, so a failed Init is retried on the next Start.
		/// </summary>
		public override void Start()
		{
			if (!m_bInit)
			{
				m_bInit = Init();
			}
		}
		
		/// <summary>
		/// Order: native release when m_isNew, removal of the appended entity, detach from the
		/// control, then Free.
		/// </summary>
		public override unsafe void Stop()
		{
			if (m_pBasTool != null && m_isNew)
			{
				Module1.ctn((CGIS3DPickTool*)m_pBasTool);
			}
			if (m_entityid > 0)
			{
				m_control.Remove((UInt32)m_entityid);
			}
			if (m_control != null)
			{
				m_control.SetActiveTool(null);
			}
			Free();
		}
		
		/// <summary>
		/// Both branches end in base.Dispose with the same flag; the finally blocks run that base
		/// cleanup even if this class's own release throws.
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
					ekb();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
