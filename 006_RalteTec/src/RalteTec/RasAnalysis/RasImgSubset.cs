/*
 * Holds the settings for extracting a subset from a raster or a raster catalog. These are the
 * source, the selected bands, the output no-data value, the clip shape type and whether a clip
 * area of interest is added. SetData with a raster must run before AppendRasClipAoi. That method
 * hands the native raster handle and the first selected band to Module1.msRsAppendRasClipAoi and
 * maps its success code 0 to 1.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase.GeoRaster;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.RasAnalysis
{
    /// <summary>
    /// 影像子区提取分析类
    /// </summary>
    public class RasImgSubset
    {
        //待裁剪影像数据结构
        RasterDataSet m_SrcData;
        //目标波段列表。默认全不选
        int[] m_SelBands;        
        //裁剪影像数据结构
        private RasterCatalog m_srcCatalogData;
        //提取子区无效值
        private double m_dOutNoDataValue;
        //提取子区类型
        private sbyte m_ClipType;
        //是否自动添加裁剪区域
        private bool m_bAddClipAOI;

        /// <summary>
        /// RasImgSubset类的构造函数
        /// </summary>
        public RasImgSubset()
        {
            // The clip type starts at 0, which is outside the documented 1 to 3; adding a clip
            // area of interest is on by default.
            m_SrcData = null;
            m_SelBands = null;            
            m_dOutNoDataValue = 0.0;
            m_ClipType = 0;
            m_bAddClipAOI = true;
        }
        /// <summary>      
        /// 设置影像库结构参数      
        /// </summary>      
        /// <param name="srcData">遥感影像库结构</param>      
        /// <returns></returns>
        public void SetData(RasterCatalog srcData)
        {
            // A null catalog is ignored, so any previous catalog stays.
            if (srcData != null)
            {
                m_srcCatalogData = srcData;
            }
        }
        /// <summary>
        /// 设置影像数据指针参数和输入影像高级参数
        /// </summary>
        /// <param name="SrcData">遥感影像</param>
        /// <param name="SelBands">目标波段数组</param>
        /// <returns></returns>
        public void SetData(RasterDataSet SrcData, int[] SelBands)
        {
            // Both the raster and the band array are required, and the bands are copied. The
            // output no-data value follows the source's own null value if it has one, otherwise a
            // default for its data type; SetDstNoDataValue can override it afterwards.
            if (SrcData != null && SelBands != null)
            {
                m_SrcData = SrcData;
                m_SelBands = new int[SelBands.Length];
                for (int index = 0; index < SelBands.Length; ++index)
                    m_SelBands[index] = SelBands[index];
                //处理参数：输出影像无效值默认为输入影像无效值
                if (SrcData.HasNullVal())
                    m_dOutNoDataValue = SrcData.GetNullVal();
                else
                    // 通过图像类型写默认值
                    m_dOutNoDataValue = Module1.msRSGetNullCellValueByImageType((int)SrcData.DataType);
            }               
        }



        /// <summary>
        /// 设置输出影像无效值
        /// </summary>
        /// <param name="dDstNoDataValue">影像无效值</param>
        /// <returns></returns>
        public void SetDstNoDataValue(double dDstNoDataValue)
        {
            // A later SetData call resets this value from the source.
            m_dOutNoDataValue = dDstNoDataValue;
        }

        /// <summary>
        /// 设置提取子区类型
        /// </summary>
        /// <param name="Type">提取子区类型，1：矩形 2：不规则多边形 3：椭圆</param>
        /// <returns></returns> 
        public void SetClipType(sbyte Type)
        {
            // Stored without validation.
            m_ClipType = Type;
        }

        /// <summary>
        /// 设置是否自动添加裁剪区域
        /// </summary>
        /// <param name="bAddClipAOI">不裁剪则加true</param>
        /// <returns></returns> 
        public void IsAddClipAOI([MarshalAs(UnmanagedType.U1)] bool bAddClipAOI)
        {
            m_bAddClipAOI = bAddClipAOI;
        }

        /// <summary>
        /// 添加像面数据镶嵌裁剪绘区域
        /// </summary>
        /// <param name="excludeMinVal">影像裁剪衰减的最小值</param>
        /// <param name="excludeMaxVal">影像裁剪衰减的最大值</param>
        /// <param name="srchType">查找范围内的像素值：0：最小值 1：最大值</param>
        /// <param name="isMultiEdge">是否保留装裁剪边界</param>
        /// <returns></returns>
        public unsafe int AppendRasClipAoi(double excludeMinVal, double excludeMaxVal, int srchType, [MarshalAs(UnmanagedType.U1)] bool isMultiEdge)
        {
            void* hRs;
            int nRet;
            // Without a raster, the method returns 0 before touching native code.
            if (m_SrcData == null)
                return 0;

            hRs = null;
            nRet = -1;
            int i = 1;
            System.IntPtr srcHandle = m_SrcData.Handle;
            // A zero handle also returns 0.
            hRs = srcHandle.ToPointer();
            if (hRs == null)
                return 0;

            // Only the first selected band is used, so SetData must have been given at least one
            // band.
            i = m_SelBands[0];
            int bSearchMulti;
            if (isMultiEdge)
                bSearchMulti = 1;
            else
                bSearchMulti = 0;
            // isMultiEdge becomes 1 or 0 for the native call; srchType and the exclusion bounds
            // pass through unchanged.
            nRet = Module1.msRsAppendRasClipAoi(hRs, i, excludeMinVal, excludeMaxVal, srchType, bSearchMulti);
            int nRetV;
            // A native result of 0 becomes 1; any other code becomes 0.
            if (nRet == 0)
                nRetV = 1;
            else
                nRetV = 0;

            return nRetV;
        }

    }

}
