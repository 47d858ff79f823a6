namespace std {
  /// <summary>
  /// Native value types with a native assignment operation, each delegating the copy to a native
  /// routine.
  /// </summary>
  [Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(64)]
  [System.Runtime.CompilerServices.NativeCppClass]
  internal struct NativeBlockC2 {
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void AssignC(std.NativeBlockC2* a, std.NativeBlockC2* b) => Module1.bkw(a, b);
  }

  [Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(64)]
  [System.Runtime.CompilerServices.NativeCppClass]
  internal struct NativeBlockD {
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void AssignD(std.NativeBlockD* a, std.NativeBlockD* b) => Module1.blf(a, b);
  }
}
