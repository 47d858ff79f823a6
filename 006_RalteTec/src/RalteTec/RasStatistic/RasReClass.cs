/*
 * Holds a raster dataset, a band number kept within the dataset's bands, and a progress-dialog
 * flag that starts true.
 */
namespace RalteTec.RasStatistic {
  public class RasReClass {
    private RalteTec.GeoDataBase.GeoRaster.RasterDataSet m_RsDataSet;
    private int m_BandNo;
    private bool m_bIsProg;

    public RasReClass(RalteTec.GeoDataBase.GeoRaster.RasterDataSet RsDataSet, int lBandNo) {
      this.m_RsDataSet = (RalteTec.GeoDataBase.GeoRaster.RasterDataSet) null;
      this.m_BandNo = 0;
      this.m_bIsProg = true;
      if (RsDataSet != null)
        this.m_RsDataSet = RsDataSet;
      this.m_BandNo = lBandNo;
      // Any band outside 1..GetBandNum, or no dataset, falls back to band 1: with 3 bands, lBandNo
      // 5 or 0 becomes 1.
      if (this.m_BandNo <= 0 || this.m_RsDataSet == null || this.m_BandNo > this.m_RsDataSet.GetBandNum())
        this.m_BandNo = 1;
    }

    public int BandNo {
      get {
        return this.m_BandNo;
      }
      set {
        // Invalid values are ignored silently, keeping the current band.
        if (this.m_RsDataSet == null || value <= 0 || value > this.m_RsDataSet.GetBandNum())
          return;
        this.m_BandNo = value;
      }
    }

    public void ShowProgressDlg([System.Runtime.InteropServices.MarshalAs(
              System.Runtime.InteropServices.UnmanagedType.U1)] bool bIsProg) {
      this.m_bIsProg = bIsProg;
    }
  }
}
