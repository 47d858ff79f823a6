using RalteTec.GeoObjects.Geometry;
#region Using Directives
#endregion

namespace RalteTec.GeoMap
{
    #region Class DispParam 
    /// <summary>
    /// 配置图库信息参数
    /// </summary>
    public class DispParam
    {
        /// <summary>
        /// 构造器无参数
        /// </summary>
        public DispParam()
        {
            // OriPos is created up front so callers can set its coordinates without a null check.
            OriPos = new Dot();
        }
        
        /// <summary>
        /// 原始坐标
        /// </summary>
        public Dot OriPos;

        /// <summary>
        /// X方向比例尺;
        /// </summary>
        public double XScale;

        /// <summary>
        /// Y方向比例尺;
        /// </summary>
        public double YScale;

        /// <summary>
        /// 角度
        /// </summary>
        public double Angle;

    }
    #endregion // Class DispParam
}
