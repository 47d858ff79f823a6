namespace RalteTec.GeoObjects.SpatialRef
{
    /// <summary>
    /// 垂直基准
    /// </summary>
    public enum SRefVDatumType   /* elev_datum  */
    {
        /// <summary>
        /// Zero to four are the vertical datum codes stored with a reference.
        /// </summary>
        Orthometric = 0,    //高程基准采用大地水准面
        Ellipsoidal = 1,    //高程基准采用椭球面
        GeoidModelDerived = 2,// 高程基准通过大气模式延迟
        AltitudeBarometric = 3, //基于气压面高度
        DepthDatum = 4, //层面
    }
}
