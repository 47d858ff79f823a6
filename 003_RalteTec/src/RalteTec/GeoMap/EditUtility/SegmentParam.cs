/*
 * Plain data class with public Slope, Intercept and Vert fields and no behavior.
 */
using RalteTec.GeoMap.EditUtility;
using RalteTec.GeoObjects.Geometry;
using System.Runtime.CompilerServices;

namespace RalteTec.GeoMap.EditUtility
{
    public class SegmentParam
    {
        public double Intercept;
        public bool Vert;
        public double Slope;
    }
}
