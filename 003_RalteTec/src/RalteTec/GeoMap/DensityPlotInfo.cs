namespace RalteTec.GeoMap
{
    #region Class DensityPlotInfo
    /// <summary>
    /// 散点图配置信息
    /// </summary>
    public class DensityPlotInfo
    {
        /// <summary>
        /// 默认构造器无参数
        /// </summary>
        public DensityPlotInfo()
        {
        }

        /// <summary>
        /// 符号库ID
        /// </summary>
        public int LibID;

        /// <summary>
        /// 符号库索引号
        /// </summary>
        public int Num;

        /// <summary>
        /// 符号ID
        /// </summary>
        public int SymID;

        /// <summary>
        /// 符号高度
        /// </summary>
        public float Height;

        /// <summary>
        /// 符号宽度;
        /// </summary>
        public float Width;
        /// <summary>
        /// 符号颜色
        /// </summary>
        public int SymClr;
        /// <summary>
        /// 符号笔宽
        /// </summary>
        public float PenWid;
    }
    #endregion // Class DensityPlotInfo
}
