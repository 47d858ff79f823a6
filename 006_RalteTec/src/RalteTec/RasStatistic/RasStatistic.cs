/*
 * Computes, in one static call, a class statistic of one raster band against a class raster's band
 * and writes it to a file through native code.
 */
using System;

namespace RalteTec.RasStatistic {
  public class RasStatistic {
    public static unsafe int RsClassStatistic(RalteTec.GeoDataBase.GeoRaster.RasterDataSet SrcRas, int SrcRasBandNo, RalteTec.GeoDataBase.GeoRaster.RasterDataSet ClassRas, int ClassRasBandNo, RasAnalyzeType StatisticItem, sbyte OutFileType, string OutFile) {
      if (SrcRas == null || ClassRas == null || OutFile == (string) null)
        return 0;
      int outFileNoLinkList = 0;
      void* pSSrcDataSet = (void*) null;
      void* pClassDataSet = (void*) null;
      sbyte* pOutFileName = (sbyte*) ((IntPtr) (sbyte*) null).ToPointer();
      pSSrcDataSet = SrcRas.Handle.ToPointer();
      if (pSSrcDataSet == null)
        return 0;
      pClassDataSet = ClassRas.Handle.ToPointer();
      if (pClassDataSet == null)
        return 0;
      pOutFileName = Module1.ManagedString2UnmanagedStringA(OutFile);
      // StatisticItem is passed as its numeric value, and the last argument is fixed at 1. After
      // the converted file name is freed, the method returns 1 only when the native call returned
      // 1.
      outFileNoLinkList = Module1.RsSta_ClassStatisticOutFile(pSSrcDataSet, SrcRasBandNo, pClassDataSet, ClassRasBandNo, (uint) StatisticItem, pOutFileName, OutFileType, (byte) 1);
      Module1.bvf((void*) pOutFileName);
      return outFileNoLinkList != 1 ? 0 : 1;
    }
  }
}
