/*
 * Eight spatial query operators whose values 0 to 7 are explicit, so the order they are declared
 * in differs from their numeric order.
 */
namespace RalteTec.Analysis.SpatialAnalysis
{
    public enum GSQLOperType
    {
        Cross = 4,
        Disjoint = 1,
        Equal = 0,
        Intersect = 2,
        Overlay = 7,
        Contain = 6,
        Within = 5,
        Touch = 3
    }
}
