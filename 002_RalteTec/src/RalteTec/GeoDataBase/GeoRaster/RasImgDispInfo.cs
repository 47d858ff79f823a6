/*
 * Exposes a native raster display record, its display type and the three band numbers for red,
 * green and blue, through an MSRASImgDispInfo holder that the constructor fills with a fresh
 * allocation. Each property reads a field through the holder's raw pointer, returning 0 and
 * ignoring writes when no record is held. Dispose passes cleanup to the holder.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.GeoRaster
{
    /// <summary>
    /// 格网影像显示控制信息
    /// 显示单管理数据指定显示波段
    /// </summary>
    public class RasImgDispInfo : IDisposable
    {
        /// <summary>
        /// Readonly holder of the native record; Handle and every property go through its cast to a
        /// raw RASImgDispInfo pointer.
        /// </summary>
        private readonly MSRASImgDispInfo m_native;

        /// <summary>
        /// Creates a new zeroed display record that this object owns: grey display, all bands 0.
        /// </summary>
        public unsafe RasImgDispInfo()
        {
            // The new allocation is attached to this holder, and Dispose later disposes the
            // holder.
            m_native = new MSRASImgDispInfo();
            m_native.op_Assign((RASImgDispInfo*)Module1.@new((uint)sizeof(RASImgDispInfo)));
        }
        /// <summary>
        /// 显示信息句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // Native code given this address reads the same record that the properties write.
                IntPtr tempPtr = new IntPtr((void*)(RASImgDispInfo*)m_native);

                return tempPtr;
            }
        }

        //格网影像显示控制信息包含的图象显示类型 enum SHOWIMGTYPE
        /*		0  －－表示显示灰度影像
                1  －－表示显示ColorTable控制的彩色影像
                2  －－表示显示R，G，B三个波段控制的彩色影像
                3  －－表示显示R，G，B三个波段控制的彩色影像，其中Ｂ波段合成后各颜色权重为0
                4  －－表示显示R，G，B三个波段控制的彩色影像，其中Ｒ波段合成后各颜色权重为0
                5  －－表示显示R，G，B三个波段控制的彩色影像，其中Ｇ波段合成后各颜色权重为0
                6  －－表示显示RGB伪彩色影像，根据整形的栅格值判断绘制颜色*/

        public unsafe byte DispType
        {
            get
            {
                byte __retval = 0;
                if ((RASImgDispInfo*)m_native != null)
                {
                    // The field is a signed byte and the property unsigned; the casts keep the
                    // bits, so writing 200 stores -56 and reads back as 200.
                    __retval = (byte)((RASImgDispInfo*)m_native)->dispType;

                }
                return __retval;

            }
            set
            {
                if ((RASImgDispInfo*)m_native != null)
                {
                    ((RASImgDispInfo*)m_native)->dispType = (sbyte)value;
                }
            }
        }

        /// <summary>
        /// 显示波段的缺省排列顺序如下：
        /// 索引图像，RedBand＝-1，其他off
        /// RGB图像，RedBand＝0，GreenBand＝1，BlueBand＝2
        /// BGR图像，RedBand＝2，GreenBand＝1，BlueBand＝0
        /// </summary>
        public unsafe int RBandNo
        {
            get
            {
                int __retval = 0;
                if ((RASImgDispInfo*)m_native != null)
                {
                    __retval = ((RASImgDispInfo*)m_native)->rbandNo;

                }
                return __retval;

            }
            // The field is 16-bit but the property is int: -1 round-trips, while writing 70000
            // keeps only the low 16 bits and reads back as 4464.
            set
            {
                if ((RASImgDispInfo*)m_native != null)
                {
                    ((RASImgDispInfo*)m_native)->rbandNo = (System.Int16)value;
                }
            }

        }

        public unsafe int GBandNo
        {
            get
            {
                int __retval = 0;
                if ((RASImgDispInfo*)m_native != null)
                {
                    __retval = ((RASImgDispInfo*)m_native)->gbandNo;

                }
                return __retval;

            }
            set
            {
                // The same 16-bit narrowing as RBandNo applies to the green and blue band numbers.
                if ((RASImgDispInfo*)m_native != null)
                {
                    ((RASImgDispInfo*)m_native)->gbandNo = (System.Int16)value;
                }
            }

        }

        public unsafe int BBandNo
        {
            get
            {
                int __retval = 0;
                if ((RASImgDispInfo*)m_native != null)
                {
                    __retval = ((RASImgDispInfo*)m_native)->bbandNo;

                }
                return __retval;

            }
            set
            {
                if ((RASImgDispInfo*)m_native != null)
                {
                    ((RASImgDispInfo*)m_native)->bbandNo = (System.Int16)value;
                }
            }

        }

        public void ReleaseImageResources()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally disposes the holder even if ReleaseImageResources throws; when
                // disposing is false nothing is released.
                try
                {
                    ReleaseImageResources();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
