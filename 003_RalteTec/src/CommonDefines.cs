/*
 * Declares two internal native-layout types: ExtStru pairs a field type and a byte with a file
 * name, and CGVariant is an 8-byte sequential struct whose copy and clear operations are done by
 * Module1.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

#region 结构体类型
internal class ExtStru
{
    public RalteTec.GeoObjects.Att.FieldType Type;
    public byte Rev;
    public string FileName;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct CGVariant		// Size = 8
{
    // Methods
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void CopyValue(CGVariant* a, CGVariant* t)
    {
        // Both pointers go to Module1 unchanged, and this struct adds no checks of its own.
        Module1.CopyVariant(a, t);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void ClearValue(CGVariant* a)
    {
        Module1.ClearVariant(a);
    }

}
#endregion 结构体类型
