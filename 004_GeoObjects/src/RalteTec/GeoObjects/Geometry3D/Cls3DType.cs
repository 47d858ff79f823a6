/*
 * 3D class codes; 11 and 12 match GeomType's Surface and Entity values.
 */
namespace RalteTec.GeoObjects.Geometry3D
{
    /// <summary>
    /// 几何实体类型
    /// </summary>
    public enum Cls3DType
    {
        Unknown = -1,
        FCLS_SSURFACE = 11,
        FCLS_SENTITY = 12
    }
}
