namespace RalteTec.GeoObjects.SpatialRef
{
    /// <summary>
    /// Ellipsoid definition; A and B are the semi-axes, AF the flattening, R a sphere radius.
    /// </summary>
    public class ElpParam
    {
        public string Name;///名称
        public double A;//长轴
        public double B;//短轴
        public double AF;//扁率
        public double R;//球体半径
    }
}
