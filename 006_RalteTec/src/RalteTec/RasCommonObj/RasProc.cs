/*
 * Gives managed code access to two native parameter records, one behind MBSplineParamStrcT_Stru
 * and one behind ZVelStrcT_Stru. ZVelHolder keeps the second record's pointer with an ownership
 * flag. Unlike MeshingParamHolder, SlopLinParamHolder and ContourNoteParamHolder, its FreeNative
 * clears the pointer even when it deletes nothing, and its Attach skips the delete while no block
 * is held. Each wrapper either allocates and resets its own record or, through its IntPtr
 * constructor, sets the holder's flag to 0 before attaching memory that belongs elsewhere.
 * Properties read and write single fields through the pointer, giving 0, false or null for an
 * empty holder, and ZVelStrcT_Stru hands out its line and region info as wrappers over embedded
 * fields.
 */
using System;

/// <summary>
/// 规则网格参数非托管内存的持有者
/// </summary>
internal class ZVelHolder : IDisposable
{
    /// <summary>
    /// The grid record this holder points at; null when empty, after Detach, and after any
    /// FreeNative.
    /// </summary>
    private unsafe tagZVelStrcT* _ptr;
    /// <summary>
    /// Nonzero makes FreeNative and Attach delete the held block; the borrowing wrapper sets it to
    /// 0.
    /// </summary>
    private int _bFree;

    /// <summary>
    /// _ptr is reset after the delete, so a second FreeNative does nothing.
    /// </summary>
    private unsafe void FreeNative()
    {
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete((void*)_ptr);
        }
        // The pointer is cleared even when nothing was deleted, so a borrowed wrapper also reads
        // as empty after Dispose.
        _ptr = null;
    }

    private void Destroy()
    {
        FreeNative();
    }

    /// <summary>
    /// Raw pointer for ZVelStrcT_Stru's casts; null while nothing is attached.
    /// </summary>
    public static unsafe implicit operator tagZVelStrcT*(ZVelHolder holder)
    {
        return holder._ptr;
    }

    /// <summary>
    /// Both branches reach FreeNative, which always ends with a null pointer.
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

    public unsafe ZVelHolder()
    {
        _ptr = null;
        // Owning by default, matching the allocating ZVelStrcT_Stru constructor.
        _bFree = 1;
    }

    public unsafe ZVelHolder op_Assign(tagZVelStrcT* t)
    {
        Attach(t);
        return this;
    }

    /// <summary>
    /// Used by getters to read a field after their own null check; no check is made here.
    /// </summary>
    public static unsafe tagZVelStrcT* op_MemberSelection(ZVelHolder holder)
    {
        return holder._ptr;
    }

    public unsafe tagZVelStrcT* Detach()
    {
        // The returned block is no longer deleted by this holder; freeing it falls to the caller.
        tagZVelStrcT* old = _ptr;
        _ptr = null;
        return old;
    }

    public unsafe void Attach(tagZVelStrcT* t)
    {
        if (t != null)
        {
            // An identical pointer is skipped; the extra _ptr null test below means the first
            // Attach on a fresh holder deletes nothing.
            if (_ptr != t)
            {
                // Deletes the old block only when the free flag is set.
                if (_bFree != 0 && _ptr != null)
                {
                    Module1.delete((void*)_ptr);
                }
                _ptr = t;
            }
        }
        else
        {
            // Null input only empties the holder; the previous block is not deleted.
            Detach();
        }
    }

    public void SetFreeFlag(int bfree)
    {
        // Stores the flag for later Attach and FreeNative calls; the current block is unaffected.
        _bFree = bfree;
    }
}

namespace RalteTec.RasCommonObj
{
    public partial class MBSplineParamStrcT_Stru : IDisposable
    {
        /// <summary>
        /// Holder for the record; the constructors call Attach and SetFreeFlag on it in the same
        /// order that ZVelStrcT_Stru uses with ZVelHolder below.
        /// </summary>
        private readonly MBSplinePtr m_native;

        /// <summary>
        /// A record of its own, set to the native defaults, freed on Dispose.
        /// </summary>
        public unsafe MBSplineParamStrcT_Stru()
        {
            m_native = new MBSplinePtr();
            // Allocates sizeof(tagMBSplineParamStrcT) bytes, passes them to ResetMBSplineParam,
            // and attaches the pointer returned by that call.
            m_native.Attach(Module1.ResetMBSplineParam((tagMBSplineParamStrcT*)Module1.@new((uint)sizeof(tagMBSplineParamStrcT))));
        }

        /// <summary>
        /// Wraps a record that belongs to someone else (such as a field of a larger record); Dispose
        /// leaves it alone.
        /// </summary>
        public unsafe MBSplineParamStrcT_Stru(IntPtr handle)
        {
            m_native = new MBSplinePtr();
            // Set before Attach, in the same order ZVelStrcT_Stru uses for borrowed blocks;
            // MeshingParamStrcT_Stru.MBSplineParam reaches this constructor with the address of
            // its embedded field.
            m_native.SetFreeFlag(0);
            m_native.Attach((tagMBSplineParamStrcT*)handle.ToPointer());
        }

        /// <summary>
        /// 句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // Raw address of the record; IntPtr.Zero when the holder is empty.
                return new IntPtr((tagMBSplineParamStrcT*)m_native);
            }
        }

        /// <summary>
        /// 曲面拟合参数：层次数
        /// </summary>
        public unsafe short nLayerNum
        {
            set
            {
                // The short field is written as given when a record is attached; otherwise the
                // write is dropped.
                if ((tagMBSplineParamStrcT*)m_native != null)
                {
                    ((tagMBSplineParamStrcT*)m_native)->nLayerNum = value;
                }
            }
            get
            {
                if ((tagMBSplineParamStrcT*)m_native != null)
                {
                    return MBSplinePtr.op_MemberSelection(m_native)->nLayerNum;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// X方向控制点点数
        /// </summary>
        public unsafe short nXCtrlNum
        {
            set
            {
                if ((tagMBSplineParamStrcT*)m_native != null)
                {
                    ((tagMBSplineParamStrcT*)m_native)->nXCtrlNum = value;
                }
            }
            get
            {
                if ((tagMBSplineParamStrcT*)m_native != null)
                {
                    return MBSplinePtr.op_MemberSelection(m_native)->nXCtrlNum;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Y方向控制点点数
        /// </summary>
        public unsafe short nYCtrlNum
        {
            set
            {
                if ((tagMBSplineParamStrcT*)m_native != null)
                {
                    ((tagMBSplineParamStrcT*)m_native)->nYCtrlNum = value;
                }
            }
            get
            {
                if ((tagMBSplineParamStrcT*)m_native != null)
                {
                    return MBSplinePtr.op_MemberSelection(m_native)->nYCtrlNum;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 是否包含无效值
        /// </summary>
        public unsafe bool bIsCalInValidCtrlPnt
        {
            set
            {
                // The native field is an integer: true is stored as 1 and false as 0.
                if ((tagMBSplineParamStrcT*)m_native != null)
                {
                    ((tagMBSplineParamStrcT*)m_native)->bIsCalInValidCtrlPnt = value ? 1 : 0;
                }
            }
            get
            {
                if ((tagMBSplineParamStrcT*)m_native != null)
                {
                    // Any nonzero native value reads as true, so a stored 5 also gives true; an
                    // empty holder gives false.
                    return MBSplinePtr.op_MemberSelection(m_native)->bIsCalInValidCtrlPnt == 0 ? false : true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 计算控制点插值用到的点数目（开始计算的最小点数M
        /// </summary>
        public unsafe int CalM
        {
            set
            {
                // The int field is written as given; the getter returns 0 when no record is
                // attached, and CalN works the same way.
                if ((tagMBSplineParamStrcT*)m_native != null)
                {
                    ((tagMBSplineParamStrcT*)m_native)->CalM = value;
                }
            }
            get
            {
                if ((tagMBSplineParamStrcT*)m_native != null)
                {
                    return MBSplinePtr.op_MemberSelection(m_native)->CalM;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 计算控制点插值用到的点数目（开始计算的最大点数N）
        /// </summary>
        public unsafe int CalN
        {
            set
            {
                if ((tagMBSplineParamStrcT*)m_native != null)
                {
                    ((tagMBSplineParamStrcT*)m_native)->CalN = value;
                }
            }
            get
            {
                if ((tagMBSplineParamStrcT*)m_native != null)
                {
                    return MBSplinePtr.op_MemberSelection(m_native)->CalN;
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
        /// Only the disposing path acts; the finally still disposes the holder if ReleaseManaged
        /// throws.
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

    /// <summary>
    /// 规则网格数据结构
    /// </summary>
    public class ZVelStrcT_Stru : IDisposable
    {
        private readonly ZVelHolder m_native;

        /// <summary>
        /// A record of its own, set to the native defaults, freed on Dispose.
        /// </summary>
        public unsafe ZVelStrcT_Stru()
        {
            m_native = new ZVelHolder();
            // Allocates sizeof(tagZVelStrcT) bytes, hands them to ResetZVelParam, and attaches the
            // pointer that call returns; this wrapper owns it.
            m_native.Attach(Module1.ResetZVelParam((tagZVelStrcT*)Module1.@new((uint)sizeof(tagZVelStrcT))));
        }

        /// <summary>
        /// Wraps a record that belongs to someone else (such as a field of a larger record); Dispose
        /// leaves it alone.
        /// </summary>
        public unsafe ZVelStrcT_Stru(IntPtr handle)
        {
            m_native = new ZVelHolder();
            // Clearing ownership first keeps Attach and Dispose from deleting the caller's block.
            m_native.SetFreeFlag(0);
            // A zero handle leaves the holder empty, so nested getters return null and scalar
            // getters return 0.
            m_native.Attach((tagZVelStrcT*)handle.ToPointer());
        }

        /// <summary>
        /// 句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // For a borrowed record this becomes IntPtr.Zero after Dispose, because ZVelHolder
                // clears its pointer whether or not it deleted anything.
                return new IntPtr((tagZVelStrcT*)m_native);
            }
        }

        /// <summary>
        /// 采样结果路径曲线的水平拉平信息
        /// </summary>
        public unsafe GeoObjects.Info.LinInfo LineInfo
        {
            get
            {
                if ((tagZVelStrcT*)m_native != null)
                {
                    // Address of the embedded linf field; the returned LinInfo edits this record
                    // in place.
                    IntPtr iop = new IntPtr(&(((tagZVelStrcT*)m_native)->linf));
                    // A new LinInfo object on each read, all over the same field, valid only while
                    // this record is alive.
                    GeoObjects.Info.LinInfo ret = new GeoObjects.Info.LinInfo(iop);
                    return ret;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 采样范围框（）
        /// </summary>
        public unsafe GeoObjects.Info.RegInfo RegionInfo
        {
            get
            {
                if ((tagZVelStrcT*)m_native != null)
                {
                    // Same pattern for the embedded rinf field; null when the holder is empty.
                    IntPtr iop = new IntPtr(&(((tagZVelStrcT*)m_native)->rinf));
                    GeoObjects.Info.RegInfo ret = new GeoObjects.Info.RegInfo(iop);
                    return ret;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 无效值（)
        /// </summary>
        public unsafe double fZdem
        {
            set
            {
                // Stored unchanged; reading from an empty holder returns 0.
                if ((tagZVelStrcT*)m_native != null)
                {
                    ((tagZVelStrcT*)m_native)->fZdem = value;
                }
            }
            get
            {
                if ((tagZVelStrcT*)m_native != null)
                {
                    return ZVelHolder.op_MemberSelection(m_native)->fZdem;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 裁剪到RegionInfo的矩形边线处（）
        /// </summary>
        public unsafe sbyte mskOn
        {
            set
            {
                // Signed byte field, so only -128 through 127 can be stored.
                if ((tagZVelStrcT*)m_native != null)
                {
                    ((tagZVelStrcT*)m_native)->mskOn = value;
                }
            }
            get
            {
                if ((tagZVelStrcT*)m_native != null)
                {
                    return ZVelHolder.op_MemberSelection(m_native)->mskOn;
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
        /// Only the disposing path acts; ReleaseManaged is empty, so the real work is the holder's
        /// Dispose in the finally.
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
                    // For an owned record this deletes it; in either case the pointer is cleared,
                    // so Handle returns IntPtr.Zero afterwards.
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
}
