/*
 * Wraps a native attribute-statistics object for managed callers. AttStatisticPointer holds the
 * raw CAttStatistic pointer and frees it through dbp on dispose. AttributeStat allocates the
 * native block in its constructor and hands it to that holder. Each of its public calls then goes
 * to a Module1 routine with the held pointer. Every forwarding method first checks that a native
 * object is present, then turns a positive native return into true and anything else into false.
 * The remaining classes are plain result records whose public fields start at their defaults, so
 * their lists stay null until a caller assigns them.
 */
using System;
using System.Collections.Generic;
using RalteTec.Analysis.SpatialAnalysis;
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase;

/// <summary>
/// CAttStatistic 句柄管理类
/// </summary>
internal partial class AttStatisticPointer : IDisposable
{
    /// <summary>
    /// Raw native pointer; null until op_Assign attaches one, and reset to null by Detach so the
    /// holder no longer frees it.
    /// </summary>
    private unsafe CAttStatistic* _ptr;

    private bool _bFree;

    public unsafe AttStatisticPointer()
    {
        this._ptr = null;
        this._bFree = true;
    }
    /// <summary>
    /// Both dispose paths go through dbp, which frees the held object.
    /// </summary>
    private void ReleaseManaged()
    {
        this.dbp();
    }
    /// <summary>
    /// Attaches t and returns this holder, so AttributeStat can wrap a fresh allocation in a single
    /// expression.
    /// </summary>
    public unsafe AttStatisticPointer op_Assign(CAttStatistic* t)
    {
        this.Attach(t);
        return this;
    }

    /// <summary>
    /// Returns the raw pointer with no null check on the holder or the pointer; callers compare the
    /// result with null before using it, as AttributeStat does.
    /// </summary>
    public static unsafe CAttStatistic* op_MemberSelection(AttStatisticPointer an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Lets the holder stand where a CAttStatistic* is expected; AttributeStat casts m_native this
    /// way for its null tests and its native calls.
    /// </summary>
    public unsafe static implicit operator CAttStatistic*(AttStatisticPointer an)
    {
        return an._ptr;
    }

    /// <summary>
    /// Hands ownership back to the caller: the field is cleared first, so a later dispose finds
    /// null and does not free the returned object.
    /// </summary>
    public unsafe CAttStatistic* Detach()
    {
        CAttStatistic* result;
        CAttStatistic* ptr = this._ptr;
        this._ptr = null;
        try
        {
            result = ptr;
        }
        catch
        {
            throw;
        }
        return result;
    }
    protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool p)
    {
        if (p)
        {
            this.ReleaseManaged();
            return;
        }
        this.dbp();
    }
    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
namespace RalteTec.Analysis.StatAnalysis
{
    /// <summary>
    /// 属性统计类
    /// </summary>
    public class AttributeStat : IDisposable
    {
        /// <summary>
        /// Creates the native statistics object that this object owns and frees on dispose.
        /// </summary>
        public unsafe AttributeStat()
        {
            m_native = new AttStatisticPointer();
            m_native.op_Assign((CAttStatistic*)Module1.@new((uint)sizeof(CAttStatistic)));
        }

        /// <summary>
        /// 设置用于统计实体属性的统计结果集 
        /// </summary>

        public unsafe RecordSet StatSet
        {
            set
            {
                // A null RecordSet or an absent native object is ignored without any signal.
                // Otherwise only the record set's Handle, reinterpreted as a CAttributeSpace*, is
                // passed to dag, and no reference to value is kept in this object.
                if ((CAttStatistic*)this.m_native != null && value != null)
                {
                    IntPtr intPtr = value.Handle;
                    CAttributeSpace* statSet = (CAttributeSpace*)intPtr.ToPointer();
                    Module1.dag(AttStatisticPointer.op_MemberSelection(this.m_native), statSet);
                }
            }
        }
        /// <summary>
        /// Returns false without calling czv when there is no native object or index is negative.
        /// Otherwise it returns true only if czv returns a positive number, so 0 and negatives both
        /// mean failure. The catch only rethrows, so exceptions reach the caller unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool RemoveClassFld(int index)
        {
            bool result;
            try
            {
                if ((CAttStatistic*)this.m_native == null || index < 0)
                {
                    result = false;
                }
                else
                {
                    int num = Module1.czv((CAttStatistic*)this.m_native, index);
                    if (num > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Same pattern without an index: false when there is no native object, otherwise true only
        /// for a positive czu result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool RemoveAllClassFld()
        {
            bool result;
            try
            {
                if ((CAttStatistic*)this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    int num = Module1.czu((CAttStatistic*)this.m_native);
                    if (num > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Set-only indexer exposed as DefSectNum. Writes with a negative index, or with a value of
        /// 0 or less, are dropped with no signal, so a caller cannot tell a rejected write from an
        /// accepted one.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("DefSectNum")]
        public unsafe int this[int index]
        {
            set
            {
                if ((CAttStatistic*)this.m_native != null && index >= 0 && value > 0)
                {
                    Module1.dad((CAttStatistic*)this.m_native, index, value);
                }
            }
        }
        /// <summary>
        /// Mirrors RemoveClassFld but calls czj: a negative index or no native object gives false,
        /// and only a positive return gives true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool RemoveStatFld(int index)
        {
            bool result;
            try
            {
                if ((CAttStatistic*)this.m_native == null || index < 0)
                {
                    result = false;
                }
                else
                {
                    int num = Module1.czj((CAttStatistic*)this.m_native, index);
                    if (num > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// False when no native object is held; true only for a positive czi result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool RemoveAllStatFld()
        {
            bool result;
            try
            {
                if ((CAttStatistic*)this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    int num = Module1.czi((CAttStatistic*)this.m_native);
                    if (num > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Forwards to czh; a result of 0 or below is reported as false, the same as having no
        /// native object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool BuildClassInfo()
        {
            bool result;
            try
            {
                if ((CAttStatistic*)this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    int num = Module1.czh((CAttStatistic*)this.m_native);
                    if (num > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch
            {
                throw;
            }
            return result;
        }

        /// <summary>
        /// Forwards to czg with the same positive-means-true mapping. This wrapper checks only that
        /// the native object exists, not which of the calls above ran before.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool Statistic()
        {
            bool result;
            try
            {
                if ((CAttStatistic*)this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    int num = Module1.czg((CAttStatistic*)this.m_native);
                    if (num > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch
            {
                throw;
            }
            return result;
        }



        /// <summary>
        /// Created once in the constructor and never replaced; being readonly, the holder lives
        /// exactly as long as this object.
        /// </summary>
        private readonly AttStatisticPointer m_native;

        public void DisposeHook()
        {
        }


        /// <summary>
        /// The finally block disposes m_native even if DisposeHook throws; with p false nothing is
        /// released.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.I1)] bool p)
        {
            if (p)
            {
                try
                {
                    this.DisposeHook();
                }
                finally
                {
                    this.m_native.Dispose();
                }
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
namespace RalteTec.Analysis.StatAnalysis
{
    /// <summary>
    /// Plain record with public fields: the integers and Distance start at 0, and EntityIDs is null
    /// until a caller assigns a list.
    /// </summary>
    public class ClusterRes
    {
        public ClusterRes()
        {
        }
        public int TypeID;
        public int LChild;
        public int RChild;
        public double Distance;
        public List<int> EntityIDs;
    }
}
namespace RalteTec.Analysis.StatAnalysis
{
    /// <summary>
    /// Result record whose doubles start at 0 and strings at null; nothing in this class fills
    /// them.
    /// </summary>
    public class CorrelationRes
    {
        public CorrelationRes()
        {
        }
        public double Coef;
        public double Maxr;
        public string Entity0;
        public string Entity1;
    }
}
namespace RalteTec.Analysis.StatAnalysis
{
    /// <summary>
    /// Entiries starts null, like Entity, until a caller assigns it.
    /// </summary>
    public class CompCorrelationRes
    {
        public CompCorrelationRes()
        {
        }
        public double Coef;
        public double Maxr;
        public string Entity;
        public List<string> Entiries;
    }
}
namespace RalteTec.Analysis.StatAnalysis
{
    /// <summary>
    /// Coef is null and the three doubles are 0 until set.
    /// </summary>
    public class TreadSurfaceRes
    {
        public TreadSurfaceRes()
        {
        }
        public List<double> Coef;
        public double Maxr;
        public double R2;
        public double F;
    }
}
namespace RalteTec.Analysis.StatAnalysis
{
    /// <summary>
    /// ConstEntiries and both entity strings are null until assigned.
    /// </summary>
    public class PartCorrelationRes
    {
        public PartCorrelationRes()
        {
        }
        public double Coef;
        public double Maxr;
        public string Entity0;
        public string Entity1;
        public List<string> ConstEntiries;
    }
}
namespace RalteTec.Analysis.StatAnalysis
{
    /// <summary>
    /// Coef is null and the counts and sums are 0 until a caller fills them.
    /// </summary>
    public class RegressionRes
    {
        public RegressionRes()
        {
        }
        public double MaxR;
        public double ESqrSum;
        public double RSqrSum;
        public int EDf;
        public int RDf;
        public double F;
        public List<double> Coef;
    }
}
