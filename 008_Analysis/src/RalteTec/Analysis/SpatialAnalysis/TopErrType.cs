/*
 * Eight topology error kinds valued 1 to 8, so the default value 0 matches no member.
 */
namespace RalteTec.Analysis.SpatialAnalysis
{
    public enum TopErrType
    {
        DangleArc = 1,
        RepeatArc = 2,
        AcrossArc = 3,
        SelfCrossArc = 4,
        RepeatXYZ = 5,
        SingleDot = 6,
        PolyInvalid = 7,
        ShortArc = 8
    }
}
