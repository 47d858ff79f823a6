// String marshalling shared by every part: the lowest part holds it.
internal partial class Module1 {
    /// <summary>
    /// Copies the text into a malloc block sized strlen plus one for the terminating zero (e.g.
    /// "abc" needs 4 bytes), then frees the temporary HGlobal copy; the caller owns the result.
    /// </summary>
    internal unsafe static sbyte* ManagedString2UnmanagedStringA(string strIn) {
        sbyte* pResult;
        sbyte* pTemp;
        var pManagedString = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(strIn);
        pTemp = (sbyte*)(pManagedString.ToPointer());
        // A null string marshals to a zero pointer, so nothing is allocated.
        if (pTemp == null)
            return null;
        pResult = (sbyte*)malloc((uint)(strlen(pTemp) + 1));
        strcpy(pResult, pTemp);
        System.Runtime.InteropServices.Marshal.FreeHGlobal(pManagedString);
        return pResult;
    }
    internal unsafe static char* ManagedString2UnmanagedStringW(string strIn) {
        char* pResult;
        uint nUnmanagedStrLen;
        char* pTemp;
        var pManagedString = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(strIn);
        pTemp = (char*)(pManagedString.ToPointer());
        nUnmanagedStrLen = (uint)(wcslen(pTemp) + 1);
        uint nBytes;
        // Each UTF-16 char takes 2 bytes, so "ab" plus its terminator gives 3 chars and 6 bytes;
        // lengths above 2147483647 are capped at uint.MaxValue so the doubling cannot wrap.
        if (nUnmanagedStrLen <= 2147483647) {
            nBytes = (uint)(nUnmanagedStrLen * 2);
        } else {
            nBytes = 4294967295;
        }
        pResult = (char*)malloc(nBytes);
        wcscpy(pResult, pTemp);
        System.Runtime.InteropServices.Marshal.FreeHGlobal(pManagedString);
        return pResult;
    }
    internal unsafe static string UnManagedString2ManagedStringA(sbyte* chIn) {
        // Reads bytes up to the first zero and converts them to a managed string.
        var result = System.Runtime.InteropServices.Marshal.PtrToStringAnsi((System.IntPtr)((void*)chIn));
        return result;
    }
    internal unsafe static string UnManagedString2ManagedStringW(char* chIn) {
        var result = System.Runtime.InteropServices.Marshal.PtrToStringUni((System.IntPtr)((void*)chIn));
        return result;
    }
}
