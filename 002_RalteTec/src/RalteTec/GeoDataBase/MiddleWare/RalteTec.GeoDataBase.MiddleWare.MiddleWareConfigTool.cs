/*
 * Holds the names and module file paths of one middleware and passes them to native code to check
 * a module, register the middleware or unregister it. Init stores six strings in private fields,
 * and CheckMidwareModule, RegistMiddleWare and UnRegistMiddleWare read them back.
 * CheckMidwareModule therefore returns false until Init has set all three module paths. Each
 * string is converted to an ANSI buffer held in a NativeStringHandle, which its using block
 * disposes when the call ends. No native object is held, so Dispose has nothing to release.
 */
using RalteTec.GeoObjects;
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.MiddleWare
{
    public class MiddleWareConfigTool : System.IDisposable
    {
        private string MidName;

        private string MidDesc;

        private string MidFileKey;

        private string ManagerDLL;

        private string XCtlDLL;

        private string ConfigDLL;

        public MiddleWareConfigTool()
        {
            // MidFileKey is not assigned here and starts as null by default like the others.
            MidName = null;
            MidDesc = null;
            ManagerDLL = null;
            XCtlDLL = null;
            ConfigDLL = null;
        }

        private void ReleaseResources()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Init(string midName, string midDesc, string midFileKey, string managerDLL, string xCLsDLL, string configDLL)
        {
            // Init fails only when midName and all three module paths are null; midDesc and
            // midFileKey are never checked. One of the four set is enough, so Init("x", null,
            // null, null, null, null) returns true and leaves the paths null.
            if (midName == null && managerDLL == null && xCLsDLL == null && configDLL == null)
            {
                return false;
            }
            MidName = midName;
            MidDesc = midDesc;
            MidFileKey = midFileKey;
            ManagerDLL = managerDLL;
            XCtlDLL = xCLsDLL;
            ConfigDLL = configDLL;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool CheckMidwareModule(MidwareModType moduleType, out MiddleWareType middleWareType)
        {
            middleWareType = MiddleWareType.Unknown;
            // All three paths must be set before the native check runs, whichever module
            // moduleType asks for.
            if (ConfigDLL == null || ManagerDLL == null || XCtlDLL == null)
            {
                return false;
            }
            using (NativeStringHandle moduleFile = new NativeStringHandle((sbyte*)null))
            {
                int moduleCode = 0;
                // Mng, Ctl and Cfg select codes 1, 2 and 3 and the matching stored path. Any other
                // moduleType passes code 0 and a null buffer.
                if (moduleType == MidwareModType.Module_Type_Mng)
                {
                    moduleCode = 1;
                    moduleFile.op_Assign(Module1.ManagedString2UnmanagedStringA(ManagerDLL));
                }
                else if (moduleType == MidwareModType.Module_Type_Ctl)
                {
                    moduleCode = 2;
                    moduleFile.op_Assign(Module1.ManagedString2UnmanagedStringA(XCtlDLL));
                }
                else if (moduleType == MidwareModType.Module_Type_Cfg)
                {
                    moduleCode = 3;
                    moduleFile.op_Assign(Module1.ManagedString2UnmanagedStringA(ConfigDLL));
                }
                int num2 = Module1.CheckMiddleWareModule((sbyte*)moduleFile, (sbyte)moduleCode);
                // Results from 100 upward name a middleware type. For example, 104 gives 104 - 100
                // = 4, which is OGR, and 111 gives ArcLocal. Any other value leaves Unknown.
                int num = num2 - 100;
                switch (num)
                {
                    case 0:
                        middleWareType = MiddleWareType.V6X;
                        break;
                    case 1:
                        middleWareType = MiddleWareType.ArcSDE;
                        break;
                    case 2:
                        middleWareType = MiddleWareType.MapInfo;
                        break;
                    case 3:
                        middleWareType = MiddleWareType.CAD;
                        break;
                    case 4:
                        middleWareType = MiddleWareType.OGR;
                        break;
                    case 5:
                        middleWareType = MiddleWareType.VCT;
                        break;
                    case 6:
                        middleWareType = MiddleWareType.SDO;
                        break;
                    case 7:
                        middleWareType = MiddleWareType.Access;
                        break;
                    case 11:
                        middleWareType = MiddleWareType.ArcLocal;
                        break;
                }
                // Success is judged on the raw result, so a positive code such as 150 returns true
                // with the type still Unknown.
                return num2 > 0;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RegistMiddleWare()
        {
            // The six handles start empty and receive their buffers only after every using is in
            // place. Each one is therefore disposed when the block ends, even if a later
            // conversion throws.
            using (NativeStringHandle name = new NativeStringHandle((sbyte*)null))
            using (NativeStringHandle desc = new NativeStringHandle((sbyte*)null))
            using (NativeStringHandle fileKey = new NativeStringHandle((sbyte*)null))
            using (NativeStringHandle managerDll = new NativeStringHandle((sbyte*)null))
            using (NativeStringHandle xClsDll = new NativeStringHandle((sbyte*)null))
            using (NativeStringHandle configDll = new NativeStringHandle((sbyte*)null))
            {
                name.op_Assign(Module1.ManagedString2UnmanagedStringA(MidName));
                desc.op_Assign(Module1.ManagedString2UnmanagedStringA(MidDesc));
                fileKey.op_Assign(Module1.ManagedString2UnmanagedStringA(MidFileKey));
                managerDll.op_Assign(Module1.ManagedString2UnmanagedStringA(ManagerDLL));
                xClsDll.op_Assign(Module1.ManagedString2UnmanagedStringA(XCtlDLL));
                configDll.op_Assign(Module1.ManagedString2UnmanagedStringA(ConfigDLL));
                // MiddleWareRegist gets the stored strings in the same order Init took them.
                return Module1.MiddleWareRegist((sbyte*)name, (sbyte*)desc, (sbyte*)fileKey, (sbyte*)managerDll, (sbyte*)xClsDll, (sbyte*)configDll);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool UnRegistMiddleWare()
        {
            using (NativeStringHandle name = new NativeStringHandle((sbyte*)null))
            {
                // Unregistering sends only the stored name.
                name.op_Assign(Module1.ManagedString2UnmanagedStringA(MidName));
                return Module1.MiddleWareUnRegist((sbyte*)name);
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
