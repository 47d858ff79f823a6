namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图例公用间隔与尺寸描述信息类
    /// </summary>
    public class CommGapInfo
    {
        #region 公共属性
        /// <summary>
        /// 图例标题项与图例说明项之间的间隔
        /// </summary>
        public double GapLayertitleItem;


        /// <summary>
        /// 图例说明项之间的间隔
        /// </summary>
        public double GapItems;


        /// <summary>
        /// 第一列图例符号之间的间隔
        /// </summary>
        public double GapFirst;


        /// <summary>
        /// 第二列图例符号之间的间隔
        /// </summary>
        public double GapSecond;

        /// <summary>
        /// 图例符号示样宽度
        /// </summary>
        public double PatchWidth;

        /// <summary>
        /// 图例符号示样高度
        /// </summary>
        public double PatchHeight;

        /// <summary>
        ///  备用保留字段
        /// </summary>
        public string Reserved;
        #endregion
    }
}// namespace RalteTec.GeoMap
