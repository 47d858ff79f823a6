/*
 * Binds a model-edit tool to a scene control. The constructor only stores the control, and
 * disposal runs OnDispose, then the base G3DBasTool cleanup.
 */
using System.Windows.Forms;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.Scene3D
{	
    /// <summary>
    /// 模型编辑工具
    /// </summary>
    public class ModelEditTool : G3DBasTool
    {
		//控件类对象
		private SceneControl m_control;

		public ModelEditTool(SceneControl control)
        {
            // bSuc stays false only if the assignment throws; the finally then disposes the
            // half-built tool before the exception propagates.
            bool bSuc = false;
            try
            {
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
        /// 工具释放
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
