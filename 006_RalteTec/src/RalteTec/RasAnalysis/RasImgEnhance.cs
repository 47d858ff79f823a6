/*
 * Holds the settings for enhancing a raster: band IDs, a pixel window, a progress flag and
 * histogram-stretch parameters. The constructor defaults to all bands and the full image.
 * SetParams and SetHistogramExtrudeParam overwrite these, but only when a raster is present;
 * ShowProgressDlg always stores its flag.
 */
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase.GeoRaster;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.RasAnalysis
{
    /// <summary>
    /// 用于影像增强处理
    /// </summary>
    public class RasImgEnhance
    {
        //源影像数据结构
        private RasterDataSet m_hRsDataSet;
        //波段号
        private int[] m_BandArray = null;
        //图像数据起始Xoffset位置
        private int m_xOffset;
        //图像数据起始Yoffset位置
        private int m_yOffset;
        //图像数据读取个数
        private int m_xSize;
        //图像数据读取个数
        private int m_ySize;
        //是否显示进度条
        private bool m_showProgress = false;

        //直方图拉伸参数
        //标准方差
        private double m_standardDev;
        //灰度范围左值
        private int m_grayLeft;
        //灰度范围右值
        private int m_grayRight;
        //直方图1%处灰度
        private double m_fX;
        //直方图99%处灰度
        private double m_fY;

        /// <summary>
        /// 影像增强类的构造函数
        /// </summary>
        public RasImgEnhance(RasterDataSet hRsDataSet)
        {
            m_hRsDataSet = hRsDataSet;
            m_xOffset = 0;
            m_yOffset = 0;
   
            // Stretch defaults: standard deviation 2.0, both gray bounds -1, and the fractions
            // 0.005 and 0.95.
            m_standardDev = 2.0;
            m_grayLeft = -1;
            m_grayRight = -1;
            m_fX = 0.005;
            m_fY = 0.95;

            //如果影像数据结构不为空
            //初始化波段数组，起始偏移量和读取数量（宽度和高度）
            if (m_hRsDataSet != null)
            {
                // With a null raster, the sizes stay 0 and m_BandArray stays null.
                m_xSize = m_hRsDataSet.GetPixelWidth();
                m_ySize = m_hRsDataSet.GetPixelHeight();

                // Band IDs are 1-based; for example, 4 bands give {1, 2, 3, 4}.
                m_BandArray = new int[m_hRsDataSet.GetBandNum()];
                for (int i = 0; i < m_BandArray.Length; ++i)
                    m_BandArray[i] = i + 1;
            }
        }

        /// <summary>
        /// 设置处理影像的公共设置
        /// </summary>
        /// <param name="BandArray">波段数组号</param>
        /// <param name="Xoffset">影像处理起始X位置</param>
        /// <param name="Yoffset">影像处理起始Y位置</param>
        /// <param name="Xsize">影像处理范围宽</param>
        /// <param name="Ysize">影像处理范围高</param>
        /// <returns>设置成功返回1，失败返回0</returns>
        public int SetParams(int[] BandArray, int Xoffset, int Yoffset, int Xsize, int Ysize)
        {
            //判断指向源影像的指针是否存在
            if (m_hRsDataSet == null)
                return 0;

            // Offsets and sizes are stored without range checks.
            m_xOffset = Xoffset;
            m_yOffset = Yoffset;
            m_xSize = Xsize;
            m_ySize = Ysize;

            // A null or empty array keeps the current bands; otherwise the values are copied.
            if (BandArray != null && BandArray.Length > 0)
            {
                m_BandArray = new int[BandArray.Length];
                for (int i = 0; i < m_BandArray.Length; ++i)
                    m_BandArray[i] = BandArray[i];
            }

            return 1;
        }


        /// <summary>
        /// 设置是否显示进度条
        /// </summary>
        /// <param name="ShowProgress">是否显示进度值</param>
        /// <returns></returns>
        public int ShowProgressDlg([MarshalAs(UnmanagedType.U1)] bool ShowProgress)
        {
            // Stored only; the method always returns 1.
            m_showProgress = ShowProgress;
            return 1;
        }

        /// <summary>
        /// 设置直方图拉伸参数
        /// </summary>
        /// <param name="StandardDev">标准方差</param>
        /// <param name="GrayLeft">左峰值</param>
        /// <param name="GrayRight">右峰值</param>
        /// <param name="fX">直方图1%处灰度值</param>
        /// <param name="fY">直方图99%处灰度值</param>
        /// <returns></returns>
        public int SetHistogramExtrudeParam(double StandardDev, int GrayLeft, int GrayRight, double fX, double fY)
        {
            // Returns -1 when there is no raster and 0 on success, while SetParams returns 0 and 1
            // for the same cases.
            if (m_hRsDataSet == null)
                return -1;

            m_standardDev = StandardDev;
            m_grayLeft = GrayLeft;
            m_grayRight = GrayRight;
            m_fX = fX;
            m_fY = fY;

            return 0;
        }
    }
}
