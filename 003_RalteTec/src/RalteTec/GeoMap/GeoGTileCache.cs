/*
 * Drives native tile cutting for a map. CacheTile, ResumTile and UpdateTile pass the native
 * handles of a Map, a GeoTileHDF target and a GeoGCachDisplayInfo to Module1 calls on m_native,
 * and return their integer results unchanged. Progress from the native side arrives through
 * m_Listener. The TileCacheEvent accessors register that listener with Module1.ebp when the first
 * handler is added, and remove it with Module1.ebo when the last one goes. OnTileEvent wraps the
 * pointer it receives into TileCacheEventArgs and calls the subscribers, and both Dispose branches
 * end in jid.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 地图分块缓存类
    /// </summary>
    public partial class GeoGTileCache : IDisposable
    {

        /// <summary>
        /// 非托管类指针
        /// </summary>
        private unsafe CGTileCache* m_native;

        /// <summary>
        /// 事件管理类指针
        /// </summary>
        private unsafe CMakeTileListener* m_Listener;

        /// <summary>
        /// 缓存信息变化句柄
        /// </summary>
        private GCHandle m_hDelegateHandleTileEvent;

        /// <summary>
        /// 切片缓存事件的订阅者
        /// </summary>
        private GeoGTileCache.TileCacheHandle m_TileCacheEvent;

        /// <summary>
        /// 非托管切片事件的响应
        /// </summary>
        /// <param name="lParam">事件参数指针</param>
        private unsafe void OnTileEvent(void* lParam)
        {
            // A null lParam raises nothing, so subscribers never receive arguments without a
            // native pointer.
            TileCacheEventArgs args = null;
            if (lParam != null)
            {
                IntPtr handle = new IntPtr(lParam);
                // The arguments read the native event data through its pointer, and a handler can
                // write the stop flag on them through ContinueClip.
                args = new TileCacheEventArgs(handle);
                this.raise_TileCacheEvent(this, args);
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        private void ReleaseResources()
        {
            this.jid();
        }

        /// <summary>
        /// 切片缓存进度条
        /// </summary>
        public unsafe event GeoGTileCache.TileCacheHandle TileCacheEvent
        {
            add
            {
                // Registering only while the handler list is empty keeps the listener attached
                // once, however many handlers are added; the cast hands m_native over as the
                // CGEvents source.
                if (this.m_TileCacheEvent == null)
                {
                    Module1.ebp((CGEvents*)this.m_native, (GListener*)this.m_Listener, global::EventType.EventClassLayerNFeature);
                }
                this.m_TileCacheEvent = (GeoGTileCache.TileCacheHandle)System.Delegate.Combine(this.m_TileCacheEvent, value);
            }
            remove
            {
                this.m_TileCacheEvent = (GeoGTileCache.TileCacheHandle)System.Delegate.Remove(this.m_TileCacheEvent, value);
                // Detaching only after the last handler is removed keeps this call paired with the
                // registration made in the add accessor.
                if (this.m_TileCacheEvent == null)
                {
                    Module1.ebo((CGEvents*)this.m_native, (GListener*)this.m_Listener, global::EventType.EventClassLayerNFeature);
                }
            }
        }

        /// <summary>
        /// 自定义事件触发方法
        /// </summary>
        /// <param name="sender">参数1</param>
        /// <param name="e">参数2</param>
        private void raise_TileCacheEvent(object sender, TileCacheEventArgs e)
        {
            // The null check covers the case where every handler has already been removed.
            if (this.m_TileCacheEvent != null)
            {
                this.m_TileCacheEvent(sender, e);
            }
        }

        /// <summary>
        /// 原生类指针
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr result = new IntPtr((void*)this.m_native);
                return result;
            }
        }

        /// <summary>
        /// 将地图切片到指定结构中
        /// </summary>
        /// <param name="pMap">需要显示的mapIf</param>
        /// <param name="pImgHdf">切片目标文件</param>
        /// <param name="DisInfo">显示参数</param>
        public unsafe int CacheTile(Map pMap, GeoTileHDF pImgHdf, GeoGCachDisplayInfo DisInfo)
        {
            // Reading Handle on a null argument throws NullReferenceException before any native
            // call is made.
            System.IntPtr handle = pMap.Handle;
            CGMap* map = (CGMap*)handle.ToPointer();
            System.IntPtr handle2 = pImgHdf.Handle;
            CTileHDF* tileHDF = (CTileHDF*)handle2.ToPointer();
            System.IntPtr handle3 = DisInfo.Handle;
            GCachDisplayInfo* disInfo = (GCachDisplayInfo*)handle3.ToPointer();
            int result = Module1.gjs(this.m_native, map, tileHDF, disInfo);
            return result;
        }

        /// <summary>
        /// 从中断处继续切图
        /// </summary>
        /// <param name="pMap">需要显示到屏幕上的地图</param>
        /// <param name="pImgHdf">切片目标文件</param>
        /// <param name="DisInfo">显示参数</param>
        public unsafe int ResumTile(Map pMap, GeoTileHDF pImgHdf, GeoGCachDisplayInfo DisInfo)
        {
            System.IntPtr handle = DisInfo.Handle;
            System.IntPtr handle2 = pImgHdf.Handle;
            System.IntPtr handle3 = pMap.Handle;
            // Takes the same three handles as CacheTile but calls Module1.gjr; the handles are
            // read in a different order, which does not change what is passed.
            int result = Module1.gjr(this.m_native, (CGMap*)handle3.ToPointer(), (CTileHDF*)handle2.ToPointer(), (GCachDisplayInfo*)handle.ToPointer());
            return result;
        }


        /// <summary>
        /// 将地图切片到指定结构中
        /// </summary>
        /// <param name="pMap">需要显示的mapIf</param>
        /// <param name="pImgHdf">切片目标文件</param>
        /// <param name="DisInfo">显示参数</param>
        /// <param name="updateRect">更新范围</param>
        /// <param name="lStartLevel">开始切片级</param>
        /// <param name="lEndLevel">切片级结束</param>
        public unsafe int UpdateTile(Map pMap, GeoTileHDF pImgHdf, GeoGCachDisplayInfo DisInfo, Rect updateRect, int lStartLevel, int lEndLevel)
        {
            System.IntPtr handle = updateRect.Handle;
            System.IntPtr handle2 = DisInfo.Handle;
            System.IntPtr handle3 = pImgHdf.Handle;
            System.IntPtr handle4 = pMap.Handle;
            // updateRect.Handle is passed as a D_RECT pointer, and lStartLevel and lEndLevel go
            // through unchanged, so no range check happens here.
            int result = Module1.gjq(this.m_native, (CGMap*)handle4.ToPointer(), (CTileHDF*)handle3.ToPointer(), (GCachDisplayInfo*)handle2.ToPointer(), (D_RECT*)handle.ToPointer(), lStartLevel, lEndLevel);
            return result;
        }

        /// <summary>
        /// 改变进度条的显示方式0表示对话框，1表示非模态对话框
        /// </summary>
        /// <param name="bShow">开启或停止进度显示</param>
        public unsafe int ShowProgress([MarshalAs(UnmanagedType.U1)] bool bShow)
        {
            int value;
            if (bShow)
            {
                // The flag is passed to Module1.gjp as an int, 1 for true and 0 for false.
                value = 1;
            }
            else
            {
                value = 0;
            }
            int result = Module1.gjp(this.m_native, value);
            return result;
        }



        /// <summary>
        /// 释放资源
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseResources();
            }
            else
            {
                // With disposing false, jid is called directly, so both branches end in the same
                // call.
                this.jid();
            }
        }

        /// <summary>
        /// 释放内存
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 切片结束的事件代理
        /// </summary>
        /// <param name="sender">源头</param>
        /// <param name="e">参数</param>
        public delegate void TileCacheHandle(object sender, TileCacheEventArgs e);

        /// <summary>
        /// 切片事件的代理
        /// </summary>
        /// <param name="lParam">指针参数</param>
        private unsafe delegate void TileEventHandle(void* lParam);
    }

}
