/// <summary>
/// The holder of the native topology object that TopoSFCls builds on: an SFeatureClsTopoAttNative,
/// released through ReleaseTopoAttribute.
/// </summary>
internal class NativeTopoHandle : SFeatureClsTopoAttNative
{
}

/// <summary>
/// The holder of the native analysis object behind TopoChecker and TopoOperation: a
/// SpatialAnalysisNative, freed with delete.
/// </summary>
internal class NativeCheckHandle : SpatialAnalysisNative
{
}
