/*
 * Builds a 256-entry colour lookup table from a colour array and writes it to a file through
 * native routines.
 */
namespace RalteTec.RasEdit {
  public class RasLutEdit {
    /// <summary>
    /// Entry i takes colour i * length / 256, so with 16 colours each covers 16 entries, and with
    /// 512 every other colour is used. The channels are the low bytes of the shorts at offsets 0, 2
    /// and 4, used as blue, green and red. Returns 0 only when msWriteLutToFile returns 0. Null or
    /// empty input, a failed allocation or a failed write returns 1.
    /// </summary>
    public unsafe int RsWriteLutInfo(RalteTec.GeoDataBase.GeoRaster.ColorEntry[] ColorArray, string LutFilePath) {
      int num1 = 0;
      int num2 = 256;
      if (ColorArray == null || (string) null == LutFilePath)
        return num1 == 1 ? 0 : 1;
      int length = ColorArray.GetLength(0);
      if (length < 1)
        return num1 == 1 ? 0 : 1;
      sbyte* lutFileNameA = Module1.ManagedString2UnmanagedStringA(LutFilePath);
      if (lutFileNameA == null)
        return num1 == 1 ? 0 : 1;
      byte* pLUTRed = (byte*) Module1.bvg((uint) num2);
      byte* pLUTGreen = (byte*) Module1.bvg((uint) num2);
      byte* pLUTBlue = (byte*) Module1.bvg((uint) num2);
      if (pLUTRed != null && pLUTGreen != null && pLUTBlue != null) {
        for (int index2 = 0; index2 < num2; ++index2) {
          int index1 = index2 * length / num2;
          if (index1 >= length)
            index1 = length - 1;
          MSRSColorEntry* msrsColorEntryPtr = (MSRSColorEntry*) ColorArray[index1].Handle.ToPointer();
          pLUTBlue[index2] = (byte) *(short*) msrsColorEntryPtr;
          pLUTGreen[index2] = (byte) *(short*) ((byte*) msrsColorEntryPtr + 2);
          pLUTRed[index2] = (byte) *(short*) ((byte*) msrsColorEntryPtr + 4);
        }
        if (Module1.msWriteLutToFile(lutFileNameA, (void*) pLUTBlue, (void*) pLUTGreen, (void*) pLUTRed) == 0)
          num1 = 1;
      }
      if (pLUTBlue != null)
        Module1.bvf((void*) pLUTBlue);
      if (pLUTGreen != null)
        Module1.bvf((void*) pLUTGreen);
      if (pLUTRed != null)
        Module1.bvf((void*) pLUTRed);
      Module1.bvf((void*) lutFileNameA);
      return num1 == 1 ? 0 : 1;
    }
  }
}
