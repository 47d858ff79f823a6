namespace RalteTec.GeoObjects.SpatialRef
{
    /// <summary>
    /// 投影种类
    /// </summary>
    public enum SRefPrjType//投影参数
    {
        /// <summary>
        /// Members after LonLat number implicitly from zero, so inserting or reordering entries
        /// changes every later stored projection code.
        /// </summary>
        LonLat = 0,   //　经纬度
        UTM,          //　UTM投影
        Albers_CEQA,	    //　Albers_CEQA
        Lambert_CC,	    //　Lambert_CC
        Mercator,	    //　Mercator投影
        GaussKruger,    //　高斯-克寻席投影
        Polyconic,	    //　Polyconic投影
        EQ_DC,	        //　EQ_DC投影
        Mercator_Transverse,//横轴墨卡托投影
        StereoGraphic,  //　StereoGraphic投影
        Lambert_AEQA,	//　Lambert_AEQA投影
        Azimuthal_EQD,	//　Azimuthal_EQD投影
        Gnomonic,	        //　Gnomonic投影
        Orthographic,   //　Orthographic投影
        General_VNSP,	//  General_VNSP投影
        Sinusoidal,     //　Sinusoidal投影
        Equirectangular,//　Equirectangular投影
        Miller_Cylindrical,
        VDG_I,	//范德格瑞纳Ⅰ型投影
        Mercator_Oblique,//　Mercator_Oblique投影
        Polar_Srereographic,//Polar_Srereographic投影
        Tan_Diff_Woof,	//　Tan_Diff_Woof投影
        EQ_Diff_Woof, //　EQ_Diff_Woof投影
        Web_Mercator, //　Web_Mercator投影
        Bonne_Ellipsolid,//　伯尔纽墨卡脱投影
        Bonne_Sphere, //　伯尔纽球面投影
        Winkel_II,    //　温克尔Ⅱ型投影
    }
}
