namespace RalteTec.GeoObjects.SpatialRef
{
    /// <summary>
    /// 面积单位
    /// </summary>
    public enum SRefAreaUnit
    {
        /// <summary>
        /// Area codes start at 32, keeping them apart from length and volume unit codes.
        /// </summary>
        SqMM = 32, /*Square_Millimeter  平方毫米*/
        SqCM = 33, /*Square_Centimeter  平方厘米*/
        SqDM = 34, /*Square_Decimeter  平方分米*/
        SqM = 35, /*Square_Meter 平方米*/
        SqKM = 36, /*Square_Kilometer  平方公里*/
        SqInch = 37, /*Square_Inch  平方英寸*/
        SqFoot = 38, /*Square_Foot   平方英尺*/
        SqYard = 39, /*Square_Yard  平方码*/
        Are = 40, /*    公亩*/
        Acre = 41, /*Square_Acre  英亩*/
        Hectare = 42, /*Square_Hectare    公顷*/
        SqMile = 43, /*Square_Mile 平方英里*/
    }
}
