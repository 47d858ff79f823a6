/*
 * Drives native route and event tools from managed code. The constructor allocates four native
 * objects, and each public operation passes one of them to a Module1 function, returning its int
 * status or a filled result wrapper. The locate methods and GetOutEvtInf use the event-source
 * creator, while Concatenate, Dissolve, Intersect, Union, GetOutEvent and Release use the event
 * geoprocessor. Dispose and the finalizer both end in release, which deletes all four objects and
 * nulls the fields. After that, operations return 0 or null without calling native code.
 */
using System;
using RalteTec.GeoDataBase;

namespace RalteTec.GeoDataBase.Net
{
    public partial class LinerSys : IDisposable
    {
        /// <summary>
        /// 路径建立
        /// </summary>
        unsafe CRouteCreator* m_pRouteCreator;

        /// <summary>
        /// 路径处理
        /// </summary>
        unsafe CRouteCalibrator* m_pRouteCalibrator;


        /// <summary>
        ///沿图定事件建立
        /// </summary>

        unsafe CEventSrcCreator* m_pEventSrcCreator;



        /// <summary>
        /// 事件处理
        /// </summary>
        unsafe CEventGeoprocessor* m_pEventGeop;

        /// <summary>
        /// Creates the four native tools this object owns; release deletes them.
        /// </summary>
        public unsafe LinerSys()
        {
            // Each tool is a sizeof-sized allocation from Module1.@new. release deletes exactly
            // these four pointers, and each is deleted once because it is nulled afterwards.
            m_pRouteCreator = (CRouteCreator*)Module1.@new((uint)sizeof(CRouteCreator));
            m_pRouteCalibrator = (CRouteCalibrator*)Module1.@new((uint)sizeof(CRouteCalibrator));
            m_pEventSrcCreator = (CEventSrcCreator*)Module1.@new((uint)sizeof(CEventSrcCreator));
            m_pEventGeop = (CEventGeoprocessor*)Module1.@new((uint)sizeof(CEventGeoprocessor));
        }

        ~LinerSys()
        {
            // Runs only when Dispose was not called, because Dispose suppresses finalization. It
            // frees the same native objects, since Dispose(false) also reaches CloseProc.
            Dispose(false);
        }

        /// <summary>
        /// Deletes the native tools and clears the fields, so a second call does nothing.
        /// </summary>
        private unsafe void release()
        {
            if (m_pRouteCreator != null)
            {
                Module1.delete(m_pRouteCreator);
                m_pRouteCreator = null;
            }
            if (m_pRouteCalibrator != null)
            {
                Module1.delete(m_pRouteCalibrator);
                m_pRouteCalibrator = null;
            }
            if (m_pEventSrcCreator != null)
            {
                Module1.delete(m_pEventSrcCreator);
                m_pEventSrcCreator = null;
            }
            if (m_pEventGeop != null)
            {
                Module1.delete(m_pEventGeop);
                m_pEventGeop = null;
            }
        }

        private void CloseProc()
        {
            release();

        }

        /// <summary>
        /// 按点定线
        /// </summary>
        /// <returns>1:正确 可能其它:错误</returns>
        unsafe public int LocatePointAlongRoutes()
        {
            // A null creator means release has already run, so a 0 here can mean either a disposed
            // object or a native status other than success.
            if (m_pEventSrcCreator == null)
                return 0;

            int ireturn = Module1.LocatePointAlongRoutes((void*)m_pEventSrcCreator);
            return ireturn;
        }
        /// <summary>
        /// 按线定线
        /// </summary>
        /// <returns>	1:正确 可能其它:错误 </returns>
        unsafe public int LocateLineAlongRoutes()
        {

            if (m_pEventSrcCreator == null)
                return 0;

            int ireturn = Module1.LocateLineAlongRoutes((void*)m_pEventSrcCreator);
            return ireturn;

        }
        /// <summary>
        /// 按面定线
        /// </summary>
        /// <returns>	1:正确 可能其它:错误 </returns>
        unsafe public int LocatePolygonAlongRoutes()
        {
            if (m_pEventSrcCreator == null)
                return 0;

            int ireturn = Module1.LocatePolygonAlongRoutes((void*)m_pEventSrcCreator);
            return ireturn;


        }
        /// <summary>
        /// 取得输出信息 
        /// </summary>

        unsafe public EvtSrcResInf GetOutEvtInf()
        {
            if (m_pEventSrcCreator == null)
                return null;
            // The native call writes into the memory behind evtResInf.Handle. A result below 1
            // discards the wrapper and returns null, so callers get either a filled object or
            // null.
            EvtSrcResInf evtResInf = new EvtSrcResInf();
            int iReturn = 0;
            EventSrcResInf* lsRet = (EventSrcResInf*)evtResInf.Handle.ToPointer();
            iReturn = Module1.GetOutEvtInf((void*)m_pEventSrcCreator, lsRet);
            if (iReturn < 1)
                return null;


            return evtResInf;
        }



        /// <summary>

        /// 联结
        ///
        /// </summary>
        /// <returns>1:正确 可能其它:错误</returns>

        unsafe public int Concatenate()
        {
            if (m_pEventGeop == null)
                return 0;

            int ireturn = Module1.Concatenate((void*)m_pEventGeop);

            return ireturn;
        }
        /// <summary>

        /// 溶解
        ///
        /// </summary>
        /// <returns>1:正确 可能其它:错误</returns>

        unsafe public int Dissolve()
        {
            if (m_pEventGeop == null)
                return 0;
            int ireturn = Module1.Dissolve((void*)m_pEventGeop);

            return ireturn;



        }
        /// <summary>

        /// 交
        ///
        /// </summary>
        /// <returns>1:正确 可能其它:错误</returns>

        unsafe public int Intersect()
        {

            if (m_pEventGeop == null)
                return 0;

            int ireturn = Module1.Intersect((void*)m_pEventGeop);

            return ireturn;
        }
        /// <summary>

        /// 并
        ///
        /// </summary>
        /// <returns>1:正确 可能其它:错误</returns>

        unsafe public int Union()
        {
            if (m_pEventGeop == null)
                return 0;

            int ireturn = Module1.Union((void*)m_pEventGeop);

            return ireturn;
        }
        /// <summary>

        /// 取输出事件
        ///
        /// </summary>

        unsafe public EvtSrcInf GetOutEvent(out EventSource esOut)
        {

            if (m_pEventGeop == null)
            {
                esOut = null;
                return null;
            }


            // esOut is set to a new EventSource before the native call and stays set if the call
            // fails, so a null return can still come with a non-null esOut. Only a released
            // geoprocessor gives null for both.
            esOut = new EventSource();

            if (esOut == null)
            {
                esOut = null;
                return null;
            }

            int iRet = 0;

            EvtSrcInf evtInf = new EvtSrcInf();
            EventSourceInf* lsRet = (EventSourceInf*)evtInf.Handle.ToPointer();

            iRet = 0;

            // The native call fills both the event source behind esOut.Handle and the information
            // behind evtInf.Handle in one step.
            iRet = Module1.GetOutEvent((void*)m_pEventGeop, (CEventSource*)esOut.Handle.ToPointer(), lsRet);

            if (iRet < 1)
                return null;

            return evtInf;
        }
        /// <summary>

        /// 释放
        ///
        /// </summary>
        /// <returns>1:正确 可能其它:错误</returns>

        unsafe public int Release()
        {
            // Asks the geoprocessor to run its native release, but keeps the object allocated and
            // the pointer set, unlike the private release, which deletes it. Later calls on this
            // object still reach native code.
            if (m_pEventGeop == null)
                return 0;
            int ireturn = Module1.release((void*)m_pEventGeop);
            return ireturn;

        }


        /// <summary>
        /// Both branches run CloseProc. Because release nulls every field, a second Dispose finds
        /// nothing left to delete.
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                CloseProc();
            }
            else
            {
                CloseProc();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

    }
}
