namespace RalteTec.Scene3D
{
    //
    //   备注:
    //     高程类型
    public enum ElevationType
    {
        //
        //   总结:
        //     相对于地表高程
        Relative = 2,
        //
        //   总结:
        //     贴地高程
        AsTerrain = 1,
        //
        //   总结:
        //     绝对高程
        Absolute = 0
    }
}
