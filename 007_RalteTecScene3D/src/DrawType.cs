namespace RalteTec.Scene3D
{
    //
    //   总结:
    //     可用画图类型
    //
    //   备注:
    //     绘制类型
    public enum DrawType
    {
        /// <summary>
        /// Label has the highest value, 4; existing values must keep their numbers since callers
        /// may pass them as integers.
        /// </summary>
        DRAW_TYPE_LABEL = 4,
        //
        //   总结:
        //     椭圆
        DRAW_TYPE_ELLIPSE = 3,
        DRAW_TYPE_POLYGON = 2,
        DRAW_TYPE_RECTANGLE = 1,
        //
        //   总结:
        //     折线
        DRAW_TYPE_LINES = 0
    }
}
