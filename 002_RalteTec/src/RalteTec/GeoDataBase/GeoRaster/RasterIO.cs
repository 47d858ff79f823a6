/*
 * Holds the state for reading and writing one raster dataset at one pyramid level. That state
 * covers the dataset pointers, the level's row and column counts, its block grid and block size, a
 * null-value setting, a native adapter and a byte buffer. GetBlockNum and GetBlockSize compute
 * block layout from the cached grid without native calls. SetCell and FlushData go through the
 * adapter, and ClosePyramidLayer goes through the dataset handle. Release hands the adapter to
 * _ReleaseRasterAdaptInstance and the buffer to dyb, then resets every field; Dispose(true)
 * reaches it.
 */
using System;
using System.Runtime.InteropServices;


namespace RalteTec.GeoDataBase.GeoRaster
{
    public class RasterIO : IDisposable
    {
        private RasterDataSet m_hRsDataSet; // 栅格数据集对象指针
        private unsafe void* m_pDataSetH;                // 栅格数据集指针。
        private unsafe CRasDataSet* m_lpRasDataSetOBJ; //栅格数据集指针。
        /// <summary>
        /// Switches the rule GetBlockSize uses for a block's row offset.
        /// </summary>
        private bool m_bRalteTec7;        // 栅格文件类型，是否为MapGIS7.0格式
        private int m_lLines;           //当前金字塔层行列数
        private int m_lLineCells;
        private bool m_bHasNullValue;    // 当前数据集是否定义无值
        private double m_dNullValue;        // 无值的值

        //  金字塔的信息
        private int m_lPyNo, m_lPyNum;

        /// <summary>
        /// The adapter that SetCell and FlushData pass to the native library; Release hands it to
        /// _ReleaseRasterAdaptInstance.
        /// </summary>
        private unsafe void* m_pRasterAdpt;

        private int m_lBlockXNum;    // 当前金字塔层块个数和块大小
        private int m_lBlockYNum;
        private int m_lBlockXSize;
        private int m_lBlockYSize;
        /// <summary>
        /// Passed to dyb in Release and reset together with m_lBuffSize.
        /// </summary>
        private unsafe byte* m_pBuff;    // 缓冲大小
        private int m_lBuffSize;
        public unsafe RasterIO()
      {
         this.m_hRsDataSet = null;
         this.m_pDataSetH = null;
         this.m_lpRasDataSetOBJ = null;
         this.m_bRalteTec7 = false;

         this.m_lLines = 0;
         this.m_lLineCells = 0;

         this.m_lPyNo = 0;
         this.m_lPyNum = 0;
         this.m_pRasterAdpt = null;

         this.m_pBuff = null;

         this.m_lBlockXNum = 0;
         this.m_lBlockYNum = 0;
         this.m_lBlockXSize = 0;
         this.m_lBlockYSize = 0;
      }
        private void DisposeManaged()
      {
         this.Release();
      }
        /// <summary>
        /// Always returns 1. Each pointer is nulled after it is handed off, so a second call hands
        /// nothing off.
        /// </summary>
        private unsafe int Release()
      {
         this.m_hRsDataSet = null;
         this.m_pDataSetH = null;
         this.m_lpRasDataSetOBJ = null;
         this.m_bRalteTec7 = false;

         this.m_lLines = 0;
         this.m_lLineCells = 0;

         this.m_bHasNullValue = false;
         this.m_dNullValue = 0.0;

         this.m_lPyNo = 0;
         this.m_lPyNum = 0;
         if (this.m_pRasterAdpt != null)
         {
            Module1._ReleaseRasterAdaptInstance(this.m_pRasterAdpt);
         }
         this.m_pRasterAdpt = null;
         this.m_lBlockXNum = 0;
         this.m_lBlockYNum = 0;
         this.m_lBlockXSize = 0;
         this.m_lBlockYSize = 0;

         if (this.m_pBuff != null)
         {
            Module1.dyb(this.m_pBuff);
         }
         this.m_pBuff = null;
         this.m_lBuffSize = 0;
         int result = 1;
         return result;
      }
        /// <summary>
        /// 栅格数据集中当前金字塔的大小
        /// </summary>
        private int Row
      {
         get
         {
            int lLines = this.m_lLines;
            return lLines;
         }
      }
        /// <summary>
        /// 栅格数据集中当前金字塔的大小
        /// </summary>
        private int Col
      {
         get
         {
            int lLineCells = this.m_lLineCells;
            return lLineCells;
         }
      }
        /// <summary>
        /// 栅格数据集中金字塔的个数
        /// </summary>
        private int PyNum
      {
         get
         {
            int lPyNum = this.m_lPyNum;
            return lPyNum;
         }
      }
        /// <summary>
        /// 当前的金字塔的编号，0表示图像本身，直接1、2、3……表示低倍的影像。
        /// </summary>
        private int PyNo
      {
         get
         {
            int lPyNo = this.m_lPyNo;
            return lPyNo;
         }
      }
        /// <summary>
        /// 数据集是否定义无值
        /// </summary>
        private bool HasNullValue
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            bool bHasNullValue = this.m_bHasNullValue;
            return bHasNullValue;
         }
      }
        /// <summary>
        /// 无值的值
        /// </summary>
        private double NullValue
      {
         get
         {
            double dNullValue = this.m_dNullValue;
            return dNullValue;
         }
      }
        /// <summary>
        /// 关闭栅格数据集金字塔（若有金字塔层，则一定要在结束前调用此方法）
        /// </summary>
        public unsafe void ClosePyramidLayer()
      {
         // Only a level above 0 is closed; level 0, or an instance without a dataset, is left
         // alone. After closing, the level number and its size read 0.
         if (this.m_pDataSetH != null && this.m_lPyNo > 0)
         {
            Module1.msRSClosePyramidLayer(this.m_pDataSetH);
            this.m_lPyNo = 0;
            this.m_lLines = 0;
            this.m_lLineCells = 0;
         }
      }
        /// <summary>
        /// 向调用SetRowBlock和SetCell写进去的数据真正写进文件
        /// </summary>
        /// <returns></returns>
        public unsafe int FlushData()
      {
         int result;
         // Returns 1 only when the adapter flush reports 0; no adapter, or a level below 1, gives
         // 0 without a native call.
         if (this.m_pRasterAdpt == null || this.m_lPyNo < 1)
         {
            result = 0;
         }
         else
         {
            int value60;
            if (Module1._FlushInstance(this.m_pRasterAdpt) == 0)
            {
               value60 = 1;
            }
            else
            {
               value60 = 0;
            }
            result = value60;
         }
         return result;
      }

        /// <summary>
        /// 设置某一象元的值
        /// </summary>
        /// <param name="BandNo"></param>
        /// <param name="RowNo"></param>
        /// <param name="ColNo"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public unsafe int SetCell(int BandNo, int RowNo, int ColNo, double Value)
        {
            int value59;
            // A native status of 0 becomes 1 and anything else becomes 0, as in FlushData; BandNo
            // is cast to short for the native call.
            if (Module1.v7x_rsSetCell(this.m_pRasterAdpt, (short)BandNo, RowNo, ColNo, Value) == 0)
            {
                value59 = 1;
            }
            else
            {
                value59 = 0;
            }
            int result = value59;
            return result;
        }


        /// <summary>
        /// 获得当前金字塔层的分块个数
        /// </summary>
        /// <param name="BlockNum"></param>
        /// <returns></returns>
        public unsafe int GetBlockNum(ref int BlockNum)
      {
         int result;
         if (this.m_pDataSetH == null || this.m_lPyNo < 1)
         {
            result = 0;
         }
         else
         {
            // Blocks are counted across the whole level; for example, a grid 4 blocks wide and 3
            // high gives 12.
            BlockNum = this.m_lBlockXNum * this.m_lBlockYNum;
            result = 1;
         }
         return result;
      }
        /// <summary>
        /// 得到当前金字塔层某分块的行列数大小
        /// </summary>
        /// <param name="BlockID"></param>
        /// <param name="RowOff"></param>
        /// <param name="ColOff"></param>
        /// <param name="RowSize"></param>
        /// <param name="ColSize"></param>
        /// <returns></returns>
        public unsafe int GetBlockSize(int BlockID, ref int RowOff, ref int ColOff, ref int RowSize, ref int ColSize)
      {
         int num37;
         int num38;
         int num39;
         int num40;
         int num41;
         int num42;
         int result;
         // BlockID must lie in 0 to m_lBlockXNum * m_lBlockYNum - 1 on an open level above 0;
         // otherwise 0 is returned and the out parameters are left unchanged.
         if (this.m_pDataSetH == null || this.m_lPyNo < 1 || BlockID < 0 || BlockID >= this.m_lBlockXNum * this.m_lBlockYNum)
         {
            result = 0;
         }
         else
         {
            num37 = 0;
            num38 = 0;
            num39 = 0;
            num40 = 0;
            // IDs run row by row: column = BlockID % m_lBlockXNum and row = BlockID /
            // m_lBlockXNum. For example, with 4 blocks per row, ID 9 is column 1, row 2.
            num37 = BlockID % this.m_lBlockXNum;
            num38 = BlockID / this.m_lBlockXNum;
            num39 = num37 * this.m_lBlockXSize;
            // With m_bRalteTec7 set, the row offset is always row * block height. Otherwise a
            // block row that would start past the last line gets offset 0. For example, with 1000
            // lines and 256-high blocks, row 3 gives 768, while row 4 would give 0.
            if (this.m_bRalteTec7)
            {
               num40 = num38 * this.m_lBlockYSize;
            }
            else
            {
               int value87;
               if (this.m_lLines - num38 * this.m_lBlockYSize - 1 >= 0)
               {
                  value87 = num38 * this.m_lBlockYSize;
               }
               else
               {
                  value87 = 0;
               }
               num40 = value87;
            }
            ColOff = num39;
            RowOff = num40;
            // Edge blocks are trimmed to the level size. For example, 1000 columns with 256-wide
            // blocks gives column 3 an offset of 768 and a width of 1000 - 768 = 232.
            if (num39 + this.m_lBlockXSize > this.m_lLineCells)
            {
               num41 = this.m_lLineCells - num39;
            }
            else
            {
               num41 = this.m_lBlockXSize;
            }
            ColSize = num41;
            // Rows are trimmed the same way: 600 lines with 256-high blocks gives row 2 a height
            // of 600 - 512 = 88.
            if ((num38 + 1) * this.m_lBlockYSize > this.m_lLines)
            {
               num42 = this.m_lLines - num38 * this.m_lBlockYSize;
            }
            else
            {
               num42 = this.m_lBlockYSize;
            }
            RowSize = num42;
            result = 1;
         }
         return result;
      }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
      {
         // Only the disposing path releases anything; a false argument does nothing.
         if (b)
         {
            this.DisposeManaged();
         }
      }

        #region IDisposable 成员

        public void Dispose()
      {
         this.Dispose(true);
         GC.SuppressFinalize(this);
      }

        #endregion
    }
}
