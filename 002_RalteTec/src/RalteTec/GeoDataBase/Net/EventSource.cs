/*
 * Wraps a native CEventSource so managed code can query it. NativeEventSource holds the pointer
 * and a free flag, and EventSource allocates the native object in its constructor and passes it to
 * the Module1.EventSource* functions. Each query creates a new managed result object and lets the
 * native call write into the memory behind its Handle. It returns that object only when the call
 * reports 1 or more, and null otherwise. A null native pointer makes every query return null or
 * false without a native call.
 */
using System;
using RalteTec.GeoObjects.Geometry;

internal unsafe partial class NativeEventSource : IDisposable
{
    private CEventSource* _ptr;
    private bool _bFree;

    /// <summary>
    /// Takes the given pointer with the free flag set, so the holder owns it from construction.
    /// </summary>
    public NativeEventSource(CEventSource* t)
    {
        _ptr = t;
        _bFree = true;
    }

    public NativeEventSource()
    {
        _ptr = null;
        _bFree = true;
    }

    private void ReleaseAll()
    {
        FreePointer();
    }

    public NativeEventSource Assign(CEventSource* t)
    {
        Attach(t);
        return this;
    }

    public static implicit operator CEventSource*(NativeEventSource an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Returns the pointer and clears the field without freeing. From then on the caller is
    /// responsible for the native object.
    /// </summary>
    public CEventSource* Detach()
    {
        CEventSource* c = _ptr;
        _ptr = null;
        return c;
    }

    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    /// <summary>
    /// Both branches go to FreePointer, so disposing with true or false releases the same way.
    /// </summary>
    protected virtual void Dispose(bool b)
    {
        if (b)
        {
            ReleaseAll();
        }
        else
        {
            FreePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public static CEventSource* GetPointer(NativeEventSource an)
    {
        return an._ptr;
    }
}

namespace RalteTec.GeoDataBase.Net
{
    /// <summary>
    /// 事件源类
    /// </summary>
    public class EventSource : IDisposable
    {
        private readonly NativeEventSource m_pEventSource;

        /// <summary>
        /// Creates the native event source, owned by this object and freed on dispose.
        /// </summary>
        public unsafe EventSource()
        {
            // The raw allocation goes straight to the holder, which owns it from then on; Dispose
            // releases it.
            m_pEventSource = new NativeEventSource((CEventSource*)Module1.@new((uint)sizeof(CEventSource)));
        }

        /// <summary>
        /// CEventSource指针
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                var ptrSet = new IntPtr((void*)(CEventSource*)m_pEventSource);

                return ptrSet;
            }
        }


        /// <summary>
        /// 查询源信息
        /// </summary>
        public unsafe EvtSrcInf GetEventSourceInf()
        {
            // Every query starts with this guard, so a missing native object gives null instead of
            // a call with a null pointer.
            if ((CEventSource*)m_pEventSource == null)
                return null;

            var retValue = 0;
            var ptrSet = new EvtSrcInf();

            // The native function writes straight into the EvtSrcInf record through this pointer,
            // so the returned object carries the results without copying.
            EventSourceInf* ptr = (EventSourceInf*)ptrSet.Handle.ToPointer();
            retValue = Module1.EventSourceGetInf(m_pEventSource, ptr);
            // Any result below 1 counts as failure. For example, 0 or -1 returns null, while 1
            // returns the filled object.
            if (retValue < 1)
            {
                return null;
            }
            else
            {
                return ptrSet;
            }

        }


        /// <summary>
        /// 得到指定对象的定位信息
        /// </summary>
        /// <param name="oID"></param>
        /// <returns></returns>
        public unsafe RouteMeasureLoc GetLocation(Int32 oID)
        {
            if ((CEventSource*)m_pEventSource == null)
                return null;

            var ptrSet = new RouteMeasureLoc();

            // The native call fills the RouteMeasureLoc record in place, so Type, RouteID and the
            // measure values read back directly from what it wrote.
            RouteMeasureLocation* ptr = (RouteMeasureLocation*)ptrSet.Handle.ToPointer();
            var retValue = Module1.EventSourceGetLocation(m_pEventSource, oID, ptr);
            if (retValue < 1)
            {
                return null;
            }
            else
            {
                return ptrSet;
            }
        }

        /// <summary>
        /// 定位得到指定对象
        /// </summary>
        /// <param name="type"></param>
        /// <param name="oID"></param>
        /// <returns></returns>
        public unsafe IGeometry LocateEvent(RouteType type, Int32 oID)
        {
            if ((CEventSource*)m_pEventSource == null)
                return null;

            var retValue = 0;
            IGeometry geo = null;

            GeoPoints pnts = null;
            GeoLines lins = null;

            // The type chooses the container: MValPnt fills a GeoPoints and MValLin fills a
            // GeoLines. Any other value skips the native call and returns null.
            switch (type)
            {

                case RouteType.MValPnt:
                    pnts = new GeoPoints();
                    CPoints* ptrSetPnts = (CPoints*)pnts.Handle.ToPointer();
                    // Both containers go through the same native function cast to CGeomBase*. Only
                    // type decides which one is passed.
                    retValue = Module1.EventSourceLocateEvent(m_pEventSource, oID, (CGeomBase*)ptrSetPnts);
                    if (retValue < 1)
                    {
                        return null;
                    }
                    geo = pnts;
                    break;
                case RouteType.MValLin:
                    lins = new GeoLines();
                    CMultiLine* ptrSetLins = (CMultiLine*)lins.Handle.ToPointer();
                    retValue = Module1.EventSourceLocateEvent(m_pEventSource, oID, (CGeomBase*)ptrSetLins);
                    if (retValue < 1)
                    {
                        return null;
                    }
                    geo = lins;
                    break;
                default:
                    break;
            }

            return geo;
        }


        /// <summary>
        /// 是否已经准备好了
        /// </summary>
        /// <returns></returns>
        public unsafe bool IsReady()
        {
            if ((CEventSource*)m_pEventSource == null)
                return false;

            bool ret;

            var retValue = Module1.EventSourceIsReady(m_pEventSource);
            // Greater than 0 means ready; 0 or a negative value means not ready.
            ret = retValue > 0 ? true : false;
            return ret;

        }


        /// <summary>
        /// 释放托管资源
        /// </summary>
        public void ReleaseManagedSource()
        {
        }


        /// <summary>
        /// The finally block releases the native object even if ReleaseManagedSource throws.
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseManagedSource();
                }
                finally
                {
                    m_pEventSource.Dispose();
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
