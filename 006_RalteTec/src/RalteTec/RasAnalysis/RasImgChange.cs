/*
 * Splits chosen bands of a raster into separate single-band images. RsImgBandsSplit works out a
 * pixel window from a geographic rectangle, a pixel rectangle or the full image. It copies the
 * band list into a native buffer and creates one output image per band with Module1.CreateRsImg.
 * Module1.msImgBandsSplit then fills the outputs, after which every created output is closed and
 * the buffers are freed. The result is 1 only when the native split returns 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase.GeoRaster;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.RasAnalysis
{
    /// <summary>
    /// 用于影像变换处理
    /// </summary>
    public class RasImgChange
    {
        /// <summary>
        /// 影像波段分离
        /// </summary>
        /// <param name="SrcData">定义源影像</param>
        /// <param name="BandList">波段列表</param>
        /// <param name="DstURLList">目标影像路径</param>
        /// <param name="Range">影像裁剪范围</param>
        /// <param name="bGeo">裁剪范围是否为地理坐标</param>
        /// <returns>成功返回1，失败返回0</returns>
        public static unsafe int RsImgBandsSplit(RasterDataSet SrcData, List<int> BandList, 
            List<string> DstURLList, Rect Range,[MarshalAs(UnmanagedType.U1)] bool bGeo)
        {
            void* hSrcRs;
            int* pBandList = null;
            int BandNum = 0;
            int xOffset = 0;
            int xEnd = 0;
            int yOffset = 0;
            int yEnd = 0;
            Rect r = null;
            int i;
            void** ppDstHandle = (void**)0;
            int n;
            double dXRes;
            double dYRes;
            // BandList and DstURLList must be non-null, non-empty and the same length; band i is
            // written to path i.
            if ((SrcData == null) ||
                (BandList == null) || (BandList.Count < 1) ||
                (DstURLList == null) || (BandList.Count != DstURLList.Count))
                return 0;

            hSrcRs = null;
            n = -1;
            ppDstHandle = (void**)0;
            pBandList = (int*)0;
            BandNum = 0;
            xOffset = 0;
            xEnd = 0;
            yOffset = 0;
            yEnd = 0;
            //获得源影像句柄
            System.IntPtr srcHandle = SrcData.Handle;
            // A zero source handle returns 0 before anything is allocated.
            hSrcRs = srcHandle.ToPointer();
            if (hSrcRs == null)
                return 0;

            //获得源影像的数据类型
            MSRSDataType dataType = Module1.msRSGetDatasetType(hSrcRs);
            //计算裁剪区域对应到影像上的位置
            if (Range != null)
            {
                if (bGeo)
                {
                    dXRes = 0.0;
                    dYRes = 0.0;
                    r = null;
                    dXRes = SrcData.XResolution;
                    dYRes = SrcData.YResolution;
                    r = SrcData.GetMapRange();
                    // Geographic to pixel: columns count from the map's left edge and rows count
                    // down from its top. For example, with map XMin 500000, resolution 30 and
                    // Range.XMin 500300, xOffset is 10. With Range.YMax 50 units below r.YMax and
                    // YResolution 10, yOffset is 5. The results are truncated toward zero.
                    xOffset = (int)((Range.XMin - r.XMin) / dXRes);
                    xEnd = (int)((Range.XMax - r.XMin) / dXRes);
                    yOffset = (int)((r.YMax - Range.YMax) / dYRes);
                    yEnd = (int)((r.YMax - Range.YMin) / dYRes);
                }
                else
                {
                    // The pixel rectangle is cast to int by truncation. XMax and YMax act as
                    // exclusive ends, since the width is xEnd - xOffset.
                    xOffset = (int)Range.XMin;
                    xEnd = (int)Range.XMax;
                    yOffset = (int)Range.YMin;
                    yEnd = (int)Range.YMax;
                }
            }
            else
            {
                // With no range, the whole image is used, so width and height equal the raster's.
                xOffset = 0;
                xEnd = SrcData.Width;
                yOffset = 0;
                yEnd = SrcData.Height;
            }
            BandNum = BandList.Count;
            uint bandCount = (uint)BandNum;
            uint bandListSize;
            // The byte size is the count times 4, computed by a shift. Counts above 0x3fffffff
            // would overflow 32 bits, so the size saturates at uint.MaxValue instead of wrapping
            // to a small value.
            if (bandCount <= 0x3fffffffu)
            {
                bandListSize = bandCount << 2;
            }
            else
            {
                bandListSize = uint.MaxValue;
            }
            pBandList = (int*)Module1.AllocBuffer(bandListSize);
            if (pBandList != null)
            {
                for (i = 0; i < BandNum; ++i)
                    pBandList[i] = BandList[i];

                uint handleCount = (uint)BandNum;
                uint handleListSize;
                if (handleCount <= 0x3fffffffu)
                {
                    handleListSize = handleCount << 2;
                }
                else
                {
                    handleListSize = uint.MaxValue;
                }
                ppDstHandle = (void**)Module1.AllocBuffer(handleListSize);
                if (ppDstHandle != null)
                {
                    // Each slot is zeroed so that cleanup can tell which outputs were actually
                    // created.
                    for (int j = 0; j < BandNum; ++j)
                        *(int*)((byte*)ppDstHandle + j * 4) = 0;

                    //创建目标影像
                    bool bCreated = true;
                    for (i = 0; i < BandNum; ++i)
                    {
                        // Each output is (yEnd - yOffset) rows by (xEnd - xOffset) columns, with
                        // one band and the source data type, and its handle goes into slot i. The
                        // first failure stops creation, the split is skipped and n stays -1.
                        if (Module1.CreateRsImg(DstURLList[i], yEnd - yOffset, xEnd - xOffset, 1, dataType, (void**)((byte*)ppDstHandle + i * 4)) != 0)
                        {
                            bCreated = false;
                            break;
                        }
                    }
                    // The window size and offsets are passed rows first, then columns.
                    if (bCreated)
                        n = Module1.msImgBandsSplit(hSrcRs, pBandList, BandNum, yEnd - yOffset, xEnd - xOffset, yOffset, xOffset, ppDstHandle);
                }
            }

            if (pBandList != null)
                Module1.FreeBuffer((void*)pBandList);

            if (ppDstHandle != null)
            {
                for (i = 0; i < BandNum; ++i)
                {
                    // Every output that was created is closed, whether or not the split ran, so a
                    // partial creation still releases its handles.
                    if (*(int*)((byte*)ppDstHandle + i * 4) != 0)
                        Module1.msRSClose((void*)*(int*)((byte*)ppDstHandle + i * 4));
                }
                Module1.delete((void*)ppDstHandle);
            }
            int nRet;
            // A native result of 0 (success) maps to 1; the -1 from a skipped split maps to 0.
            if (n == 0)
                nRet = 1;
            else
                nRet = 0;
            return nRet;
        }
    }
}
