/*
 * Struct marked as a native C++ class. Its CopyValue hands the destination and source pointers, in
 * that order, to Module1.crn.
 */
namespace std
{
    using Microsoft.VisualC;
    using System.Runtime.CompilerServices;

    [DebugInfoInPDB, MiscellaneousBits(0x40), NativeCppClass]
    internal struct NativeCopyable
    {
        [SpecialName]
        public static unsafe void CopyValue(NativeCopyable* destination, NativeCopyable* source)
        {
            Module1.crn(destination, source);
        }
    }
}
