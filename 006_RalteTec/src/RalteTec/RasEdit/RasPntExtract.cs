/*
 * Runs a native batch point query on one band of a raster dataset, reading query points from an
 * input file. The text variant sends results to an output file, and the feature-class variant
 * sends them to a feature class with point symbol info. Both convert their paths to native strings
 * and free them with bvf after the call. Both return 1 only when RsEdit_BatchQueryPnts returns 1.
 */
using System;

namespace RalteTec.RasEdit {
  public class RasPntExtract {
    private RalteTec.GeoDataBase.GeoRaster.RasterDataSet m_RsDataSet;
    private int m_RsBandNo;

    public RasPntExtract(RalteTec.GeoDataBase.GeoRaster.RasterDataSet RsDataSet, int RsBandNo) {
      this.m_RsDataSet = RsDataSet;
      this.m_RsBandNo = RsBandNo;
    }

    /// <summary>
    /// If the input path cannot be converted, the query is skipped and state stays 0, but the
    /// already-converted output path is still freed before returning 0.
    /// </summary>
    public unsafe int RsBatchQueryPntsToTxt(string szInFilePath, string szOutFilePath) {
      if (this.m_RsDataSet == null)
        return 0;
      int state = 0;
      void* pRsDataSet = (void*) null;
      sbyte* pOutFileName = (sbyte*) ((IntPtr) (sbyte*) null).ToPointer();
      sbyte* pInFileName = (sbyte*) ((IntPtr) (sbyte*) null).ToPointer();
      pRsDataSet = this.m_RsDataSet.Handle.ToPointer();
      if (pRsDataSet == null)
        return 0;
      pOutFileName = Module1.ManagedString2UnmanagedStringA(szOutFilePath);
      if ((IntPtr) pOutFileName == IntPtr.Zero)
        return 0;
      pInFileName = Module1.ManagedString2UnmanagedStringA(szInFilePath);
      if ((IntPtr) pInFileName != IntPtr.Zero)
        state = Module1.RsEdit_BatchQueryPnts(pRsDataSet, (short) this.m_RsBandNo, pInFileName, pOutFileName, (CSFeatureCls*) null, (PNTSYMBOL_INFOstruct*) null);
      if ((IntPtr) pOutFileName != IntPtr.Zero)
        Module1.bvf((void*) pOutFileName);
      if ((IntPtr) pInFileName != IntPtr.Zero)
        Module1.bvf((void*) pInFileName);
      return state != 1 ? 0 : 1;
    }

    public unsafe int RsBatchQueryPntsToSFCls(RalteTec.GeoDataBase.SFeatureCls OutSFCls, string szInFilePath, RalteTec.GeoObjects.Info.PntInfo PntInformation) {
      if (this.m_RsDataSet == null || OutSFCls == null)
        return 0;
      void* pRsDataSet = (void*) null;
      CSFeatureCls* pOutSFCls = (CSFeatureCls*) null;
      sbyte* pInFileName = (sbyte*) ((IntPtr) (sbyte*) null).ToPointer();
      PNTSYMBOL_INFOstruct* pInfo = (PNTSYMBOL_INFOstruct*) null;
      pRsDataSet = this.m_RsDataSet.Handle.ToPointer();
      if (pRsDataSet == null)
        return 0;
      pOutSFCls = (CSFeatureCls*) OutSFCls.Handle.ToPointer();
      if (pOutSFCls == null)
        return 0;
      pInfo = (PNTSYMBOL_INFOstruct*) ((IntPtr) PntInformation.Handle).ToPointer();
      if (pInfo == null)
        return 0;
      pInFileName = Module1.ManagedString2UnmanagedStringA(szInFilePath);
      if ((IntPtr) pInFileName == IntPtr.Zero)
        return 0;
      // Mirrors the text call, with the output path null and the feature class and symbol info
      // pointers set.
      int state = Module1.RsEdit_BatchQueryPnts(pRsDataSet, (short) this.m_RsBandNo, pInFileName, (sbyte*) null, pOutSFCls, pInfo);
      Module1.bvf((void*) pInFileName);
      return state != 1 ? 0 : 1;
    }
  }
}
