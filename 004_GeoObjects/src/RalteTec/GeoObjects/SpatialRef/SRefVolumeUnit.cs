namespace RalteTec.GeoObjects.SpatialRef
{
    /// <summary>
    /// 体积单位
    /// </summary>
    public enum SRefVolumeUnit
    {
        /// <summary>
        /// Volume codes start at 64; 68 is not used.
        /// </summary>
        CuMM = 64, /*Cubic_Millimeter   立方毫米*/
        CuCM = 65, /*    立方厘米*/
        CuDM = 66, /*    立方分米*/
        CuM = 67, /*Cubic_Meter   立方米*/
        CuInch = 69, /*    立方英寸*/
        CuFoot = 70, /*    立方英尺*/
        CuYard = 71, /*    立方码*/
    }
}
