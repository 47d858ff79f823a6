/*
 * Wraps a native legend-item enumerator held in a BaseLegendItemEnumPointer and lets callers move
 * through it like a cursor. MoveToFirst or MoveToLast positions the native cursor. Next and Prev
 * then step it and turn each native item into a BaseLegendItem through Module1.GetLegendItem,
 * returning null at the end. Every method first checks the held pointer and falls back to false,
 * null or 0 without calling Module1. Dispose passes the release on to the pointer holder's own
 * Dispose.
 */
using System;

using _Collections = System.Collections;
using _Diagnostics = System.Diagnostics;

namespace RalteTec.GeoMap
{
    // 基本图例项枚举类
    public class BaseLegendItemEnum : System.IDisposable
    {
        //基本对象列表枚举器
        private readonly BaseLegendItemEnumPointer m_native = new BaseLegendItemEnumPointer();

        /// <summary>
        /// IntPtr.Zero when the holder is empty; the pointer is read through the holder's implicit
        /// operator, and the holder still decides when it is freed.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                IntPtr ret;
                unsafe
                {
                    IntPtr ptr = new IntPtr((void*)(CGBaseLegendItemEnum*)m_native);
                    ret = ptr;
                }

                return ret;
            }
        }

        #region Iterator
        /// <summary>
        /// 获得指向首图例指针
        /// </summary>
        ///return   查询到正确的指针
        unsafe public bool MoveToFirst()
        {
            if ((CGBaseLegendItemEnum*)m_native == null)
            {
                return false;
            }

            int bRet = Module1.MoveToFirst(BaseLegendItemEnumPointer.MemberSelection(this.m_native));
            // Any non-positive native result counts as failure.
            if (bRet <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获得指向尾图例指针
        /// </summary>
        ///return   查询到正确的指针
        unsafe public bool MoveToLast()
        {
            if ((CGBaseLegendItemEnum*)m_native == null)
            {
                return false;
            }

            int bRet = Module1.MoveToLast(BaseLegendItemEnumPointer.MemberSelection(this.m_native));
            if (bRet <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取当前位置后一个图例
        /// </summary>
        ///return   得到图例
        unsafe public BaseLegendItem Next()
        {
            if ((CGBaseLegendItemEnum*)m_native == null)
            {
                return null;
            }

            GBaseLegendItem* pBaseItem = null;
            // A null native result marks the end of the sequence in this direction and is returned
            // as null rather than wrapped.
            pBaseItem = Module1.Next(BaseLegendItemEnumPointer.MemberSelection(this.m_native));

            if (pBaseItem == null)
            {
                return null;
            }

            return Module1.GetLegendItem(pBaseItem);
        }

        /// <summary>
        /// 获取当前位置前一个图例
        /// </summary>
        ///return   得到图例
        unsafe public BaseLegendItem Prev()
        {
            if ((CGBaseLegendItemEnum*)m_native == null)
            {
                return null;
            }

            GBaseLegendItem* pBaseItem = null;
            // Prev mirrors Next and moves the native cursor the other way.
            pBaseItem = Module1.Prev(BaseLegendItemEnumPointer.MemberSelection(this.m_native));

            if (pBaseItem == null)
            {
                return null;
            }

            return Module1.GetLegendItem(pBaseItem);
        }
        #endregion 访问者
        #region 图例枚举类项
        /// <summary>
        /// 取图例枚举类项列表的大小
        /// </summary>
        /// <returns></returns>
        unsafe public int Size()
        {
            // With no native enumerator the size is 0, not an error.
            if (((CGBaseLegendItemEnum*)m_native == null))
            {
                return 0;
            }

            return (Module1.Size(BaseLegendItemEnumPointer.MemberSelection(m_native)));
        }
        #endregion
        #region IDispose
        /// <summary>
        /// 释放内存
        /// </summary>
        public void DisposeManaged()
        {
        }

        /// <summary>
        /// 释放内存
        /// </summary>
        /// <rem>
        /// 如果bDisposing为true,
        /// 就释放托管内存和非托管内存;
        /// 如果bDisposing为false(终极方式析构函数),
        /// 只释放非托管内存。
        /// </rem>
        protected virtual void Dispose(bool bDisposing)
        {
            // When bDisposing is false nothing is released here, because the pointer holder has
            // its own finalizer that frees the pointer. The finally block makes the holder's
            // Dispose run even if DisposeManaged throws.
            if (bDisposing)
            {
                try
                {
                    DisposeManaged();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }
        //以下代码实现IDispose接口
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
