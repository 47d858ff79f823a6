namespace RalteTec.Scene3D
{
    //
    //   总结:
    //     量算类型
    public enum LengthMeasureType : short
    {
        //
        //   总结:
        //     垂直距离
        Vertical_Length = 3,
        //
        //   总结:
        //     水平距离
        Horizon_Length = 2,
        //
        //   总结:
        //     直线距离
        Direct_Length = 1,
        //
        //   总结:
        //     表面距离
        Surface_Length = 0
    }

    //
    //   总结:
    //     面积类型
    public enum AreaMeasureType : short
    {
        /// <summary>
        /// Polygon area, the only non-default member.
        /// </summary>
        Polygon_Area = 1,
        //
        //   总结:
        //     圆型面积
        Circle_Area = 0
    }


    /// <summary>
    /// No zero member, so default(CustomDisplayType) matches none of these modes.
    /// </summary>
    public enum CustomDisplayType
    {
        /// <summary>
        /// Translucent display mode.
        /// </summary>
        Translucent = 3,
        //
        //   总结:
        //     高亮度显示方式
        HighLight = 2,
        //
        //   总结:
        //     Flash
        Flash = 1
    }
}
