/*
 * Holds a raster dataset and a band number given to its constructor, both stored unchecked.
 */
namespace RalteTec.RasEdit {
  public class RasDataUpdate {
    private RalteTec.GeoDataBase.GeoRaster.RasterDataSet m_RsDataSet;
    private int m_BandNo;

    public RasDataUpdate(RalteTec.GeoDataBase.GeoRaster.RasterDataSet RsDataSet, int BandNo) {
      this.m_RsDataSet = RsDataSet;
      this.m_BandNo = BandNo;
    }
  }
}
