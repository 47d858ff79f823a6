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
        /// Starts false; ColorCor sets it once a corrected dataset exists.
        /// </summary>
        private Boolean m_bCor;
        private String m_strFilePath;
        private RasterDataSet m_SrcDataSet;
        private RasterDataSet m_CorDataSet;

        public ColorCorStru(RasterDataSet SrcDataSet)
        {
            // CorDataSet has no setter; it stays null until ColorCor succeeds.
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

        /// <summary>
        /// Colour-corrects the source raster into a new dataset at CorDataSetURL (bAllImg: normalise
        /// against all mosaic images) and keeps it as CorDataSet, with HasCor then true. Returns 1 on
        /// success and 0 when there is no source or path or the native correction fails.
        /// </summary>
        public unsafe int ColorCor(bool bAllImg)
        {
            if (m_SrcDataSet == null || string.IsNullOrEmpty(m_strFilePath))
                return 0;
            void* hSrc = m_SrcDataSet.Handle.ToPointer();
            if (hSrc == null)
                return 0;
            sbyte* szPath = Module1.ManagedString2UnmanagedStringA(m_strFilePath);
            if (szPath == null)
                return 0;
            void* hDst = null;
            int nRet = Module1.msImgColorCorrect(hSrc, szPath, bAllImg ? 1 : 0, &hDst);
            Module1.FreeBuffer(szPath);
            // The native call returns 0 on success and hands back the opened output dataset.
            if (nRet != 0 || hDst == null)
                return 0;
            m_CorDataSet = new RasterDataSet(new IntPtr(hDst));
            m_bCor = true;
            return 1;
        }
    };
}
