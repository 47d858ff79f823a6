/*
 * A plain data class with no behaviour, holding two short flags, two strings, a Dots value and an
 * int array.
 */
namespace RalteTec.GeoMap
{
    using RalteTec.GeoObjects.Geometry;

    public class ClauseStruct
    {
        public short IsUseClause;
        public string AttClause;
        public string InfoClause;
        public Dots DotsArr;
        public int[] Ne;
        public short OutFlag;
    }
}
