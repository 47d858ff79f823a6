/*
 * Gives access to the length result of a native measure tool held in m_pMeasureTool.
 * GetMeasureInfo wraps the tool's own memory rather than a copy, and Dispose runs OnDispose before
 * the base G3DBasTool cleanup.
 */
using System;
using System.Windows.Forms;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.Scene3D
{
    /// <summary>
    /// 空间量算工具
    /// </summary>
    public partial class LengthMeasureTool : G3DBasTool
    {
		//是否开始
		private bool m_bStart;
		//控件类对象
		private SceneControl m_control;
		//空间量算工具
		private unsafe GISLengthMeasureTool* m_pMeasureTool;
		public unsafe LinLengthInfo GetMeasureInfo()
		{
            LinLengthInfo pLinLengthInfo = null;
            pLinLengthInfo = null;
            // An m_size of zero or less yields null. m_pMeasureTool is read unchecked, so it must
            // already be set.
            if (m_pMeasureTool->m_size > 0)
            {
                // The wrapper points at m_hit inside the tool without owning it, so the result is
                // valid only as long as the tool is.
                System.IntPtr ptr = new System.IntPtr(&m_pMeasureTool->m_hit);
                pLinLengthInfo = new LinLengthInfo(ptr);
            }
            return pLinLengthInfo;
        }
    	
        protected override void Dispose(bool disposing)
        {
            // The finally still runs base disposal if OnDispose throws.
            if (disposing)
            {
                try
                {
                    OnDispose(disposing);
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
                    OnDispose(disposing);                    
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
	};
}
