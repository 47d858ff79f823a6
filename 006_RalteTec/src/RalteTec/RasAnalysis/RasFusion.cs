/*
 * Stores the inputs for fusing one high-resolution band with several low-resolution bands. SetData
 * accepts them only as a complete set and copies the band array.
 */
using RalteTec.GeoDataBase.GeoRaster;


namespace RalteTec.RasAnalysis
{
    /// <summary>
    /// 遥感影像融合类
    /// </summary>
    public class RasFusion
    {
        //高分辨率数据
        private RasterDataSet m_HighData;
        //高分辨率波段
        private int m_HighBandNo;
        //低分辨率数据
        private RasterDataSet m_LowData;
        //低分辨率波段
        private int[] m_LowBandNos;

        /// <summary>
        /// RasFusion类的构造函数
        /// </summary>
        public RasFusion()
        {
            // Until a valid SetData call, both rasters and the band array are null and the high
            // band is 0.
            m_HighData = null;
            m_HighBandNo = 0;
            m_LowData = null;
            m_LowBandNos = null;
        }

        /// <summary>
        /// 设置遥感影像融合数据
        /// </summary>
        /// <param name="HighData">高分辨率遥感影像</param>
        /// <param name="HighBandNo">高分辨率波段</param>
        /// <param name="LowData">低分辨率影像</param>
        /// <param name="LowBandNos">低分辨率波段数组</param>
        /// <returns></returns>
        public void SetData(RasterDataSet HighData, int HighBandNo, 
                            RasterDataSet LowData, int[] LowBandNos)
        {
            // All-or-nothing: if either raster is null, or the band array is null or empty,
            // nothing changes and the earlier values remain. HighBandNo is stored without
            // validation.
            if (HighData != null &&  LowData != null && LowBandNos != null &&
                LowBandNos.Length>0)
            {
                //高分辨率影像
                m_HighData = HighData;
                //高分辨率波段
                m_HighBandNo = HighBandNo;
                //低分辨率影像
                m_LowData = LowData;
                //低分辨率波段
                m_LowBandNos = new int[LowBandNos.Length];
                // The low-band IDs are copied, so later edits to the caller's array do not affect
                // this object.
                for (int i = 0; i < LowBandNos.Length; ++i)
                    m_LowBandNos[i] = LowBandNos[i];
            }
        }

    }
}
