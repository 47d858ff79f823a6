/*
 * Exposes one band of a raster dataset over two native pointers, the band handle and its raster;
 * no member of this class frees either one. The internal constructor caches the band number, row
 * and column counts, pyramid count and image type once, and the size and pyramid properties return
 * those cached values. The statistics and block properties query the native band on every read
 * through private helpers, which report a status and write results through ref parameters. Calls
 * that reach the native library first check the band handle and return a default (false, null, 0
 * or -1) when it is missing.
 */
using System;
using System.Runtime.InteropServices;



namespace RalteTec.GeoDataBase.GeoRaster
{
    public partial class RasterBand
    {
        /////栅格数据波段指针
        private unsafe void* m_pRasterBandH;
        /// <summary>
        /// The native raster this band belongs to; GetDataSet wraps it, and the internal
        /// constructor reads the raster size and image type from it.
        /// </summary>
        private unsafe void* m_pRaster;
        /// <summary>
        /// Cached at construction: m_lLines is the raster's Y size and m_lLineCells its X size; a
        /// default-constructed band keeps all four values at 0.
        /// </summary>
        private int m_lBandNo, m_lLines, m_lLineCells, m_lPyramidNum;
        private MSIMGTYPE m_sImgType;
        /// <summary>
        /// Leaves the band empty: IsEmpty is true and the native-backed members return their
        /// defaults.
        /// </summary>
        public unsafe RasterBand()
      {
         this.m_pRasterBandH = null;
         this.m_pRaster = null;

         this.m_lBandNo = 0;
         this.m_lLines = 0;
         this.m_lLineCells = 0;
         this.m_lPyramidNum = 0;
      }

        /// <summary>
        /// 地理数据库对象的VC++句柄。
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr result;
                // Wraps the raw band pointer; it is IntPtr.Zero for an empty band.
                IntPtr intPtr = new IntPtr(this.m_pRasterBandH);
                result = intPtr;
                return result;
            }
        }

        #region 栅格波段对象特有的属性和方法函数

        /// <summary>
        /// 波段ID号
        /// </summary>
        public int BandID
      {
         get
         {
            // Returns the number cached at construction, which is 0 for a default-constructed
            // band.
            int result = this.GetBandNumber();
            return result;
         }
      }
        /// <summary>
        /// 波段所有金字塔层数
        /// </summary>
        public int PyramidCount
      {
         get
         {
            // Read once from msRSGetOverviewCount in the internal constructor and not re-read
            // afterwards.
            int lPyramidNum = this.m_lPyramidNum;
            return lPyramidNum;
         }
      }
        /// <summary>
        /// 波段象元平均值
        /// </summary>
        public double MeanValue
      {
         get
         {
            double result;
            double num4 = 0.0;
            // The local stays 0.0 when the query fails or no band is open, so MeanValue reads 0.0
            // in those cases as well as for a true zero mean.
            this.GetCellsMean(ref num4);
            result = num4;
            return result;
         }
      }

        /// <summary>
        /// 波段象元最小值
        /// </summary>
        public double MinValue
      {
         get
         {
            double result;
            double num8 = 0.0;
            double num9 = 0.0;
            // GetMinMaxCell fills (min, max) in that order, so the first local holds the minimum
            // and the maximum is discarded.
            this.GetMinMaxCell(ref num8, ref num9);
            result = num8;
            return result;
         }
      }
        /// <summary>
        /// 波段象元最大值
        /// </summary>
        public double MaxValue
      {
         get
         {
            double result;
            double num18 = 0.0;
            double num19 = 0.0;
            // The arguments are swapped relative to MinValue: num19 receives the minimum and num18
            // the maximum, which is the value returned.
            this.GetMinMaxCell(ref num19, ref num18);
            result = num18;
            return result;
         }
      }
        /// <summary>
        /// 波段象元熵值
        /// </summary>
        public double EntropyValue
      {
         get
         {
            double result;
            double num14 = 0.0;
            // Entropy uses its own native call, so it can succeed or fail independently of the
            // other statistics.
            this.GetCellsEntropy(ref num14);
            result = num14;
            return result;
         }
      }
        /// <summary>
        /// 波段象元标准差
        /// </summary>
        public double StdDevValue
      {
         get
         {
            double result;
            double num6 = 0.0;
            this.GetCellsStdDev(ref num6);
            result = num6;
            return result;
         }
      }

        /// <summary>
        /// 波段分块宽度
        /// </summary>
        public double BlockXSize
      {
         get
         {
            double result;
            int num22 = 0;
            int num23 = 0;
            // The block width comes back as an int and is widened to double; it is 0 when no band
            // is open or the query fails.
            this.GetBlockSize(ref num22, ref num23);
            result = num22;
            return result;
         }
      }
        /// <summary>
        /// 波段分块高度
        /// </summary>
        public double BlockYSize
      {
         get
         {
            double result;
            int num16 = 0;
            int num17 = 0;
            // num17 takes the width and num16 the height, so the height is returned.
            this.GetBlockSize(ref num17, ref num16);
            result = num16;
            return result;
         }
      }
        /// <summary>
        /// 波段的高度（行数）
        /// </summary>
        public int PixelHeight
      {
         get
         {
            int lLines = this.m_lLines;
            return lLines;
         }
      }
        /// <summary>
        /// 波段的宽度（列数）
        /// </summary>
        public int PixelWidth
      {
         get
         {
            int lLineCells = this.m_lLineCells;
            return lLineCells;
         }
      }

        /// <summary>
        /// 返回一个值，该值指定对象当前是否处于空状态：是否已创建对象或对象的对外接口(ActiveX)为空
        /// </summary>
        /// <returns></returns>
        public unsafe bool IsEmpty()
        {
            bool value95;
            // Only the band handle is checked, so m_pRaster may still be null when this returns
            // false.
            if (this.m_pRasterBandH == null)
            {
                value95 = true;
            }
            else
            {
                value95 = false;
            }
            bool result = value95;
            return result;
        }


        /// <summary>
        /// 得到创建当前波段所属的数据集
        /// </summary>
        /// <returns></returns>
        public unsafe RasterDataSet GetDataSet()
        {
            RasterDataSet result;
            if (this.m_pRasterBandH == null || this.m_pRaster == null)
            {
                result = null;
            }
            else
            {
                // Each call builds a new RasterDataSet over the same native raster pointer, so two
                // calls give two wrappers of one raster.
                result = new RasterDataSet(new IntPtr(this.m_pRaster));
            }
            return result;
        }


        /// <summary>
        /// 计算栅格统计特征
        /// </summary>
        /// <param name="step">抽样间隔</param>
        /// <returns></returns>
        public unsafe bool CalRasterStatistics(int step)
      {
         int num = 0;
         bool result;
         if (this.m_pRasterBandH == null)
         {
            result = false;
         }
         else
         {
            num = 0;
            // step is passed straight to the native call; a status of 0 is success, and any other
            // value gives false.
            num = Module1.msRSCalRasterStatistics(this.m_pRasterBandH, step);
            bool value96;
            if (num == 0)
            {
               value96 = true;
            }
            else
            {
               value96 = false;
            }
            result = value96;
         }
         return result;
      }

        /// <summary>
        /// 获取给定范围内的栅格数据。
        /// </summary>
        /// <param name="dfMin"></param>
        /// <param name="dfMax"></param>
        /// <param name="nBuckets"></param>
        /// <param name="includeOutOfRange"></param>
        /// <param name="approxOK"></param>
        /// <returns></returns>
        public unsafe int[] GetHistogram(double dfMin, double dfMax, int nBuckets, [MarshalAs(UnmanagedType.U1)] bool includeOutOfRange, [MarshalAs(UnmanagedType.U1)] bool approxOK)
      {
         int* ptr = null;
         int num = 0;
         int[] array;
         int[] array2 = null;
         if (this.m_pRasterBandH == null)
         {
            array = null;
         }
         else
         {
            ptr = null;
            num = 0;
            // The buffer holds one 4-byte int per bucket, so its byte size is nBuckets * 4; for
            // example, 256 buckets gives 1024 bytes. Counts above 1073741823 would overflow 32
            // bits, so the size is clamped to 4294967295. A negative nBuckets becomes a large
            // unsigned value and also hits the clamp.
            uint value97 = (uint)nBuckets;
            uint num13;
            if (value97 <= 1073741823u)
            {
               num13 = value97 * 4u;
            }
            else
            {
               num13 = 4294967295u;
            }
            ptr = (int*)Module1.dxu(num13);
            if (ptr != null)
            {
               int value98;
               // Both flags are turned into 0 or 1 ints for the native call.
               if (includeOutOfRange)
               {
                  value98 = 1;
               }
               else
               {
                  value98 = 0;
               }
               int value99 = value98;
               int value100;
               if (approxOK)
               {
                  value100 = 1;
               }
               else
               {
                  value100 = 0;
               }
               int value101 = value100;
               num = Module1.msRSGetRasterHistogram(this.m_pRasterBandH, dfMin, dfMax, nBuckets, ptr, value99, value101);
               if (num == 0)
               {
                  // The native buffer is copied into a managed array of nBuckets counts only when
                  // the status is 0.
                  array2 = new int[nBuckets];
                  Marshal.Copy((IntPtr)((void*)ptr), array2, 0, nBuckets);
               }
            }
            // The buffer goes to dyb whenever dxu returned one, on success and on failure, so the
            // returned array is purely managed.
            if (ptr != null)
            {
               Module1.dyb(ptr);
               ptr = null;
            }
            // A non-zero status discards any array. When dxu returned null, num stays 0 and array2
            // stays null, so the method also returns null.
            if (num != 0)
            {
               array2 = null;
            }
            array = array2;
         }
         return array;
      }

        /// <summary>
        /// 得到波段的ID号
        /// </summary>
        /// <returns></returns>
        public int GetBandNumber()
      {
         int lBandNo = this.m_lBandNo;
         return lBandNo;
      }

        /// <summary>
        /// Wraps the native band bandNo of the dataset raster, reading its size and pyramid count
        /// once; both pointers stay the dataset's.
        /// </summary>
        internal unsafe RasterBand(void* band, void* raster, int bandNo)
        {
            this.m_pRasterBandH = band;
            this.m_pRaster = raster;
            this.m_lBandNo = bandNo;
            // The row and column counts come from the raster, not the band, so every band built on
            // one raster reports the same size.
            this.m_lLines = Module1.msRSGetRasterYSize(raster);
            this.m_lLineCells = Module1.msRSGetRasterXSize(raster);
            this.m_lPyramidNum = Module1.msRSGetOverviewCount(band);
            this.m_sImgType = Module1.msRSGetImgType(raster);
        }

        /// <summary>
        /// The cell value at column x and row y; 0 when there is no band or the cell cannot be
        /// read.
        /// </summary>
        public unsafe double GetPixel(int x, int y)
        {
            double value = 0.0;
            if (this.m_pRasterBandH == null)
            {
                return value;
            }
            // &value needs no fixed block because value is a local.
            if (Module1.msRSGetPixelValue(this.m_pRasterBandH, x, y, &value) != 0)
            {
                value = 0.0;
            }
            return value;
        }

        // The statistics helpers below return the native status, 0 meaning success, and leave
        // their outputs unchanged when there is no band or the query fails.
        private unsafe int GetCellsMean(ref double mean)
        {
            if (this.m_pRasterBandH == null)
            {
                return -1;
            }
            double dMin = 0.0, dMax = 0.0, dMean = 0.0, dStdDev = 0.0;
            // All four statistics are fetched on each call and only the mean is kept;
            // GetMinMaxCell and GetCellsStdDev use the same native query.
            int num = Module1.msRSGetRasterStatistics(this.m_pRasterBandH, &dMin, &dMax, &dMean, &dStdDev);
            if (num == 0)
            {
                mean = dMean;
            }
            return num;
        }

        private unsafe int GetMinMaxCell(ref double min, ref double max)
        {
            if (this.m_pRasterBandH == null)
            {
                return -1;
            }
            double dMin = 0.0, dMax = 0.0, dMean = 0.0, dStdDev = 0.0;
            int num = Module1.msRSGetRasterStatistics(this.m_pRasterBandH, &dMin, &dMax, &dMean, &dStdDev);
            if (num == 0)
            {
                min = dMin;
                max = dMax;
            }
            return num;
        }

        private unsafe int GetCellsStdDev(ref double stdDev)
        {
            if (this.m_pRasterBandH == null)
            {
                return -1;
            }
            double dMin = 0.0, dMax = 0.0, dMean = 0.0, dStdDev = 0.0;
            int num = Module1.msRSGetRasterStatistics(this.m_pRasterBandH, &dMin, &dMax, &dMean, &dStdDev);
            if (num == 0)
            {
                stdDev = dStdDev;
            }
            return num;
        }

        private unsafe int GetCellsEntropy(ref double entropy)
        {
            if (this.m_pRasterBandH == null)
            {
                return -1;
            }
            double dEntropy = 0.0;
            int num = Module1.msRSGetRasterEntropy(this.m_pRasterBandH, &dEntropy);
            if (num == 0)
            {
                entropy = dEntropy;
            }
            return num;
        }

        private unsafe int GetBlockSize(ref int xSize, ref int ySize)
        {
            if (this.m_pRasterBandH == null)
            {
                return -1;
            }
            int nXSize = 0, nYSize = 0;
            // Both sizes are written only on status 0, so a failure leaves the caller's zeros in
            // place.
            int num = Module1.msRSGetBlockSize(this.m_pRasterBandH, &nXSize, &nYSize);
            if (num == 0)
            {
                xSize = nXSize;
                ySize = nYSize;
            }
            return num;
        }
        #endregion
    }
}
