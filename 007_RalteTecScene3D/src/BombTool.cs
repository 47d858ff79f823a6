/*
 * Holds a scene control and a start flag for an explosion tool. The constructor only stores that
 * state, and disposal runs OnDispose, then the base G3DBasTool cleanup.
 */
using System.Windows.Forms;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.Scene3D
{
    /// <summary>
    /// 爆炸工具类
    /// </summary>
    public class BombTool : G3DBasTool
    {
		//是否开始
		private bool m_Start;
		//控件类对象
		private SceneControl m_control;

		public BombTool(SceneControl control)
		{
            // bSuc stays false only if an assignment throws; the finally then disposes the
            // half-built tool before the exception propagates.
            bool bSuc = false;
            try
            {
                m_Start = false; 
                m_control = control;
                bSuc = true;
            }
            finally
            {
                if (!bSuc)
                    Dispose(true);
            }
		}

        /// <summary>
        /// 释放工具
        /// </summary>
        private void OnDispose(bool disposing)
		{
 
		}

        /// <summary>
        /// Both branches do the same work, and the finally makes base disposal run even if
        /// OnDispose throws.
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
	}
}
