/*
 * Adds one member to IGeometry: CalRect3D, which returns a Rect3D.
 */
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.SpatialRef;
namespace RalteTec.GeoObjects.Geometry3D
{
    public interface IGeometry3D : IGeometry
    {
        Rect3D CalRect3D();
    }
}
