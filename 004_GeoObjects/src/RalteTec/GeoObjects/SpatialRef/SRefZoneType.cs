namespace RalteTec.GeoObjects.SpatialRef
{
    /// <summary>
    /// 投影带类型
    /// </summary>
    public enum SRefZoneType
    {
        Unknown = -1,
        /// <summary>
        /// Zero is the 6-degree zone, one is 3-degree and two is 1.5-degree.
        /// </summary>
        Degree6 = 0,    /*6度带 */
        Degree3 = 1,    /*3度带 */
        Degree1P5 = 2,  /*1.5度带  */
    }
}
