/*
 * Declares two internal native-layout structs whose static Assign methods pass both pointers on to
 * a Module1 routine and return nothing.
 */
namespace std {
  [Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(64)]
  [System.Runtime.CompilerServices.NativeCppClass]
  internal struct PointerAllocator {
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void AssignC(std.PointerAllocator* a, std.PointerAllocator* b) => Module1.bkw(a, b);
  }

  /// <summary>
  /// Same pattern as PointerAllocator, forwarding to Module1.blf.
  /// </summary>
  [Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(64)]
  [System.Runtime.CompilerServices.NativeCppClass]
  internal struct ShortAllocator {
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void AssignD(std.ShortAllocator* a, std.ShortAllocator* b) => Module1.blf(a, b);
  }
}
