/*
 * Binds a terrain section tool to a scene control and a start flag. The constructor only stores
 * that state, and disposal runs OnDispose, then the base G3DBasTool cleanup.
 */
using System.Windows.Forms;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.Scene3D
{
    /// <summary>
    /// 地形剖切工具类
    /// </summary>
    public class TerrainCutTool : G3DBasTool
    {
		//是否开始
		private bool m_bStart;
		//控件类对象
		private SceneControl m_control;
		public TerrainCutTool(SceneControl control)
		{
		    // bSuc stays false only if an assignment throws; the finally then disposes the
		    // half-built tool.
		    bool bSuc = false;
		    try
		    {
		        m_bStart = false;
		        m_control = control;
		        bSuc = true;
		    }
		    finally
		    {
		        if (!bSuc)
		            Dispose(true);
		    }
		}

		private void OnDispose(bool disposing)
        {

        }

        /// <summary>
        /// Both branches match, and the finally runs base disposal even if OnDispose throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
