/*
 * Static wrappers that pass managed TIN and point feature classes to native routines. Each one
 * casts the object's Handle to a native pointer and returns 0 early on null input or a zero
 * handle. Any names are converted to unmanaged strings, the native function is called, and every
 * unmanaged buffer is freed afterwards. The native result is reduced to 1 for success and 0 for
 * anything else.
 */
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects.Geometry;
using System;
using System.Collections.Generic;

namespace RalteTec.RasAnalysis
{
    public class RasTinBaseOperate
    {
        /// <summary>
        /// Samples the TIN at each XY point to get elevation, slope and aspect. The points are
        /// copied into an unmanaged array and three output arrays are allocated for the native
        /// call. The output lists are null unless the whole operation succeeds.
        /// </summary>
        public static unsafe int RsGetElv(SFeatureCls TinObj /* 输入 */, List<Dot> DotList /* 输入 */
                                                       , out List<double> ZValueList /* 输出 */
                                                       , out List<double> SlopeList /* 输出 */
                                                       , out List<double> AspectList /* 输出 */)
        {
            ZValueList = null;
            SlopeList = null;
            AspectList = null;
            if ((null == TinObj) || (null == DotList))
            {
                return 0;
            }
            int iref = 0;
            CTools.CSFeatureCls* pTin = null;
            IntPtr hTin = TinObj.Handle;
            // The handle is reinterpreted as a native feature-class pointer; a zero handle gives
            // null and the method returns 0.
            pTin = (CTools.CSFeatureCls*)(hTin.ToPointer());
            if (null == pTin)
                return 0;
            CTools.D_DOT* pDot = null;
            int iNum = 0;
            iNum = DotList.Count;
            uint size = (uint)iNum;
            // Each dot takes 16 bytes, room for the X and Y doubles, so 1000 dots need 16000
            // bytes. Counts above 268435455 would overflow uint when multiplied, so the request
            // becomes uint.MaxValue instead.
            size = (size <= 268435455u) ? size * 16 : uint.MaxValue;
            pDot = (CTools.D_DOT*)Module1.Mem_Alloc(size);
            if (null == pDot)
                return 0;
            // Each D_DOT slot is written as two consecutive doubles, X first and then Y, which
            // matches the 16-byte stride used for the allocation.
            for (int i = 0; i < iNum; i++)
            {
                *((double*)(pDot + i)) = DotList[i].X;
                *((double*)(pDot + i) + 1) = DotList[i].Y;
            }
            double* pElv = null, pSlope = null, pAspect = null;
            size = (uint)iNum;
            // Each output array holds one double per dot, so 1000 dots give 8000 bytes per array;
            // the same overflow clamp applies above 536870911.
            size = (size <= 536870911u) ? size * 8 : uint.MaxValue;
            pElv = (double*)Module1.Mem_Alloc(size);
            // Each allocation is tried only if the previous one succeeded, so a non-null pAspect
            // means all three output buffers exist.
            if (null != pElv)
                pSlope = (double*)Module1.Mem_Alloc(size);
            if (null != pSlope)
                pAspect = (double*)Module1.Mem_Alloc(size);
            if (null != pAspect)
            {
                iref = Module1.CTin_GetElv(pTin, pDot, iNum, pElv, pSlope, pAspect);
                // The lists are built only when the native call returns 1; they then hold one
                // value per input dot, in input order.
                if (iref == 1)
                {
                    ZValueList = new List<double>();
                    SlopeList = new List<double>();
                    AspectList = new List<double>();
                    for (int i = 0; i < iNum; i++)
                    {
                        ZValueList.Add(*(pElv + i));
                        SlopeList.Add(*(pSlope + i));
                        AspectList.Add(*(pAspect + i));
                    }
                }
            }
            // Every buffer is freed after the native call whether it succeeded or failed, and each
            // pointer is checked so failed allocations are skipped.
            if (null != pDot)
                Module1.Mem_Free(pDot);
            if (null != pElv)
                Module1.Mem_Free(pElv);
            if (null != pSlope)
                Module1.Mem_Free(pSlope);
            if (null != pAspect)
                Module1.Mem_Free(pAspect);
            return (iref == 1) ? 1 : 0;
        }

        /// <summary>
        /// Passes the handle to the native delete routine and returns 1 only when it reports 1; a
        /// zero handle returns 0 without any native call.
        /// </summary>
        unsafe public static int RsDeleteLineGridAI(IntPtr LineGridHand)
        {
            if (LineGridHand != IntPtr.Zero)
            {
                CTools.CLinGrid* pLineGrid = null;
                pLineGrid = (CTools.CLinGrid*)LineGridHand.ToPointer();
                if (1 == Module1.CLinGrid_DeleteLinGridAI(pLineGrid))
                {
                    return 1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Builds a TIN into TinObj from the point feature class, using FieldName and the
        /// bConstructNet flag as the native routine's options, and returns 1 only on native
        /// success.
        /// </summary>
        unsafe public static int RsConvPntSFClsToTin(SFeatureCls PntSFCls /*in*/, string FieldName /* in */, SFeatureCls TinObj, bool bConstructNet /* in */)
        {
            if ((null == PntSFCls) || (null == TinObj))
                return 0;
            int iRef = 0;
            CTools.CSFeatureCls* pPntSFCls = null;
            CTools.CSFeatureCls* pTinCls = null;
            sbyte* szFieldName = null;
            IntPtr hPntSFCls = PntSFCls.Handle;
            pPntSFCls = (CTools.CSFeatureCls*)(hPntSFCls.ToPointer());
            if (null == pPntSFCls)
                return 0;
            IntPtr hTin = TinObj.Handle;
            pTinCls = (CTools.CSFeatureCls*)(hTin.ToPointer());
            if (null == pTinCls)
                return 0;
            // A null FieldName is passed as a null pointer, but a non-null name that fails to
            // convert aborts with 0.
            if (null != FieldName)
            {
                szFieldName = Module1.ManagedString2UnmanagedStringA(FieldName);
                if (null == szFieldName)
                    return 0;
            }
            int isConstructNet = 0;
            if (bConstructNet) { isConstructNet = 1; } else { isConstructNet = 0; }
            iRef = Module1.Conv_PntToTinFclsBySFCls(pPntSFCls, pTinCls, szFieldName, isConstructNet);
            // The converted name is native-allocated memory, so it is freed here after the call.
            if (null != szFieldName)
                Module1.Mem_Free(szFieldName);

            return (iRef == 1) ? 1 : 0;

        }
        /// <summary>
        /// Converts the name to an unmanaged string, then passes the name and the TIN pointer to
        /// the native converter. The string is freed once the call returns, and the method returns
        /// 1 only on native success.
        /// </summary>
        unsafe public static int RsConv6xToTin(string Tin6xName /* in */, SFeatureCls TinObj)
        {
            if ((null == Tin6xName) || (null == TinObj))
                return 0;
            int iref = 0;
            CTools.CSFeatureCls* pTin = null;
            sbyte* sz6xname = null;
            IntPtr hTin = TinObj.Handle;
            pTin = (CTools.CSFeatureCls*)(hTin.ToPointer());
            if (null == pTin)
                return 0;
            sz6xname = Module1.ManagedString2UnmanagedStringA(Tin6xName);
            if (null == sz6xname)
                return 0;
            iref = Module1.Conv_6xToTin(sz6xname, pTin);
            if (null != sz6xname)
                Module1.Mem_Free(sz6xname);
            return (iref == 1) ? 1 : 0;

        }
        /// <summary>
        /// Does the same handle and string conversion as RsConv6xToTin, but passes the TIN first
        /// and the name second to the native converter.
        /// </summary>
        unsafe public static int RsConvTinTo6x(SFeatureCls TinObj, string Tin6xName /* in */)
        {
            if ((null == TinObj) || (null == Tin6xName))
                return 0;
            int iref = 0;
            CTools.CSFeatureCls* pTin = null;
            sbyte* sz6xname = null;
            IntPtr hTin = TinObj.Handle;
            pTin = (CTools.CSFeatureCls*)(hTin.ToPointer());
            if (null == pTin)
                return 0;
            sz6xname = Module1.ManagedString2UnmanagedStringA(Tin6xName);
            if (null == sz6xname)
                return 0;
            iref = Module1.Conv_TinTo6x(pTin, sz6xname);
            if (null != sz6xname)
                Module1.Mem_Free(sz6xname);
            return (iref == 1) ? 1 : 0;

        }
        // 构造函数
        public RasTinBaseOperate()
        {

        }

    }
}
