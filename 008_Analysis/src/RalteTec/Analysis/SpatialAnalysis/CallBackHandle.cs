/*
 * Callback taking a feature class, a long oid and a short nop, and returning an int.
 */
namespace RalteTec.Analysis.SpatialAnalysis
{
    using RalteTec.GeoDataBase;

    public delegate int CallBackHandle(SFeatureCls sfcls, long oid, short nop);
}
