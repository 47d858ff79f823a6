/*
 * Declares two native-layout structs, each with a static Assign that passes its target and source
 * pointers unchanged, in that order, to a separate Module1 routine.
 */
namespace std
{
    using Microsoft.VisualC;
    using System.Runtime.CompilerServices;

	[DebugInfoInPDB]
	[MiscellaneousBits(0x40)]
	[NativeCppClass]
	internal struct NativeLinkHelper
	{
		public static unsafe void Assign(NativeLinkHelper* target, NativeLinkHelper* source)
		{
			Module1.bcg(target, source);
		}
	}

	[MiscellaneousBits(0x40), NativeCppClass, DebugInfoInPDB]
	internal struct NativeEntryHelper
	{
		public static unsafe void Assign(NativeEntryHelper* target, NativeEntryHelper* source)
		{
			Module1.bpg(target, source);
		}
	}
}
