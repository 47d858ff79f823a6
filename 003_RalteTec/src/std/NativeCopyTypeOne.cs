/*
 * Declares four internal native-class structs in namespace std, each with a static CopyFrom that
 * passes its two pointers to a matching Module1 copy routine. The structs hold no fields or logic
 * of their own, so the copy behaviour, including null handling, is whatever Module1 implements.
 */
namespace std
{
    #region Class

    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeCopyTypeOne
    {
        // Methods
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe static void CopyFrom(NativeCopyTypeOne* a, NativeCopyTypeOne* t)
        {
            // The pointers are forwarded unchanged in the order (a, t), and the other three
            // structs use the same order.
            Module1.CopyNativeTypeOne(a, t);
        }

    }
    #endregion // Class

    #region Class

    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeCopyTypeTwo
    {
        // Methods
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe static void CopyFrom(NativeCopyTypeTwo* a, NativeCopyTypeTwo* t)
        {
            Module1.CopyNativeTypeTwo(a, t);
        }

    }
    #endregion // Class

    #region Class

    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeCopyTypeThree
    {
        // Methods
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe static void CopyFrom(NativeCopyTypeThree* a, NativeCopyTypeThree* t)
        {
            Module1.CopyNativeTypeThree(a, t);
        }

    }
    #endregion // Class

    #region Class

    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeCopyTypeFour
    {
        // Methods
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe static void CopyFrom(NativeCopyTypeFour* a, NativeCopyTypeFour* t)
        {
            Module1.CopyNativeTypeFour(a, t);
        }

    }
    #endregion // Class
}
