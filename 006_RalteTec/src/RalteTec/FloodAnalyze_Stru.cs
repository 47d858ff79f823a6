/*
 * Exposes a native flood-analysis settings record as properties of a disposable managed object.
 * The record holds three file paths, a height, three column numbers and three on/off switches.
 * FloodAnalyzeHandle holds the pointer and deletes it on Dispose when its free flag is set.
 * FloodAnalyze_Stru only ever allocates its own record, so the flag stays 1 and the record lives
 * until Dispose. Integer switches are turned into bools in both directions, and path strings pass
 * through a temporary ANSI buffer between managed strings and the record's byte fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// Owns at most one flood-analysis record pointer. Attach and Detach move the pointer in and out,
/// and Dispose deletes it only while the free flag is nonzero.
/// </summary>
internal class FloodAnalyzeHandle : IDisposable
{
    /// <summary>
    /// Null until a non-null pointer is attached, and null again after Detach or after an owned
    /// record is deleted.
    /// </summary>
    private unsafe tagFloodAnalyzeStrcT* _ptr;
    /// <summary>
    /// Set to 1 by the constructor. FloodAnalyze_Stru never changes it, so its records are deleted
    /// on Dispose.
    /// </summary>
    private int _bFree;

    private unsafe void FreePointer()
    {
        if (_bFree != 0 && _ptr != null)
        {
            Module1.delete(_ptr);
            // Nulling the pointer keeps a second Dispose from deleting the same block again.
            _ptr = null;
        }
    }

    private void ReleaseNative()
    {
        FreePointer();
    }

    /// <summary>
    /// Returns the raw pointer without transferring ownership. Every property in FloodAnalyze_Stru
    /// goes through this conversion on each access.
    /// </summary>
    public static unsafe implicit operator tagFloodAnalyzeStrcT*(FloodAnalyzeHandle handle)
    {
        return handle._ptr;
    }

    /// <summary>
    /// Both branches end in FreePointer, so disposing and non-disposing calls free the record the
    /// same way.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseNative();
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

    public unsafe FloodAnalyzeHandle()
    {
        _ptr = null;
        _bFree = 1;
    }

    /// <summary>
    /// Does the same as Attach but returns the handle itself, so calls can be chained.
    /// </summary>
    public unsafe FloodAnalyzeHandle op_Assign(tagFloodAnalyzeStrcT* t)
    {
        Attach(t);
        return this;
    }

    public static unsafe tagFloodAnalyzeStrcT* op_MemberSelection(FloodAnalyzeHandle handle)
    {
        return handle._ptr;
    }

    /// <summary>
    /// Hands the pointer back without deleting it and leaves the handle empty, whatever the free
    /// flag says.
    /// </summary>
    public unsafe tagFloodAnalyzeStrcT* Detach()
    {
        tagFloodAnalyzeStrcT* old = _ptr;
        _ptr = null;
        return old;
    }

    public unsafe void Attach(tagFloodAnalyzeStrcT* t)
    {
        if (t != null)
        {
            if (_ptr != t)
            {
                // Deletes the replaced record only while the free flag is nonzero.
                FreePointer();
                _ptr = t;
            }
        }
        else
        {
            // A null argument just empties the handle; the old record is not deleted.
            Detach();
        }
    }

    /// <summary>
    /// Only FreePointer reads this flag, so it matters when the handle deletes a record on Dispose
    /// or on a pointer swap.
    /// </summary>
    public void SetFreeFlag(int bfree)
    {
        _bFree = bfree;
    }
}

namespace RalteTec
{
 namespace RasCommonObj
 {
    ///<summary>
    ///洪水分析的结构体
    /// </summary>
    public class FloodAnalyze_Stru : IDisposable
    {
        private readonly FloodAnalyzeHandle m_native;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe FloodAnalyze_Stru()
        {
            m_native = new FloodAnalyzeHandle();
            // The block is sized from the native struct, so every field the properties below touch
            // lies inside it.
            m_native.Attach((tagFloodAnalyzeStrcT*)Module1.@new((uint)sizeof(tagFloodAnalyzeStrcT)));
        }

        public unsafe System.IntPtr Handle
        {
            get
            {
                System.IntPtr ptr;

                // Gives IntPtr.Zero once the owned record has been freed by Dispose.
                System.IntPtr ptr1 = new System.IntPtr((tagFloodAnalyzeStrcT*)m_native);
                ptr = ptr1;
                return ptr;
            }
        }

        /// <summary>
        /// 是否洪水分析
        /// </summary>
        public unsafe bool IsHydAnalyze
        {
            get
            {
                bool flag;
                bool flag1;
                if ((tagFloodAnalyzeStrcT*)m_native != null)
                {
                    // Any nonzero stored value reads as true. For example, a stored 2 reads as
                    // true, and writing true back stores 1.
                    if (((tagFloodAnalyzeStrcT*)m_native)->IsHydAnalyze != 0)
                    {
                        flag1 = true;
                    }
                    else
                    {
                        flag1 = false;
                    }
                    flag = flag1;
                }
                else
                {
                    flag = false;
                }
                return flag;
            }
            set
            {
                // Writes are silently dropped when no record is attached, as they are after
                // Dispose has freed the record.
                if ((tagFloodAnalyzeStrcT*)m_native != null)
                {
                    ((tagFloodAnalyzeStrcT*)m_native)->IsHydAnalyze = value ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// DIK文件路径
        /// </summary>
        public unsafe string DikFileName
        {
            get
            {
                string str;
                // Both the record and its path field are checked, so an unset path gives an empty
                // string rather than null.
                if ((tagFloodAnalyzeStrcT*)m_native != null && ((tagFloodAnalyzeStrcT*)m_native)->DikFileName != null)
                {
                    // Copies the bytes up to the first zero byte into a new managed string. Later
                    // changes to the record do not show up in a string already returned.
                    str = new string(((tagFloodAnalyzeStrcT*)m_native)->DikFileName);
                }
                else
                {
                    str = "";
                }
                return str;
            }
            set
            {
                if ((tagFloodAnalyzeStrcT*)m_native != null)
                {
                    // A null value gives IntPtr.Zero here, so the copy is skipped and the old path
                    // stays. An empty string copies only a terminator, which clears the path.
                    System.IntPtr VarStr = Marshal.StringToHGlobalAnsi(value);
                    // strcpy does no length check, so the target field must be large enough for
                    // the whole path plus its terminator.
                    // The temporary buffer is freed only after the copy, and only when one was
                    // allocated.
                    if (VarStr != System.IntPtr.Zero)
                    {
                        Module1.strcpy(((tagFloodAnalyzeStrcT*)m_native)->DikFileName, (sbyte*)VarStr);
                        Marshal.FreeHGlobal(VarStr);
                    }
                }
            }
        }

        /// <summary>
        /// 洪水文件路径
        /// </summary>
        public unsafe string HydFileName
        {
            get
            {
                string str;
                // Same checks as DikFileName: a missing record or field gives an empty string.
                if ((tagFloodAnalyzeStrcT*)m_native != null && ((tagFloodAnalyzeStrcT*)m_native)->HydFileName != null)
                {
                    str = new string(((tagFloodAnalyzeStrcT*)m_native)->HydFileName);
                }
                else
                {
                    str = "";
                }
                return str;
            }
            set
            {
                if ((tagFloodAnalyzeStrcT*)m_native != null)
                {
                    // As with DikFileName, a null value leaves the stored path unchanged, and the
                    // field must hold the converted path plus its terminator.
                    System.IntPtr VarStr = Marshal.StringToHGlobalAnsi(value);
                    if (VarStr != System.IntPtr.Zero)
                    {
                        Module1.strcpy(((tagFloodAnalyzeStrcT*)m_native)->HydFileName, (sbyte*)VarStr);
                        Marshal.FreeHGlobal(VarStr);
                    }
                }
            }
        }

        /// <summary>
        /// BST文件路径
        /// </summary>
        public unsafe string BstFileName
        {
            get
            {
                string str;
                // Reads the BST path the same way as the other two paths, up to the first zero
                // byte.
                if ((tagFloodAnalyzeStrcT*)m_native != null && ((tagFloodAnalyzeStrcT*)m_native)->BstFileName != null)
                {
                    str = new string(((tagFloodAnalyzeStrcT*)m_native)->BstFileName);
                }
                else
                {
                    str = "";
                }
                return str;
            }
            set
            {
                if ((tagFloodAnalyzeStrcT*)m_native != null)
                {
                    // Converts through a temporary ANSI buffer as the other path setters do, and
                    // frees that buffer right after the copy.
                    System.IntPtr VarStr = Marshal.StringToHGlobalAnsi(value);
                    if (VarStr != System.IntPtr.Zero)
                    {
                        Module1.strcpy(((tagFloodAnalyzeStrcT*)m_native)->BstFileName, (sbyte*)VarStr);
                        Marshal.FreeHGlobal(VarStr);
                    }
                }
            }
        }

        /// <summary>
        /// 洪水标识
        /// </summary>
        public unsafe double HydHeight
        {
            get
            {
                // 0 comes back both for a missing record and for a stored height of 0, so this
                // value alone cannot tell the two apart.
                return (tagFloodAnalyzeStrcT*)m_native == null ? 0d : ((tagFloodAnalyzeStrcT*)m_native)->HydHeight;
            }
            set
            {
                if ((tagFloodAnalyzeStrcT*)m_native != null)
                {
                    ((tagFloodAnalyzeStrcT*)m_native)->HydHeight = value;
                }
            }
        }

        /// <summary>
        /// 融合列号
        /// </summary>
        public unsafe int MergeColNo
        {
            get
            {
                // Plain integer pass-through. No range check is made, so negative column numbers
                // are stored as given.
                return (tagFloodAnalyzeStrcT*)m_native == null ? 0 : ((tagFloodAnalyzeStrcT*)m_native)->MergeColNo;
            }
            set
            {
                if ((tagFloodAnalyzeStrcT*)m_native != null)
                {
                    ((tagFloodAnalyzeStrcT*)m_native)->MergeColNo = value;
                }
            }
        }

        /// <summary>
        /// 非融合列号
        /// </summary>
        public unsafe int NoMergeColNo
        {
            get
            {
                // Same pattern as MergeColNo: 0 when no record is attached, otherwise the stored
                // value unchanged.
                return (tagFloodAnalyzeStrcT*)m_native == null ? 0 : ((tagFloodAnalyzeStrcT*)m_native)->NoMergeColNo;
            }
            set
            {
                if ((tagFloodAnalyzeStrcT*)m_native != null)
                {
                    ((tagFloodAnalyzeStrcT*)m_native)->NoMergeColNo = value;
                }
            }
        }

        /// <summary>
        /// 是够跟踪分水线
        /// </summary>
        public unsafe bool IsTraceWaterShed
        {
            get
            {
                bool flag;
                bool flag1;
                if ((tagFloodAnalyzeStrcT*)m_native != null)
                {
                    // Converted the same way as IsHydAnalyze: nonzero reads as true, and writes
                    // store 1 or 0.
                    if (((tagFloodAnalyzeStrcT*)m_native)->IsTraceWaterShed != 0)
                    {
                        flag1 = true;
                    }
                    else
                    {
                        flag1 = false;
                    }
                    flag = flag1;
                }
                else
                {
                    flag = false;
                }
                return flag;
            }
            set
            {
                if ((tagFloodAnalyzeStrcT*)m_native != null)
                {
                    ((tagFloodAnalyzeStrcT*)m_native)->IsTraceWaterShed = value ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// 分水线列号
        /// </summary>
        public unsafe int WaterColNo
        {
            get
            {
                // Read and written directly in the record, with no check against the other column
                // numbers.
                return (tagFloodAnalyzeStrcT*)m_native == null ? 0 : ((tagFloodAnalyzeStrcT*)m_native)->WaterColNo;
            }
            set
            {
                if ((tagFloodAnalyzeStrcT*)m_native != null)
                {
                    ((tagFloodAnalyzeStrcT*)m_native)->WaterColNo = value;
                }
            }
        }

        /// <summary>
        /// 是否光滑区域
        /// </summary>
        public unsafe bool IsSmoothReg
        {
            get
            {
                bool flag;
                bool flag1;
                if ((tagFloodAnalyzeStrcT*)m_native != null)
                {
                    // A missing record reads as false, the same as a stored 0.
                    if (((tagFloodAnalyzeStrcT*)m_native)->IsSmoothReg != 0)
                    {
                        flag1 = true;
                    }
                    else
                    {
                        flag1 = false;
                    }
                    flag = flag1;
                }
                else
                {
                    flag = false;
                }
                return flag;
            }
            set
            {
                if ((tagFloodAnalyzeStrcT*)m_native != null)
                {
                    ((tagFloodAnalyzeStrcT*)m_native)->IsSmoothReg = value ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// Empty hook. Dispose calls it before the native record is released.
        /// </summary>
        public void ReleaseManagedFloodAnalyze()
        {
        }

        /// <summary>
        /// Cleans up unmanaged and managed resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // No finalizer is declared, so the record is released only when Dispose is called
            // explicitly.
            if (disposing == true)
            {
                try
                {
                    // The finally block makes sure the handle is disposed even if this managed
                    // step throws.
                    this.ReleaseManagedFloodAnalyze();
                }
                finally
                {
                    ((IDisposable)this.m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// Releases all resources used by this object
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Suppresses finalization for the wrapper after the handle has freed the record.
            GC.SuppressFinalize(this);
        }
    }
 }
}
