namespace RalteTec.GeoMap
{
    /// <summary>
    ///  图例项基本信息类
    /// </summary>
    public class BaseItemInfo
    {
        #region 公共成员

        /// <summary>
        /// 底色标记(true:指示进行填充;false:不填充)
        /// </summary>
        public bool FillBKCLR;

        /// <summary>
        /// 边框标记(true:需要显示框线;false:边框不显示)
        /// </summary>
        public bool DispFrame;

        /// <summary>
        /// 底色颜色
        /// </summary>
        public int BKCLR;

        /// <summary>
        /// 边框颜色
        /// </summary>
        public int FrameClr;

        /// <summary>
        ///  备用保留字段
        /// </summary>
        public string Reserved;

        #endregion
    }

    /// <summary>
    /// 图例的显示和描述信息结构体
    /// </summary>
    public class LegendShowInfo
    {
        #region 公共成员

        /// <summary>
        /// 是否显示类别码信息
        /// </summary>
        public bool ShowLabel;


        /// <summary>
        /// 是否显示重要属性信息
        /// </summary>
        public bool ShowDesp;

        /// <summary>
        ///  备用保留字段
        /// </summary>
        public string Reserved;

        #endregion 
    }

}// namespace RalteTec.GeoMap
