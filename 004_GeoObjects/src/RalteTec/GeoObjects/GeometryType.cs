namespace RalteTec.GeoObjects
{
    /// <summary>
    /// 几何实体类型
    /// </summary>
    public enum GeometryType
    {
        /// <summary>
        /// Comments group the codes by their GeomType family; the gap between 17 and 21 keeps the
        /// surface and entity codes apart.
        /// </summary>
        Unknown = -1,
        //Pnt
        Point = 1,
        Points = 2,
        //Arc
        Cir = 3,
        Cir3 = 4,
        Ellipse = 5,
        Arc = 6,
        Arc3 = 7, 
        //Line
        Rect = 8,
        Rect1 = 9,
        Spline = 10, 
        Bezier = 11, 
        VarLine=12,
        Lines=13,
        //Region
        Polygon=14,
        Polygons=15, 
        Geometrys=16,
        //Anno
        Anno=17,
        //Surface
        Anysurface = 21, 
        Multisurface=22,
        //Entity
        Anyentity=23,
        Multientity=24
    }
}
