/*
 * Declares two internal native-layout structs whose Assign methods forward both pointers to a
 * Module1 routine. Also declares RasValueConvert, which only stores a raster dataset and a band
 * number.
 */
namespace std {
  [System.Runtime.CompilerServices.NativeCppClass]
  [Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(64)]
  internal struct ElementHandleAllocator {
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void AssignA(std.ElementHandleAllocator* a, std.ElementHandleAllocator* b) => Module1.bez(a, b);
  }

  [Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(64)]
  [System.Runtime.CompilerServices.NativeCppClass]
  internal struct Dot3DAllocator {
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void AssignB(std.Dot3DAllocator* a, std.Dot3DAllocator* b) => Module1.bfi(a, b);
  }
}

namespace RalteTec.RasEdit {
  public class RasValueConvert {
    private RalteTec.GeoDataBase.GeoRaster.RasterDataSet m_RsDataSet;
    private int m_BandNo;

    public RasValueConvert(RalteTec.GeoDataBase.GeoRaster.RasterDataSet RsDataSet, int BandNo) {
      this.m_RsDataSet = RsDataSet;
      this.m_BandNo = BandNo;
    }

    /// <summary>
    /// Starts with no dataset and band 0.
    /// </summary>
    public RasValueConvert() {
      this.m_RsDataSet = (RalteTec.GeoDataBase.GeoRaster.RasterDataSet) null;
      this.m_BandNo = 0;
    }

    /// <summary>
    /// A null dataset is ignored and leaves the previous dataset and band in place; BandNo is not
    /// checked.
    /// </summary>
    public void SetData(RalteTec.GeoDataBase.GeoRaster.RasterDataSet RsDataSet, int BandNo) {
      if (RsDataSet == null)
        return;
      this.m_RsDataSet = RsDataSet;
      this.m_BandNo = BandNo;
    }
  }
}
