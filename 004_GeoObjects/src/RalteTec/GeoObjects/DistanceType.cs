/*
 * Distance measure modes, passed to IGeometryExp.Distance as its type argument.
 */
namespace RalteTec.GeoObjects
{
    /// <summary>
    /// 距离量测类型
    /// </summary>
    public enum DistanceType
    {
        Min=0,
        Max=1,
        Center=2
    }
}
