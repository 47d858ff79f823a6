/*
 * Holds the input raster, the selected band IDs and an inclusive pixel window for a
 * classification. SetData must run first: it stores the raster and resets the window to the full
 * image. SetCommonParam then narrows the window and replaces the band list, but it does nothing
 * while no raster is set. Values are only stored here; no pixels are read.
 */
using System.Collections.Generic;
using RalteTec.GeoDataBase.GeoRaster;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.RasAnalysis
{
    /// <summary>
    /// 遥感影像像面分类判别类
    /// </summary>
    public class RasClass
    {
        //待分类数据结构
        private RasterDataSet m_SrcData;
        //目标波段列表
        private List<int> m_SelBands;
        //起止像面行列号
        private int m_StartLine;
        /// <summary>
        /// The end bounds are last row and column indices, not counts, as SetData's Height - 1 and
        /// Width - 1 show.
        /// </summary>
        private int m_EndLine;
        private int m_StartLineCell;
        private int m_EndLineCell;

        /// <summary>
        /// 遥感影像像面分类判别类的构造函数
        /// </summary>
        public RasClass()
        {
            //初始化影像分类数据结构
            m_SrcData = null;
            //初始化分类波段列表
            m_SelBands = new List<int>();
            //初始化起止行
            m_StartLine = 0;
            m_EndLine = 0;
            m_StartLineCell = 0;
            m_EndLineCell = 0;
        }

        /// <summary>
        /// 设置遥感影像分类参数中数据结构参数
        /// </summary>
        /// <param name="Data">遥感影像</param>
        /// <returns></returns>
        public void SetData(RalteTec.GeoDataBase.GeoRaster.RasterDataSet Data)
        {
            // A null raster is ignored, so the earlier raster and window stay in place.
            if (Data != null)
            {
                //设置分类遥感影像数据结构
                m_SrcData = Data;
                //设置起止行列号
                m_StartLine = 0;
                m_StartLineCell = 0;
                // The last index is inclusive: a 200-row, 300-column image gives rows 0..199 and
                // cells 0..299.
                m_EndLine = m_SrcData.Height - 1;
                m_EndLineCell = m_SrcData.Width - 1;
            }
        }

        /// <summary>
        /// 设置超立方体分类参数的公用参数
        /// </summary>
        /// <param name="SelBands">目标波段ID数组</param>
        /// <param name="StartLine">影像开始行号</param>
        /// <param name="StartLineCell">影像行内开始元素号</param>
        /// <param name="EndLine">影像结束行号</param>
        /// <param name="EndLineCell">影像行内结束元素号</param>
        /// <returns></returns>
        public void SetCommonParam(int[] SelBands, int StartLine,
            int StartLineCell, int EndLine, int EndLineCell)
        {
            //判断影像是否为空
            if (m_SrcData != null)
            {
                // Each bound is clamped on its own into 0..Height-1 or 0..Width-1. For example,
                // with Height 100, a StartLine of -5 becomes 0 and an EndLine of 150 becomes 99.
                // Start and end are clamped independently of each other.
                if (StartLine < 0)
                    m_StartLine = 0;
                else
                    m_StartLine = StartLine;

                if (StartLine > m_SrcData.Height - 1)
                    m_StartLine = m_SrcData.Height - 1;

                if (EndLine < 0)
                    m_EndLine = 0;
                else
                    m_EndLine = EndLine;

                if (EndLine > m_SrcData.Height - 1)
                    m_EndLine = m_SrcData.Height - 1;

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

                //清空目标波段列表并填充新的数据
                m_SelBands.Clear();
                // The old band list is cleared before copying, so each call replaces it rather
                // than appending. SelBands must be non-null here.
                for (int index = 0; index < SelBands.Length; ++index)
                    m_SelBands.Add(SelBands[index]);
            }
        }
    }
}
