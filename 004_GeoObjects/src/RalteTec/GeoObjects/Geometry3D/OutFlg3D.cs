/*
 * Result codes for 3D relations; Unknown is -1, the others run 0 to 3.
 */
namespace RalteTec.GeoObjects.Geometry3D
{
    /// <summary>
    /// 结果关系
    /// </summary>
    public enum OutFlg3D
    {
        Unknown = -1,
        REG3D_CONTAIN = 0,
        REG3D_OVERLAP = 1,
        REG3d_DISJOINT = 2,
        REG3D_MBR_OVERLAP = 3
    }
}
