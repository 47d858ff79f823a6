/*
 * Holds a source raster together with a processing region and a band selection, and saves filter
 * kernels through the native library. SetData must come first. It records the raster's size and
 * resets the region to the whole image and the band list to every band. SetCommonParam then
 * narrows these, and does nothing while no raster has been set. RsSaveKernel does not read that
 * state: it copies a managed kernel into unmanaged memory, passes it with its dimensions to the
 * native save call, frees what it allocated, and reports 1 on success and 0 otherwise.
 */
using System.Collections.Generic;
using RalteTec.RasCommonObj;
using RalteTec.GeoDataBase.GeoRaster;

namespace RalteTec.RasAnalysis
{
    /// <summary>
    /// 图像滤波类
    /// </summary>
    public class RasFilter
    {
        #region 构造析构

        /// <summary>
        /// 构造函数
        /// </summary>
        public RasFilter()
        {
            // Everything starts empty, so SetCommonParam has no effect until SetData supplies a
            // raster.
            m_SrcData = null;
            m_Lines = 0;
            m_LineCells = 0;
            m_Bands = 0;
            m_SelBandList = new List<int>();
            m_StartLine = 0;
            m_EndLine = 0;
            m_StartLineCell = 0;
            m_EndLineCell = 0;
        }
        #endregion

        /// <summary>
        /// 函数功能：设置滤波影像
        /// </summary>
        /// <param name="Data">滤波影像</param>
        /// <remarks>功能：设置滤波影像</remarks>
        public void SetData(RasterDataSet Data)
        {
            // A null raster is ignored, and any earlier raster, region and band list stay as they
            // were.
            if (Data != null)
            {
                m_SrcData = Data;
                m_Lines = m_SrcData.Height;
                m_LineCells = m_SrcData.Width;
                m_Bands = m_SrcData.BandCount;

                m_StartLine = 0;
                m_EndLine = m_Lines - 1;
                m_StartLineCell = 0;
                m_EndLineCell = m_LineCells - 1;

                // Bands are numbered from 1, so a three-band image selects 1, 2 and 3.
                m_SelBandList.Clear();
                for (int i = 0; i < m_Bands; i++)
                {
                    m_SelBandList.Add(i + 1);
                }
            }
        }

        /// <summary>
        /// 函数功能：设置图像滤波参数
        /// </summary>
        /// <param name="SelBands">参与滤波的波段</param>
        /// <param name="StartLine">起始行</param>
        /// <param name="StartLineCell">起始列</param>
        /// <param name="EndLine">结束行</param>
        /// <param name="EndLineCell">结束列</param>
        /// <remarks>功能：设置图像滤波参数</remarks>
        public void SetCommonParam(int[] SelBands,
            int StartLine, int StartLineCell, int EndLine, int EndLineCell)
        {
            if (m_SrcData != null)
            {
                // A null or empty band array rejects the whole call, so the region is left
                // unchanged as well.
                if (SelBands != null && SelBands.Length > 0)
                {
                    // Each bound is clamped on its own into [0, Height-1], and start and end are
                    // never compared with each other. For example, with height 100, StartLine -5
                    // becomes 0 and EndLine 250 becomes 99.
                    if (StartLine < 0)
                        m_StartLine = 0;
                    else if (StartLine > m_SrcData.Height - 1)
                        m_StartLine = m_SrcData.Height - 1;
                    else
                        m_StartLine = StartLine;

                    if (EndLine < 0)
                        m_EndLine = 0;
                    else if (EndLine > m_SrcData.Height - 1)
                        m_EndLine = m_SrcData.Height - 1;
                    else
                        m_EndLine = EndLine;

                    // Column bounds are clamped the same way against [0, Width-1].
                    if (StartLineCell < 0)
                        m_StartLineCell = 0;
                    else if (StartLineCell > m_SrcData.Width - 1)
                        m_StartLineCell = m_SrcData.Width - 1;
                    else
                        m_StartLineCell = StartLineCell;

                    if (EndLineCell < 0)
                        m_EndLineCell = 0;
                    else if (EndLineCell > m_SrcData.Width - 1)
                        m_EndLineCell = m_SrcData.Width - 1;
                    else
                        m_EndLineCell = EndLineCell;

                    // The given band numbers replace the default list as they are, with no range
                    // check against the raster's band count.
                    m_SelBandList.Clear();
                    for (int i = 0; i < SelBands.Length; i++)
                    {
                        m_SelBandList.Add(SelBands[i]);
                    }
                }
            }
        }

        /// <summary>
        /// 滤波计算,保存滤波核
        /// </summary>
        /// <param name="filepath">滤波核存储路径</param>
        /// <param name="Kernel">滤波核</param>
        /// <param name="XSize">滤波核大小X方向尺寸</param>
        /// <param name="YSize">滤波核大小Y方向尺寸</param>
        /// <returns>滤波计算状态</returns>
        /// <remarks>功能：滤波计算,保存滤波核</remarks>
        public int RsSaveKernel(string filepath, double[] Kernel, int XSize, int YSize)
        {
            // A null path or kernel reports failure (0) before any native memory is touched.
            if (filepath == null || Kernel == null)
                return 0;

            int nRet = -1;
            unsafe
            {
                sbyte* szKernelFile;
                // The path is converted to an unmanaged ANSI string, which must be freed further
                // down.
                szKernelFile = Module1.ManagedString2UnmanagedStringA(filepath);

                double* pdblKernel = null;
                if (szKernelFile != null)
                {
                    int i, nCount;
                    nCount = Kernel.Length;

                    // At 8 bytes per double, the byte count fits in a uint only up to 0x1FFFFFFF
                    // elements. A 3 x 3 kernel of 9 values asks for 72 bytes, while larger counts
                    // request 0xffffffff bytes instead.
                    if ((uint)nCount <= 0x1FFFFFFF)
                        pdblKernel = (double*)Module1.AllocMemory((uint)nCount * 8);
                    else
                        pdblKernel = (double*)Module1.AllocMemory(0xffffffff);

                    // The kernel is only saved when both the string and the buffer were obtained;
                    // otherwise nRet stays -1.
                    if (pdblKernel != null)
                    {
                        for (i = 0; i < Kernel.Length; i++)
                        {
                            *(pdblKernel + i) = (Kernel[i]);
                        }

                        // XSize and YSize are cast to short, so they must fit in 16 bits.
                        // Kernel.Length is not compared with XSize * YSize here. The native call
                        // signals success with 0.
                        nRet = Module1.msSaveKernel(szKernelFile, pdblKernel, (short)XSize, (short)YSize);
                    }
                }

                // Each buffer is freed whenever it was obtained, whatever the outcome of the save.
                if (szKernelFile != null)
                {
                    Module1.FreeMemory(szKernelFile);
                    szKernelFile = null;
                }

                if (pdblKernel != null)
                {
                    Module1.FreeMemory(pdblKernel);
                    pdblKernel = null;
                }
            }

            // A native 0 maps to 1. Anything else, including the -1 left by a failed allocation,
            // maps to 0.
            if (nRet == 0)
                return 1;
            return 0;
        }

        /// <summary>
        /// The raster given to SetData; it is null until then.
        /// </summary>
        private RasterDataSet m_SrcData;
        /// <summary>
        /// Height, width and band count, cached when SetData runs.
        /// </summary>
        private int m_Lines;
        private int m_LineCells;
        private int m_Bands;

        /// <summary>
        /// 1-based band numbers taking part in filtering.
        /// </summary>
        private List<int> m_SelBandList;
        /// <summary>
        /// Inclusive line range, always clamped within the raster.
        /// </summary>
        private int m_StartLine;
        private int m_EndLine;
        /// <summary>
        /// Inclusive cell (column) range, always clamped within the raster.
        /// </summary>
        private int m_StartLineCell;
        private int m_EndLineCell;

    }
}
