/*
 * Gives managed code access to two native parameter records, wrapped by SlopLinParam_Stru and
 * ContourNoteParam_Stru. Each record type has a holder that keeps the raw pointer and an ownership
 * flag. The public wrapper either allocates its own record or, through its IntPtr constructor,
 * points at memory owned elsewhere after first clearing that flag. Wrapper properties test the
 * holder's pointer and then read or write one field; reads on an empty holder return 0 or null,
 * and writes are dropped. ContourNoteParam_Stru hands out its label format and font as new
 * wrappers over addresses inside its own record, and Dispose forwards to the holder, which deletes
 * only a record it owns.
 */
using System;

/// <summary>
/// 坡度参数非托管内存的持有者
/// </summary>
internal class SlopLinParamHolder : IDisposable
{
    /// <summary>
    /// The slope record this holder points at, or null when nothing is attached or an owned record
    /// was freed.
    /// </summary>
    private unsafe SlopLinParam* _ptr;
    /// <summary>
    /// Ownership flag: 1 after construction, 0 when a wrapper borrows memory through its IntPtr
    /// constructor.
    /// </summary>
    private int _bFree;

    /// <summary>
    /// _ptr is cleared after the delete, so a second call does nothing.
    /// </summary>
    private unsafe void FreeNative()
    {
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            // Only an owned pointer is cleared here; a borrowed one stays set after Dispose.
            _ptr = null;
        }
    }

    private void Destroy()
    {
        FreeNative();
    }

    /// <summary>
    /// Raw pointer for the wrapper's casts; null while empty, and a null holder would throw
    /// NullReferenceException.
    /// </summary>
    public static unsafe implicit operator SlopLinParam*(SlopLinParamHolder holder)
    {
        return holder._ptr;
    }

    /// <summary>
    /// Either branch reaches FreeNative, so managed and unmanaged disposal release the same thing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            Destroy();
        }
        else
        {
            FreeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public unsafe SlopLinParamHolder()
    {
        _ptr = null;
        // Owning by default; the borrowing wrapper constructor resets this to 0 before attaching.
        _bFree = 1;
    }

    public unsafe SlopLinParamHolder op_Assign(SlopLinParam* t)
    {
        Attach(t);
        return this;
    }

    /// <summary>
    /// Static accessor returning the same pointer as the implicit conversion; callers check it
    /// against null first.
    /// </summary>
    public static unsafe SlopLinParam* op_MemberSelection(SlopLinParamHolder holder)
    {
        return holder._ptr;
    }

    /// <summary>
    /// Gives up the pointer without deleting it, so the returned block is the caller's to free and
    /// a later Dispose has nothing to delete.
    /// </summary>
    public unsafe SlopLinParam* Detach()
    {
        SlopLinParam* old = _ptr;
        _ptr = null;
        return old;
    }

    public unsafe void Attach(SlopLinParam* t)
    {
        if (t != null)
        {
            // The same pointer again means no change, so the held block is not deleted out from
            // under itself.
            if (_ptr != t)
            {
                // The previous block is deleted only when the free flag is nonzero.
                if (_bFree != 0)
                {
                    Module1.delete((void*)_ptr);
                }
                _ptr = t;
            }
        }
        else
        {
            // Passing null simply empties the holder; the old block is not deleted here.
            Detach();
        }
    }

    /// <summary>
    /// Takes effect for the next FreeNative or Attach; the block already attached is not touched.
    /// </summary>
    public void SetFreeFlag(int bfree)
    {
        _bFree = bfree;
    }
}

/// <summary>
/// 等值线注记参数非托管内存的持有者
/// </summary>
internal class ContourNoteParamHolder : IDisposable
{
    /// <summary>
    /// The contour-label record this holder points at; null when empty.
    /// </summary>
    private unsafe tagContourNoteParam* _ptr;
    /// <summary>
    /// Nonzero means this holder deletes _ptr when disposed or replaced; 0 means the memory belongs
    /// to someone else.
    /// </summary>
    private int _bFree;

    /// <summary>
    /// Clears _ptr after deleting, so a second call does nothing.
    /// </summary>
    private unsafe void FreeNative()
    {
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            // After this the holder reads as empty, so a later Dispose or FreeNative does nothing.
            _ptr = null;
        }
    }

    private void Destroy()
    {
        FreeNative();
    }

    /// <summary>
    /// Exposes the raw pointer to ContourNoteParam_Stru, whose properties all begin by comparing it
    /// with null.
    /// </summary>
    public static unsafe implicit operator tagContourNoteParam*(ContourNoteParamHolder holder)
    {
        return holder._ptr;
    }

    protected virtual void Dispose(bool disposing)
    {
        // The disposing argument does not change the outcome; both paths free only an owned
        // record.
        if (disposing)
        {
            Destroy();
        }
        else
        {
            FreeNative();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public unsafe ContourNoteParamHolder()
    {
        _ptr = null;
        // Starts as owner, so the default wrapper's freshly allocated record is deleted on
        // Dispose.
        _bFree = 1;
    }

    public unsafe ContourNoteParamHolder op_Assign(tagContourNoteParam* t)
    {
        Attach(t);
        return this;
    }

    /// <summary>
    /// Used by getters to dereference a field after they have already checked the pointer.
    /// </summary>
    public static unsafe tagContourNoteParam* op_MemberSelection(ContourNoteParamHolder holder)
    {
        return holder._ptr;
    }

    public unsafe tagContourNoteParam* Detach()
    {
        // Returns the held pointer and empties the holder without deleting; the flag is unchanged.
        tagContourNoteParam* old = _ptr;
        _ptr = null;
        return old;
    }

    public unsafe void Attach(tagContourNoteParam* t)
    {
        if (t != null)
        {
            // Skipping an identical pointer keeps Attach from deleting the block it is about to
            // keep.
            if (_ptr != t)
            {
                // The old block is deleted only when the free flag is nonzero.
                if (_bFree != 0)
                {
                    Module1.delete((void*)_ptr);
                }
                _ptr = t;
            }
        }
        else
        {
            // Null input empties the holder without deleting the previous block.
            Detach();
        }
    }

    public void SetFreeFlag(int bfree)
    {
        // Called by the borrowing constructor before Attach, so that neither Attach nor Dispose
        // frees memory owned by a larger record.
        _bFree = bfree;
    }
}

namespace RalteTec.RasCommonObj
{
    public class SlopLinParam_Stru : IDisposable
    {
        /// <summary>
        /// Created once and kept for the wrapper's lifetime; every property goes through its
        /// pointer.
        /// </summary>
        private readonly SlopLinParamHolder m_native;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe SlopLinParam_Stru()
        {
            m_native = new SlopLinParamHolder();
            // The freshly allocated sizeof(SlopLinParam) block is attached directly; no reset
            // function runs on it first, unlike the contour and meshing records.
            m_native.Attach((SlopLinParam*)Module1.@new((uint)sizeof(SlopLinParam)));
        }

        /// <summary>
        /// Wraps a record that belongs to someone else (such as a field of a larger record); Dispose
        /// leaves it alone.
        /// </summary>
        public unsafe SlopLinParam_Stru(IntPtr handle)
        {
            m_native = new SlopLinParamHolder();
            // Clearing the flag before Attach means neither Attach nor Dispose will ever delete
            // the borrowed block.
            m_native.SetFreeFlag(0);
            // The handle is used as given; IntPtr.Zero makes Attach fall through to Detach,
            // leaving an empty wrapper whose getters return 0.
            m_native.Attach((SlopLinParam*)handle.ToPointer());
        }
        /// <summary>
        /// 获取非托管内存区域的指针。
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // For a borrowed record this still returns the original address after Dispose,
                // since FreeNative only clears the pointer when it deletes.
                return new IntPtr((SlopLinParam*)m_native);
            }
        }

        /// <summary>
        /// 计算类型
        /// </summary>
        public unsafe short nSltp
        {
            set
            {
                // Writes are silently dropped when the holder is empty; the getter then returns 0.
                if ((SlopLinParam*)m_native != null)
                {
                    ((SlopLinParam*)m_native)->nSltp = value;
                }
            }
            get
            {
                if ((SlopLinParam*)m_native != null)
                {
                    return SlopLinParamHolder.op_MemberSelection(m_native)->nSltp;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 暂时无用 1 同索引显示的斜率图 2 相邻格网差分显示的斜率图
        /// </summary>
        public unsafe sbyte nSubSltp
        {
            set
            {
                // The native field is a signed byte, so values are limited to -128 through 127.
                if ((SlopLinParam*)m_native != null)
                {
                    ((SlopLinParam*)m_native)->nSubSltp = value;
                }
            }
            get
            {
                if ((SlopLinParam*)m_native != null)
                {
                    return SlopLinParamHolder.op_MemberSelection(m_native)->nSubSltp;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// x倍尺
        /// </summary>
        public unsafe float fxScal
        {
            set
            {
                // Stored as given; fyScal below follows the same null-guarded pattern.
                if ((SlopLinParam*)m_native != null)
                {
                    ((SlopLinParam*)m_native)->fxScal = value;
                }
            }
            get
            {
                if ((SlopLinParam*)m_native != null)
                {
                    return SlopLinParamHolder.op_MemberSelection(m_native)->fxScal;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// y倍尺
        /// </summary>
        public unsafe float fyScal
        {
            set
            {
                if ((SlopLinParam*)m_native != null)
                {
                    ((SlopLinParam*)m_native)->fyScal = value;
                }
            }
            get
            {
                if ((SlopLinParam*)m_native != null)
                {
                    return SlopLinParamHolder.op_MemberSelection(m_native)->fyScal;
                }
                else
                {
                    return 0;
                }
            }
        }

        #region Dispose
        public void ReleaseManaged()
        {

        }
        /// <summary>
        /// Only the disposing path acts; the finally frees the holder's record even if
        /// ReleaseManaged throws.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    // Deletes the record only when it is the default constructor's owned block; a
                    // borrowed one is left in place.
                    m_native.Dispose();
                }
            }
        }
        public void Dispose()
        {
            // 必须为true
            Dispose(true);
            // 通知垃圾回收器不再调用终结器（Finalize 方法）
            GC.SuppressFinalize(this);
        }
        #endregion
    };

   
    #region 等值线处理参数
    /// <summary>
    /// 矢量等值线加注记数据结构
    /// </summary>
    public class ContourNoteParam_Stru : IDisposable
    {
        /// <summary>
        /// Holder for the contour-label record, fixed for the wrapper's lifetime.
        /// </summary>
        private readonly ContourNoteParamHolder m_native;

        /// <summary>
        /// A record of its own, set to the native defaults, freed on Dispose.
        /// </summary>
        public unsafe ContourNoteParam_Stru()
        {
            m_native = new ContourNoteParamHolder();
            // Allocates sizeof(tagContourNoteParam) bytes, hands them to ResetContourNoteParam,
            // and attaches the pointer that call returns.
            m_native.Attach(Module1.ResetContourNoteParam((tagContourNoteParam*)Module1.@new((uint)sizeof(tagContourNoteParam))));
        }

        /// <summary>
        /// Wraps a record that belongs to someone else (such as a field of a larger record); Dispose
        /// leaves it alone.
        /// </summary>
        public unsafe ContourNoteParam_Stru(IntPtr handle)
        {
            m_native = new ContourNoteParamHolder();
            // Must come before Attach: the flag is what keeps this wrapper from ever deleting
            // memory that belongs to the caller.
            m_native.SetFreeFlag(0);
            m_native.Attach((tagContourNoteParam*)handle.ToPointer());
        }
        /// <summary>
        /// 获取非托管内存区域的指针。
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // IntPtr.Zero after an owned record is disposed; for a borrowed one the original
                // address survives Dispose.
                return new IntPtr((tagContourNoteParam*)m_native);
            }
        }

        /// <summary>
        /// 等值线加注记间隔数
        /// </summary>
        public unsafe int NoteFreq
        {
            set
            {
                // Same guard as every scalar setter here: a write to an empty holder does nothing.
                if ((tagContourNoteParam*)m_native != null)
                {
                    ((tagContourNoteParam*)m_native)->NoteFreq = value;
                }
            }
            get
            {
                if ((tagContourNoteParam*)m_native != null)
                {
                    return ContourNoteParamHolder.op_MemberSelection(m_native)->NoteFreq;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 等值线加注记起始层
        /// </summary>
        public unsafe int StartLayer
        {
            set
            {
                if ((tagContourNoteParam*)m_native != null)
                {
                    ((tagContourNoteParam*)m_native)->StartLayer = value;
                }
            }
            get
            {
                if ((tagContourNoteParam*)m_native != null)
                {
                    return ContourNoteParamHolder.op_MemberSelection(m_native)->StartLayer;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 等值线加注记终止层
        /// </summary>
        public unsafe int MaxLayer
        {
            set
            {
                if ((tagContourNoteParam*)m_native != null)
                {
                    ((tagContourNoteParam*)m_native)->MaxLayer = value;
                }
            }
            get
            {
                if ((tagContourNoteParam*)m_native != null)
                {
                    return ContourNoteParamHolder.op_MemberSelection(m_native)->MaxLayer;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 等值线加注记格式
        /// </summary>
        public unsafe LabelFormat_Stru LabelFmt
        {
            get
            {
                if ((tagContourNoteParam*)m_native != null)
                {
                    // The address of the embedded LabelFmt field, so the returned wrapper edits
                    // this record in place rather than a copy.
                    IntPtr iop = new IntPtr(&(((tagContourNoteParam*)m_native)->LabelFmt));
                    // A new wrapper object on each read; all of them share the one embedded field
                    // and depend on this record staying alive.
                    LabelFormat_Stru ret = new LabelFormat_Stru(iop);
                    return ret;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 等值线加注记字体
        /// </summary>
        public unsafe LabelFont_Stru LabelFnt
        {
            get
            {
                if ((tagContourNoteParam*)m_native != null)
                {
                    // Likewise for the embedded font field; returns null only when the holder is
                    // empty.
                    IntPtr iop = new IntPtr(&(((tagContourNoteParam*)m_native)->LabelFnt));
                    LabelFont_Stru ret = new LabelFont_Stru(iop);
                    return ret;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 等值线注记的每个独立字符的角度最大值(与字体的倾斜角合起来，就是实际注记与水平线的夹角最大值)
        /// </summary>
        public unsafe float MaxAngle
        {
            set
            {
                // The value is stored unchanged; the getter returns 0 when no record is attached.
                if ((tagContourNoteParam*)m_native != null)
                {
                    ((tagContourNoteParam*)m_native)->MaxAngle = value;
                }
            }
            get
            {
                if ((tagContourNoteParam*)m_native != null)
                {
                    return ContourNoteParamHolder.op_MemberSelection(m_native)->MaxAngle;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 等值线中用于计算注记位置的是 距离注记位置最近的两个点的距离
        /// </summary>
        public unsafe float MinDist
        {
            set
            {
                if ((tagContourNoteParam*)m_native != null)
                {
                    ((tagContourNoteParam*)m_native)->MinDist = value;
                }
            }
            get
            {
                if ((tagContourNoteParam*)m_native != null)
                {
                    return ContourNoteParamHolder.op_MemberSelection(m_native)->MinDist;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 等值线线宽
        /// </summary>
        public unsafe float LineWidth
        {
            set
            {
                // Writes directly into the native record; nothing is buffered on the managed side.
                if ((tagContourNoteParam*)m_native != null)
                {
                    ((tagContourNoteParam*)m_native)->LineWidth = value;
                }
            }
            get
            {
                if ((tagContourNoteParam*)m_native != null)
                {
                    return ContourNoteParamHolder.op_MemberSelection(m_native)->LineWidth;
                }
                else
                {
                    return 0;
                }
            }
        }

        #region Dispose
        public void ReleaseManaged()
        {

        }
        /// <summary>
        /// Does nothing when disposing is false, and this class declares no finalizer that would
        /// call it that way.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    // After this, scalar getters of an owning wrapper return 0, and LabelFmt and
                    // LabelFnt return null.
                    m_native.Dispose();
                }
            }
        }
        public void Dispose()
        {
            // 必须为true
            Dispose(true);
            // 通知垃圾回收器不再调用终结器（Finalize 方法）
            GC.SuppressFinalize(this);
        }
        #endregion
    };
    #endregion
}
