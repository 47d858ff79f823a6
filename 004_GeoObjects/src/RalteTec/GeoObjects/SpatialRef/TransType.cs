/*
 * Transform kinds: none, move, rotate and enlarge, numbered 0 to 3.
 */
namespace RalteTec.GeoObjects.SpatialRef
{
    /// <summary>
    /// 转换关系
    /// </summary>
    public enum TransType
    {
        NoTrans=0,
        Move=1,
        Rotate=2,
        Enlarge=3
    }
}
