/*
 * Wraps the native event data that GeoGTileCache.OnTileEvent passes to tile cache subscribers,
 * reading the current level and a stop flag through Module1 calls. The wrapper neither frees nor
 * clears the pointer.
 */
using System;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 切片缓存的事件类型
    /// </summary>
    public class TileCacheEventArgs : EventArgs
    {
        /// <summary>
        /// 非托管类指针
        /// </summary>
        private unsafe CGCommonEventArgs* m_native;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="handle">非托管指针</param>
        public unsafe TileCacheEventArgs(IntPtr handle)
        {
            this.m_native = (CGCommonEventArgs*)handle.ToPointer();
        }

        /// <summary>
        /// 获得当前切片级别
        /// </summary>
        public unsafe int Level
        {
            get
            {
                int result;
                if (this.m_native != null)
                {
                    result = Module1.ebm(this.m_native);
                }
                else
                {
                    // -1 marks arguments built without a native pointer.
                    result = -1;
                }
                return result;
            }
        }

        /// <summary>
        /// 是否继续切片，0表示停止，1表示继续
        /// </summary>
        public unsafe bool ContinueClip
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                bool result;
                if (this.m_native != null)
                {
                    // The native stop value is the inverse of ContinueClip: 0 means continue and
                    // any other value means stop, so a stored 2 reads as false.
                    int* stop = Module1.ebl(this.m_native);
                    int value;
                    if (*stop == 0)
                    {
                        value = 1;
                    }
                    else
                    {
                        value = 0;
                    }
                    result = (value != 0);
                }
                else
                {
                    // Without a native pointer, cutting is reported as continuing.
                    result = true;
                }
                return result;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                if (this.m_native != null)
                {
                    // true writes 0 and false writes 1, the inverse of the getter's mapping; a
                    // null stop pointer means nothing is written.
                    int* stop = Module1.ebl(this.m_native);
                    if (stop != null)
                    {
                        *stop = value ? 0 : 1;
                    }
                }
            }
        }
    }

}
