namespace RalteTec.Scene3D
{
    //
    //   总结:
    //     线段显示样式
    //
    //   备注:
    //     线段绘制样式类
    public enum LineStyle
    {
        //
        //   总结:
        //     虚线类型
        LINE_STYLE_DASHDOTDOT = 4,
        //
        //   总结:
        //     虚线类型
        LINE_STYLE_DASHDOT = 3,
        //
        //   总结:
        //     虚线类型
        LINE_STYLE_DOT = 2,
        //
        //   总结:
        //     虚线类型
        LINE_STYLE_DASH = 1,
        //
        //   总结:
        //     实线类型
        LINE_STYLE_SOLID = 0
    }
}
