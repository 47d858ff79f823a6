/*
 * Holds native state tied to a source raster: a control-point set, an output dataset, four
 * frame-corner points, edge-point buffers, a spatial reference block and a frame range. Callers
 * set the corners with SetFramePoints and read the frame range back with GetFrameRange. Every
 * native block is released in ReleaseNative, which both Dispose paths reach, so the object must be
 * disposed to free them.
 */
using System;

namespace RalteTec.RasEdit {
  public partial class RasGCPRevise : IDisposable {
    private RalteTec.GeoDataBase.GeoRaster.RasterDataSet m_srcRas;
    private unsafe CRasCtrlPntSet* m_CtlPntSet;
    private int m_Lines;
    private int m_LineCells;
    private unsafe sbyte* m_frameNo;
    private double m_gridCell;
    private double m_imageCord;
    private double m_minDistance;
    private int m_bUseActical;
    private int m_is4PntRange;
    private unsafe void* m_DstDataset;
    private unsafe D_DOT* m_leftTopDot;
    private unsafe D_DOT* m_rightTopDot;
    private unsafe D_DOT* m_leftButtomDot;
    private unsafe D_DOT* m_rightButtomDot;
    private unsafe CSFeatureCls* m_sfTempxcls;
    private unsafe MAP_SRSstruct* m_sfRef;
    private unsafe D_DOT* m_pEdgePnt;
    private unsafe int* m_plEdgePntNum;
    private double m_scale;
    private unsafe D_DOT* m_frmaeRange;
    private double m_mapRate;

    /// <summary>
    /// Dispose(true) comes through here; it adds nothing to ReleaseNative.
    /// </summary>
    private void Destruct() {
      this.ReleaseNative();
    }

    /// <summary>
    /// Frees the native blocks this object holds and closes its output dataset; each pointer is
    /// cleared, so a second call frees nothing twice.
    /// </summary>
    private unsafe void ReleaseNative() {
      if (this.m_CtlPntSet != null)
        Module1.DeleteCtrlPntSet(this.m_CtlPntSet, 1U);
      this.m_CtlPntSet = null;
      if (this.m_DstDataset != null)
        Module1.msRSClose(this.m_DstDataset);
      this.m_DstDataset = null;
      Module1.@delete((void*) this.m_frameNo);
      this.m_frameNo = null;
      Module1.@delete((void*) this.m_leftTopDot);
      this.m_leftTopDot = null;
      Module1.@delete((void*) this.m_rightTopDot);
      this.m_rightTopDot = null;
      Module1.@delete((void*) this.m_leftButtomDot);
      this.m_leftButtomDot = null;
      Module1.@delete((void*) this.m_rightButtomDot);
      this.m_rightButtomDot = null;
      Module1.@delete((void*) this.m_pEdgePnt);
      this.m_pEdgePnt = null;
      Module1.@delete((void*) this.m_plEdgePntNum);
      this.m_plEdgePntNum = null;
      Module1.@delete((void*) this.m_frmaeRange);
      this.m_frmaeRange = null;
      Module1.@delete((void*) this.m_sfRef);
      this.m_sfRef = null;
    }

    /// <summary>
    /// Copies X and Y of each Dot into the matching corner block. The blocks are written through,
    /// so they must already point at allocated D_DOT storage. Only the source raster is checked;
    /// without it nothing is written and 0 is returned.
    /// </summary>
    public unsafe int SetFramePoints(RalteTec.GeoObjects.Geometry.Dot leftTopDot, RalteTec.GeoObjects.Geometry.Dot rightTopDot, RalteTec.GeoObjects.Geometry.Dot leftButtomDot, RalteTec.GeoObjects.Geometry.Dot rightButtonDot) {
      if (this.m_srcRas == null)
        return 0;
      this.m_leftTopDot->x = leftTopDot.X;
      this.m_leftTopDot->y = leftTopDot.Y;
      this.m_rightTopDot->x = rightTopDot.X;
      this.m_rightTopDot->y = rightTopDot.Y;
      this.m_leftButtomDot->x = leftButtomDot.X;
      this.m_leftButtomDot->y = leftButtomDot.Y;
      this.m_rightButtomDot->x = rightButtonDot.X;
      this.m_rightButtomDot->y = rightButtonDot.Y;
      return 1;
    }

    /// <summary>
    /// Reads m_frmaeRange as four D_DOT entries in the order left-bottom, left-top, right-top,
    /// right-bottom (indexes 0 to 3) and writes each into the matching Dot argument. Returns 0
    /// without a source raster or range.
    /// </summary>
    public unsafe int GetFrameRange(RalteTec.GeoObjects.Geometry.Dot leftTop, RalteTec.GeoObjects.Geometry.Dot rightTop, RalteTec.GeoObjects.Geometry.Dot leftBottom, RalteTec.GeoObjects.Geometry.Dot rightBottom) {
      if (this.m_srcRas == null || this.m_frmaeRange == null)
        return 0;
      leftTop.X = this.m_frmaeRange[1].x;
      leftTop.Y = this.m_frmaeRange[1].y;
      rightTop.X = this.m_frmaeRange[2].x;
      rightTop.Y = this.m_frmaeRange[2].y;
      leftBottom.X = this.m_frmaeRange[0].x;
      leftBottom.Y = this.m_frmaeRange[0].y;
      rightBottom.X = this.m_frmaeRange[3].x;
      rightBottom.Y = this.m_frmaeRange[3].y;
      return 1;
    }

    /// <summary>
    /// Both branches end in ReleaseNative, so the disposing flag does not change what is freed.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        this.Destruct();
      }
      else {
        this.ReleaseNative();
      }
    }

    /// <summary>
    /// Suppresses finalization once the native blocks are freed.
    /// </summary>
    public void Dispose() {
      this.Dispose(true);
      GC.SuppressFinalize((object) this);
    }
  }
}
