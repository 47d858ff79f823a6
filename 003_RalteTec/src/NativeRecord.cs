/*
 * A 12-byte sequential native record type whose two static helpers pass record pointers straight
 * on to Module1.cvl and Module1.cvm.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=12)]
internal struct NativeRecord
{
    [SpecialName]
    public unsafe static void Combine(NativeRecord* left, NativeRecord* right)
    {
        Module1.cvl(left, right);
    }

    [SpecialName]
    public unsafe static void Destroy(NativeRecord* record)
    {
        Module1.cvm(record);
    }
}
