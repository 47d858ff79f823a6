/*
 * Binds a DocumentItem to a native CGGraphicsData object. That object is either created by
 * Module1.hhj or passed in as a handle, in which case m_isFree is set to false. The layer state
 * and spatial reference accessors require m_native and m_listener to be set and
 * Module1.cyf(m_listener) to return true. If any check fails, getters return UnVisible or null and
 * setters do nothing. Dispose runs jif on both branches before the base class disposes.
 */
using System;
using RalteTec.GeoDataBase;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.SpatialRef;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 自定义的图元数据图层类
    /// </summary>
    public partial class GraphicsData : DocumentItem
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="handle">非托管指针</param>
        public unsafe GraphicsData(IntPtr handle)
        {
            // If an exception escapes before the flag is set, the finally block lets the base
            // class dispose the partly built object.
            bool isMarshallSucceeded = false;
            try
            {
                this.m_native = (GDocumentItem*)handle.ToPointer();
                // A null handle keeps m_native null and leaves m_isFree as the base class set it,
                // so every accessor takes its fallback.
                if (this.m_native == null)
                {
                    isMarshallSucceeded = true;
                }
                else
                {
                    // Sets m_isFree to false for a handle supplied by the caller, while the
                    // parameterless constructor leaves it unchanged.
                    this.m_isFree = false;
                    isMarshallSucceeded = true;
                }
            }
            finally
            {
                if (!isMarshallSucceeded)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public unsafe GraphicsData()
        {
            bool isMarshallSucceeded = false;
            try
            {
                // The object from Module1.hhj is stored as a GDocumentItem pointer, and the
                // accessors later cast it back to CGGraphicsData.
                this.m_native = (GDocumentItem*)Module1.hhj();
                isMarshallSucceeded = true;
            }
            finally
            {
                if (!isMarshallSucceeded)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// 释放资源函数
        /// </summary>
        private void ReleaseResources()
        {
            this.jif();
        }

        /// <summary>
        /// 用户自定义图层状态
        /// </summary>
        public virtual unsafe LayerState State
        {
            get
            {
                LayerState result;
                if (this.m_native == null || this.m_listener == null)
                {
                    result = LayerState.UnVisible;
                }
                else if (!Module1.cyf(this.m_listener))
                {
                    result = LayerState.UnVisible;
                }
                else
                {
                    CGGraphicsData* ptr = null;
                    ptr = (CGGraphicsData*)this.m_native;
                    if (ptr == null)
                    {
                        result = LayerState.UnVisible;
                    }
                    else
                    {
                        // The native value is cast straight to LayerState, so its numbers must
                        // match that enum.
                        result = (LayerState)Module1.hhg(ptr);
                    }
                }
                return result;
            }
            set
            {
                if (this.m_native == null || this.m_listener == null)
                {
                }
                else
                {
                    if (Module1.cyf(this.m_listener))
                    {
                        CGGraphicsData* pMap = null;
                        pMap = (CGGraphicsData*)this.m_native;
                        if (pMap != null)
                        {
                            // The enum is cast to the native LayerState type with the same number.
                            Module1.hhf(pMap, (global::LayerState)value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获得用户自定义图层坐标系信息
        /// </summary>
        public unsafe SRefData GetSrefInfo()
        {
            SRefData result;
            CGGraphicsData* pThis = null;
            SRefData sInfo = null;
            int nSize = 0;
            pThis = null;
            if (this.m_native == null || this.m_listener == null)
            {
                result = null;
            }
            else if (!Module1.cyf(this.m_listener))
            {
                result = null;
            }
            else
            {
                pThis = (CGGraphicsData*)this.m_native;
                if (pThis == null)
                {
                    result = null;
                }
                else
                {
                    sInfo = new SRefData();
                    IntPtr handle = sInfo.Handle;
                    // Module1.hhd fills the new SRefData through its handle. A size of zero or
                    // less counts as failure and the object is dropped, so callers get null rather
                    // than an empty reference.
                    nSize = Module1.hhd(pThis, (MAP_SRSstruct*)handle.ToPointer());
                    if (nSize <= 0)
                    {
                        result = null;
                    }
                    else
                    {
                        result = sInfo;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 设置用户自定义图层坐标系信息
        /// </summary>
        /// <param name="newVal">新值</param>
        public unsafe void SetSrefInfo(SRefData newVal)
        {
            CGGraphicsData* pMap = null;
            // A null newVal is ignored, so the native reference cannot be cleared through this
            // method.
            if (this.m_native == null || this.m_listener == null || newVal == null)
            {
            }
            else
            {
                if (Module1.cyf(this.m_listener))
                {
                    pMap = (CGGraphicsData*)this.m_native;
                    if (pMap != null)
                    {
                        MAP_SRSstruct* sref = null;
                        if (newVal == null)
                        {
                            sref = null;
                        }
                        else
                        {
                            IntPtr handle = newVal.Handle;
                            sref = (MAP_SRSstruct*)handle.ToPointer();
                        }
                        Module1.hhc(pMap, (MAP_SRSstruct*)sref);
                    }
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">释放类型</param>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseResources();
                }
                finally
                {
                    // base.Dispose runs in finally, so the base class still disposes even if jif
                    // throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // With disposing false the same jif call runs, followed by
                    // base.Dispose(false).
                    this.jif();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
