namespace RalteTec.GeoObjects.SpatialRef
{
    /// <summary>
    /// 空间参考类型
    /// </summary>
    public enum SRefType
    {
        /// <summary>
        /// Implicit numbering from zero; the order must stay fixed because the values are stored
        /// codes.
        /// </summary>
        NOPAR = 0,	       	/*无参考							*/
        JWD,                    /*经纬度坐标参考				*/
        LOC,                    /*大地坐标参考					*/
        PRJ,                    /*投影坐标参考					*/
        XYZ,		        /*XYZ坐标参考					*/
        VTC,		        /*VTC坐标参考					*/
        PHG,                    /*配电坐标参考					*/
        SOS,		        /*SOS坐标参考					*/
        DSP,		        /*DSP文件坐标参考				*/
        MGC,			/*一天窗口 MapGIS客户端坐标参考	*/
    }
}
