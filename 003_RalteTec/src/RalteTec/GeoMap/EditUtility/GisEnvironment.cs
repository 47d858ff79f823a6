/*
 * Holds a native CGisEnvironment that is allocated in the constructor and owned through an
 * AutoCPPPointer. Every getter and setter hands that pointer, plus the unmanaged handle of a
 * caller-supplied parameter object, to a Module1 function and treats a positive return as success.
 * Getters fill the caller's object in place through its handle rather than returning a new one, so
 * the caller must create that object first. A null environment pointer, as after Dispose, or a
 * null argument returns false without any native call. Argument handles are only read, so each
 * argument stays the caller's to dispose.
 */
using System;
using System.Drawing.Design;
using System.Security;
using System.Security.Permissions;
using System.Reflection.Emit;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Info;
using RalteTec.GeoDataBase;

namespace RalteTec.GeoMap.EditUtility
{
    /// <summary>
    /// 提供编辑图形对象、编辑符号、编辑颜色、编辑样式等参数设置的环境类。开发人员可以利用该环境类将图形对象的编辑参数设置为默认参数，在编辑时调用。
    /// </summary>
    public class GisEnvironment : IDisposable
    {
        /// <summary>
        /// The free flag is never cleared here, so Dispose releases the native environment and
        /// leaves ptr null.
        /// </summary>
        readonly AutoCPPPointer m_native;

        /// <summary>
        /// 环境类的句柄
        /// </summary>
        public unsafe System.IntPtr Handle { get { return (IntPtr)(m_native.ptr); } }

        /// <summary>
        /// A new environment with its own native default parameters, freed with this object.
        /// </summary>
        public unsafe GisEnvironment()
        {
            m_native = new AutoCPPPointer();
            // The allocation is sizeof(CGisEnvironment) bytes. A null result would go through
            // Attach into Detach and leave ptr null, so every method below would return false.
            m_native.Assign((CGisEnvironment*)Module1.@new((uint)sizeof(CGisEnvironment)));
        }


        /// <summary>
        /// 获取默认的符号对象与属性信息
        /// </summary>
        /// <param name="pntInfo">out参数，返回默认的点、线、面、字段符号</param>
        /// <param name="record">out参数，返回默认的属性信息</param>
        /// <returns>true 获取成功  false 获取失败</returns>
        public unsafe bool GetDefObjInfo(ref RalteTec.GeoObjects.Info.GeomInfo pntInfo, ref RalteTec.GeoObjects.Att.Record record)
        {
            // Both arguments are used only through their Handle. The ref parameters are never
            // reassigned, so the results land in the objects the caller passed.
            if (m_native.ptr == null || pntInfo == null || record == null)
                return false;
            
            // val stays 0 when pntInfo is none of the four handled kinds, so the method returns
            // false without calling native code.
            int val = 0;
            // Each as-cast yields null on mismatch. The if-chain below tests point, line, region
            // and then text-annotation info, and only the first match is used.
            RalteTec.GeoObjects.Info.PntInfo pinfo = null;
            pinfo = pntInfo as RalteTec.GeoObjects.Info.PntInfo;
            RalteTec.GeoObjects.Info.LinInfo linfo = null;
            linfo = pntInfo as RalteTec.GeoObjects.Info.LinInfo;
            RalteTec.GeoObjects.Info.RegInfo rinfo = null;
            rinfo = pntInfo as RalteTec.GeoObjects.Info.RegInfo;
            RalteTec.GeoObjects.Info.TextAnnInfo tinfo = null;
            tinfo = pntInfo as RalteTec.GeoObjects.Info.TextAnnInfo;
            if (pinfo != null)
            {
                {
                    IntPtr IntPtr1;
                    IntPtr IntPtr3 = record.Handle;
                    IntPtr1 = pinfo.Handle;
                    // Each branch casts the info handle to the native struct type of its kind. For
                    // example, a PntInfo argument sends its PNTSYMBOL_INFOstruct together with the
                    // record's CRecord to fpj.
                    val = Module1.fpj(m_native.       ptr, (PNTSYMBOL_INFOstruct*)IntPtr1.ToPointer(), (CRecord*)IntPtr3.ToPointer());
                }
            }
            else if (linfo != null)
            {
                IntPtr IntPtr4 = record.Handle;
                IntPtr IntPtr5 = linfo.Handle;
                val = Module1.fpi(m_native.       ptr, (LINSTYLE_INFOstruct*)IntPtr5.ToPointer(), (CRecord*)IntPtr4.ToPointer());
            }
            else if (rinfo != null)
            {
                IntPtr IntPtr6 = record.Handle;
                IntPtr IntPtr7 = rinfo.Handle;
                val = Module1.fph(m_native.       ptr, (PATTERN_INFOstruct*)IntPtr7.ToPointer(), (CRecord*)IntPtr6.ToPointer());
            }
            else if (tinfo != null)
            {
                IntPtr IntPtr8 = record.Handle;
                IntPtr IntPtr9 = tinfo.Handle;
                val = Module1.fpg(m_native.       ptr, (ANN_STR_INFO*)IntPtr9.ToPointer(), (CRecord*)IntPtr8.ToPointer());
            }
            // Only a positive native result counts as success, so 0 or a negative value gives
            // false.
            return val > 0 ? true : false;
        }
        /// <summary>
        /// 设置默认的符号对象与属性信息
        /// </summary>
        /// <param name="pntInfo">需要设置为默认的点、线、面、字段符号</param>
        /// <param name="record">需要设置为默认的属性信息</param>
        /// <returns>true 设置成功  false 设置失败</returns>
        public unsafe bool SetDefObjInfo(RalteTec.GeoObjects.Info.GeomInfo pntInfo, RalteTec.GeoObjects.Att.Record record)
        {
            if (m_native.ptr == null || pntInfo == null || record == null)
                return false;
            
            // The dispatch is the same as in GetDefObjInfo, but through fms, fmr, fmq and fmp. The
            // record pointer is converted once up front because every branch needs it.
            int val = 0;
            RalteTec.GeoObjects.Info.PntInfo pinfo = null;
            pinfo = pntInfo as RalteTec.GeoObjects.Info.PntInfo;
            RalteTec.GeoObjects.Info.LinInfo linfo = null;
            linfo = pntInfo as RalteTec.GeoObjects.Info.LinInfo;
            RalteTec.GeoObjects.Info.RegInfo rinfo = null;
            rinfo = pntInfo as RalteTec.GeoObjects.Info.RegInfo;
            RalteTec.GeoObjects.Info.TextAnnInfo tinfo = null;
            tinfo = pntInfo as RalteTec.GeoObjects.Info.TextAnnInfo;
            CRecord* prd2;
            {
                IntPtr IntPtr2 = record.Handle;
                prd2 = (CRecord*)IntPtr2.ToPointer();
            }
            if (pinfo != null)
            {
                PNTSYMBOL_INFOstruct* ppn4;
                {
                    IntPtr IntPtr3 = pinfo.Handle;
                    ppn4 = (PNTSYMBOL_INFOstruct*)IntPtr3.ToPointer();
                }
                val = Module1.fms(m_native.       ptr, ppn4, prd2);
            }
            else if (linfo != null)
            {
                LINSTYLE_INFOstruct* ppn5;
                {
                    IntPtr IntPtr4 = linfo.Handle;
                    ppn5 = (LINSTYLE_INFOstruct*)IntPtr4.ToPointer();
                }
                val = Module1.fmr(m_native.       ptr, ppn5, prd2);
            }
            else if (rinfo != null)
            {
                PATTERN_INFOstruct* ppn6;
                {
                    IntPtr IntPtr5 = rinfo.Handle;
                    ppn6 = (PATTERN_INFOstruct*)IntPtr5.ToPointer();
                }
                val = Module1.fmq(m_native.       ptr, ppn6, prd2);
            }
            else if (tinfo != null)
            {
                ANN_STR_INFO* ppn7;
                {
                    IntPtr IntPtr6 = tinfo.Handle;
                    ppn7 = (ANN_STR_INFO*)IntPtr6.ToPointer();
                }
                val = Module1.fmp(m_native.       ptr, ppn7, prd2);
            }
            return val > 0 ? true : false;
        }

        /// <summary>
        /// 获取编辑参数
        /// </summary>
        /// <param name="editParam">返回的默认的编辑参数</param>
        /// <returns>true 获取成功  false 获取失败</returns>
        public unsafe bool GetEditParam(ref EditDefParam editParam)
        {
            // editParam must already exist. fmo gets its native GEditDefParam through Handle, and
            // the managed reference is left as it is.
            if (m_native.ptr == null || editParam == null)
                return false;
            
            GEditDefParam* prd2;
            IntPtr IntPtr1 = editParam.Handle;
            prd2 = (GEditDefParam*)IntPtr1.ToPointer();
            return Module1.fmo(m_native.       ptr, prd2) > 0 ? true : false;
        }

        /// <summary>
        /// 设置默认编辑参数
        /// </summary>
        /// <param name="editParam">需要设置编辑参数</param>
        /// <returns>true 设置成功  false 设置失败</returns>
        public unsafe bool SetEditParam(EditDefParam editParam)
        {
            // fmn takes the same GEditDefParam layout as the getter, so an object filled by
            // GetEditParam can be passed back unchanged.
            if (m_native.ptr == null || editParam == null)
                return false;
            
            GEditDefParam* prd2;
            IntPtr IntPtr1 = editParam.Handle;
            prd2 = (GEditDefParam*)IntPtr1.ToPointer();
            return Module1.fmn(m_native.       ptr, prd2) > 0 ? true : false;
        }

        /// <summary>
        /// 获取显示参数
        /// </summary>
        /// <param name="viewParam">返回的默认的显示参数</param>
        /// <returns>true 获取成功  false 获取失败</returns>
        public unsafe bool GetViewParam(ref ViewDefParam viewParam)
        {
            // The ViewDefParam is filled in place through its handle by fmm, following the same
            // pattern as GetEditParam.
            if (m_native.ptr == null || viewParam == null)
                return false;
            
            GViewDefParam* prd2;
            IntPtr IntPtr1 = viewParam.Handle;
            prd2 = (GViewDefParam*)IntPtr1.ToPointer();
            return Module1.fmm(m_native.       ptr, prd2) > 0 ? true : false;
        }
        /// <summary>
        /// 设置默认的显示参数
        /// </summary>
        /// <param name="viewParam">需要设置为默认的显示参数</param>
        /// <returns>true 设置成功  false 设置失败</returns>
        public unsafe bool SetViewParam(ViewDefParam viewParam)
        {
            if (m_native.ptr == null || viewParam == null)
                return false;
            
            GViewDefParam* prd2;
            IntPtr IntPtr1 = viewParam.Handle;
            prd2 = (GViewDefParam*)IntPtr1.ToPointer();
            return Module1.fml(m_native.       ptr, prd2) > 0 ? true : false;
        }
        /// <summary>
        /// 获取默认的捕捉参数
        /// </summary>
        /// <param name="snapParam">返回的默认的捕捉参数</param>
        /// <returns>true 获取成功  false 获取失败</returns>
        public unsafe bool GetSnapParam(ref SnapDefParam snapParam)
        {
            // Ownership of the GSnapDefParam stays with snapParam; this method neither disposes it
            // nor replaces the caller's reference.
            if (m_native.ptr == null || snapParam == null)
                return false;
            
            GSnapDefParam* prd2;
            IntPtr IntPtr1 = snapParam.Handle;
            prd2 = (GSnapDefParam*)IntPtr1.ToPointer();
            return Module1.fmk(m_native.       ptr, prd2) > 0 ? true : false;
        }

        /// <summary>
        /// 设置默认的捕捉参数
        /// </summary>
        /// <param name="snapParam">需要设置的默认的捕捉参数</param>
        /// <returns>true 设置成功  false 设置失败</returns>
        public unsafe bool SetSnapParam(SnapDefParam snapParam)
        {
            if (m_native.ptr == null || snapParam == null)
                return false;
            
            GSnapDefParam* prd2;
            IntPtr IntPtr1 = snapParam.Handle;
            prd2 = (GSnapDefParam*)IntPtr1.ToPointer();
            return Module1.fmj(m_native.       ptr, prd2) > 0 ? true : false;
        }

        /// <summary>
        /// 设置所有的默认环境参数到一个文件中
        /// </summary>
        /// <param name="filePath">需要保存的文件路径</param>
        /// <returns>true 表示保存成功  false 表示保存失败</returns>
        public unsafe bool SaveToFile(System.String filePath)
        {
            // A null or empty path is rejected before any string conversion or native call.
            if (m_native.ptr == null || string.IsNullOrEmpty(filePath))
                return false;
            sbyte* hsa = Module1.ManagedString2UnmanagedStringA(filePath);
            // A null result from the conversion returns false and leaves the environment
            // untouched.
            if (hsa == null)
                return false;
            int val = 0;
            val = Module1.fmi(m_native.       ptr, hsa);
            // hsa goes to Module1.dic straight after fmi, whatever fmi returned, and only then is
            // the result checked.
            Module1.dic(hsa);
            return val > 0 ? true : false;
        }
        /// <summary>
        /// 加载所有的默认环境参数
        /// </summary>
        /// <param name="filePath">默认环境参数的文件路径</param>
        /// <returns>true 表示加载成功  false 表示加载失败</returns>
        public unsafe bool LoadFromFile(System.String filePath)
        {
            // Mirrors SaveToFile, using fmh. A failed load returns false, and nothing on the
            // managed side changes.
            if (m_native.ptr == null || string.IsNullOrEmpty(filePath))
                return false;
            sbyte* hsa = Module1.ManagedString2UnmanagedStringA(filePath);
            if (hsa == null)
                return false;
            int val = 0;
            val = Module1.fmh(m_native.       ptr, hsa);
            Module1.dic(hsa);
            return val > 0 ? true : false;
        }

        /// <summary>
        /// Has no body. Dispose calls it inside try so that m_native is still disposed in the
        /// finally block even if it throws.
        /// </summary>
        public void ReleaseManagedResources() { }
        /// <summary>
        /// With disposing false nothing happens. The class has no finalizer, so an undisposed
        /// instance relies on the AutoCPPPointer finalizer to release the environment.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try { ReleaseManagedResources(); }
                finally
                {
                    m_native.Dispose();
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
