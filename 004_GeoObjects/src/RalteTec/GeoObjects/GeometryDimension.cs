/*
 * Dimension codes whose values equal the dimension count; NoDim is -1.
 */
namespace RalteTec.GeoObjects
{
    /// <summary>
    /// 几何实体维数枚举
    /// </summary>
    public enum GeometryDimension
    {
        NoDim=-1,
        Dim2=2,
        Dim3=3
    }
}
