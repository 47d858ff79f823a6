/*
 * Exposes native cartographic generalization routines to managed callers: polygon midline
 * extraction, line, contour and polygon simplification, building squaring, parameter setting, and
 * a set of static calls on a region-merge handle. Each instance method turns its managed arguments
 * into native pointers through their Handle properties, maps a null argument to a null pointer,
 * and passes the pointers to a Module1 function together with the native operator held in
 * m_native. A native result above zero becomes true, except in FreeRegMergeOperHandle, which
 * accepts any non-zero result. The static merge calls receive a native handle from the caller
 * instead of using m_native.
 */
using System;

#region Using Directives
using RalteTec.GeoDataBase;
#endregion
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoMap
{
    #region Class BaseGenOper
    /// <summary>
    /// 用于制图综合的基类制图综合操作包：
    ///	（1）聚合算法
    ///	（2）移位算法
    ///	（3）简化算法
    ///	（4）夸大算法
    ///	（5）合并算法
    /// 主要负责信息交互。
    /// </summary>
    public class BaseGenOper : IDisposable
    {
        /*
         * Constructor
         */
        #region Constructor
        
        #endregion // Constructor

        /*
         * Properties
         */
        #region Properties
        /// <summary>
        /// 本地操作指针
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // The returned address is not owned by the caller. Disposing this object disposes
                // m_native, so the value should not be used after Dispose.
                return new IntPtr((void*)(CGBaseGenOper*)m_native);
            }
        }
        #endregion // Properties

        /*
         * Methods
         */
        #region Methods
        
        #region Public Methods
        
        #region 聚合算法
        /// <summary>
        /// 提取面中轴线
        /// </summary>
        /// <param name="polygon">面要素指针</param>
        /// <param name="sfClsMidLin">返回中轴线图层</param>
        /// <param name="aggParam">聚合算法参数，缺省参数设置为NULL即可</param>
        /// <returns>执行成功返回true，执行失败返回false;</returns>
        /// <remarks>
        /// <para>产生结果说明：</para>
        /// 提取面中轴线，sfClsMidLins必须是线类型的文件。
        /// </remarks>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool ExtractMidAxisOfPolygon(GeoPolygon polygon, SFeatureCls sfClsMidLin, AggregateParamInfo aggParam)
        {
            // The aggregate parameter block is later passed reinterpreted as MidAxisParam, so the
            // native side reads it through that layout.
            AggregateParam* pAggRegParam;
            if(aggParam == null) pAggRegParam = null;
            else pAggRegParam = (AggregateParam*)aggParam.Handle.ToPointer();
            CSFeatureCls* pSFMidLin;
            if((object)sfClsMidLin == null) pSFMidLin = null;
            else pSFMidLin = (CSFeatureCls*)sfClsMidLin.Handle.ToPointer();
            CAnyPolygon* pPolygon;
            if ((object)polygon == null) pPolygon = null;
            else
                pPolygon = (CAnyPolygon*)polygon.Handle.ToPointer();
            // op_MemberSelection yields the native operator pointer. A return code of 1 becomes
            // true, and 0 or -1 becomes false.
            int lret = Module1.GenOperExtractMidAxisOfPolygon(CGBaseGenOperNative.op_MemberSelection(m_native), pPolygon, pSFMidLin, (MidAxisParam*)pAggRegParam);
            return lret>0?true:false;
        }

        #endregion

        #region 简化算法
        /// <summary>
        /// 线的抽稀；
        /// </summary>
        /// <param name="inAnyLine">输入需要处理的线</param>
        /// <param name="aggParam">抽稀参数</param>
        /// <returns>执行成功返回true，执行失败返回false;</returns>
        /// <remarks>
        /// <para>算法结果：</para>
        /// 对输入的线进行简化处理，inAnyLine进行了调整，符合简化规则。
        /// </remarks>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool CurveLinSimple(ref GeoVarLine inAnyLine, AggregateParamInfo aggParam)
        {
            // inAnyLine is taken by ref, but only its Handle is read. The native routine adjusts
            // the line in place, and the managed reference is never reassigned.
            CAnyLine* pInLine;
            AggregateParam* pCurveSimpleParam;
            if(aggParam == null) pCurveSimpleParam = null;
            else 
                pCurveSimpleParam = (AggregateParam*)aggParam.Handle.ToPointer();
            if((object)inAnyLine == null) pInLine = null;
            else pInLine = (CAnyLine*)inAnyLine.Handle.ToPointer();
            // The same AggregateParam pointer is reinterpreted as CurveSimpleParam for this call.
            // ContourLinSimple reinterprets it as SimpleParam instead.
            int lRet = Module1.GenOperCurveLinSimple(CGBaseGenOperNative.op_MemberSelection(m_native), pInLine, (CurveSimpleParam*)pCurveSimpleParam);
            return lRet>0? true: false;
        }

        /// <summary>
        /// 等高线的抽稀；
        /// </summary>
        /// <param name="inAnyLine">输入需要处理的等高线</param>
        /// <param name="aggParam">抽稀参数</param>
        /// <returns>执行成功返回true，执行失败返回false;</returns>
        /// <remarks>
        /// <para>算法结果：</para>
        /// 对等高线进行简化处理，inAnyLine进行了调整，符合简化规则。
        /// </remarks>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool ContourLinSimple(ref GeoVarLine inAnyLine, AggregateParamInfo aggParam)
        {
            // This follows the same flow as CurveLinSimple. A null aggParam or inAnyLine reaches
            // the native routine as a null pointer.
            CAnyLine* pInLine;
            AggregateParam* pContourLinSimpleParam;
            if(aggParam == null) pContourLinSimpleParam = null;
            else 
                pContourLinSimpleParam = (AggregateParam*)aggParam.Handle.ToPointer();
            if((object)inAnyLine == null) pInLine = null;
            else pInLine = (CAnyLine*)inAnyLine.Handle.ToPointer();
            // The contour routine receives the parameter block typed as SimpleParam. As elsewhere,
            // only a positive result counts as success.
            int lRet = Module1.GenOperContourLinSimple(CGBaseGenOperNative.op_MemberSelection(m_native), pInLine, (SimpleParam*)pContourLinSimpleParam);
            return lRet>0? true: false;
        }



        /// <summary>
        /// 针对单个图斑进行简化；
        /// </summary>
        /// <param name="inPolygon">输入需要处理的面</param>
        /// <param name="outPolygon">处理后的新面</param>
        /// <param name="param">简化参数，其中filter为过滤因子，filter越大简化效果越显著，同时图形损失越严重</param>
        /// <returns>执行成功返回true，执行失败返回false;</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool AnomalyPolygonSimple(GeoPolygon inPolygon, ref GeoPolygon outPolygon, AggregateParamInfo param)
        {
            // The parameter object's handle travels only as a pointer value and arrives at the
            // native call typed as CurveSimpleParam.
            CAnyPolygon* pExpPolygon;
            if(param == null)
                pExpPolygon = null;
            else pExpPolygon = (CAnyPolygon*)param.Handle.ToPointer();
            CAnyPolygon* pOutPolygon;
            // The method never assigns the ref parameter, so the simplified shape reaches the
            // caller only through the native polygon that outPolygon already wraps. A null
            // outPolygon passes a null pointer.
            if ((object)outPolygon == null) pOutPolygon = null;
            else pOutPolygon = (CAnyPolygon*)outPolygon.Handle.ToPointer();
            CAnyPolygon* pInPolygon;
            if ((object)inPolygon == null) pInPolygon = null;
            else
                pInPolygon = (CAnyPolygon*)inPolygon.Handle.ToPointer();
            int lRet = Module1.GenOperAnomalyPolygonSimple(CGBaseGenOperNative.op_MemberSelection(m_native), pInPolygon, pOutPolygon, (CurveSimpleParam*)pExpPolygon);
            return lRet > 0 ? true : false;
        }
        
        /// <summary>
        /// 简化后的房屋平整化；
        /// </summary>
        /// <param name="inOutPolygon">输入需要处理的多边形</param>
        /// <param name="param">房屋平整化参数</param>
        /// <returns>执行成功返回 true，执行失败返回 false;</returns>
        /// <remarks>
        /// <para>产生结果说明：</para>
        /// 房屋平整化结果inOutPolygon，符合平面直角的特征和图幅综合的定性防止变形
        /// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#")]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool Building2Platelet(ref GeoPolygon inOutPolygon, Building2PlateletParamInfo param)
        {
            // The squaring parameters are passed as Building2PlateletParam. A null param passes a
            // null pointer.
            CAnyPolygon* pInPolygon;
            Building2PlateletParam* pbuilding2platelet;
            if (param == null) pbuilding2platelet = null;
            else
                pbuilding2platelet = (Building2PlateletParam*)param.Handle.ToPointer();
            if ((object)inOutPolygon == null) pInPolygon = null;
            else pInPolygon = (CAnyPolygon*)inOutPolygon.Handle.ToPointer();
            // inOutPolygon is adjusted in place through its handle. Like the other ref parameters,
            // it is never reassigned.
            int lRet = Module1.GenOperBuilding2Platelet(CGBaseGenOperNative.op_MemberSelection(m_native), pInPolygon, pbuilding2platelet);
            return lRet > 0 ? true : false;
        }
        #endregion


        /// <summary>
        /// 设置制图综合参数；
        /// </summary>
        /// <param name="szParamName">参数名称</param>
        /// <param name="szParamValue">参数值</param>
        /// <param name="bSynchronize">是否要对参数进行更新</param>
        /// <returns>执行成功返回true，执行失败返回false;</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool SetGenParam(string szParamName, string szParamValue, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bSynchronize)
        {
            // Both strings are converted to narrow (sbyte) unmanaged copies that are freed right
            // after the call, so the native side must not keep these pointers.
            sbyte* pParamName = Module1.ManagedString2UnmanagedStringA(szParamName);
            sbyte* pParamValue = Module1.ManagedString2UnmanagedStringA(szParamValue);
	        // bSynchronize is passed straight through. A positive native result becomes true.
	        int lret = Module1.GenOperSetGenParam(CGBaseGenOperNative.op_MemberSelection(m_native), pParamName, pParamValue, bSynchronize);
            Module1.UnManagedStringFreeA(pParamName);
            Module1.UnManagedStringFreeA(pParamValue);
	        return (lret>0)?true:false;
        }

        #region 图块合并
        /// <summary>
        /// 图块合并--缺省参数初始化
        /// </summary>
        /// <param name="pOperHandle">执行操作句柄</param>
        /// <returns>
        /// true表示调用成功，false表示失败
        /// </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe static bool InitMergeOperParam(IntPtr pOperHandle)
        {
            // pOperHandle is reinterpreted as a CMidAxis2TopReg pointer without any check, so
            // IntPtr.Zero reaches the native call as a null pointer.
            return Module1.InitMergeOperParam((CMidAxis2TopReg*)pOperHandle.ToPointer()) > 0 ? true : false;
        }

        /// <summary>
        /// 图块合并--获取相关的图块多边形ID
        /// </summary>
        /// <param name="pOperHandle">执行操作句柄</param>
        /// <param name="regIds">相关的图块多边形list</param>
        /// <returns>
        /// true表示调用成功，false表示失败
        /// </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe static bool GetRelatePolygons(IntPtr pOperHandle, out ObjectIDs regIds)
        {
            // A fresh ObjectIDs is created on every call, and the caller receives it even when the
            // method returns false.
            regIds = new ObjectIDs();
            ObjectIdsNative* prIds;
            if((object)regIds == null)
                prIds = null;
            else
                prIds =  (ObjectIdsNative*)regIds.Handle.ToPointer() ;
            // The native routine fills regIds through the pointer taken from its handle, and a
            // positive result means success.
            return Module1.GetRelatePolygons((CMidAxis2TopReg*)pOperHandle.ToPointer(), prIds) > 0 ? true : false;
        }

        /// <summary>
        /// 图块合并相关操作
        /// </summary>
        /// <param name="pOperHandle">执行操作句柄</param>
        /// <returns>正确时返回true，错误时返回false</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe static bool SplitAndMergeReg(IntPtr pOperHandle)
        {
            // Works on the same handle type as the other merge calls. A positive native result
            // maps to true.
            return Module1.SplitAndMergeReg((CMidAxis2TopReg*)pOperHandle.ToPointer()) > 0 ? true : false;
        }

        /// <summary>
        /// 图块合并相关操作：释放操作句柄
        /// </summary>
        /// <param name="pOperHandle">执行操作句柄</param>
        /// <returns>正确时返回true，错误时返回false</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe static bool FreeRegMergeOperHandle(IntPtr pOperHandle)
        {
            // Unlike the other calls here, any non-zero result counts as success, so a native code
            // of -1 also returns true.
            return Module1.FreeRegMergeOperHandle((CMidAxis2TopReg*)pOperHandle.ToPointer()) != 0 ? true : false;
        }
        #endregion

        /// <summary>
        /// 释放托管资源
        /// </summary>
        public void ReleaseManagedResources()
        {
        }
        #endregion // Public Methods

        #region Protected Methods

        #region IDisposable Members
        /// <summary>
        /// 用于资源释放的虚函数
        /// </summary>
        /// <returns>
        /// 无
        /// </returns>
        /// <remarks>
        /// <para>调用注意：</para>
        /// 删除对象时，如果new出来的对象，可用delete释放；
        /// 如果在栈(stack)上自动分配的对象，则在它自动的scope外自动的delete。
        /// </remarks>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // ReleaseManagedResources runs first, and m_native is disposed in finally, so the
            // native operator is released even if the managed step throws. With disposing false,
            // nothing happens.
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// 对象释放时调用，开发人员使用时通过using配合使用
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) does all the releasing, so finalization is suppressed afterwards.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion // IDisposable Members
        #endregion // Protected Methods
        #endregion // Methods

        /*
         * Member Variables
         */
        #region Member Variables ...

        private readonly CGBaseGenOperNative m_native;

        #endregion // Member Variables
    }
    #endregion // Class BaseGenOper
}
