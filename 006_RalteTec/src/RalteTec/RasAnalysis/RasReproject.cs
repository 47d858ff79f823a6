/*
 * Keeps a raster dataset and a source spatial reference. The line, cell and band counts are read
 * once at construction, so later changes to the dataset are not reflected.
 */
using RalteTec.GeoDataBase.GeoRaster;
using RalteTec.GeoObjects.SpatialRef;
using RalteTec.GeoObjects.Geometry;


namespace RalteTec.RasAnalysis
{
	public class RasReproject
	{
		RasterDataSet m_hRsDataSet;
		SRefData m_srcPrjRef = null;

		int    m_Lines  = 0;
		int	   m_LineCells = 0;
		int    m_BandNums = 0;


		public RasReproject(RasterDataSet hRsDataSet, SRefData SrcPrjRef)
		{
			m_hRsDataSet = hRsDataSet;
			m_srcPrjRef = SrcPrjRef;
			if (m_hRsDataSet != null)
			{
				m_Lines = m_hRsDataSet.GetPixelHeight();
				m_LineCells = m_hRsDataSet.GetPixelWidth();
				m_BandNums = m_hRsDataSet.GetBandNum();
			}
		}
		}
}
