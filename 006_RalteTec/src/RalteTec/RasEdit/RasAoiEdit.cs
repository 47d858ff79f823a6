/*
 * Edits a raster dataset's area-of-interest (AOI) polygons on a working list instead of on the
 * dataset itself. SetData must come first: it binds the dataset and copies each of its AOIs into
 * new AOIPloygon objects, and the other methods return 0 until then. Lookups, polygon counts and
 * deletions act on those copies through their native AOI handles. Only Save writes the list back,
 * through SetAOIs.
 */
using System;
using System.Collections.Generic;

namespace RalteTec.RasEdit {
  public class RasAoiEdit {
    private RalteTec.GeoDataBase.GeoRaster.RasterDataSet m_SrcData;
    private List<RalteTec.GeoDataBase.GeoRaster.AOIPloygon> m_AOIList;
    /// <summary>
    /// Region-growing settings written by SetAoiGrowParam; the constructor gives defaults to all
    /// but m_SmoothType and m_SmoothRadius, which start at 0.
    /// </summary>
    private int m_SearchRadius;
    private sbyte m_NeighborType;
    private double m_MaxDis;
    private double m_StdMul;
    private double m_MaxArea;
    private sbyte m_SmoothType;
    private double m_SmoothRadius;

    public RasAoiEdit() {
      this.m_SrcData = (RalteTec.GeoDataBase.GeoRaster.RasterDataSet) null;
      this.m_AOIList = new List<RalteTec.GeoDataBase.GeoRaster.AOIPloygon>();
      this.m_SearchRadius = 200;
      this.m_NeighborType = (sbyte) 0;
      this.m_MaxDis = 1.8;
      this.m_StdMul = 10.0;
      this.m_MaxArea = 2000.0;
    }

    /// <summary>
    /// A null dataset changes nothing. A dataset without AOIs leaves the list empty. A nonzero
    /// msCopyAois result for any AOI empties the list, so it holds either every AOI or none.
    /// </summary>
    public unsafe void SetData(RalteTec.GeoDataBase.GeoRaster.RasterDataSet RsDataSet) {
      if (RsDataSet == null)
        return;
      this.m_SrcData = RsDataSet;
      this.m_AOIList.Clear();
      RalteTec.GeoDataBase.GeoRaster.AOIPloygon[] allAois = this.m_SrcData.GetAOIs();
      if (allAois == null)
        return;
      int index = 0;
      while (index < allAois.Length) {
        AOI* pImageAoi = (AOI*) allAois[index].Handle.ToPointer();
        RalteTec.GeoDataBase.GeoRaster.AOIPloygon aoiPloygon = new RalteTec.GeoDataBase.GeoRaster.AOIPloygon();
        AOI* pDestAoi = (AOI*) aoiPloygon.Handle.ToPointer();
        if (Module1.msCopyAois(pDestAoi, pImageAoi, 1U) != 0) {
          this.m_AOIList.Clear();
          break;
        }
        this.m_AOIList.Add(aoiPloygon);
        checked { ++index; }
      }
    }

    /// <summary>
    /// Returns 1 when SetAOIs accepts the list; an empty list is passed as null, not as a
    /// zero-length array.
    /// </summary>
    public int Save() {
      if (this.m_SrcData == null)
        return 0;
      RalteTec.GeoDataBase.GeoRaster.AOIPloygon[] aoIs = (RalteTec.GeoDataBase.GeoRaster.AOIPloygon[]) null;
      if (this.m_AOIList.Count > 0) {
        aoIs = new RalteTec.GeoDataBase.GeoRaster.AOIPloygon[this.m_AOIList.Count];
        int index = 0;
        while (index < this.m_AOIList.Count) {
          aoIs[index] = this.m_AOIList[index];
          checked { ++index; }
        }
      }
      return this.m_SrcData.SetAOIs(aoIs) ? 1 : 0;
    }

    public int GetAoiNum(ref int AoiNum) {
      if (this.m_SrcData == null)
        return 0;
      AoiNum = this.m_AOIList.Count;
      return 1;
    }

    /// <summary>
    /// Reads plgnum from the first AOI whose AoiNo equals AoiId; returns 0 when none matches.
    /// </summary>
    public unsafe int GetAoiPloygonNum(int AoiId, ref int AoiPloygonNum) {
      if (this.m_SrcData == null || this.m_AOIList.Count < 1)
        return 0;
      AOI* aoi = (AOI*) null;
      int index = 0;
      while (index < this.m_AOIList.Count) {
        if (AoiId == this.m_AOIList[index].AoiNo) {
          aoi = (AOI*) this.m_AOIList[index].Handle.ToPointer();
          break;
        }
        checked { ++index; }
      }
      if (aoi == null)
        return 0;
      AoiPloygonNum = aoi->plgnum;
      return 1;
    }

    /// <summary>
    /// Returns 1 whenever a dataset and at least one AOI exist, even if no AoiNo matches AoiId.
    /// </summary>
    public int DelAoi(int AoiId) {
      if (this.m_SrcData == null || this.m_AOIList.Count < 1)
        return 0;
      int index = 0;
      while (index < this.m_AOIList.Count) {
        if (AoiId == this.m_AOIList[index].AoiNo)
          this.m_AOIList.RemoveAt(index);
        checked { ++index; }
      }
      return 1;
    }

    public unsafe int DelAoiPloygon(int AoiId, int PolygonId) {
      // AoiId is matched below against each AOI's AoiNo.
      if (this.m_SrcData == null || this.m_AOIList.Count < 1 || (long) AoiId < 0L)
        return 0;
      AOI* aoi = (AOI*) null;
      int index = 0;
      while (index < this.m_AOIList.Count) {
        if (AoiId == this.m_AOIList[index].AoiNo) {
          aoi = (AOI*) this.m_AOIList[index].Handle.ToPointer();
          break;
        }
        checked { ++index; }
      }
      if (aoi == null)
        return 0;
      // PolygonId is zero-based, valid from 0 to plgnum - 1, while the native call takes it
      // one-based, so PolygonId 2 is passed as 3.
      if (PolygonId < 0 || PolygonId >= aoi->plgnum)
        return 0;
      // The native call reports success with 0, which becomes the return value 1; the change stays
      // in the working copy until Save.
      return Module1.msDeleteOnePolygonOfAoi(aoi, (uint) (PolygonId + 1)) != 0 ? 0 : 1;
    }

    public int SetAoiGrowParam(int SearchRadius, sbyte NeighborType, double MaxDis, double StdMul, double MaxArea, sbyte SmoothType, double SmoothRadius) {
      if (this.m_SrcData == null)
        return 0;
      this.m_SearchRadius = SearchRadius;
      this.m_NeighborType = NeighborType;
      this.m_MaxDis = MaxDis;
      this.m_StdMul = StdMul;
      this.m_MaxArea = MaxArea;
      this.m_SmoothType = SmoothType;
      this.m_SmoothRadius = SmoothRadius;
      return 1;
    }
  }
}
