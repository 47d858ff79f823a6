/*
 * Ten region topology error kinds valued 1 to 10. Cross is 4 even though it is declared last, and
 * no member is 0.
 */
namespace RalteTec.Analysis.SpatialAnalysis
{
    public enum RegTopErrType
    {
        OverLap = 1,
        Small = 2,
        LessFour = 3,
        Slit = 5,
        CrossIn = 6,
        OutDistance = 7,
        Contain = 8,
        Inner = 9,
        NotCross = 10,
        Cross = 4
    }
}
