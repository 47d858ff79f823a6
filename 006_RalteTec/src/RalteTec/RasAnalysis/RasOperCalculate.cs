/*
 * Gathers the inputs of a raster calculation: source images, the bands used from each image, an
 * operating rectangle and an expression string. AddOneImg and AddImgs append to two parallel
 * lists, so index i of the raster list and of the band list describe the same image, and DelOneImg
 * removes both entries at once. Unless SetOperRect has been called, each added image widens
 * m_OperRect to the union of the added map ranges, and SetOperRect stops that widening for every
 * later addition.
 */
using System;
using System.Collections.Generic;
using RalteTec.GeoObjects;
using RalteTec.GeoDataBase;
using RalteTec.GeoDataBase.GeoRaster;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.RasAnalysis
{
    /// <summary>
    /// 影像计算类
    /// </summary>
    public class RasOperCalculate
    {
        private List<RasterDataSet> m_SrcRasterList;                 //待计算的影像链表
        private List<int[]> m_SrcRasterBandList;                        //对应的波段链表 
        private bool m_ShowProgress;
        private bool m_bMapRect;
        /// <summary>
        /// Default false; only SetOperRect sets it and nothing here clears it, so a rectangle given
        /// once stays in force.
        /// </summary>
        private bool m_bUserRect;

        private GeoObjects.Geometry.Rect m_OperRect;
        private String m_OperString;
        public  RasOperCalculate()
        {
            m_SrcRasterList = new List<RasterDataSet>();
            m_SrcRasterBandList = new List<int[]>();
            m_ShowProgress = true;
            m_bMapRect = true;
            // A null rectangle means no extent has been gathered yet; the first AddOneImg without
            // a user rectangle creates it.
            m_OperRect = null;
            m_OperString = null;
        }

        /*参数说明：
         *【输入】 ShowProgress：是否显示进度条
         *【返回】 无
         *【操作】 设置运算过程是否显示进度条
         */
        public void ShowProgressDlg(bool ShowProgress)
        {
            m_ShowProgress = ShowProgress;
        }


        /*参数说明：
         *【输入】 Raster：影像
         *【返回】 1——成功
         *          0——失败
         *【操作】 添加源影像  
         */
        public int AddOneImg(RasterDataSet Raster, int[] BandArray)
        {
            int addnum;
            int[] tmpband = null;
            Rect imgrect = null;
            double tmpminX, tmpminY, tmpmaxX, tmpmaxY;

            if (Raster == null || BandArray == null)
            {
                return (0);
            }

            m_SrcRasterList.Add(Raster);
            // The bands are copied so later edits to the caller's array do not change the stored
            // list.
            tmpband = new int[BandArray.Length];
            for (addnum = 0; addnum < BandArray.Length; addnum++)
            {
                tmpband[addnum] = BandArray[addnum];
            }
            m_SrcRasterBandList.Add(tmpband);
            // A rectangle from SetOperRect takes precedence: the image is still added, but its
            // extent is ignored.
            if (m_bUserRect)
            {
                return (1);
            }
            imgrect = Raster.GetMapRange();
            if (m_OperRect == null)
            {
                m_OperRect = new Rect();
                // Min fields start near +1.8e307 and max fields near -1.8e307, so the first
                // image's range replaces all four in the comparisons below.
                m_OperRect.XMin = 1.79769313486232e+307;
                m_OperRect.XMax = -1.79769313486232e+307;
                m_OperRect.YMin = 1.79769313486232e+307;
                m_OperRect.YMax = -1.79769313486232e+307;
            }
            // Keep the smaller XMin and, below, the larger XMax, smaller YMin and larger YMax;
            // e.g. a rectangle spanning X 10..50 plus an image spanning X 5..40 becomes X 5..50.
            if (m_OperRect.XMin < imgrect.XMin)
            {
                tmpminX = m_OperRect.XMin;
            }
            else
            {
                tmpminX = imgrect.XMin;
            }
            m_OperRect.XMin = tmpminX;
            if (m_OperRect.XMax > imgrect.XMax)
            {
                tmpmaxX = m_OperRect.XMax;
            }
            else
            {
                tmpmaxX = imgrect.XMax;
            }
            m_OperRect.XMax = tmpmaxX;
            if (m_OperRect.YMin < imgrect.YMin)
            {
                tmpminY = m_OperRect.YMin;
            }
            else
            {
                tmpminY = imgrect.YMin;
            }
            m_OperRect.YMin = tmpminY;
            if (m_OperRect.YMax > imgrect.YMax)
            {
                tmpmaxY = m_OperRect.YMax;
            }
            else
            {
                tmpmaxY = imgrect.YMax;
            }
            m_OperRect.YMax = tmpmaxY;
            return (1);
        }


        /*  参数说明： Raster：影像链表
         *            BandArray：波段号链表
         *【输入】
         * 
         *【返回】 1——成功
         *          0——失败
         *【操作】 添加影像链表
         */
        public int AddImgs(RasterDataSet[] Rasters, int[][] BandArray)
        {
            // Both arrays must be non-null, non-empty and of equal length, pairing Rasters[i] with
            // BandArray[i].
            if (Rasters == null || BandArray == null || Rasters.Length < 1 || Rasters.Length != BandArray.Length)
            {
                return (0);

            }
            int addret = -1;
            int addnum;
            for (addnum = 0; addnum < Rasters.Length; addnum++)
            {
                // Stops at the first entry AddOneImg rejects (a null raster or band array);
                // entries added before it stay in the lists.
                addret = AddOneImg(Rasters[addnum], BandArray[addnum]);
                if (addret != 1)
                {
                    return (0);
                }

            }
            return (1);
        }

        /*参数说明：
         *【输入】pos：删除的影像链表中位置，从0开始
         *
         *【输出】 无
         *【操作】 删除源影像
         *【返回】 1——成功
         *          0——失败
         */
        public int DelOneImg(int pos)
        {
            // pos must be a valid index; the same index is removed from both lists so they stay
            // paired.
            if (pos < 0 || pos >= m_SrcRasterList.Count)
            {
                return (0);
            }
            m_SrcRasterList.RemoveAt(pos);
            m_SrcRasterBandList.RemoveAt(pos);
            return (1);
        }

        /*参数说明：
         *【输入】 无
         *【输出】 无
         * 【操作】 删除所有源影像
         *【返回】 1——成功
         *          0——失败
         */
        public int DelAllImg()
        {
            m_SrcRasterList.Clear();
            m_SrcRasterBandList.Clear();
            return (1);
        }

        /*参数说明：
         *【输入】 无
         *【输出】 imgNum：源影像个数
         * 【操作】 获得影像个数
         *【返回】 1——成功
         *          0——失败
         */
        public int GetImgNum(ref int imgNum)
        {
            imgNum = m_SrcRasterList.Count;
            return (1);
        }

        public int SetOperRect(Rect OperRect, bool bMapRect)
        {
            if (OperRect == null)
            {
                return (0);
            }
            m_bMapRect = bMapRect;
            // From now on AddOneImg no longer widens the rectangle.
            m_bUserRect = true;

            // A clone is stored so later changes to the caller's Rect do not alter the operating
            // rectangle.
            m_OperRect = (Rect)OperRect.Clone();
            return (1);
        }

        /*参数的说明：
         * 输入：OperString：运算式，如((a+b)/(2-c))^2
         *                   1、方格式为图象加波段号，如a表示第一个添加到计算框的第一个波段，即a_1；
         *                       b表述第二张图象的第一个波段，即b_1更加类似（a_2）表示添加的第一张图象的第二个波段
         *                  2、运算符：目前支持高级语言常见的运算符，包括：^、+、-、*、/、（、）、sin、cos、tan
         *                  3、需要处理无效值 
         */
        public int SetOperString(string OperString)
        {
            if (OperString == null)
            {
                return (0);
            }
            unsafe
            {
                SByte* tmpoperstr = null;
                // The expression is copied into an unmanaged byte string and read back with new
                // string(sbyte*), so the stored text is the result of that byte round trip.
                tmpoperstr = Module1.ManagedString2UnmanagedStringA(OperString);
                if (tmpoperstr == null)
                {
                    return (0);
                }
                m_OperString = new string(tmpoperstr);
                // The managed copy is made before the buffer is freed; reading tmpoperstr after
                // Free would use released memory.
                Module1.Free(tmpoperstr);

                return (1);
            }
        }

    }
}
