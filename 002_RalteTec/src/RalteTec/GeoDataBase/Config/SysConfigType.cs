namespace RalteTec.GeoDataBase.Config
{
    /// <summary>
    /// 地理数据库配置文件中每一类的类型
    /// </summary>
    public enum SysConfigType
    {
        /// <summary>
        /// Empty is -1 so it sits outside the 0 to 6 range of real config kinds; it marks no valid
        /// type and is not itself a config entry.
        /// </summary>
        Empty = -1,//表示该类型为空，无效

        /// <summary>
        /// 符号库配置文件(windows7,xp64位)
        /// </summary>
        SLib6x_Directory = 6,

        /// <summary>
        /// 栅格库
        /// </summary>
        CLib6x_Directory = 5,

        /// <summary>
        /// 显示属性
        /// </summary>
        Display_Field = 4,

        /// <summary>
        /// 多媒体设置
        /// </summary>
        MultiMedia_Directory = 3,

        /// <summary>
        /// 缓存模块
        /// </summary>
        Cache_Module = 2,

        /// <summary>
        /// 图形缓存
        /// </summary>
        Graph_Cache = 1,

        /// <summary>
        /// Cache池的大小
        /// </summary>
        Cache_Pagepoolsize = 0
    }
}
