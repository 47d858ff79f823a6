namespace RalteTec.GeoDataBase.Config
{
    /// <summary>
    /// 地理数据库配置文件中的目录类型
    /// </summary>
    public enum SysConfigDirType
    {
        /// <summary>
        /// 根路径 (C:/GISData/cfg)   
        /// </summary>
        Root = 0,
        /// <summary>
        /// 影像处理wizard文件存放目录(C:/MapGISMSI/sarFiles)  
        /// </summary>
        SARFiles = 15,
        /// <summary>
        /// 影像转换配置文件存放目录(C:/GISData/rasCfgs)
        /// </summary>
        Raster = 14,
        /// <summary>
        /// ModisGIC工程投影信息配置文件存放目录(C:/GISData/ModisProjInfo )
        /// </summary>
        ProjInfo = 13,
        /// <summary>
        /// ModisGIC自定义投影配置文件存放目录(C:/GISData/ModisProjInfo)
        /// </summary>
        Projection = 12,
        /// <summary>
        /// ModisGIC投影配置文件存放目录(C:/GISData/ModisProjInfo)
        /// </summary>
        Modis = 11,
        /// <summary>
        /// lmf格式专题图模板文件存放目录(C:/GISData/MapTemplate)
        /// </summary>
        MapTemplate = 10,
        /// <summary>
        /// 符号化表达配置文件存放目录(C:/GISData/MapLenrender)
        /// </summary>
        MapRepresent = 9,
        /// <summary>
        /// 概化配置文件存放目录(C:/GISData/MapLenrender)
        /// </summary>
        MapGeneralization = 8,
        /// <summary>
        /// 图面整饰配置文件存放目录(C:/GISData/MapLenrender)
        /// </summary>
        MapDecoration = 7,
        /// <summary>
        /// 经纬度lut文件存放目录(C:/GISData/lut)
        /// </summary>
        LookupTable = 6,
        /// <summary>
        /// 格式转化配置文件存放目录(C:/GISData/ImgConvertion)
        /// </summary>
        ImgConvertion = 5,
        /// <summary>
        /// 超图格式配置文件存放目录(C:/GISData/Hyperfile)   
        /// </summary>
        HyperFile = 4,
        /// <summary>
        /// 不包含符号结点文件存放目录 
        /// </summary>
        BlankSysLib = 3,
        /// <summary>
        /// 默认符号库存放目录
        /// </summary>
        DefaultSysLib = 2,
        /// <summary>
        /// 坐标系统文件存放目录 
        /// </summary>
        CoordinateSystem = 1
    }

}
