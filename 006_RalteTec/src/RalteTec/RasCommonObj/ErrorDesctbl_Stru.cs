/*
 * Presents one native error-description record as a disposable managed object. The record holds a
 * line number, an error type and code, a crossing line number, an embedded crossing point and a
 * gap value. ErrorDesctbl_Stru allocates its own record through ErrorDescTablePointer and reads or
 * writes each field directly in native memory. It returns zero or null when no record is attached.
 * CrossPnt passes the address of the embedded point to a new Dot rather than copying coordinates
 * out, and Dispose runs an empty managed hook before disposing the pointer holder.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;


// 错误点结构体

namespace RalteTec.RasCommonObj
{
    /// <summary>
    /// 错误点结构体
    /// </summary>
    public class ErrorDesctbl_Stru : IDisposable
    {
        #region 定义变量
        /// <summary>
        /// Turned into a raw record pointer on every property access; readonly, so the holder
        /// itself is never replaced.
        /// </summary>
        private readonly ErrorDescTablePointer m_native;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe ErrorDesctbl_Stru()
        {
            m_native = new ErrorDescTablePointer();
            // The block is sized from the native struct, so it matches the layout that every
            // property below indexes into.
            m_native.Attach((tagERROR_DESCTBL*)Module1.@new((uint)sizeof(tagERROR_DESCTBL)));
        }
        #endregion

        #region 属性
        /// <summary>
        /// Gets the unmanaged handle to this object
        /// </summary>
        public unsafe System.IntPtr Handle
        {
            get
            {
                System.IntPtr ptr;
                // The extra cast to void* only changes the pointer type handed to the IntPtr
                // constructor; the address stays the same.
                System.IntPtr ptr1 = new System.IntPtr((void*)(tagERROR_DESCTBL*)m_native);
                ptr = ptr1;
                return ptr;
            }
        }

        /// <summary>
        /// 错误序号
        /// </summary>
        public unsafe int LinNo
        {
            get
            {
                int num;
                // A missing record reads as 0, which looks the same as a stored line number of 0.
                if ((tagERROR_DESCTBL*)m_native != null)
                {
                    num = ((tagERROR_DESCTBL*)m_native)->LinNo;
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagERROR_DESCTBL*)m_native != null)
                {
                    ((tagERROR_DESCTBL*)m_native)->LinNo = value;
                }
            }
        }

        /// <summary>
        /// 错误类型
        /// 0：不闭合
        /// 1：假结点
        /// 2：悬挂
        /// 3：裙边
        /// 4：伪节点
        /// 5：内倒角悬挂
        /// 6：重线
        /// 7：重点
        /// </summary>
        public unsafe sbyte cErrorType
        {
            get
            {
                sbyte num;
                if ((tagERROR_DESCTBL*)m_native != null)
                {
                    // Returned as the raw signed byte. Nothing checks it against the listed type
                    // codes, so callers have to handle codes outside that list themselves.
                    num = ((tagERROR_DESCTBL*)m_native)->cErrorType;
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                // Any sbyte value is stored as given, including ones outside the listed codes.
                if ((tagERROR_DESCTBL*)m_native != null)
                {
                    ((tagERROR_DESCTBL*)m_native)->cErrorType = value;
                }
            }
        }

        /// <summary>
        /// 错误代码
        /// 0：错误图类生成过程中返回的错误
        /// 此值不影响程序的正常运行
        /// </summary>
        public unsafe int nErrorCode
        {
            get
            {
                int num;
                if ((tagERROR_DESCTBL*)m_native != null)
                {
                    // Read directly from native memory, so it reflects any value written by native
                    // code since the last read.
                    num = ((tagERROR_DESCTBL*)m_native)->nErrorCode;
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagERROR_DESCTBL*)m_native != null)
                {
                    ((tagERROR_DESCTBL*)m_native)->nErrorCode = value;
                }
            }
        }

        /// <summary>
        /// 错误交点线序号
        /// </summary>
        public unsafe int CrossLinNo
        {
            get
            {
                int num;
                if ((tagERROR_DESCTBL*)m_native != null)
                {
                    // Same pattern as LinNo: 0 when no record is attached, otherwise the stored
                    // value.
                    num = ((tagERROR_DESCTBL*)m_native)->CrossLinNo;
                }
                else
                {
                    num = 0;
                }
                return num;
            }
            set
            {
                if ((tagERROR_DESCTBL*)m_native != null)
                {
                    ((tagERROR_DESCTBL*)m_native)->CrossLinNo = value;
                }
            }
        }

        /// <summary>
        /// 错误交点
        /// </summary>
        public unsafe RalteTec.GeoObjects.Geometry.Dot CrossPnt
        {
            get
            {
                RalteTec.GeoObjects.Geometry.Dot dot;
                RalteTec.GeoObjects.Geometry.Dot dot1 = null;
                if ((tagERROR_DESCTBL*)m_native != null)
                {
                    // Takes the address of the point stored inside the record, not a copy of its
                    // values. A new Dot is built from that address on every read.
                    System.IntPtr ptr = new System.IntPtr(&((tagERROR_DESCTBL*)m_native)->CrossPnt);
                    dot1 = new RalteTec.GeoObjects.Geometry.Dot(ptr);
                    dot = dot1;
                }
                else
                {
                    // With no record attached the property gives null rather than a Dot, so
                    // callers need a null check.
                    dot = null;
                }
                return dot;
            }
        }

        /// <summary>
        /// 错误处重点情况
        /// </summary>
        public unsafe short MultipleGap
        {
            get
            {
                short value;
                if ((tagERROR_DESCTBL*)m_native != null)
                {
                    // A short field; a missing record reads as 0.
                    value = ((tagERROR_DESCTBL*)m_native)->MultipleGap;
                }
                else
                {
                    value = 0;
                }
                return value;
            }
            set
            {
                if ((tagERROR_DESCTBL*)m_native != null)
                {
                    ((tagERROR_DESCTBL*)m_native)->MultipleGap = value;
                }
            }
        }
        #endregion

        #region 清理
        /// <summary>
        /// Empty hook. Dispose calls it before the pointer holder is disposed.
        /// </summary>
        public void ReleaseManagedErrorDesc()
        {
        }

        /// <summary>
        /// Cleans up unmanaged and managed resources.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // MarshalAs only changes how the flag is marshalled across interop boundaries; it has
            // no effect on ordinary managed calls.
            if (disposing)
            {
                try
                {
                    // The finally block around this call makes sure the pointer holder is disposed
                    // even if the hook throws.
                    ReleaseManagedErrorDesc();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        /// <summary>
        /// Releases all resources used by this object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppresses finalization once the record has been released.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
