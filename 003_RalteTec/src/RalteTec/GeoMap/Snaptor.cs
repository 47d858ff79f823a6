/*
 * Wraps a native snapper (CGSnaptor*). SnaptorHandle owns the raw pointer and a free flag. It
 * exposes the pointer through its conversion operators, frees it with Module1.cuw when the flag is
 * set, and lets ownership move out through Detach. Snaptor holds one SnaptorHandle and forwards
 * the sketch data, radius, snap types and the start and end calls to Module1, doing nothing or
 * returning 0 when no pointer is held. Snap types are single-bit ints that can be combined.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// _bFree decides whether this handle ever passes its pointer to Module1.cuw; it starts out true.
/// </summary>
class SnaptorHandle : System.IDisposable
{
    #region 内部变量声明

    private unsafe CGSnaptor* _ptr;
    private bool _bFree;

    #endregion

    #region 构造或析构函数

    public unsafe SnaptorHandle()
    {
        this._ptr = default(CGSnaptor*);
        this._bFree = true;
    }
    #endregion

    #region 内部函数

    /// <summary>
    /// Frees only a non-null pointer the handle owns, then clears it, so a second call does
    /// nothing.
    /// </summary>
    private unsafe void ReleaseUnmanaged()
    {
        if (_bFree && _ptr != null)
        {
            CGSnaptor* t = this._ptr;
            if (t != null)
            {
                Module1.cuw(t, 1U);
            }
            this._ptr = default(CGSnaptor*);
        }
    }
    #endregion

    #region 内部函数

    private void ReleaseManaged()
    {
        ReleaseUnmanaged();
    }
    #endregion

    #region 运算符重载

    /// <summary>
    /// Attaches t and returns this, which allows chained assignment.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public unsafe SnaptorHandle op_Assign(CGSnaptor* t)
    {
        Attach(t);

        SnaptorHandle _result;
        _result = this;

        return _result;
    }

    /// <summary>
    /// Both accessors return the raw pointer without changing ownership. They throw
    /// NullReferenceException if the handle reference itself is null.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    unsafe public static CGSnaptor* op_MemberSelection(SnaptorHandle an)
    {
        CGSnaptor* _result;
        _result = an._ptr;

        return _result;
    }

    unsafe public static implicit operator CGSnaptor*(SnaptorHandle an)
    {
        CGSnaptor* _result;
        _result = an._ptr;

        return _result;
    }

    #endregion

    #region 公共函数

    /// <summary>
    /// Hands the pointer out without freeing it. The caller becomes responsible for it, and the
    /// handle is left empty so a later Dispose cannot free it.
    /// </summary>
    public unsafe CGSnaptor* Detach()
    {
        CGSnaptor* _result;
        CGSnaptor* tmp = this._ptr;
        this._ptr = default(CGSnaptor*);
        _result = tmp;

        return _result;
    }

    /// <summary>
    /// Re-attaching the same pointer is a no-op. A different pointer frees the old one first while
    /// _bFree is set. Passing null only detaches.
    /// </summary>
    public unsafe void Attach(CGSnaptor* t)
    {
        if (t != null)
        {
            if ((System.IntPtr)this._ptr != (System.IntPtr)t)
            {
                CGSnaptor* t2 = this._ptr;
                if (_bFree && t2 != null)
                {
                    Module1.cuw(t2, 1U);
                }
                this._ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    /// <summary>
    /// Same steps as ReleaseUnmanaged: Module1.cuw with 1U only when _bFree is set, then the
    /// pointer is cleared.
    /// </summary>
    public unsafe void Destroy()
    {
        if (_bFree && _ptr != null)
        {
            CGSnaptor* t = this._ptr;
            if (t != null)
            {
                Module1.cuw(t, 1U);
            }
            this._ptr = default(CGSnaptor*);
        }
    }

    /// <summary>
    /// With false, neither Attach, Destroy nor Dispose passes a pointer to Module1.cuw. Destroy and
    /// Dispose then leave the pointer in place.
    /// </summary>
    public void SetFreeFlag([MarshalAs(UnmanagedType.I1)]bool bfree)
    {
        _bFree = bfree;
    }

    /// <summary>
    /// Both branches end in ReleaseUnmanaged, since ReleaseManaged only calls it.
    /// </summary>
    virtual protected void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
    {
        if (disposing)
        {
            ReleaseManaged();
        }
        else
        {
            ReleaseUnmanaged();
        }
    }

    public void Dispose()
    {
        Dispose(true);

        GC.SuppressFinalize(this);
    }
    #endregion
}

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 捕捉器
    /// </summary>
    public class Snaptor : System.IDisposable
    {
        #region 内部变量声明

        /// <summary>
        /// Every member reads the pointer through this handle. It converts the handle to CGSnaptor*
        /// to test for null, then uses op_MemberSelection for the native call.
        /// </summary>
        private readonly SnaptorHandle m_native;
        private SnapEventHandler m_Snaped;

        #endregion

        #region 公共属性和函数

        public unsafe System.IntPtr Handle
        {
            get
            {
                System.IntPtr result;
                System.IntPtr pointer = new System.IntPtr((CGSnaptor*)m_native);
                result = pointer;
                return result;
            }
        }

        public unsafe void SetSnaptorData(GisSketchList sketchList)
        {
            if ((CGSnaptor*)m_native != default(CGSnaptor*))
            {
                CGGisSketchList* listPtr;
                // A null sketch list still makes the call; Module1.fjr then receives a null list
                // pointer.
                if (sketchList == null)
                {
                    listPtr = default(CGGisSketchList*);
                }
                else
                {
                    System.IntPtr listHandle = sketchList.Handle;
                    listPtr = (CGGisSketchList*)(listHandle.ToPointer());
                }
                Module1.fjr(SnaptorHandle.op_MemberSelection(m_native), listPtr);
            }
        }

        public unsafe double SnaptorRadius
        {
            get
            {
                double result;
                // Reads 0 when no native snapper exists, and writes are then ignored.
                if ((CGSnaptor*)m_native == default(CGSnaptor*))
                {
                    result = 0d;
                }
                else
                {
                    result = Module1.flj(SnaptorHandle.op_MemberSelection(m_native));
                }
                return result;
            }
            set
            {
                if ((CGSnaptor*)m_native != default(CGSnaptor*))
                {
                    Module1.fli(SnaptorHandle.op_MemberSelection(m_native), value);
                }
            }
        }

        /// <summary>
        /// AppendSnapType, DeleteSnapType and ClearSnapType forward the value straight to Module1.
        /// A caller can pass combined flags as one int, such as SnaptorHead | SnaptorTail = 1 | 4 =
        /// 5.
        /// </summary>
        public unsafe void AppendSnapType(int type)
        {
            if ((CGSnaptor*)m_native != default(CGSnaptor*))
            {
                Module1.fjq(SnaptorHandle.op_MemberSelection(m_native), type);
            }
        }

        public unsafe void DeleteSnapType(int type)
        {
            if ((CGSnaptor*)m_native != default(CGSnaptor*))
            {
                Module1.fjp(SnaptorHandle.op_MemberSelection(m_native), type);
            }
        }

        public unsafe void ClearSnapType()
        {
            if ((CGSnaptor*)m_native != default(CGSnaptor*))
            {
                Module1.fjo(SnaptorHandle.op_MemberSelection(m_native));
            }
        }

        public unsafe int GetSnaptorType()
        {
            int result;
            // This 0 equals SnaptorNone, and it is also what a missing native snapper returns.
            if ((CGSnaptor*)m_native == default(CGSnaptor*))
            {
                result = 0;
            }
            else
            {
                int snapType = Module1.fjn(SnaptorHandle.op_MemberSelection(m_native));
                result = snapType;
            }
            return result;
        }

        public unsafe void StartSnaptor()
        {
            // StartSnaptor and EndSnaptor only forward to Module1.fjm and Module1.fjl when a
            // pointer is held.
            if ((CGSnaptor*)m_native != default(CGSnaptor*))
            {
                Module1.fjm(SnaptorHandle.op_MemberSelection(m_native));
            }
        }

        public unsafe void EndSnaptor()
        {
            if ((CGSnaptor*)m_native != default(CGSnaptor*))
            {
                Module1.fjl(SnaptorHandle.op_MemberSelection(m_native));
            }
        }

        #endregion

        #region 事件

        public event SnapEventHandler Snaped
        {
            // The accessors are synchronized on this instance, so concurrent subscribe and
            // unsubscribe calls do not lose updates.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_Snaped = (SnapEventHandler)Delegate.Combine(m_Snaped, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_Snaped = (SnapEventHandler)Delegate.Remove(m_Snaped, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_Snaped(object sender, SnapEventArgs e)
        {
            SnapEventHandler handler = null;
            // Copying the field to a local means a removal on another thread between the null test
            // and the call cannot leave a null delegate to invoke.
            handler = m_Snaped;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        #endregion

        #region 释放

        public void ReleaseManaged()
        {
        }

        virtual protected void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            // With disposing false nothing is released. With true, the handle is disposed in a
            // finally, even if ReleaseManaged throws.
            if (disposing)
            {
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    ((System.IDisposable)m_native).Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        #endregion

        #region 捕捉类型

        /// <summary>
        /// Each value is a distinct power of two, so flags can be combined with | and tested with
        /// &amp;. For example, SnaptorNear | SnaptorEnd = 32 | 128 = 160, and 160 &amp; SnaptorEnd
        /// is nonzero.
        /// </summary>
        public static int SnaptorNone = 0;
        public static int SnaptorHead = 1;
        public static int SnaptorMiddle = 2;
        public static int SnaptorTail = 4;
        public static int SnaptorScalePnt = 8;
        public static int SnaptorIntersection = 16;
        public static int SnaptorNear = 32;
        public static int SnaptorVertical = 64;
        public static int SnaptorEnd = 128;
        public static int SnaptorPartEdge = 256;

        #endregion
    }
}
