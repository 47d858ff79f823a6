/*
 * Holds an analysis kind and two native parameter containers, and writes analysis results into
 * native point, line, region and annotation classes. A caller sets StatType and then calls
 * SaveAsCls. SaveAsCls maps that kind to a native type and passes the statistic table's handle,
 * the output container and four class handles to a single native save call. Disposing by either
 * path frees both native containers and nulls them. The statistic table is not disposed here.
 */
namespace RalteTec.Analysis.StatAnalysis
{
    using RalteTec.GeoDataBase;
    using System;
    using System.Runtime.InteropServices;

    public class StatAnalysis : IDisposable
    {
        /// <summary>
        /// Analysis kind read by SaveAsCls to choose the native statistic type.
        /// </summary>
        private StatAnaType m_statType;
        /// <summary>
        /// Native input container, released and nulled on dispose.
        /// </summary>
        private unsafe std.DpContainer* ptInParam;
        /// <summary>
        /// Native output container passed to mpStat_SaveAsCls and released on dispose.
        /// </summary>
        private unsafe std.DpContainer* m_outparam;
        /// <summary>
        /// Source of the native table handle for SaveAsCls. This class never disposes it.
        /// </summary>
        private StatTable m_statTable;

        /// <summary>
        /// Pointers are set to null after release, so a second call does not release them again.
        /// </summary>
        private unsafe void ReleaseUnmanagedResources()
        {
            if (this.ptInParam != null)
            {
                std.DpContainer* ptr = this.ptInParam;
                void* ptr2 = (ptr != null) ? Module1.ReleaseDpContainer(ptr, 1) : null;
                this.ptInParam = null;
            }
            if (this.m_outparam != null)
            {
                std.DpContainer* ptr3 = this.m_outparam;
                void* ptr4 = (ptr3 != null) ? Module1.ReleaseDpContainer(ptr3, 1) : null;
                this.m_outparam = null;
            }
        }

        /// <summary>
        /// Only forwards to the unmanaged release, so Dispose(true) and Dispose(false) do the same
        /// work.
        /// </summary>
        private void ReleaseManagedResources()
        {
            this.ReleaseUnmanagedResources();
        }

        /// <summary>
        /// Converts StatType to a native type, then hands the table, the output container and the
        /// four target classes to one native call that reports success as an integer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SaveAsCls(SFeatureCls sfPnt, SFeatureCls sfLin, SFeatureCls sfReg, AnnotationCls anncls)
        {
            unsafe
            {
                MPStatType cType;
                IntPtr ptr4, ptr5, ptr6, ptr7, ptr8;
                // All four target classes must be non-null. If any is null, false is returned
                // before any native call is made.
                if (sfPnt == null || sfLin == null || sfReg == null || anncls == null)
                {
                    return false;
                }
                // Grads and Difference have no case of their own and fall to Stat_Other, as does
                // any out-of-range value cast to StatAnaType.
                switch (StatType)
                {
                    case StatAnaType.Cluster:
                        cType = MPStatType.Stat_Cluster;
                        break;
                    case StatAnaType.Regress:
                        cType = MPStatType.Stat_Regress;
                        break;
                    case StatAnaType.TimeSeq:
                        cType = MPStatType.Stat_TimeSequence;
                        break;
                    case StatAnaType.Markov:
                        cType = MPStatType.Stat_Markov;
                        break;
                    case StatAnaType.Trendface:
                        cType = MPStatType.Stat_TrendSurface;
                        break;
                    case StatAnaType.Correlation:
                        cType = MPStatType.Stat_Correlation;
                        break;
                    case StatAnaType.PCA:
                        cType = MPStatType.Stat_PCA;
                        break;
                    default:
                        cType = MPStatType.Stat_Other;
                        break;
                }
                // Each managed wrapper's IntPtr handle is turned into the typed native pointer the
                // save call expects.
                ptr8 = anncls.Handle;
                ptr7 = sfReg.Handle;
                ptr6 = sfLin.Handle;
                ptr5 = sfPnt.Handle;
                ptr4 = m_statTable.Handle;
                // A native result of 1 or more becomes true. For example, 0 or -1 gives false.
                return (Module1.mpStat_SaveAsCls(cType, (CMPStatTable*)ptr4.ToPointer(), m_outparam, (CSFeatureCls*)ptr5.ToPointer(), (CSFeatureCls*)ptr6.ToPointer(), (CSFeatureCls*)ptr7.ToPointer(), (CAnnotationCls*)ptr8.ToPointer()) >= 1) ? true : false;
            }
        }

        /// <summary>
        /// Plain backing field with no validation. The value only takes effect at the next
        /// SaveAsCls.
        /// </summary>
        public StatAnaType StatType
        {
            get
            {
                StatAnaType statType = this.m_statType;
                return statType;
            }
            set
            {
                this.m_statType = value;
            }
        }

        /// <summary>
        /// Both branches end in ReleaseUnmanagedResources, and the nulling there keeps repeated
        /// calls from freeing a container twice.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseManagedResources();
            }
            else
            {
                this.ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Suppresses finalization because the native containers have already been released.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
