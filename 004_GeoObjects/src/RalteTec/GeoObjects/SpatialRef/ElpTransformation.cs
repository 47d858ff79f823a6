/*
 * Static methods give managed access to two native record sets, Elp parameters and Elp
 * transformation parameters. For each set they offer a count and a lookup by name or by index. The
 * transformation set can also be deleted from, cleared, and loaded from or saved to a file path.
 * Each lookup copies the native struct field by field into a new ElpParam or ElpTransParam, so the
 * caller holds a snapshot that is independent of the native memory. Names and paths are converted
 * to unmanaged sbyte strings that are freed after each call. Instances hold no state of their own.
 */
using System;

namespace RalteTec.GeoObjects.SpatialRef
{
    public class ElpTransformation : IDisposable
    {
        /// <summary>
        /// Asked of the native side on every read, not cached.
        /// </summary>
        public static int ElpCount
        {
            get
            {
                int count = Module1._GetElpCount();
                return count;
            }
        }

        /// <summary>
        /// fixed pins the caller's struct so its inline name array can be written through a
        /// pointer; the name is copied with strncpy capped at 40 bytes, and if the managed name
        /// cannot be converted the old name bytes stay as they were.
        /// </summary>
        private static  void ElpParamToGElpParam(ElpParam param, ref GElpParam gparam)
        {
            unsafe
            {
                fixed (GElpParam* nativegparam = &gparam)
                {
                    sbyte* nativename = nativegparam->sEllpName;
                    sbyte* strname = Module1.ManagedString2UnmanagedStringA(param.Name);
                    if (strname != null)
                    {
                        Module1.strncpy(nativename, strname, 40);
                        Module1.FreeUnmanagedBuffer(strname);
                    }
                    // The numeric fields are copied even when the name conversion failed.
                    nativegparam->dA = param.A;
                    nativegparam->dB = param.B;
                    nativegparam->dAf = param.AF;
                    nativegparam->dR = param.R;
                }
            }
        }

        /// <summary>
        /// Reads the name up to its terminator into a managed string, then copies the four numbers;
        /// the native struct is only read.
        /// </summary>
        private static void GElpParamToElpParam(ref GElpParam gparam, ref ElpParam param)
        {
            unsafe
            {

                fixed (GElpParam* nativegparam = &gparam)
                {
                    sbyte* nativename = nativegparam->sEllpName;
                    param.Name = Module1.UnManagedString2ManagedStringA(nativename);
                    param.A = nativegparam->dA;
                    param.B = nativegparam->dB;
                    param.AF = nativegparam->dAf;
                    param.R = nativegparam->dR;
                }
            }
        }

        /// <summary>
        /// Fills the first six doubles of the target in the order x, y, z, xp, yp, zp, so the
        /// pointer must have room for 48 bytes.
        /// </summary>
        private static unsafe void Pnt3StructToCPNT3STRUCT(Pnt3Struct pnt3, CPNT3STRUCT* pntstruct)
        {
            double* values = (double*)pntstruct;
            values[0] = pnt3.x;
            values[1] = pnt3.y;
            values[2] = pnt3.z;
            values[3] = pnt3.xp;
            values[4] = pnt3.yp;
            values[5] = pnt3.zp;
        }

        /// <summary>
        /// Returns null when the name cannot be converted or no record matches, and the converted
        /// name is freed on both the miss and the hit path.
        /// </summary>
        public static ElpParam GetElpParam(string name)
        {
            unsafe
            {
                sbyte* naitveName = Module1.ManagedString2UnmanagedStringA(name);
                if (naitveName == null)
                    return null;
                GElpParam* pElpParam = Module1._GetElpParam0(naitveName);
                if (pElpParam == null)
                {
                    Module1.FreeUnmanagedBuffer(naitveName);
                    return null;
                }
                ElpParam param =new ElpParam();
                // The record is copied field by field into a new ElpParam, so the returned object
                // does not follow later native changes, and the native record itself is not freed
                // here.
                GElpParamToElpParam(ref *pElpParam, ref param);
                Module1.FreeUnmanagedBuffer(naitveName);
                return param;
            }
        }

        /// <summary>
        /// The index is passed straight through; a null pointer from the native lookup yields null.
        /// </summary>
        public static ElpParam GetElpParam(int elpIndex)
        {
            unsafe
            {
                GElpParam* pElpParam = Module1._GetElpParam(elpIndex);
                if (pElpParam == null)
                    return null;
                ElpParam param = new ElpParam();
                GElpParamToElpParam(ref *pElpParam, ref param);
                return param;
            }
        }

        /// <summary>
        /// Also read from native code each time.
        /// </summary>
        public static int ElpTransParamCount
        {
            get
            {
                int elptransparamcount = Module1._GetElpTransParamCount();
                return elptransparamcount;
            }
        }

        /// <summary>
        /// The code fields are narrowed to short, and each equation string is copied with strncpy
        /// capped at 128 bytes and left untouched when conversion fails.
        /// </summary>
        private static void ElpTransParamToGElpTransParam(ElpTransParam param,ref GElpTransParam struParam)
        {
            unsafe
            {
                fixed (GElpTransParam*p = &struParam)
                {
                    p->Angunit = (short)param.Angunit;
                    p->A2 = param.A2;
                    p->F2 = param.F2;
                    p->M = param.M;
                    p->S2 = param.S2;
                    p->Dx = param.Dx;
                    p->Dy = param.Dy;
                    p->Dz = param.Dz;
                    p->Wx = param.Wx;
                    p->Wy = param.Wy;
                    p->Wz = param.Wz;
                    p->InCord = (short)param.InCord;
                    p->InUnit = (short)param.InUnit;
                    p->Lenunit = (short)param.Lenunit;
                    p->OutCord = (short)param.OutCord;
                    p->OutUnit = (short)param.OutUnit;
                    p->dRes1 = param.Res1;
                    p->dRes2 = param.Res2;

                    sbyte *str = Module1.ManagedString2UnmanagedStringA(param.EquationX);
                    if (str != null)
                    {
                        Module1.strncpy((sbyte*)p->EquationX, str, 128);
                        
                        Module1.FreeUnmanagedBuffer(str);
                    }
                    str = Module1.ManagedString2UnmanagedStringA(param.EquationY);
                    if (str != null)
                    {
                        Module1.strncpy((sbyte*)p->EquationY, str, 128);
                        Module1.FreeUnmanagedBuffer(str);
                    }
                    str = Module1.ManagedString2UnmanagedStringA(param.EquationZ);
                    if (str != null)
                    {
                        Module1.strncpy((sbyte*)p->EquationZ, str, 128);
                        Module1.FreeUnmanagedBuffer(str);
                    }
                    str = Module1.ManagedString2UnmanagedStringA(param.TransName);
                    if (str != null)
                    {
                        // TransName is written at the struct's start address, the same place
                        // GElpTransParamToElpTransParam reads it from, so the name buffer must be
                        // the struct's first field.
                        Module1.strncpy((sbyte*)p, str, 128);
                        Module1.FreeUnmanagedBuffer(str);
                    }                  
                    p->Type = (short)param.Type;
                }

            }
        }

        /// <summary>
        /// gparam arrives by value, so the strings are read from this method's own copy of the
        /// struct.
        /// </summary>
        private static void GElpTransParamToElpTransParam(GElpTransParam gparam, ref ElpTransParam param)
        {
            unsafe
            {               
                param.A2 = gparam.A2;
                param.Angunit = gparam.Angunit;
                param.Dx = gparam.Dx;
                param.Dy = gparam.Dy;
                param.Dz = gparam.Dz;
                param.EquationX = Module1.UnManagedString2ManagedStringA((sbyte*)gparam.EquationX);
                param.EquationY = Module1.UnManagedString2ManagedStringA((sbyte*)gparam.EquationY);
                param.EquationZ = Module1.UnManagedString2ManagedStringA((sbyte*)gparam.EquationZ);
                param.F2 = gparam.F2;
                param.InCord = gparam.InCord;
                param.InUnit = gparam.InUnit;
                param.Lenunit = gparam.Lenunit;
                param.M = gparam.M;
                param.OutCord = gparam.OutCord;
                param.OutUnit = gparam.OutUnit;
                param.Res1 = gparam.Res1;
                param.Res2 = gparam.Res2;
                param.S2 = gparam.S2;
                param.TransName = Module1.UnManagedString2ManagedStringA((sbyte*)&gparam);
                param.Type = gparam.Type;
                param.Wx = gparam.Wx;
                param.Wy = gparam.Wy;
                param.Wz = gparam.Wz;
            }
        }

        public static ElpTransParam GetElpTransParam(string name)
        {
            unsafe
            {
                sbyte *naitveName = Module1.ManagedString2UnmanagedStringA(name);
                if (naitveName == null)
                    return null;
                GElpTransParam *pElpParam = Module1._GetElpTransParam0(naitveName);
                if (pElpParam == null)
                {
                    Module1.FreeUnmanagedBuffer(naitveName);
                    return null;
                }
                ElpTransParam param = new ElpTransParam();
                // Dereferencing copies the native record into the by-value parameter before
                // conversion, and the name buffer is freed after the copy.
                GElpTransParamToElpTransParam(*pElpParam, ref param);
                Module1.FreeUnmanagedBuffer(naitveName);
                return param;
            }
        }

        /// <summary>
        /// Follows the same copy-out pattern as the name lookup, without a string to free.
        /// </summary>
        public static ElpTransParam GetElpTransParam(int transIndex)
        {
            unsafe
            {
                GElpTransParam *pElpParam = Module1._GetElpTransParam(transIndex);
                if (pElpParam == null)
                    return null;
                ElpTransParam param = new ElpTransParam();
                GElpTransParamToElpTransParam(*pElpParam, ref param);
                return param;
            }
        }

        /// <summary>
        /// Null or empty names are rejected before any native call.
        /// </summary>
        public static bool DelElpTransParam(string name)
        {
            unsafe
            {
                if (string.IsNullOrEmpty(name))
                    return false;
                sbyte *naitveName = Module1.ManagedString2UnmanagedStringA(name);
                if (naitveName == null)
                    return false;
                int iflag = Module1._DelElpTransParam0(naitveName);
                Module1.FreeUnmanagedBuffer(naitveName);
                // A positive native result means success, and zero or negative becomes false;
                // every Del, Clear, Load and Save wrapper here uses the same rule.
                if (iflag > 0)
                    return true;
                return false;
            }
        }

        public static bool DelElpTransParam(int transNo)
        {
            int iflag = Module1._DelElpTransParam(transNo);
            if (iflag > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Reports whether the native clear call returned a positive value.
        /// </summary>
        public static bool ClearElpTransParam()
        {
            int iflag = Module1._ClearElpTransParam();
            if (iflag > 0)
                return true;
            return false;
        }

        public static bool LoadElpTransParam(string filepath)
        {
            unsafe
            {
                if (string.IsNullOrEmpty(filepath))
                    return false;
                // The path is passed as an unmanaged sbyte string that is freed right after the
                // native call, whatever it returned.
                sbyte* naitveName = Module1.ManagedString2UnmanagedStringA(filepath);
                if (naitveName == null)
                    return false;
                int iflag = Module1._LoadElpTransParam(naitveName);
                Module1.FreeUnmanagedBuffer(naitveName);
                if (iflag > 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Mirrors LoadElpTransParam, with the same empty-path check, string conversion and
        /// positive-result rule.
        /// </summary>
        public static bool SaveElpTransParam(string filepath)
        {
            unsafe
            {
                if (string.IsNullOrEmpty(filepath))
                    return false;
                sbyte* naitveName = Module1.ManagedString2UnmanagedStringA(filepath);
                if (naitveName == null)
                    return false;
                int iflag = Module1._SaveElpTransParam(naitveName);
                Module1.FreeUnmanagedBuffer(naitveName);
                if (iflag > 0)
                    return true;
                return false;
            }
        }

        private void ReleaseNative()
        {
        }

        private void ReleaseManaged()
        {
            ReleaseNative();
        }

        /// <summary>
        /// No native resource is held, so both branches do nothing.
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                ReleaseManaged();
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
