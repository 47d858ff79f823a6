namespace RalteTec.GeoObjects.SpatialRef
{
    /// <summary>
    /// Seven-parameter datum shift: offsets Dx, Dy, Dz, rotations Wx, Wy, Wz, scale M, plus target
    /// ellipsoid values S2, A2, F2.
    /// </summary>
    public class ElpTransParam
    {
        public string TransName;//坐标系统变换的名称
        public int InCord;//输入坐标系入口
        public int InUnit;//输入坐标系单位
        public int OutCord;//输出坐标系入口
        public int OutUnit;//输出坐标系单位
        public int Type;//变换类型
        public int Lenunit;//长度单位
        public int Angunit;//角度单位
        public double Dx;// 两坐标轴相对偏移
        public double Dy; //两坐标轴相对偏移
        public double Dz; //两坐标轴相对偏移
        public double Wx; //图小相对于X轴的角度偏移值
        public double Wy; //图小相对于X轴的角度偏移值
        public double Wz; //图小相对于X轴的角度偏移值
        public double M; //比例到数
        public double S2;//椭球参数
        public double A2;//椭球参数
        public double F2;//  扁率 椭球参数
        public double Res1;//剩余非参数
        public double Res2;//剩余非参数
        /// <summary>
        /// Text formulas for checking results, one per axis, stored as strings.
        /// </summary>
        public string EquationX;//合理性计算公式x
        public string EquationY;//合理性计算公式y
        public string EquationZ;//合理性计算公式z
    }
}
