/*
 * Holds two sets of three double coordinates, x/y/z and xp/yp/zp.
 */
namespace RalteTec.GeoObjects.SpatialRef
{
    public class Pnt3Struct
    {
        public double x;
        public double y;
        public double z;
        public double xp;
        public double yp;
        public double zp;
    }
}
