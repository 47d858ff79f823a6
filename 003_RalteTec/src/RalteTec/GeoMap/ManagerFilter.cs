namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图例过滤器
    /// </summary>
    public class ManagerFilter
    {
        // Methods
        //  <summary>
        //  缺省构建函数.
        //  用于创建过滤器
        //  </summary>
        public ManagerFilter()
        {
        }
        /// <summary>
        /// 是否加载到矩阵图例 
        /// </summary>
        public bool LoadLace;
        /// <summary>
        /// 是否加载到颜色带图例
        /// </summary>
        public bool LoadColorStrip;
        /// <summary>
        /// 是否加载到柱状图图例
        /// </summary>
        public bool LoadChart;
        /// <summary>
        /// 是否加载到标注图例
        /// </summary>
        public bool LoadLabel;
        /// <summary>
        /// 是否加载到复杂标注图例
        /// </summary>
        public bool LoadMatrixLabel;
        /// <summary>
        /// 是否加载到比例尺图例
        /// </summary>
        public bool LoadScaler;
        /// <summary>
        /// 是否加载到指北针图例
        /// </summary>
        public bool LoadNarrow;
        /// <summary>
        /// 是否加载到格网参考图例
        /// </summary>
        public bool LoadGrid;
        /// <summary>
        /// 是否加载到图副图例
        /// </summary>
        public bool LoadLegendBoard;
    }
}
