/*
 * Nine overlay operations, numbered 0 to 8 in the order they are declared, from Ovly_Union to
 * Ovly_UpDate.
 */
namespace RalteTec.Analysis.SpatialAnalysis
{
    public enum OverlayType
    {
        Ovly_Union = 0,
        Ovly_Inter = 1,
        Ovly_Sub = 2,
        Ovly_InClip = 3,
        Ovly_OutClip = 4,
        Ovly_Overlay = 5,
        Ovly_SymDiff = 6,
        Ovly_Ident = 7,
        Ovly_UpDate = 8
    }
}
