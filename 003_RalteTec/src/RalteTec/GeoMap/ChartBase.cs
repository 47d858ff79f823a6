/*
 * Wraps native chart records in disposable managed classes (display flags for a chart's base info,
 * a single float value, and a named series), with a pointer-holding handle class for each native
 * struct and one more for bar team info. Each public class reaches its struct through the handle's
 * op_MemberSelection and reads or writes fields directly, turning signed-byte flags into bool and
 * copying strings through temporary unmanaged buffers. Disposing a public class runs its release
 * hook and then disposes its handle. The handle deletes the struct only while its free flag is
 * set, and clears the pointer so later frees do nothing. Attach, Detach and SetFreeFlag move
 * ownership of a native pointer between a handle and other code.
 */
using System;
using RalteTec.GeoObjects;
using RalteTec.GeoMap;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图表基础信息
    /// </summary>
    public class ChartBaseInfo : IDisposable
    {
        /// <summary>
        /// Holds the native base-info struct; every property dereferences the pointer this handle
        /// yields, so a struct must be attached before any property is read or written.
        /// </summary>
        private readonly BaseInfoHandle m_native;

        #region Methods

        /// <summary>
        /// 译放由元素化分析图表属性对象引用的所有资源。
        /// </summary>
        public void Dispose()
        {
            // Passing true lets the handle be disposed along with this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region

        /// <summary>
        /// 释放由元素化分析图表属性对象引用的所有资源。
        /// 该方式在核心层面不用判断，释放所有内存并做相应处理。
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Only explicit disposal touches the handle: on the finalizer path the handle is a
            // separate object with its own finalizer, which frees the struct itself.
            if (disposing)
            {
                // The finally block disposes the handle even if the release hook throws, so a
                // failing hook cannot leave the native struct behind.
                try
                {
                    ReleaseBaseInfoState();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();//这里做了删除，所以后续就不用做了
                }
            }
        }

        /// <summary>
        /// 释放图表基础信息的状态
        /// </summary>
        public void ReleaseBaseInfoState()
        {
        }

        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// 获取图表信息的句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // The handle's implicit conversion yields its raw struct pointer, so the result is
                // IntPtr.Zero when no struct is attached.
                IntPtr value = new IntPtr((SGBaseInfo*)m_native);
                return value;
            }
        }

        /// <summary>
        /// 判断是否显示
        /// </summary>
        public unsafe bool Show
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                byte value;
                // The native flag is a signed byte; any nonzero value, such as 1 or -1, reads as
                // true, and only 0 reads as false.
                if (0 == BaseInfoHandle.op_MemberSelection(m_native)->Show)
                    value = 0;
                else
                    value = 1;
                return (value != 0);
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                // Stores exactly 1 or 0, so a value written here reads back unchanged through the
                // getter.
                BaseInfoHandle.op_MemberSelection(m_native)->Show = (sbyte)(value ? 1 : 0);
            }
        }

        /// <summary>
        /// 判断是否显示边框
        /// </summary>
        public unsafe bool ShowFrame
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                byte value;
                // Same normalization as Show: any nonzero byte reads as true.
                if (0 == BaseInfoHandle.op_MemberSelection(m_native)->ShowFrame)
                    value = 0;
                else
                    value = 1;
                return (value != 0);
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                // Writes the canonical 1 or 0.
                BaseInfoHandle.op_MemberSelection(m_native)->ShowFrame = (sbyte)(value ? 1 : 0);
            }
        }

        /// <summary>
        /// 判断是否显示底色
        /// </summary>
        public unsafe bool ShowpFill
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                byte value;
                // Any nonzero byte in the fill flag reads as true.
                if (0 == BaseInfoHandle.op_MemberSelection(m_native)->ShowpFill)
                    value = 0;
                else
                    value = 1;
                return (value != 0);
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                // Writes the canonical 1 or 0.
                BaseInfoHandle.op_MemberSelection(m_native)->ShowpFill = (sbyte)(value ? 1 : 0);
            }
        }
        #endregion
    }

    /// <summary>
    /// 图表数据类型
    /// </summary>
    public class ChartValData : IDisposable
    {
        /// <summary>
        /// Holds the native value struct; Value reads and writes its float field through this
        /// handle directly.
        /// </summary>
        private readonly ChartValDataHandle m_native;

        #region Methods

        /// <summary>
        /// 释放由元素化分析图表属性对象引用的所有资源。
        /// </summary>
        public void Dispose()
        {
            // Passing true lets the handle be disposed along with this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region

        /// <summary>
        /// 释放由元素化分析图表属性对象引用的所有资源。
        /// 该方式在核心层面不用判断，释放所有内存并做相应处理。
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Only the explicit path disposes the handle, whose own finalizer covers the
            // finalization case.
            if (disposing)
            {
                // The finally block disposes the handle even when the release hook throws.
                try
                {
                    ReleaseValueState();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();//这里做了删除，所以后续就不用做了
                }
            }
        }

        /// <summary>
        /// 释放图表数据的状态
        /// </summary>
        public void ReleaseValueState()
        {
        }

        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// 获取图象数据信息的句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // IntPtr.Zero when the handle holds no struct.
                IntPtr value = new IntPtr((SGChartValData*)m_native);
                return value;
            }
        }

        /// <summary>
        /// 图表数据
        /// </summary>
        public unsafe float Value
        {
            get
            {
                // Reads the float straight from native memory on every access; nothing is cached
                // on the managed side.
                float value = ChartValDataHandle.op_MemberSelection(m_native)->Value;
                return value;
            }
            set
            {
                // The write goes straight to the native struct, so any other holder of the same
                // pointer sees the new value at once.
                ChartValDataHandle.op_MemberSelection(m_native)->Value = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// 图表系列数据
    /// </summary>
    public class ChartSerialData : IDisposable
    {
        /// <summary>
        /// Holds the native series struct, which its handle frees through DeleteChartSerialData
        /// rather than the generic delete used by the other handles.
        /// </summary>
        private readonly ChartSerialDataHandle m_native;

        #region Methods

        /// <summary>
        /// 释放由元素化分析图表属性对象引用的所有资源。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region

        /// <summary>
        /// 释放由元素化分析图表属性对象引用的所有资源。
        /// 该方式在核心层面不用判断，释放所有内存并做相应处理。
        /// </summary>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // As with the other wrappers, the handle is disposed only on the explicit path, after
            // the release hook and inside finally.
            if (disposing)
            {
                try
                {
                    ReleaseSerialState();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();//这里做了删除，所以后续就不用做了
                }
            }
        }

        /// <summary>
        /// 释放图表系列数据的状态
        /// </summary>
        public void ReleaseSerialState()
        {
        }

        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// 获取图象系列数据信息的句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // IntPtr.Zero when no series struct is attached.
                IntPtr value = new IntPtr((SGChartSerialData*)m_native);
                return value;
            }
        }

        /// <summary>
        /// 系列数据的名字
        /// </summary>
        public unsafe String SeriesName
        {
            set
            {
                // A null name is ignored and the stored name is left as it was; an empty string is
                // copied and so clears the name.
                if (value == null)
                    return;

                // Produces a newly allocated single-byte character buffer that this setter must
                // free after copying.
                sbyte* str = Module1.ManagedString2UnmanagedStringA(value);
                // Copies into the struct's own SeriesName buffer with a bound of 256, which
                // lstrcpynA counts including the terminator, so a longer name is cut short instead
                // of overrunning the buffer.
                Module1.lstrcpynA(ChartSerialDataHandle.op_MemberSelection(m_native)->SeriesName, str, 256);
                // The temporary buffer is freed right away because the struct now holds its own
                // copy of the characters.
                Module1.DeleteArray(str);
                return;
            }
            get
            {
                // Builds a new managed string from the native buffer on every read.
                return Module1.UnManagedString2ManagedStringA(ChartSerialDataHandle.op_MemberSelection(m_native)->SeriesName);
            }
        }

        /// <summary>
        /// 是否使用系列数据颜色
        /// </summary>
        public unsafe bool UseSeriesColor
        {
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                // Stores exactly 1 or 0 in the signed-byte field.
                ChartSerialDataHandle.op_MemberSelection(m_native)->UseSeriesColor = (sbyte)(value ? 1 : 0);
            }
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                byte value;
                // Any nonzero byte, e.g. -1, reads as true.
                if (0 == ChartSerialDataHandle.op_MemberSelection(m_native)->UseSeriesColor)
                    value = 0;
                else
                    value = 1;
                return (value != 0);
            }
        }
        #endregion
    }
}

/// <summary>
/// 图表基础信息的本地指针封装
/// </summary>
internal class BaseInfoHandle : IDisposable
{
    /// <summary>
    /// Raw native struct pointer; null means nothing is attached, and every free path sets it back
    /// to null.
    /// </summary>
    private unsafe SGBaseInfo* _ptr;
    /// <summary>
    /// Ownership flag: when true the handle deletes the struct on dispose, on finalization or when
    /// Attach replaces it; SetFreeFlag(false) turns the handle into a borrower.
    /// </summary>
    private bool _bFree;

    /// <summary>
    /// 构造函数，接管指定的本地指针
    /// </summary>
    public unsafe BaseInfoHandle(SGBaseInfo* t)
    {
        // Takes ownership of t by default; call SetFreeFlag(false) afterwards if the struct
        // belongs to someone else.
        _ptr = t;
        _bFree = true;
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    public unsafe BaseInfoHandle()
    {
        // Starts empty but owning, so a pointer attached later is freed by this handle unless the
        // flag is changed.
        _ptr = null;
        _bFree = true;
    }

    /// <summary>
    /// 析构函数，由垃圾回收器调用
    /// </summary>
    ~BaseInfoHandle()
    {
        // The finalizer and explicit disposal both end in InitialFree, and clearing the pointer
        // there means the struct is freed at most once.
        Dispose(false);
    }

    private unsafe void InitialFree()
    {
        // Skips borrowed pointers and an empty handle; clearing _ptr afterwards makes repeated
        // calls no-ops.
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }

    /// <summary>
    /// Explicit-dispose path; it does the same work as the finalizer path.
    /// </summary>
    private void InternalDispose()
    {
        InitialFree();
    }

    /// <summary>
    /// 赋值，接管新的本地指针
    /// </summary>
    public unsafe BaseInfoHandle op_Assign(SGBaseInfo* t)
    {
        // Returns this so the call can be chained like an assignment operator.
        Attach(t);
        return this;
    }

    /// <summary>
    /// 取得本地指针以访问成员
    /// </summary>
    public static unsafe SGBaseInfo* op_MemberSelection(BaseInfoHandle an)
    {
        // Returns the pointer as-is, possibly null; callers dereference it to reach struct fields.
        return an._ptr;
    }

    /// <summary>
    /// Lets the handle be cast to the raw pointer, as the public Handle properties do.
    /// </summary>
    public static unsafe implicit operator SGBaseInfo*(BaseInfoHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// 脱离本地指针，不释放
    /// </summary>
    public unsafe SGBaseInfo* Detach()
    {
        // The pointer is handed back without being deleted, so the caller now owns it and the
        // handle becomes empty.
        SGBaseInfo* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// 接管本地指针，释放原有指针
    /// </summary>
    public unsafe void Attach(SGBaseInfo* t)
    {
        // Attaching null detaches instead: the old pointer is dropped from the handle without
        // being deleted.
        if (t != null)
        {
            // Re-attaching the same pointer does nothing, which keeps an owned struct from being
            // deleted and then stored again.
            if (_ptr != t)
            {
                // The old pointer is deleted only while _bFree is set.
                if (_bFree)
                    Module1.delete(_ptr);
                // The free flag is left unchanged, so it also decides whether this new pointer is
                // freed later.
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    /// <summary>
    /// 设置是否释放本地指针
    /// </summary>
    public void SetFreeFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree)
    {
        // Can be changed at any time; it is read at the moment a free happens, not when the
        // pointer was attached.
        _bFree = bfree;
    }

    /// <summary>
    /// Both branches free the struct; the split only separates the explicit path from the finalizer
    /// path.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
            InternalDispose();
        else
            InitialFree();
    }

    /// <summary>
    /// Suppressing finalization after the free keeps the finalizer from running again on an already
    /// empty handle.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

/// <summary>
/// 图表数据的本地指针封装
/// </summary>
internal class ChartValDataHandle : IDisposable
{
    /// <summary>
    /// Raw value-struct pointer, null when empty; handled the same way as BaseInfoHandle's pointer.
    /// </summary>
    private unsafe SGChartValData* _ptr;
    /// <summary>
    /// When true, the struct is deleted on dispose, on finalization or when Attach replaces it.
    /// </summary>
    private bool _bFree;

    /// <summary>
    /// 构造函数，接管指定的本地指针
    /// </summary>
    public unsafe ChartValDataHandle(SGChartValData* t)
    {
        // Owns t by default.
        _ptr = t;
        _bFree = true;
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    public unsafe ChartValDataHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    /// <summary>
    /// 析构函数，由垃圾回收器调用
    /// </summary>
    ~ChartValDataHandle()
    {
        Dispose(false);
    }

    private unsafe void InitialFree()
    {
        // Frees only owned, non-null pointers, then clears the pointer so a later call does
        // nothing.
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }

    private void InternalDispose()
    {
        InitialFree();
    }

    /// <summary>
    /// 赋值，接管新的本地指针
    /// </summary>
    public unsafe ChartValDataHandle op_Assign(SGChartValData* t)
    {
        Attach(t);
        return this;
    }

    /// <summary>
    /// 取得本地指针以访问成员
    /// </summary>
    public static unsafe SGChartValData* op_MemberSelection(ChartValDataHandle an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator SGChartValData*(ChartValDataHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// 脱离本地指针，不释放
    /// </summary>
    public unsafe SGChartValData* Detach()
    {
        // Returns the pointer without deleting it; ownership passes to the caller.
        SGChartValData* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// 接管本地指针，释放原有指针
    /// </summary>
    public unsafe void Attach(SGChartValData* t)
    {
        // Null detaches without deleting the old pointer.
        if (t != null)
        {
            // The same pointer is left alone so it is not deleted while being re-attached.
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.delete(_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    /// <summary>
    /// 设置是否释放本地指针
    /// </summary>
    public void SetFreeFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree)
    {
        // Read only at the moment a free happens.
        _bFree = bfree;
    }

    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
            InternalDispose();
        else
            InitialFree();
    }

    public void Dispose()
    {
        // Frees now and suppresses the finalizer, which would otherwise find an empty handle.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

/// <summary>
/// 图表系列数据的本地指针封装
/// </summary>
internal class ChartSerialDataHandle : IDisposable
{
    /// <summary>
    /// Raw series-struct pointer, null when empty.
    /// </summary>
    private unsafe SGChartSerialData* _ptr;
    /// <summary>
    /// Ownership flag; both constructors set it true.
    /// </summary>
    private bool _bFree;

    /// <summary>
    /// 构造函数，接管指定的本地指针
    /// </summary>
    public unsafe ChartSerialDataHandle(SGChartSerialData* t)
    {
        _ptr = t;
        _bFree = true;
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    public unsafe ChartSerialDataHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    /// <summary>
    /// 析构函数，由垃圾回收器调用
    /// </summary>
    ~ChartSerialDataHandle()
    {
        Dispose(false);
    }

    private unsafe void InitialFree()
    {
        if (_bFree && _ptr != null)
        {
            // Series structs go through DeleteChartSerialData rather than the generic delete; the
            // pointer is cleared afterwards so a second free does nothing.
            Module1.DeleteChartSerialData(_ptr, 1u);
            _ptr = null;
        }
    }

    private void InternalDispose()
    {
        InitialFree();
    }

    /// <summary>
    /// 赋值，接管新的本地指针
    /// </summary>
    public unsafe ChartSerialDataHandle op_Assign(SGChartSerialData* t)
    {
        Attach(t);
        return this;
    }

    /// <summary>
    /// 取得本地指针以访问成员
    /// </summary>
    public static unsafe SGChartSerialData* op_MemberSelection(ChartSerialDataHandle an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator SGChartSerialData*(ChartSerialDataHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// 脱离本地指针，不释放
    /// </summary>
    public unsafe SGChartSerialData* Detach()
    {
        // Ownership of the returned pointer passes to the caller.
        SGChartSerialData* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// 接管本地指针，释放原有指针
    /// </summary>
    public unsafe void Attach(SGChartSerialData* t)
    {
        // Null detaches without deleting the old pointer.
        if (t != null)
        {
            if (_ptr != t)
            {
                // An empty handle has nothing to delete, so only a non-null owned pointer is
                // passed to DeleteChartSerialData.
                if (_bFree && _ptr != null)
                    Module1.DeleteChartSerialData(_ptr, 1u);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    /// <summary>
    /// 设置是否释放本地指针
    /// </summary>
    public void SetFreeFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree)
    {
        // Read only at the moment a free happens.
        _bFree = bfree;
    }

    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
            InternalDispose();
        else
            InitialFree();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

/// <summary>
/// 柱状图条信息的本地指针封装
/// </summary>
internal class BarTeamInfoHandle : IDisposable
{
    /// <summary>
    /// Raw bar-team struct pointer, null when empty; freed with the generic delete like the
    /// base-info and value handles.
    /// </summary>
    private unsafe SGBarTeamInfo* _ptr;
    private bool _bFree;

    /// <summary>
    /// 构造函数，接管指定的本地指针
    /// </summary>
    public unsafe BarTeamInfoHandle(SGBarTeamInfo* t)
    {
        // Owns t by default.
        _ptr = t;
        _bFree = true;
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    public unsafe BarTeamInfoHandle()
    {
        _ptr = null;
        _bFree = true;
    }

    /// <summary>
    /// 析构函数，由垃圾回收器调用
    /// </summary>
    ~BarTeamInfoHandle()
    {
        Dispose(false);
    }

    private unsafe void InitialFree()
    {
        // Frees only owned, non-null pointers and clears the pointer so repeated frees are no-ops.
        if (_bFree && _ptr != null)
        {
            Module1.delete(_ptr);
            _ptr = null;
        }
    }

    private void InternalDispose()
    {
        InitialFree();
    }

    /// <summary>
    /// 赋值，接管新的本地指针
    /// </summary>
    public unsafe BarTeamInfoHandle op_Assign(SGBarTeamInfo* t)
    {
        Attach(t);
        return this;
    }

    /// <summary>
    /// 取得本地指针以访问成员
    /// </summary>
    public static unsafe SGBarTeamInfo* op_MemberSelection(BarTeamInfoHandle an)
    {
        return an._ptr;
    }

    public static unsafe implicit operator SGBarTeamInfo*(BarTeamInfoHandle an)
    {
        return an._ptr;
    }

    /// <summary>
    /// 脱离本地指针，不释放
    /// </summary>
    public unsafe SGBarTeamInfo* Detach()
    {
        // Returns the pointer undeleted; the caller takes ownership.
        SGBarTeamInfo* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    /// <summary>
    /// 接管本地指针，释放原有指针
    /// </summary>
    public unsafe void Attach(SGBarTeamInfo* t)
    {
        // Null detaches without deleting the old pointer.
        if (t != null)
        {
            // The same pointer is neither deleted nor re-stored.
            if (_ptr != t)
            {
                // The previous pointer is deleted only while the free flag is set.
                if (_bFree)
                    Module1.delete(_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    /// <summary>
    /// 设置是否释放本地指针
    /// </summary>
    public void SetFreeFlag([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
            InternalDispose();
        else
            InitialFree();
    }

    public void Dispose()
    {
        // Frees now, then suppresses the finalizer.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
