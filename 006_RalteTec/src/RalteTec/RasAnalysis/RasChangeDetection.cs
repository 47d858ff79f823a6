using RalteTec.GeoDataBase.GeoRaster;

namespace RalteTec.RasAnalysis
{
    /// <summary>
    /// 遥感影像变化检测类
    /// </summary>
    public class RasChangeDetection
    {
        
        /// <summary>
        /// RasChangeDetection类的构造函数
        /// </summary>
        public RasChangeDetection()
        {
        }
    }
}
