/*
 * Two buffer joint styles: 0 is Circle_Angle and 1 is Sharp_Angle.
 */
namespace RalteTec.Analysis.SpatialAnalysis
{
    public enum BufJointType
    {
        Circle_Angle = 0,
        Sharp_Angle = 1
    }
}
