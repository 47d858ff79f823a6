/*
 * Numbers axis directions so that each positive axis value is its opposite's value plus four, with
 * None (3) between the two groups.
 */
namespace RalteTec.Scene3D
{
    public enum AxisDirection
    {
        //
        //   总结:
        //     拉伸类型
        Extends_Type = 7,
        Axis_Z = 6,
        Axis_Y = 5,
        Axis_X = 4,
        //
        //   总结:
        //     无方向
        None = 3,
        Opposite_Z = 2,
        Opposite_Y = 1,
        Opposite_X = 0
    }
}
