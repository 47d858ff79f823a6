namespace RalteTec.RasAnalysis
{  
    /// <summary>
    /// 柱状图分析功能类
    /// </summary>
    public class HistogramAnalysis
    {
        /// <summary>
        /// HistogramAnalysis类的构造函数
        /// </summary>
        public HistogramAnalysis()
        {
        }


    }
}
