/*
 * Evaluates the classification accuracy of a classified raster. Native handles and ANSI path
 * strings go to Module1.msAccuracyAppraise, which writes a text report. SetData must be called
 * first; it stores the raster and band number and resets the pixel window to the full image, and
 * SetCommonParam then clamps a sub-window. The two RsClassificationAccuracyAnalyse overloads
 * compare against either a reference raster or a pair of check-point and class files. Both turn
 * four flags into report options, free the converted strings, and map the native success code 0 to
 * 1 and anything else to 0.
 */
using System;
using RalteTec.GeoDataBase.GeoRaster;
using System.Runtime.InteropServices;

namespace RalteTec.RasAnalysis
{
    /// <summary>
    /// 遥感影像分类质量评定类
    /// </summary>
    public class RasClassificationAnalyse
    {
        //需要评定的影像数据
        private RasterDataSet m_SrcData;
        //需要评定的影像波段号
        private int m_nBandNo;
        //起止像面行列号
        private int m_StartLine;
        /// <summary>
        /// Inclusive pixel window: SetData sets it to the full image and SetCommonParam narrows it.
        /// </summary>
        private int m_StartLineCell;
        private int m_EndLine;
        private int m_EndLineCell;

        /// <summary>
        /// RasClassificationAnalyse类的构造函数
        /// </summary>
        public RasClassificationAnalyse()
        {
            // m_nBandNo keeps its default of 0 until SetData runs.
            m_SrcData = null;
            m_StartLine = 0;
            m_StartLineCell = 0;
            m_EndLine = 0;
            m_EndLineCell = 0;
        }

        /// <summary>
        /// 设置遥感评定数据
        /// </summary>
        /// <param name="SrcData">评定遥感影像</param>
        /// <param name="nBandNo">评定影像波段号</param>
        /// <returns></returns>
        public void SetData(RasterDataSet SrcData, int nBandNo)
        {
            //判断是否为空
            if (SrcData != null)
            {
                //设置评定遥感影像数据结构
                m_SrcData = SrcData;
                // The band number is stored as given, with no range check against the raster's
                // bands.
                m_nBandNo = nBandNo;
                //设置起止行列号
                m_StartLine = 0;
                m_StartLineCell = 0;
                m_EndLine = m_SrcData.Height - 1;
                m_EndLineCell = m_SrcData.Width - 1;
            }
        }

        /// <summary>
        /// 设置质量评定参数中公用参数
        /// </summary>
        /// <param name="StartLine">影像开始行号</param>
        /// <param name="StartLineCell">影像行内开始元素号</param>
        /// <param name="EndLine">影像结束行号</param>
        /// <param name="EndLineCell">影像行内结束元素号</param>
        /// <returns></returns>
        public void SetCommonParam(int StartLine, int StartLineCell, int EndLine, int EndLineCell)
        {
            //判断影像是否为空
            if (m_SrcData != null)
            {
                //判读输出起止行号合法
                if (StartLine < 0)
                    m_StartLine = 0;
                else
                    m_StartLine = StartLine;

                // Each bound is clamped independently: with Height 100, a StartLine of 120 becomes
                // 99 and an EndLine of -3 becomes 0. Calls made before SetData change nothing.
                if (StartLine > m_SrcData.Height - 1)
                    m_StartLine = m_SrcData.Height - 1;

                if (EndLine < 0)
                    m_EndLine = 0;
                else
                    m_EndLine = EndLine;

                if (EndLine > m_SrcData.Height - 1)
                    m_EndLine = m_SrcData.Height - 1;

                //判断起止元素号合法
                if (StartLineCell < 0)
                    m_StartLineCell = 0;
                else
                    m_StartLineCell = StartLineCell;

                if (StartLineCell > m_SrcData.Width - 1)
                    m_StartLineCell = m_SrcData.Width - 1;

                if (EndLineCell < 0)
                    m_EndLineCell = 0;
                else
                    m_EndLineCell = EndLineCell;

                if (EndLineCell > m_SrcData.Width - 1)
                    m_EndLineCell = m_SrcData.Width - 1;
            }
        }

        /// <summary>
        /// 进行只有遥感影像分类结果的精度评定
        /// </summary>
        /// <param name="OriginalData">原始分类结果</param>
        /// <param name="bErrMatrix">是否输出误差矩阵</param>
        /// <param name="bClsAccu">是否输出分类总体精度</param>
        /// <param name="bTtlAccu">是否输出各类分类精度</param>
        /// <param name="bKappa">是否输出Kappa系数</param>
        /// <param name="ResultFile">输出结果文件ASCII格式</param>
        /// <returns>如果成功则返回1，否则返回0</returns>
        public unsafe int RsClassificationAccuracyAnalyse(RasterDataSet OriginalData, 
            [MarshalAs(UnmanagedType.U1)] bool bErrMatrix, [MarshalAs(UnmanagedType.U1)] bool bClsAccu, 
            [MarshalAs(UnmanagedType.U1)] bool bTtlAccu, [MarshalAs(UnmanagedType.U1)] bool bKappa,string ResultFile)
        {
            // Reference-raster overload: it passes the comparison raster's handle and null for
            // both point-file arguments.
            sbyte* szResultFile;
            int n;
            //判断数据结构是否合法
            if (m_SrcData == null || OriginalData == null || ResultFile == null)
            {
                // If the current raster, the reference raster or the report path is missing, the
                // method returns 0 without calling native code.
                n = 0;
            }
            else
            {
                void* hRsSrc;
                void* hRsOriginal;
                int nRet = -1;
                hRsOriginal = (void*)0;
                hRsSrc = (void*)0;
                szResultFile = (sbyte*)0;
                //获得遥感影像句柄
                System.IntPtr srcHandle = m_SrcData.Handle;
                // Handles come from RasterDataSet.Handle. A zero handle returns 0 at once, before
                // any string is allocated, so nothing needs freeing on that path.
                hRsSrc = srcHandle.ToPointer();
                if (hRsSrc == null)
                    return 0;

                //获得原始影像句柄
                System.IntPtr originalHandle = OriginalData.Handle;
                hRsOriginal = originalHandle.ToPointer();
                if (hRsOriginal == null)
                    return 0;

                //转化路径名
                szResultFile = Module1.ManagedString2UnmanagedStringA(ResultFile);
                // The path becomes a native ANSI buffer that is released later with
                // Module1.FreeBuffer. A failed conversion gives 0.
                if (szResultFile == null)
                {
                    n = 0;
                }
                else
                {
                    int nkappa;
                    // Each flag becomes 0 or 1 and is turned back into a bool for the native call,
                    // in the order error matrix, sum, each, kappa. bClsAccu reaches it as nSum and
                    // bTtlAccu as nEach.
                    if (bKappa == true)
                        nkappa = 1;
                    else
                        nkappa = 0;
                    int nEach;
                    if (bTtlAccu == true)
                        nEach = 1;
                    else
                        nEach = 0;
                    int nSum;
                    if (bClsAccu == true)
                        nSum = 1;
                    else
                        nSum = 0;
                    int nErrMatrix;
                    if (bErrMatrix == true)
                        nErrMatrix = 1;
                    else
                        nErrMatrix = 0;
                    //调用系统函数评定遥感影像
                    nRet = Module1.msAccuracyAppraise(hRsSrc, szResultFile, null, null,
                                                        hRsOriginal, nErrMatrix != 0,
                                                        nSum != 0, nEach != 0, nkappa != 0);
                    // The converted path is freed once the native call returns, whatever its
                    // result.
                    if (szResultFile != null)
                        Module1.FreeBuffer((void*)szResultFile);

                    int nRetV;
                    // Native code reports success as 0; here that becomes 1, and any other code,
                    // such as -1, becomes 0.
                    if (nRet == 0)
                        nRetV = 1;
                    else
                        nRetV = 0;

                    n = nRetV;
                }
            }
            return n;
        }

        /// <summary>
        /// 进行使用地面检查点和地面控制点的精度评定
        /// </summary>
        /// <param name="SPCoorFile">检查点ASCII文件路径名</param>
        /// <param name="SPClsFile">原始分类结果ASCII文件名</param>
        /// <param name="bErrMatrix">是否输出误差矩阵</param>
        /// <param name="bClsAccu">是否输出分类总体精度</param>
        /// <param name="bTtlAccu">是否输出各类分类精度</param>
        /// <param name="bKappa">是否输出Kappa系数</param>
        /// <param name="ResultFile">输出结果文件ASCII格式</param>
        /// <returns>如果成功则返回1，否则返回0</returns>
        public unsafe int RsClassificationAccuracyAnalyse(string SPCoorFile, 
            string SPClsFile, [MarshalAs(UnmanagedType.U1)] bool bErrMatrix, 
            [MarshalAs(UnmanagedType.U1)] bool bClsAccu, [MarshalAs(UnmanagedType.U1)] bool bTtlAccu, 
            [MarshalAs(UnmanagedType.U1)] bool bKappa, string ResultFile)
        {
            // Check-point overload: the reference-raster argument is null, and the coordinate and
            // class files supply the ground truth.
            void* hRsSrc;
            sbyte* szSPCoorFile;
            sbyte* szSPClsFile;
            sbyte* szResultFile;

            //判断数据结构是否合法
            if (m_SrcData == null || SPCoorFile == null ||
                SPClsFile == null || ResultFile == null)
            {
                // Any null input returns 0 before any native buffer exists.
                return 0;
            }

            int nRet = -1;
            hRsSrc = (void*)0;
            szSPCoorFile = (sbyte*)0;
            szSPClsFile = (sbyte*)0;
            szResultFile = (sbyte*)0;
            //获得遥感影像句柄
            System.IntPtr srcHandle = m_SrcData.Handle;
            // A zero handle returns 0; none of the three path buffers has been allocated yet.
            hRsSrc = srcHandle.ToPointer();
            if (hRsSrc == null)
                return 0;

            //转化检查点路径
            szSPCoorFile = Module1.ManagedString2UnmanagedStringA(SPCoorFile);
            // The conversions are nested. A failure at any stage skips the remaining conversions
            // and the native call, which leaves nRet at -1 and the result at 0.
            if (szSPCoorFile != null)
            {
                //转化原始分类结果文件路径
                szSPClsFile = Module1.ManagedString2UnmanagedStringA(SPClsFile);
                if (szSPClsFile != null)
                {
                    //转化结果文件路径
                    szResultFile = Module1.ManagedString2UnmanagedStringA(ResultFile);
                    if (szResultFile != null)
                    {
                        //转化布尔类型为int型
                        int nkappa;
                        // The flags map as in the other overload: bClsAccu to nSum and bTtlAccu to
                        // nEach.
                        if (bKappa == true)
                            nkappa = 1;
                        else
                            nkappa = 0;

                        int nEach;
                        if (bTtlAccu == true)
                            nEach = 1;
                        else
                            nEach = 0;

                        int nSum;
                        if (bClsAccu == true)
                            nSum = 1;
                        else
                            nSum = 0;

                        int nErrMatrix;
                        if (bErrMatrix == true)
                            nErrMatrix = 1;
                        else
                            nErrMatrix = 0;

                        //调用系统精度评定函数
                        nRet = Module1.msAccuracyAppraise(hRsSrc, szResultFile, szSPCoorFile, 
                            szSPClsFile, null, nErrMatrix != 0, nSum != 0, nEach != 0, nkappa != 0);
                    }
                }
            }

            // Cleanup runs for every buffer that was converted, whether later steps succeeded or
            // not. The pointers start null, so buffers that were never allocated are skipped.
            if (szSPCoorFile != null)
                Module1.FreeBuffer((void*)szSPCoorFile);

            if (szSPClsFile != null)
                Module1.FreeBuffer((void*)szSPClsFile);

            if (szResultFile != null)
                Module1.FreeBuffer((void*)szResultFile);

            int nRetV;
            // A native result of 0 becomes 1. The -1 left by a skipped call, or any native error
            // code, becomes 0.
            if(nRet==0)
                nRetV = 1;
            else
                nRetV = 0;
            return nRetV;
        }
    }
}
