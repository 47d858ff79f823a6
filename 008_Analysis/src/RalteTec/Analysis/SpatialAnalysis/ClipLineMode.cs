/*
 * Two line clip modes: Com_Mode is 0 and Ref_Mode is 1.
 */
namespace RalteTec.Analysis.SpatialAnalysis
{
    public enum ClipLineMode
    {
        Com_Mode = 0,
        Ref_Mode = 1
    }
}
