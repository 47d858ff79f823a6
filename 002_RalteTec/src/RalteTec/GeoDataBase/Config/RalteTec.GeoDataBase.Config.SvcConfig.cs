/*
 * Static queries over configured services. Count passes the native count straight through. Exist
 * converts the name to an ANSI buffer and asks cfg_IsSvcExist about it; it treats only a positive
 * result as found and returns false for a null or empty name.
 */
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.Config
{
    public class SvcConfig
    {
        public static int Count => Module1.cfg_GetSvcCount();

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool Exist(string name)
        {
            sbyte* ptr = null;
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            ptr = Module1.ManagedString2UnmanagedStringA(name);
            if (ptr == null)
            {
                return false;
            }
            int num = Module1.cfg_IsSvcExist(ptr);
            Module1.dyb((void*)ptr);
            return num > 0;
        }
    }
}
