/*
 * Sets up raster correction parameters. RasAtosCor records a raster together with a band list and
 * a pixel window, which default to every band and the full image. RasGeoCorrect keeps pointers to
 * native blocks for the raw image, the elevation data, the output image and the coordinate
 * transform. Its setters write values at fixed byte offsets in the raw-image block. The SetModCeff
 * overloads either have Module1.rsWriteGeoCorrectBoc solve a model from a control-point file, or
 * write affine parameters as text to the path at offset 1202, which the coefficient-path overload
 * stores. Dispose frees the native blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase.GeoRaster;
using RalteTec.RasCommonObj;

namespace RalteTec.RasAnalysis
{
    /// <summary>
    /// Only holds parameters; none of its members read or process pixels.
    /// </summary>
    public class RasAtosCor
    {
        private RasterDataSet m_RsDataSet;
        /// <summary>
        /// Band IDs are 1-based: the constructor fills them with 1..BandNum.
        /// </summary>
        private int[] m_BandArray;
        private int m_XOffset;
        private int m_YOffset;
        private int m_XSize;
        private int m_YSize;
        private bool m_bIsProg;

        /// <summary>
        /// RasAtosCor类的构造函数
        /// </summary>
        public RasAtosCor(RasterDataSet RsDataSet)
        {
            // Fields are reset before the null check, so a null raster leaves an empty, zero-sized
            // setup.
            m_RsDataSet = null;
            m_BandArray = null;
            m_XOffset = 0;
            m_YOffset = 0;
            m_XSize = 0;
            m_YSize = 0;

            m_bIsProg = true;

            if (RsDataSet != null)
            {
                m_RsDataSet = RsDataSet;
                // The window starts at offset 0,0 and covers the raster's full pixel size.
                m_XSize = m_RsDataSet.GetPixelWidth();
                m_YSize = m_RsDataSet.GetPixelHeight();

                int BandNum = m_RsDataSet.GetBandNum();
                // A raster that reports no bands leaves m_BandArray null.
                if (BandNum < 1) return;
                m_BandArray = new int[BandNum];
                if (null == m_BandArray)
                    return;
                // For example, 3 bands give {1, 2, 3}.
                for (int i = 0; i < BandNum; i++)
                    m_BandArray[i] = i + 1;
            }
        }

        /// <summary>
        /// 设置公用参数
        /// </summary>
        /// <param name="BandArray">目标波段ID数组</param>
        /// <param name="xOffset">x左上角位置</param>
        /// <param name="yOffset">y左上角位置</param>
        /// <param name="xSize">x宽度</param>
        /// <param name="ySize">y高度</param>
        /// <returns></returns>
        public int RsSetCommonPara(int[] BandArray, 
                                    int xOffset,
                                    int yOffset,
                                    int xSize,
                                    int ySize)
        {
            // Rejects a missing raster, a null band array or any negative value, returning 0; zero
            // sizes pass. Offset plus size is not checked against the raster's extent.
            if (m_RsDataSet == null ||
                BandArray == null ||
                xOffset < 0 || yOffset < 0 || 
                xSize < 0 || ySize < 0)
                return 0;

            // The caller's array is kept by reference, so later changes the caller makes to it are
            // seen here.
            m_BandArray = BandArray;
            m_XOffset = xOffset;
            m_YOffset = yOffset;
            m_XSize = xSize;
            m_YSize = ySize;

            // Returns 1 when the parameters are accepted; on rejection it returns 0 and leaves
            // every field unchanged.
            return 1;
        }

    }


    /// <summary>
    /// 几何糾正类
    /// </summary>
    public partial class RasGeoCorrect : IDisposable
    {
        //非正射影像结构信息
        private IntPtr m_pSUnGeoImgInfo;
        //高程数据结构
        private IntPtr m_pSElevDataInfo;
        //天底点影像结构
        private IntPtr m_pSOrthoImgInfo;
        //坐标变换结构
        private IntPtr m_pSCoordTransInfo;
        private IntPtr m_pSUnGeoImg;
        private IntPtr m_pSElevData;
        private IntPtr m_pSCoordTrans;
        private IntPtr m_pDotImg;

        /// <summary>
        /// GetElevValue reads m_ElevRaster when the first int of the elevation block is non-zero.
        /// </summary>
        private RasterDataSet m_SrcRaster;
        private RasterDataSet m_ElevRaster;

        /// <summary>
        /// The model-solving SetModCeff overloads proceed only when all three of m_bSetModeInfo,
        /// m_bSetSUnGeoImgSRS and m_bSetSOrthoImgSRS are true. The affine overload needs only
        /// m_bSetModeInfo.
        /// </summary>
        private bool m_bSetModeInfo;
        private bool m_bSetSUnGeoImgSRS;
        private bool m_bSetSOrthoImgSRS;
        private bool m_bSetOutImgInfo;

        private double m_dKx;
        private double m_dKy;
        private double m_dOffsetx;
        private double m_dOffsety;
        private double m_dRotateAng;
        private int m_nAngType;
        private int m_nReflectType;

        /// <summary>
        /// Releases the four Info blocks through Module1.delete and then zeroes their pointers.
        /// </summary>
        private unsafe void FreeNativeInfo()
        {
            SCoordTransInfo* pSCoordTransInfo;
            SOrthoImgInfo* pSOrthoImgInfo;
            SElevDataInfo* pSElevDataInfo;
            SUnGeoImgInfo* pSUnGeoImgInfo = null;
            pSElevDataInfo = (SElevDataInfo*)0;
            pSOrthoImgInfo = (SOrthoImgInfo*)0;
            pSCoordTransInfo = (SCoordTransInfo*)0;
            pSUnGeoImgInfo = (SUnGeoImgInfo*)(void*)m_pSUnGeoImgInfo;
            pSElevDataInfo = (SElevDataInfo*)(void*)m_pSElevDataInfo;
            pSOrthoImgInfo = (SOrthoImgInfo*)(void*)m_pSOrthoImgInfo;
            pSCoordTransInfo = (SCoordTransInfo*)(void*)m_pSCoordTransInfo;
            // Each block is freed only when it is non-null, so an instance that was only partly
            // set up is handled.
            if (pSUnGeoImgInfo != null)
                Module1.delete((void*)pSUnGeoImgInfo);

            if (pSElevDataInfo != null)
                Module1.delete((void*)pSElevDataInfo);

            if (pSOrthoImgInfo != null)
                Module1.delete((void*)pSOrthoImgInfo);

            if (pSCoordTransInfo != null)
                Module1.delete((void*)pSCoordTransInfo);

            // Zeroing the pointers makes a second call free nothing. It also makes later setters
            // fail their IntPtr.Zero checks, so they return 0 or -1 instead of writing into
            // released memory.
            m_pSUnGeoImgInfo = IntPtr.Zero;
            m_pSElevDataInfo = IntPtr.Zero;
            m_pSOrthoImgInfo = IntPtr.Zero;
            m_pSCoordTransInfo = IntPtr.Zero;
        }

        /// <summary>
        /// 设置几何纠正内外定向基本参数
        /// </summary>
        /// <param name="dFocusLen">焦距</param>
        /// <param name="dPixelSize">像素尺寸</param>
        /// <param name="dIncAngle">入射角</param>
        /// <param name="dx0">主点x坐标</param>
        /// <param name="dy0">主点y坐标</param>
        /// <returns></returns>
        public unsafe int SetInterInfo(double dFocusLen, double dPixelSize, double dIncAngle, double dx0, double dy0)
        {
            // Requires the raw-image block and a positive focal length and pixel size; the
            // incidence angle may be 0. On failure the method returns 0 and writes nothing.
            if (m_pSUnGeoImgInfo == IntPtr.Zero ||
                dFocusLen <= 0.0 ||
                dPixelSize <= 0.0 ||
                dIncAngle < 0.0)
                return 0;
            // Each value is written at a fixed byte offset of the native structure, so these
            // offsets must stay in step with its native layout.
            SUnGeoImgInfo* pSUnGeoImgInfo = (SUnGeoImgInfo*)null;
            pSUnGeoImgInfo = (SUnGeoImgInfo*)(void*)m_pSUnGeoImgInfo;
            *(double*)((nint)pSUnGeoImgInfo + 1184) = dIncAngle;
            *(double*)((nint)pSUnGeoImgInfo + 1184) = dIncAngle;
            *(double*)((nint)pSUnGeoImgInfo + 1160) = dFocusLen;
            *(double*)((nint)pSUnGeoImgInfo + 1152) = dPixelSize;
            *(double*)((nint)pSUnGeoImgInfo + 1168) = dx0;
            *(double*)((nint)pSUnGeoImgInfo + 1176) = dy0;
            // Returns 1 after all the writes; nothing can fail once the precondition check has
            // passed.
            return 1;
        }

        /// <summary>
        /// 设置几何纠正附加模型参数
        /// </summary>
        /// <param name="strCeffPath">附加模型参数文件路径</param>
        /// <param name="PolyCeff">多项式系数对象</param>
        /// <param name="strGCPPath">控制点文件路径</param>
        /// <param name="GCPArray">控制点对象数组</param>
        /// <param name="xErrArray">x轴误差数组</param>
        /// <param name="yErrArray">y轴误差数组</param>
        /// <param name="mixErrArray">混合误差数组</param>
        /// <returns></returns>
        public unsafe int SetModCeff(
            string strCeffPath,
            RasPolyTransform PolyCeff,
            string strGCPPath,
            out List<GCP> GCPArray,
            out List<double> xErrArray,
            out List<double> yErrArray,
            out List<double> mixErrArray)
        {
            // Coefficient-path overload: it stores the path in the raw-image block. When a
            // control-point file is also given, it then solves the model through WriteRPCBoc.
            sbyte* szCeffPath;
            int n;
            // The out lists start null and stay null on every path, because WriteModelBoc also
            // sets them to null.
            GCPArray = null;
            xErrArray = null;
            yErrArray = null;
            mixErrArray = null;
            // Needs the raw-image block and all three setup flags; without them it returns 0.
            if (m_pSUnGeoImgInfo == IntPtr.Zero || !m_bSetModeInfo ||
                !m_bSetSUnGeoImgSRS || !m_bSetSOrthoImgSRS)
            {
                n = 0;
            }
            else
            {
                if (strCeffPath == null)
                    n = 0;
                else
                {
                    SUnGeoImgInfo* pSUnGeoImgInfo;
                    int nRet = -1;
                    pSUnGeoImgInfo = (SUnGeoImgInfo*)0;
                    szCeffPath = null;
                    // An ANSI copy of the path, freed before the method returns.
                    szCeffPath = Module1.ManagedString2UnmanagedStringA(strCeffPath);
                    if (szCeffPath != null)
                    {
                        pSUnGeoImgInfo = (SUnGeoImgInfo*)(void*)m_pSUnGeoImgInfo;
                        if (pSUnGeoImgInfo == null)
                            return -1;
                        // The native field at offset 1202 receives the whole ANSI string with its
                        // terminator. WriteAffineBoc later reads it back as its output file name.
                        Module1.strcpy((sbyte*)((nint)(void*)pSUnGeoImgInfo + 1202), szCeffPath);
                        // With no control-point path, storing the path alone counts as success:
                        // nRet stays 0, which maps to 1.
                        nRet = 0;
                        if (strGCPPath != null)
                        {
                            nRet = this.WriteRPCBoc(PolyCeff,
                                                    strGCPPath,
                                                    out GCPArray,
                                                    out xErrArray,
                                                    out yErrArray,
                                                    out mixErrArray);
                        }
                    }
                    if (szCeffPath != null)
                        Module1.FreeBuffer((void*)szCeffPath);
                    // A solver result of 0 becomes 1. Any other code, including -1 from
                    // WriteModelBoc, becomes 0.
                    n = (nRet == 0) ? 1 : 0;
                }
            }

            return n;
        }

        /// <summary>
        /// 设置几何纠正模型参数
        /// </summary>
        /// <param name="strGCPPath">控制点文件路径名字符串</param>
        /// <param name="GCPArray">控制点对象数组</param>
        /// <param name="xErrArray">x轴误差数组</param>
        /// <param name="yErrArray">y轴误差数组</param>
        /// <param name="mixErrArray">混合误差数组</param>
        /// <returns></returns>
        public unsafe int SetModCeff(
            string strGCPPath,
            out List<GCP> GCPArray,
            out List<double> xErrArray,
            out List<double> yErrArray,
            out List<double> mixErrArray)
        {
            // Control-point overload: it picks the model from the short value stored at offset
            // 1200 of the raw-image block.
            int nRet;
            if (m_pSUnGeoImgInfo == IntPtr.Zero || !m_bSetModeInfo ||
                !m_bSetSUnGeoImgSRS || !m_bSetSOrthoImgSRS)
            {
                GCPArray = null;
                xErrArray = null;
                yErrArray = null;
                mixErrArray = null;
                return 0;
            }
            nRet = -1;
            SUnGeoImgInfo* pSUnGeoImgInfo = (SUnGeoImgInfo*)0;
            pSUnGeoImgInfo = (SUnGeoImgInfo*)(void*)m_pSUnGeoImgInfo;
            short modelType = *(short*)((nint)(void*)pSUnGeoImgInfo + 1200);
            // Only codes 0, 2 and 5 are handled, by WriteFrameBoc, WriteDTLBoc and WriteCCDBoc.
            // Each passes its code on with RAS_HWTOCOFORM_NOCONVERT_TYPE. Any other code falls
            // through, sets the out lists to null and returns 0.
            switch (modelType)
            {
                case 0:
                    nRet = WriteFrameBoc(strGCPPath, out GCPArray, out xErrArray, out yErrArray, out mixErrArray);
                    return (nRet == 0) ? 1 : 0;
                case 2:
                    nRet = WriteDTLBoc(strGCPPath, out GCPArray, out xErrArray, out yErrArray, out mixErrArray);
                    return (nRet == 0) ? 1 : 0;
                case 5:
                    nRet = WriteCCDBoc(strGCPPath, out GCPArray, out xErrArray, out yErrArray, out mixErrArray);
                    return (nRet == 0) ? 1 : 0;
            }
            GCPArray = null;
            xErrArray = null;
            yErrArray = null;
            mixErrArray = null;
            return 0;
        }

        /// <summary>
        /// 设置几何纠正仿射模型参数
        /// </summary>
        /// <param name="dKx">比例因子X</param>
        /// <param name="dKy">比例因子Y</param>
        /// <param name="dOffetx">X偏移量</param>
        /// <param name="dOffsety">Y偏移量</param>
        /// <param name="dRotateAng">旋转角度</param>
        /// <param name="nAngType">角度类型1表示角度，2表示弧度</param>
        /// <param name="nReflectType">镜像类型0表示无镜像，1表示水平镜像，2表示垂直镜像，3表示水平且垂直镜像</param>
        /// <returns></returns>
        public int SetModCeff(double dKx,
                                double dKy,
                                double dOffetx,
                                double dOffsety,
                                double dRotateAng,
                                int nAngType,
                                int nReflectType)
        {
            // Rejects the call unless m_bSetModeInfo is set, both scales are positive, the offsets
            // and rotation are non-negative, the rotation is at most 100, nAngType is 1 or 2, and
            // nReflectType is 0 to 3. For example, dRotateAng 120 returns 0 even in degree mode.
            if (!m_bSetModeInfo ||
                dKx <= 0.0 || dKy <= 0.0 ||
                dOffetx < 0.0 || dOffsety < 0.0 ||
                dRotateAng < 0.0 || dRotateAng > 100.0 ||
                nAngType < 1 || nAngType > 2 ||
                nReflectType < 0 || nReflectType > 3)
                return 0;

            // WriteAffineBoc returns 0 on success, which becomes 1 here; its -1 becomes 0.
            if (WriteAffineBoc(dKx, dKy, dOffetx, dOffsety, dRotateAng, nAngType, nReflectType) == 0)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Gets the height at pixel (dx, dy). When the elevation block's first int is 0, this is a
        /// constant stored in the block; otherwise it is band 1 of m_ElevRaster. The coordinates
        /// are truncated to int.
        /// </summary>
        private unsafe double GetElevValue(double dx, double dy)
        {
            RasterBand band = null;
            SElevDataInfo* pSElevDataInfo;
            // Without an elevation block the method returns 0.0.
            if (m_pSElevDataInfo == IntPtr.Zero)
                return 0.0;

            pSElevDataInfo = (SElevDataInfo*)0;
            pSElevDataInfo = (SElevDataInfo*)(void*)m_pSElevDataInfo;
            if (*(int*)pSElevDataInfo == 0)
            {
                return *(double*)((nint)(void*)pSElevDataInfo + 888);
            }

            // Pyramid layer 1 is opened for the read and closed afterwards. If band 1 is missing,
            // the method returns before ClosePyramidLayer runs.
            m_ElevRaster.OpenPyramidLayer(1);
            band = m_ElevRaster.GetRasterBand(1);
            if (band == null)
                return 0.0;

            double dValue = band.GetPixel((int)dx, (int)dy);
            m_ElevRaster.ClosePyramidLayer();
            return dValue;
        }

        /// <summary>
        /// Frame uses code 0, DTL uses 2 and CCD uses 5, matching the switch in the control-point
        /// SetModCeff.
        /// </summary>
        private int WriteFrameBoc(string strGCPPath, out List<GCP> GCPArray, out List<double> xErrArray, out List<double> yErrArray, out List<double> mixErrArray)
        {
            return WriteModelBoc(0, RasPolyTransform.RAS_HWTOCOFORM_NOCONVERT_TYPE, strGCPPath, out GCPArray, out xErrArray, out yErrArray, out mixErrArray);
        }

        private int WriteDTLBoc(string strGCPPath, out List<GCP> GCPArray, out List<double> xErrArray, out List<double> yErrArray, out List<double> mixErrArray)
        {
            return WriteModelBoc(2, RasPolyTransform.RAS_HWTOCOFORM_NOCONVERT_TYPE, strGCPPath, out GCPArray, out xErrArray, out yErrArray, out mixErrArray);
        }

        private int WriteCCDBoc(string strGCPPath, out List<GCP> GCPArray, out List<double> xErrArray, out List<double> yErrArray, out List<double> mixErrArray)
        {
            return WriteModelBoc(5, RasPolyTransform.RAS_HWTOCOFORM_NOCONVERT_TYPE, strGCPPath, out GCPArray, out xErrArray, out yErrArray, out mixErrArray);
        }

        /// <summary>
        /// The rational polynomial model, whose coefficients are solved with PolyCeff's order.
        /// </summary>
        private int WriteRPCBoc(RasPolyTransform PolyCeff, string strGCPPath, out List<GCP> GCPArray, out List<double> xErrArray, out List<double> yErrArray, out List<double> mixErrArray)
        {
            // Code -1 lies outside the switch's 0, 2 and 5, so this path is reached only from the
            // coefficient-path SetModCeff. PolyCeff goes to the native call cast to int.
            return WriteModelBoc(-1, PolyCeff, strGCPPath, out GCPArray, out xErrArray, out yErrArray, out mixErrArray);
        }

        /// <summary>
        /// Solves the correction model of the given type from the control points in strGCPPath and
        /// writes it to the coefficient file whose path SetModCeff stored at offset 1202. The native
        /// solver returns 0 on success; the control points and their errors are not read back, so
        /// the lists stay null. Returns -1 when there is no native image block or no path.
        /// </summary>
        private unsafe int WriteModelBoc(short modelType, RasPolyTransform PolyCeff, string strGCPPath, out List<GCP> GCPArray, out List<double> xErrArray, out List<double> yErrArray, out List<double> mixErrArray)
        {
            GCPArray = null;
            xErrArray = null;
            yErrArray = null;
            mixErrArray = null;
            if (m_pSUnGeoImgInfo == IntPtr.Zero || strGCPPath == null)
                return -1;
            sbyte* szGCPPath = Module1.ManagedString2UnmanagedStringA(strGCPPath);
            if (szGCPPath == null)
                return -1;
            // All four native blocks are passed. Only the raw-image block has been checked, so the
            // elevation, output-image or transform pointers may still be zero here.
            int nRet = Module1.rsWriteGeoCorrectBoc(modelType, (int)PolyCeff,
                (SUnGeoImgInfo*)(void*)m_pSUnGeoImgInfo, (SOrthoImgInfo*)(void*)m_pSOrthoImgInfo,
                (SCoordTransInfo*)(void*)m_pSCoordTransInfo, (SElevDataInfo*)(void*)m_pSElevDataInfo, szGCPPath);
            // The ANSI path is freed right after the native call, whatever it returns.
            Module1.FreeBuffer((void*)szGCPPath);
            return nRet;
        }

        /// <summary>
        /// Writes the seven affine values one per line, in argument order, to the file named at
        /// offset 1202. File.CreateText overwrites any existing file at that path.
        /// </summary>
        private unsafe int WriteAffineBoc(double dKx, double dKy, double dOffetx, double dOffsety, double dRotateAng, int nAngType, int nReflectType)
        {
            StreamWriter sw = null;
            string fileName = null;
            if (m_pSUnGeoImgInfo == IntPtr.Zero)
                return -1;

            SUnGeoImgInfo* pSUnGeoImgInfo = (SUnGeoImgInfo*)0;
            pSUnGeoImgInfo = (SUnGeoImgInfo*)(void*)m_pSUnGeoImgInfo;
            fileName = new string((sbyte*)((nint)(void*)pSUnGeoImgInfo + 1202));
            sw = File.CreateText(fileName);
            if (sw == null)
                return -1;

            // Concatenating with "" formats each number with the current culture, so anything that
            // reads this file must parse it with the same culture.
            sw.WriteLine(dKx + "");
            sw.WriteLine(dKy + "");
            sw.WriteLine(dOffetx + "");
            sw.WriteLine(dOffsety + "");
            sw.WriteLine(dRotateAng + "");
            sw.WriteLine(nAngType + "");
            sw.WriteLine(nReflectType + "");

            // Close flushes the buffered lines to the file before 0 is returned.
            sw.Close();
            return 0;
        }
        /// <summary>
        /// Native blocks are freed only when disposing is true.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                FreeNativeInfo();
        }
        /// <summary>
        /// Dispose can be called more than once, because FreeNativeInfo zeroes the pointers it
        /// frees.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
