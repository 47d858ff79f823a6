/*
 * Runs nine native network solvers over one network class. The constructor allocates the solvers
 * and two element lists, and setting Cls hands each solver the network's native handle and opens
 * them once. The analysis methods run one solver and turn a result above 0 into true, and disposal
 * deletes the solvers, then the lists. A null solver field means that solver is gone, and each
 * analysis method checks its own first. m_bOpen records whether the open calls have run and is
 * cleared only by inner_Close.
 */
using System;
using RalteTec.GeoObjects;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.Net
{
    public partial class NetAnalyse:IDisposable
    {
        /// <summary>
        /// One pointer per solver kind. The constructor allocates all nine, inner_Close sets each
        /// to null, and only non-null ones take part in inner_GetBasePtr and inner_Open.
        /// </summary>
        private unsafe CClnPathAnaly*          m_nativeP;
        private unsafe CClnFlowPathAnaly*      m_nativeF;
        private unsafe CClnFlowAnaly*          m_nativeFA;
        private unsafe CClnResAllocAnaly*      m_nativeR;
        private unsafe CClnConnectAnaly*       m_nativeC;
        private unsafe CClnDeliverAnaly*       m_nativeD;
        private unsafe CClnLocateAnaly*        m_nativeL;
        private unsafe CClnLoopAnaly*          m_nativeLA;
        private unsafe CClnTraceAnaly*         m_nativeT;
        /// <summary>
        /// Native handle of the network in Cls, null while none is set; FlowAnalyse and
        /// ResAllocAnalyse refuse to run without it.
        /// </summary>
        private unsafe CGeomNetCls*            m_NetCls;
        /// <summary>
        /// Lists given to the flow solver in FlowAnalyse, m_FlgLst through Module1.fjg and m_BarLst
        /// through Module1.fjf; ClearElement types 0 and 1 select them.
        /// </summary>
        private unsafe ElementList*            m_FlgLst;
        private unsafe ElementList*            m_BarLst;
        /// <summary>
        /// Makes inner_Open run its per-solver calls only once, until inner_Close clears it.
        /// </summary>
        private bool                           m_bOpen;
        /// <summary>
        /// Passes ptr_array to Module1.cum, then passes each present solver, cast to the shared
        /// CClnNetSolver base, to Module1.cuo in a fixed order: path, flow path, flow, allocation,
        /// connect, deliver, locate, loop, trace. The Cls setter then reads the array back by count
        /// and index.
        /// </summary>
        private unsafe void inner_GetBasePtr(SolverPointerArray *ptr_array)
        {
            Module1.cum(ptr_array);
            if (m_nativeP != null)
            {
                Module1.cuo(ptr_array, (CClnNetSolver*)m_nativeP);
            }
            if (m_nativeF != null)
            {
                Module1.cuo(ptr_array, (CClnNetSolver*)m_nativeF);
            }
            if (m_nativeFA != null)
            {
                Module1.cuo(ptr_array, (CClnNetSolver*)m_nativeFA);
            }
            if (m_nativeR != null)
            {
                Module1.cuo(ptr_array, (CClnNetSolver*)m_nativeR);
            }
            if (m_nativeC != null)
            {
                Module1.cuo(ptr_array, (CClnNetSolver*)m_nativeC);
            }
            if (m_nativeD != null)
            {
                Module1.cuo(ptr_array, (CClnNetSolver*)m_nativeD);
            }
            if (m_nativeL != null)
            {
                Module1.cuo(ptr_array, (CClnNetSolver*)m_nativeL);
            }
            if (m_nativeLA != null)
            {
                Module1.cuo(ptr_array, (CClnNetSolver*)m_nativeLA);
            }
            if (m_nativeT != null)
            {
                Module1.cuo(ptr_array, (CClnNetSolver*)m_nativeT);
            }
        }

        /// <summary>
        /// Calls each present solver's own Module1 routine once and then sets m_bOpen. Because of
        /// the early return, setting Cls a second time gives the solvers the new handle but does
        /// not repeat these calls.
        /// </summary>
        private unsafe void inner_Open()
        {
            if (m_bOpen)
                return;
            if (m_nativeP != null)
            {
                Module1.ekw(m_nativeP);
            }
            if (m_nativeF != null)
            {
                Module1.ekv(m_nativeF);
            }
            if (m_nativeFA != null)
            {
                Module1.eku(m_nativeFA);
            }
            if (m_nativeR != null)
            {
                Module1.ekt(m_nativeR);
            }
            if (m_nativeC != null)
            {
                Module1.eks(m_nativeC);
            }
            if (m_nativeD != null)
            {
                Module1.ekr(m_nativeD);
            }
            if (m_nativeL != null)
            {
                Module1.ekq(m_nativeL);
            }
            if (m_nativeLA != null)
            {
                Module1.ekp(m_nativeLA);
            }
            if (m_nativeT != null)
            {
                Module1.eko(m_nativeT);
            }
            m_bOpen = true;
        }

        ~NetAnalyse()
        {
            // Takes the same FreeNative path as Dispose, so the solvers and lists are deleted even
            // when Dispose is never called.
            Dispose(false);
        }

        /// <summary>
        /// The network class whose handle the solvers work on; null until one is given.
        /// </summary>
        private NetCls m_cls;

        /// <summary>
        /// Creates the nine solvers and the empty flag and barrier lists this object owns. No
        /// network class is set yet, so every analysis returns false until Cls is given.
        /// </summary>
        public unsafe NetAnalyse()
        {
            m_nativeP = (CClnPathAnaly*)Module1.@new((uint)sizeof(CClnPathAnaly));
            m_nativeF = (CClnFlowPathAnaly*)Module1.@new((uint)sizeof(CClnFlowPathAnaly));
            m_nativeFA = (CClnFlowAnaly*)Module1.@new((uint)sizeof(CClnFlowAnaly));
            m_nativeR = (CClnResAllocAnaly*)Module1.@new((uint)sizeof(CClnResAllocAnaly));
            m_nativeC = (CClnConnectAnaly*)Module1.@new((uint)sizeof(CClnConnectAnaly));
            m_nativeD = (CClnDeliverAnaly*)Module1.@new((uint)sizeof(CClnDeliverAnaly));
            m_nativeL = (CClnLocateAnaly*)Module1.@new((uint)sizeof(CClnLocateAnaly));
            m_nativeLA = (CClnLoopAnaly*)Module1.@new((uint)sizeof(CClnLoopAnaly));
            m_nativeT = (CClnTraceAnaly*)Module1.@new((uint)sizeof(CClnTraceAnaly));
            m_FlgLst = (ElementList*)Module1.@new((uint)sizeof(ElementList));
            m_BarLst = (ElementList*)Module1.@new((uint)sizeof(ElementList));
            m_NetCls = null;
            m_bOpen = false;
        }

        /// <summary>
        /// The network class to analyse. Setting it hands its native handle to every solver and
        /// opens them; null detaches the network, after which every analysis returns false.
        /// </summary>
        public unsafe NetCls Cls
        {
            get
            {
                return m_cls;
            }
            set
            {
                m_cls = value;
                // NetCls.Handle returns the pointer held by its NativeNetHandle, so the solvers
                // work on the very native object that NetCls opens and closes, not a copy.
                m_NetCls = value == null ? null : (CGeomNetCls*)value.Handle;
                // A null value stops here: m_cls and m_NetCls are cleared, while the solvers keep
                // the handle they were given before.
                if (m_NetCls == null)
                    return;
                SolverPointerArray solvers;
                inner_GetBasePtr(&solvers);
                // The count is read from the array on each pass; with all nine solvers present the
                // loop runs for i = 0 to 8.
                for (int i = 0; i < Module1.SolverPointerArray_GetCount(&solvers); i++)
                {
                    Module1.ClnNetSolver_SetNetCls(Module1.SolverPointerArray_GetAt(&solvers, i), m_NetCls);
                }
                inner_Open();
            }
        }

        /// <summary>
        /// Deletes every solver that is present and clears its field, so a second call does
        /// nothing; the solvers count as closed afterwards.
        /// </summary>
        private unsafe void inner_Close()
        {
            if (m_nativeP != null)
            {
                Module1.delete(m_nativeP);
                m_nativeP = null;
            }
            if (m_nativeF != null)
            {
                Module1.delete(m_nativeF);
                m_nativeF = null;
            }
            if (m_nativeFA != null)
            {
                Module1.delete(m_nativeFA);
                m_nativeFA = null;
            }
            if (m_nativeR != null)
            {
                Module1.delete(m_nativeR);
                m_nativeR = null;
            }
            if (m_nativeC != null)
            {
                Module1.delete(m_nativeC);
                m_nativeC = null;
            }
            if (m_nativeD != null)
            {
                Module1.delete(m_nativeD);
                m_nativeD = null;
            }
            if (m_nativeL != null)
            {
                Module1.delete(m_nativeL);
                m_nativeL = null;
            }
            if (m_nativeLA != null)
            {
                Module1.delete(m_nativeLA);
                m_nativeLA = null;
            }
            if (m_nativeT != null)
            {
                Module1.delete(m_nativeT);
                m_nativeT = null;
            }
            m_bOpen = false;
        }

        /// <summary>
        /// Type -1 passes both lists to Module1.cus, 0 the flag list and 1 the barrier list; any
        /// other type, or a null list it needs, returns false. The result is true only when the
        /// last cus call returns above 0, so for -1 the barrier list's count alone decides.
        /// </summary>
        public unsafe bool ClearElement(int type)
        {
            int _cnt = 0;

            if (type == -1 && m_FlgLst != null && m_BarLst != null)
            {
                _cnt = Module1.cus(m_FlgLst);
                _cnt = Module1.cus(m_BarLst);
            }
            else if(type == 0 && m_FlgLst != null)
            {
                _cnt = Module1.cus(m_FlgLst);
            }
            else if (type == 1 && m_BarLst != null)
            {
                _cnt = Module1.cus(m_BarLst);
            }
            else
            {
                return false;
            }

            return _cnt > 0 ? true : false;
        }
        
        /// <summary>
        /// Needs the flow solver, a network and both lists. It calls fiu and fit on the solver,
        /// hands it the flag and barrier lists, then runs fis; a result below 1 returns false at
        /// once. With bSave, fir's result replaces fis's: fis 3 then fir 0 gives false, while fis 3
        /// without bSave gives true.
        /// </summary>
        public unsafe bool FlowAnalyse(bool bSave)
        {
            if (m_nativeFA == null)
                return false;
            if (m_NetCls == null || m_FlgLst == null || m_BarLst == null)
            {
                return false;
            }
            Module1.fiu((CClnNetSolver*)m_nativeFA);
            Module1.fit((CClnNetSolver*)m_nativeFA);
            Module1.fjg((CClnNetSolver*)m_nativeFA, m_FlgLst);
            Module1.fjf((CClnNetSolver*)m_nativeFA, m_BarLst);
            var _result1 = Module1.fis(m_nativeFA);
            if (_result1 < 1)
            {
                 return false;
            }

            if (bSave == true)
            {
                _result1 = Module1.fir(m_nativeFA);
            }

            return _result1 > 0 ? true : false;
        }

        /// <summary>
        /// Runs the same fir step that FlowAnalyse runs under bSave, so a result can be saved after
        /// an unsaved run; it checks only that the flow solver exists.
        /// </summary>
        public unsafe bool SaveFlow()
        {
            if (m_nativeFA == null)
                return false;
            var _result = Module1.fir(m_nativeFA);
            return _result > 0 ? true : false;
        }

        /// <summary>
        /// info is never reassigned, so the caller's reference stays as it was; fig receives the
        /// native allocation record behind info.Handle.
        /// </summary>
        public unsafe bool ResAllocAnalyse(ref AllocInfo info)
        {
            if (m_nativeR == null || m_NetCls == null)
                return false;
            if (info == null)
                return false;
            var _result = 0;
            _result = Module1.fig(m_nativeR, (ALLOC_INFstruct*) info.Handle.ToPointer());
            return _result > 0 ? true : false;
        }

        /// <summary>
        /// Deletes the solvers first through inner_Close, then passes each list to Module1.ctg with
        /// 1u and nulls its field. A repeated call therefore finds nothing left and skips both
        /// lists.
        /// </summary>
        private unsafe void FreeNative()
        {
            inner_Close();
            if (m_FlgLst != null)
            {
                var _FlgLst3 = m_FlgLst;
                void* _result1;
                if (_FlgLst3 != null)
                {
                    _result1 = Module1.ctg(_FlgLst3, 1u);
                }
                else
                {
                    _result1 = (void*) null;
                }

                m_FlgLst = (ElementList*) null;
            }

            if (m_BarLst != null)
            {
                var _BarLst3 = m_BarLst;
                void* _result2;
                if (_BarLst3 != null)
                {
                    _result2 = Module1.ctg(_BarLst3, 1u);
                }
                else
                {
                    _result2 = (void*) null;
                }

                m_BarLst = (ElementList*) null;
            }
        }

        private void DisposeManaged()
        {
            FreeNative();
        }

        /// <summary>
        /// Both branches end in FreeNative, so explicit disposal and finalization release the same
        /// native objects.
        /// </summary>
        protected virtual void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                DisposeManaged();
            }
            else
            {
                FreeNative();
            }
        }
        public void Dispose()
        {
            // SuppressFinalize stops the finalizer from running FreeNative a second time after
            // explicit disposal.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
