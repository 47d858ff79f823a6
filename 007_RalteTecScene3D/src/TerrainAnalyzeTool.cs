/*
 * Delivers terrain-analysis parameters to listeners. TerrainAnalyzeArgs carries a
 * TerrainAnalyzeInfo, and TerrainAnalyzeTool raises its Analyze event with such args through
 * raise_Analyze. The tool keeps the info given to SetAnalyzeInfo, calls UpdateData on a left mouse
 * release, and disposes through OnDispose, then the base G3DBasTool.
 */
using System;
using System.Windows.Forms;

namespace RalteTec.Scene3D
{
	//地形分析参数事件对象
	public class TerrainAnalyzeArgs: EventArgs
	{
        public TerrainAnalyzeArgs(TerrainAnalyzeInfo analyzeInfo)
        {
            m_analyzeInfo = analyzeInfo;
        }

		///	<summary>
		/// 获取分析参数	
		///	</summary>
		public TerrainAnalyzeInfo AnalyzeInfo
		{
			get { return m_analyzeInfo; }
		}

        private TerrainAnalyzeInfo m_analyzeInfo;
	}
    /// <summary>
    /// 地形分析工具
    /// </summary>
    public partial class TerrainAnalyzeTool : G3DBasTool
    {
        //事件委托代理
        public delegate void AnalyzeHandler(object sender, TerrainAnalyzeArgs args);

		//控件类对象
		private SceneControl m_control;

		//分析参数
		private TerrainAnalyzeInfo m_analyzeInfo;

		//地形分析工具
		private unsafe GISTerrainAnalyzeTool* m_pAnalyzeTool;

		//分析完成
        public event AnalyzeHandler Analyze;

		protected unsafe void raise_Analyze(Object value0, TerrainAnalyzeArgs value1)
		{
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            AnalyzeHandler snapShotEvent = Analyze;
            if (snapShotEvent != null)
            {
                snapShotEvent(value0, value1);
            }
		}

         public override int  OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                UpdateData();
            }
            // 0 is returned for every button, including the left one.
            return 0;
        }

		public void SetAnalyzeInfo(TerrainAnalyzeInfo info)
		{
			// Only the reference is stored; a later call replaces it, and null is accepted.
			m_analyzeInfo = info;
		}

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
