/*
 * Three info options for overlay results, numbered 0 to 2.
 */
namespace RalteTec.Analysis.SpatialAnalysis
{
    public enum OverlayInfoOptType
    {
        RandomInfo = 0,
        UsesAInfo = 1,
        UserBInfo = 2
    }
}
