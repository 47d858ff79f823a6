/*
 * Wraps a native legend-layer enumerator held in a LegendLayerEnumPointer and lets callers step
 * through it like a cursor. MoveToFirst or MoveToLast sets the native position. Next and Prev then
 * each return a new LegendLayer around the native layer pointer, or null at the end. With no
 * pointer held, the methods return false or null without calling Module1. Dispose releases the
 * pointer through the holder.
 */
using System.Diagnostics.CodeAnalysis;
using RalteTec.GeoMap;

using _Collections = System.Collections;
using _Diagnostics = System.Diagnostics;
using System;

namespace RalteTec.GeoMap
{
    // 图层项枚举类 
    public class LegendLayerEnum : System.IDisposable
    {
        //基本对象列表枚举器
        private readonly LegendLayerEnumPointer m_native = new LegendLayerEnumPointer();

        /// <summary>
        /// IntPtr.Zero when the holder is empty; LegendElement.LegendLayerList and UndoGroupByLayer
        /// cast this value back to the native enumerator type.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                IntPtr ret;
                unsafe
                {
                    IntPtr ptr = new IntPtr((void*)(CGLegendLayerEnum*)m_native);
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
            if ((CGLegendLayerEnum*)m_native == null)
            {
                return false;
            }

            // Only a positive native result counts as success.
            int bRet = Module1.MoveToFirst(LegendLayerEnumPointer.MemberSelection(this.m_native));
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
            if ((CGLegendLayerEnum*)m_native == null)
            {
                return false;
            }

            int bRet = Module1.MoveToLast(LegendLayerEnumPointer.MemberSelection(this.m_native));
            if (bRet <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取当前位置后一个图层项
        /// </summary>
        ///return   得到图层项
        unsafe public LegendLayer Next()
        {
            if ((CGLegendLayerEnum*)m_native == null)
            {
                return null;
            }

            CGLegendLayer* pLayerItem = null;
            pLayerItem = Module1.Next(LegendLayerEnumPointer.MemberSelection(this.m_native));

            if (pLayerItem == null)
            {
                return null;
            }

            // A new LegendLayer is made on every step, so two calls that reach the same native
            // layer give two different wrapper objects.
            IntPtr ptr = new IntPtr(pLayerItem);
            return new LegendLayer(ptr);
        }
        /// <summary>
        /// 获取当前位置前一个图层项
        /// </summary>
        ///return   得到图层项
        unsafe public LegendLayer Prev()
        {
            if ((CGLegendLayerEnum*)m_native == null)
            {
                return null;
            }

            CGLegendLayer* pLayerItem = null;
            // Prev mirrors Next and moves the native cursor the other way; a null native result
            // ends the walk.
            pLayerItem = Module1.Prev(LegendLayerEnumPointer.MemberSelection(this.m_native));

            if (pLayerItem == null)
            {
                return null;
            }

            IntPtr ptr = new IntPtr(pLayerItem);
            return new LegendLayer(ptr);
        }
        #endregion 访问者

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
            // With bDisposing false nothing is done here, because the holder's own finalizer
            // releases its pointer. The finally block still disposes the holder if DisposeManaged
            // throws.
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
