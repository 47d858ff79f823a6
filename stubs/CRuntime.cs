// Stand-in for the C runtime that the native layer calls (memory, strings, new/delete), on Marshal and Buffer.
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Imitates C allocation, copy and string calls on Marshal's heap; unlike C, malloc throws
    /// OutOfMemoryException instead of returning null, and treats size zero as one byte.
    /// </summary>
    internal static void* malloc(uint size) => (void*)Marshal.AllocHGlobal((IntPtr)Math.Max(size, 1u));

    internal static void free(void* ptr)
    {
        if (ptr != null) Marshal.FreeHGlobal((IntPtr)ptr);
    }

    /// <summary>The kernel's operator new: zeroed memory of the object's size.</summary>
    internal static void* @new(uint size)
    {
        void* p = malloc(size);
        memset(p, 0, size);
        return p;
    }

    internal static void @delete(void* ptr) => free(ptr);

    internal static sbyte* AllocUnmanagedBuffer(uint len) => (sbyte*)@new(len);

    internal static void FreeUnmanagedBuffer(void* ptr) => free(ptr);

    internal static void* memcpy(void* dst, void* src, uint len)
    {
        Buffer.MemoryCopy(src, dst, len, len);
        return dst;
    }

    internal static void* memset(void* dst, int value, uint len)
    {
        byte* p = (byte*)dst;
        for (uint i = 0; i < len; i++) p[i] = (byte)value;
        return dst;
    }

    internal static uint strlen(sbyte* s)
    {
        uint n = 0;
        while (s[n] != 0) n++;
        return n;
    }

    internal static uint wcslen(char* s)
    {
        uint n = 0;
        while (s[n] != 0) n++;
        return n;
    }

    internal static sbyte* strcpy(sbyte* dst, sbyte* src)
    {
        memcpy(dst, src, strlen(src) + 1);
        return dst;
    }

    internal static char* wcscpy(char* dst, char* src)
    {
        memcpy(dst, src, (wcslen(src) + 1) * 2);
        return dst;
    }

    internal static sbyte* strncpy(sbyte* dst, sbyte* src, int count)
    {
        int i = 0;
        for (; i < count && src[i] != 0; i++) dst[i] = src[i];
        for (; i < count; i++) dst[i] = 0;
        return dst;
    }
}
