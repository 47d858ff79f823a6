/*
 * Holds a raster dataset, a band number and a line/cell window for binary extraction. SetData
 * resets the window to the whole raster, and SetCommonParams narrows it, which takes effect only
 * after SetData has supplied a dataset.
 */
using RalteTec.GeoDataBase.GeoRaster;

namespace RalteTec.RasAnalysis
{
	using SFeatureCls = RalteTec.GeoDataBase.SFeatureCls;
	public class RasBinaryExtract
	{
		RasterDataSet	m_SrcData;			//数据集
		int				m_BandNo;			//波段号
		int				m_StartLine;		//起始行
		int				m_EndLine;			//结束行
		int				m_StartLineCell;	//起始列
		int				m_EndLineCell;		//结束列

		public RasBinaryExtract()
		{
			m_SrcData	   = null;

			m_BandNo = 0;
			m_StartLine = 0;
			m_StartLineCell = 0;
			m_EndLine = 0;
			m_EndLineCell = 0;
		}
		public void SetData(RasterDataSet Data, int BandNo)
		{
			if(Data != null)
			{
				m_SrcData = Data;
				m_BandNo = BandNo;
				m_StartLine	   = 0;
				m_StartLineCell = 0;
				// The end bounds are set to Height and Width, so the default window covers every
				// line and cell.
				m_EndLine = m_SrcData.Height;
				m_EndLineCell = m_SrcData.Width;
			}
		}
		public void SetCommonParams(int lStartLine, int lStartLineCell,
			int lEndLine, int lEndLineCell)
		{
			if(m_SrcData != null)
			{
				m_StartLine = lStartLine;
				m_StartLineCell = lStartLineCell;
				m_EndLine = lEndLine;
				m_EndLineCell = lEndLineCell;
			}
		}
	}
}
