namespace RalteTec.GeoObjects.SpatialRef
{
    /// <summary>
    /// 坐标单位结构
    /// </summary>
    public enum SRefLenUnit  //　coord_unit
    {
        /// <summary>
        /// DMS, Degree, Radian and Minute are declared out of numeric order; stored codes follow
        /// the numbers, not the order written.
        /// </summary>
        Unknown=0,
        MilliMeter=1,   /*mm */
        Meter=2,        /*Meter       米*/
        Second=3,       /*Second     秒*/
        DMS=5,
        Degree=4,      /*Degree       度*/
        Foot=6,         /*Feet    英尺*/
        Radian=8,      /*Radian     弧度*/
        Minute=7,       /*Minute      分*/
        Grad=9,         /*Grad   百分度*/
        KiloMeter=10,  /*千米*/
        DeciMeter=11,    /*分米*/
        CentiMeter=12,   /*厘米*/
        Inch=13,   /*英寸*/
        Yard=14,   /*码*/
        SeaMile=15,   /*海里*/
        Mile=16,   /*英里*/
        DM_S=17,    /*度分秒,不带前缀 DD_MMSS.SS 格式 */
        D_MS=18,    /*度分秒,带前缀D MM'SS.SS" 格式
                  非度分秒单位默认选度分秒时的样式 */
    }
}
