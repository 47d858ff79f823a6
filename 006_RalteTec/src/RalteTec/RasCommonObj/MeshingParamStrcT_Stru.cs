/*
 * Gives managed code access to one native meshing-parameter record. MeshingParamHolder keeps the
 * raw pointer together with an ownership flag that decides whether FreeNative and Attach delete
 * blocks through Module1.delete. MeshingParamStrcT_Stru allocates an owned record in its
 * constructor and sends every property read and write through the holder's pointer conversions.
 * Scalar properties copy values in and out, Method translates between the enum and integer codes 0
 * through 6, and nested parameter groups come back as new wrapper objects built on the address of
 * the embedded field. Disposing the wrapper forwards to the holder, which deletes the owned record
 * and leaves its pointer null.
 */
using System;

/// <summary>
/// 插值参数非托管内存的持有者
/// </summary>
internal class MeshingParamHolder : IDisposable
{
    /// <summary>
    /// The native record this holder points at; null before the first Attach, after Detach, and
    /// after FreeNative deletes an owned block.
    /// </summary>
    private unsafe tagMeshingParamStrcT* _ptr;
    /// <summary>
    /// Nonzero (1 from the constructor) marks _ptr as owned, so FreeNative and Attach delete it;
    /// SetFreeFlag(0) turns this off for memory that belongs elsewhere.
    /// </summary>
    private int _bFree;

    /// <summary>
    /// Deletes only when the holder owns the block and one is attached. _ptr is cleared
    /// afterwards, so a second call deletes nothing.
    /// </summary>
    private unsafe void FreeNative()
    {
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            // Clearing the pointer here is what makes the wrapper's getters fall back to 0 or null
            // once the record is gone.
            _ptr = null;
        }
    }

    private void Destroy()
    {
        FreeNative();
    }

    /// <summary>
    /// Lets the wrapper write a cast to reach the raw record; the holder itself must be non-null,
    /// and the result is null while nothing is attached.
    /// </summary>
    public static unsafe implicit operator tagMeshingParamStrcT*(MeshingParamHolder holder)
    {
        return holder._ptr;
    }

    /// <summary>
    /// Both branches end in FreeNative, so the disposing flag does not change what gets released.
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
        // Repeat calls delete nothing more, because the first call already cleared an owned
        // pointer.
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public unsafe MeshingParamHolder()
    {
        _ptr = null;
        // The holder starts as owner, so whatever is attached next is deleted on Dispose unless
        // SetFreeFlag(0) runs first.
        _bFree = 1;
    }

    /// <summary>
    /// Attaches t and returns the holder itself, so the call can be used where an assignment result
    /// is expected.
    /// </summary>
    public unsafe MeshingParamHolder op_Assign(tagMeshingParamStrcT* t)
    {
        Attach(t);
        return this;
    }

    /// <summary>
    /// Same raw pointer as the implicit conversion, used by getters to reach a field; it does no
    /// null check, so callers test the pointer first.
    /// </summary>
    public static unsafe tagMeshingParamStrcT* op_MemberSelection(MeshingParamHolder holder)
    {
        return holder._ptr;
    }

    /// <summary>
    /// Returns the pointer and forgets it without deleting, leaving the block to the caller; _bFree
    /// keeps its value.
    /// </summary>
    public unsafe tagMeshingParamStrcT* Detach()
    {
        tagMeshingParamStrcT* old = _ptr;
        _ptr = null;
        return old;
    }

    public unsafe void Attach(tagMeshingParamStrcT* t)
    {
        if (t != null)
        {
            // Re-attaching the block already held is skipped, so an owned block is never deleted
            // and then kept as the current pointer.
            if (_ptr != t)
            {
                // The previous block is deleted only while the holder owns it.
                if (_bFree != 0)
                    Module1.delete((void*)_ptr);
                _ptr = t;
            }
        }
        else
        {
            // A null argument only forgets the current block; nothing is deleted on this path,
            // even when the holder owns it.
            Detach();
        }
    }

    public void SetFreeFlag(int bfree)
    {
        // Only the flag changes; the attached block is left as is. Any nonzero value counts as
        // owning.
        _bFree = bfree;
    }
}

namespace RalteTec.RasCommonObj
{
    #region 插值参数

    /// <summary>
    /// 一般配置网格对象数据结构
    /// </summary>
    public class MeshingParamStrcT_Stru : IDisposable
    {
        /// <summary>
        /// Created once in the constructor and kept for the wrapper's lifetime; only the pointer
        /// inside it changes.
        /// </summary>
        private readonly MeshingParamHolder m_native;

        /// <summary>
        /// A record of its own, set to the native defaults, freed on Dispose.
        /// </summary>
        public unsafe MeshingParamStrcT_Stru()
        {
            m_native = new MeshingParamHolder();
            // Module1.@new allocates sizeof(tagMeshingParamStrcT) bytes, ResetMeshingParam
            // receives that block, and the pointer it returns is the one attached and later
            // deleted by the holder.
            m_native.Attach(Module1.ResetMeshingParam((tagMeshingParamStrcT*)Module1.@new((uint)sizeof(tagMeshingParamStrcT))));
        }
        /// <summary>
        /// 获取非托管内存区域的指针。
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // Becomes IntPtr.Zero after Dispose, because the owning holder clears its pointer
                // when it deletes the record.
                return new IntPtr((tagMeshingParamStrcT*)m_native);
            }
        }

        /// <summary>
        /// 栅格内存图像
        /// </summary>
        public unsafe DemInfoStrcT_Stru DemInfo
        {
            get
            {
                if ((tagMeshingParamStrcT*)m_native != null)
                {
                    // Takes the address of the DemInfo field embedded in this record rather than
                    // copying it, so the returned wrapper reads and writes this object's memory
                    // and must not be used after this object is disposed.
                    IntPtr iop = new IntPtr(&(((tagMeshingParamStrcT*)m_native)->DemInfo));
                    // Each call builds a fresh wrapper over the same address, so two reads yield
                    // two objects sharing one field.
                    DemInfoStrcT_Stru ret = new DemInfoStrcT_Stru(iop);
                    return ret;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 栅格单元X方向大小
        /// </summary>
        public unsafe double XCellSize
        {
            set
            {
                // Writes are dropped when no record is attached, and the getter then reports 0;
                // YCellSize follows the same pattern.
                if ((tagMeshingParamStrcT*)m_native != null)
                {
                    ((tagMeshingParamStrcT*)m_native)->XCellSize = value;
                }
            }
            get
            {
                if ((tagMeshingParamStrcT*)m_native != null)
                {
                    return MeshingParamHolder.op_MemberSelection(m_native)->XCellSize;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 栅格单元Y方向大小
        /// </summary>
        public unsafe double YCellSize
        {
            set
            {
                if ((tagMeshingParamStrcT*)m_native != null)
                {
                    ((tagMeshingParamStrcT*)m_native)->YCellSize = value;
                }
            }
            get
            {
                if ((tagMeshingParamStrcT*)m_native != null)
                {
                    return MeshingParamHolder.op_MemberSelection(m_native)->YCellSize;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// 插值方法
        /// </summary>
        public unsafe RasMeshingMethod Method
        {
            set
            {
                if ((tagMeshingParamStrcT*)m_native != null)
                {
                    // Translates the enum into the native codes 0 through 6; a value outside these
                    // seven cases leaves the stored code unchanged.
                    switch (value)
                    {
                        case RasMeshingMethod.DIST_INS_WEIGHT_METHOD:
                            ((tagMeshingParamStrcT*)m_native)->Method = 0;
                            break;
                        case RasMeshingMethod.DIST_INS_WEIGHT_MQS_METHOD:
                            ((tagMeshingParamStrcT*)m_native)->Method = 1;
                            break;
                        case RasMeshingMethod.KRIGING_METHOD:
                            ((tagMeshingParamStrcT*)m_native)->Method = 2;
                            break;
                        case RasMeshingMethod.MBDATA_MID_METHOD:
                            ((tagMeshingParamStrcT*)m_native)->Method = 3;
                            break;
                        case RasMeshingMethod.MBDATA_DIST_WEIGHT_METHOD:
                            ((tagMeshingParamStrcT*)m_native)->Method = 4;
                            break;
                        case RasMeshingMethod.MUTIL_BSPLINE_METHOD:
                            ((tagMeshingParamStrcT*)m_native)->Method = 5;
                            break;
                        case RasMeshingMethod.TIN_TRIANGLE_METHOD:
                            ((tagMeshingParamStrcT*)m_native)->Method = 6;
                            break;
                        default:
                            break;
                    }
                }
            }
            get
            {
                RasMeshingMethod ret;
                if ((tagMeshingParamStrcT*)m_native != null)
                {
                    // Reverse mapping: a stored code of 2 reads back as KRIGING_METHOD, and any
                    // code outside 0–6 yields default(RasMeshingMethod) instead of failing.
                    switch (MeshingParamHolder.op_MemberSelection(m_native)->Method)
                    {
                        case 0:
                            ret = RasMeshingMethod.DIST_INS_WEIGHT_METHOD;
                            break;
                        case 1:
                            ret = RasMeshingMethod.DIST_INS_WEIGHT_MQS_METHOD;
                            break;
                        case 2:
                            ret = RasMeshingMethod.KRIGING_METHOD;
                            break;
                        case 3:
                            ret = RasMeshingMethod.MBDATA_MID_METHOD;
                            break;
                        case 4:
                            ret = RasMeshingMethod.MBDATA_DIST_WEIGHT_METHOD;
                            break;
                        case 5:
                            ret = RasMeshingMethod.MUTIL_BSPLINE_METHOD;
                            break;
                        case 6:
                            ret = RasMeshingMethod.TIN_TRIANGLE_METHOD;
                            break;
                        default:
                            ret = default(RasMeshingMethod);
                            break;
                    }
                }
                else
                {
                    // With no record attached the getter reports DIST_INS_WEIGHT_METHOD, the same
                    // value that code 0 maps to, so this case reads the same as a real code 0.
                    ret = RasMeshingMethod.DIST_INS_WEIGHT_METHOD;
                }
                return ret;
            }
        }

        /// <summary>
        /// 查找点数据逼近参数
        /// </summary>
        public unsafe SearchDatStrcT_Stru SearchParam
        {
            get
            {
                if ((tagMeshingParamStrcT*)m_native != null)
                {
                    // Like DemInfo, this points into the SearchParam field of this record; changes
                    // made through the returned object land directly in the native record.
                    IntPtr iop = new IntPtr(&(((tagMeshingParamStrcT*)m_native)->SearchParam));
                    SearchDatStrcT_Stru ret = new SearchDatStrcT_Stru(iop);
                    return ret;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 距离插值法参数
        /// </summary>
        public unsafe DistInsStrcT_Stru DistParam
        {
            get
            {
                if ((tagMeshingParamStrcT*)m_native != null)
                {
                    // Address of the embedded DistParam field, shared by every wrapper this getter
                    // returns.
                    IntPtr iop = new IntPtr(&(((tagMeshingParamStrcT*)m_native)->DistParam));
                    DistInsStrcT_Stru ret = new DistInsStrcT_Stru(iop);
                    return ret;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Kriging 参数
        /// </summary>
        public unsafe KringParmStrcT_Stru KringParam
        {
            get
            {
                if ((tagMeshingParamStrcT*)m_native != null)
                {
                    // Address of the embedded KringParam field; the getter returns null only when
                    // the holder is empty.
                    IntPtr iop = new IntPtr(&(((tagMeshingParamStrcT*)m_native)->KringParam));
                    KringParmStrcT_Stru ret = new KringParmStrcT_Stru(iop);
                    return ret;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 多片样条参数
        /// </summary>
        public unsafe MBSplineParamStrcT_Stru MBSplineParam
        {
            get
            {
                if ((tagMeshingParamStrcT*)m_native != null)
                {
                    // MBSplineParamStrcT_Stru's IntPtr constructor calls SetFreeFlag(0) on its
                    // holder before attaching this embedded field's address.
                    IntPtr iop = new IntPtr(&(((tagMeshingParamStrcT*)m_native)->MBSplineParam));
                    MBSplineParamStrcT_Stru ret = new MBSplineParamStrcT_Stru(iop);
                    return ret;
                }
                else
                {
                    return null;
                }
            }
        }

        #region Dispose
        /// <summary>
        /// Empty hook that Dispose runs before the native record is freed.
        /// </summary>
        public void ReleaseManaged()
        {

        }
        /// <summary>
        /// Does nothing when disposing is false; the finally makes the holder free the record even
        /// if ReleaseManaged throws.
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
                    // Deletes the record allocated in the constructor; afterwards scalar getters
                    // return 0 and nested getters return null.
                    m_native.Dispose();
                }
            }
        }

        /// <summary>
        /// 释放非托管内存资源
        /// </summary>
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
