namespace RalteTec.RasAnalysis
{
    /// <summary>
    /// 傅立叶变换编辑器类
    /// </summary>
    public class FftEditor
    {
        /// <summary>
        /// FftEditor类的构造函数
        /// </summary>
        public FftEditor()
        {
        }
    }
}
