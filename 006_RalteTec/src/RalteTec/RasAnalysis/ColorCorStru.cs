using System;
using RalteTec.GeoDataBase;
using RalteTec.GeoDataBase.GeoRaster;

namespace RalteTec.RasAnalysis
{
    /// <summary>
    /// Pairs a source raster with an optional colour-corrected raster and its file path.
    /// </summary>
    class ColorCorStru
    {
        /// <summary>
        /// Starts false and nothing in this class sets it, so HasCor stays false here.
        /// </summary>
        private Boolean m_bCor;
        private String m_strFilePath;
        private RasterDataSet m_SrcDataSet;
        private RasterDataSet m_CorDataSet;

        public ColorCorStru(RasterDataSet SrcDataSet)
        {
            // CorDataSet has no setter, so it stays null unless set from inside the class.
            m_CorDataSet = null;
            m_strFilePath = "";
            m_SrcDataSet = SrcDataSet;
            m_bCor = false;
        }
        
        public Boolean HasCor
        {
            get { return m_bCor; }
        }
        public RasterDataSet CorDataSet
        {
            get { return m_CorDataSet; }
        }
        public String CorDataSetURL
        {
            get { return m_strFilePath; }
            // Setting the path does not load a dataset or change HasCor.
            set { m_strFilePath = value; }
        }

        public RasterDataSet SrcDataSet
        {
            get { return m_SrcDataSet; }
        }
    };
}
