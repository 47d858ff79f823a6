/*
 * Declares a fieldless four-byte struct that is used only through pointers. Its two static helpers
 * pass those pointers unchanged to Module1.buu and Module1.bvh and do not check them first.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using ATL;

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    [NativeCppClass]
    unsafe struct NativeRecordOps
    {
        /// <returns cref="void"/>
        [SpecialName]
        public static void CopyInto(NativeRecordOps* destination, NativeRecordOps* source)
        {
            // The destination pointer goes first and the source pointer second.
            Module1.buu(destination, source);
        }

        /// <returns cref="void"/>
        [SpecialName]
        public static void Destroy(NativeRecordOps* record)
        {
            Module1.bvh(record);
        }
    }
}
