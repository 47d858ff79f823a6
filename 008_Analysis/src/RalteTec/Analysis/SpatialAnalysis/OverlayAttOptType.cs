/*
 * Three attribute options for overlay results, numbered 0 to 2.
 */
namespace RalteTec.Analysis.SpatialAnalysis
{
    public enum OverlayAttOptType
    {
        IgnoreAtt = 0,
        KeepAtt = 1,
        MultiFeature = 2
    }
}
