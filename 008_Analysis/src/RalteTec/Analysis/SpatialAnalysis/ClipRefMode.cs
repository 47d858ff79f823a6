/*
 * Two reference clip modes with explicit values 160 and 161, so the default value 0 matches no
 * member.
 */
namespace RalteTec.Analysis.SpatialAnalysis
{
    public enum ClipRefMode
    {
        New_Feature = 160,
        Update_Feature = 161
    }
}
