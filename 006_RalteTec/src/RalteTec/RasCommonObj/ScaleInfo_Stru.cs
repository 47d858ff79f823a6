/*
 * Exposes a native tagScaleInfo record, with its scale method, data column, size limits and
 * data-value range, as .NET properties that read and write the record in place. The record sits
 * behind a ScaleInfoHandle that is converted to tagScaleInfo* on every access. The parameterless
 * constructor allocates the record with Module1.@new, while the IntPtr constructor calls
 * SetFreeFlag(0) and then Attach on a record it is given. The single boolean is stored as an
 * integer 1 or 0, and with no record getters return 0 or false and setters do nothing.
 */
using System;

namespace RalteTec.RasCommonObj
{
    /// <summary>
    /// 比例尺（尺子）信息统计结构体
    ///   对尺子信息类（tagScaleInfo）的封装
    /// </summary>
    public class ScaleInfo_Stru: IDisposable
    {
        /// <summary>
        /// Readonly and set once by a constructor, so Dispose always acts on the holder that
        /// constructor built.
        /// </summary>
        private readonly ScaleInfoHandle m_native;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe ScaleInfo_Stru()
        {
            m_native = new ScaleInfoHandle();
            // The block is sizeof(tagScaleInfo) bytes, the layout all properties below read and
            // write.
            m_native.Attach((tagScaleInfo*)Module1.@new((uint)sizeof(tagScaleInfo)));
        }

        /// <summary>
        /// Wraps a record that belongs to someone else (such as a field of a larger record); Dispose
        /// leaves it alone.
        /// </summary>
        public unsafe ScaleInfo_Stru(IntPtr handle)
        {
            m_native = new ScaleInfoHandle();
            // Called before Attach, the same order the other wrappers in this namespace use to
            // mark a record as lent rather than owned.
            m_native.SetFreeFlag(0);
            m_native.Attach((tagScaleInfo*)handle.ToPointer());
        }

        /// <summary>
        /// 获取结构体托管类的指针
        /// </summary>
        public unsafe IntPtr Handle { get => new IntPtr((tagScaleInfo*)m_native); }

        /// <summary>
        /// 比例尺类型：0-常规类型，1-非线性类型
        /// </summary>
        public unsafe int ScaleMethod
        {
            get
            {
                if ((tagScaleInfo*)m_native != null)
                {
                    return ((tagScaleInfo*)m_native)->ScaleMethod;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // Writes land directly in native memory, so other code holding the same record
                // sees the change immediately.
                if ((tagScaleInfo*)m_native != null)
                {
                    ((tagScaleInfo*)m_native)->ScaleMethod = value;
                }
            }
        }

        /// <summary>
        /// 数据列号
        /// </summary>
        public unsafe int HeightColumnNo
        {
            get
            {
                if ((tagScaleInfo*)m_native != null)
                {
                    // Stored as given; no range check is made on the column number.
                    return ((tagScaleInfo*)m_native)->HeightColumnNo;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((tagScaleInfo*)m_native != null)
                {
                    ((tagScaleInfo*)m_native)->HeightColumnNo = value;
                }
            }
        }

        /// <summary>
        /// 使用限制标志：true-使用，false-不使用
        /// </summary>
        public unsafe bool UseLimitFlag
        {
            get
            {
                if ((tagScaleInfo*)m_native != null)
                {
                    // Any nonzero stored value reads as true, e.g. a stored 2 gives true; the
                    // setter only ever writes 1 or 0.
                    return ((tagScaleInfo*)m_native)->UseLimitFlag != 0 ? true : false;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if ((tagScaleInfo*)m_native != null)
                {
                    ((tagScaleInfo*)m_native)->UseLimitFlag = value ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// 按比例尺控制可见的最小尺寸
        /// </summary>
        public unsafe double MinSize
        {
            get
            {
                if ((tagScaleInfo*)m_native != null)
                {
                    // MinSize and MaxSize are set independently; nothing here checks that the
                    // minimum stays at or below the maximum.
                    return ((tagScaleInfo*)m_native)->MinSize;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((tagScaleInfo*)m_native != null)
                {
                    ((tagScaleInfo*)m_native)->MinSize = value;
                }
            }
        }

        /// <summary>
        /// 按比例尺控制可见的最大尺寸
        /// </summary>
        public unsafe double MaxSize
        {
            get
            {
                if ((tagScaleInfo*)m_native != null)
                {
                    return ((tagScaleInfo*)m_native)->MaxSize;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((tagScaleInfo*)m_native != null)
                {
                    ((tagScaleInfo*)m_native)->MaxSize = value;
                }
            }
        }

        /// <summary>
        /// 最小数据值
        /// </summary>
        public unsafe double MinZValue
        {
            get
            {
                if ((tagScaleInfo*)m_native != null)
                {
                    // Likewise MinZValue and MaxZValue are written separately with no ordering
                    // check between them.
                    return ((tagScaleInfo*)m_native)->MinZValue;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((tagScaleInfo*)m_native != null)
                {
                    ((tagScaleInfo*)m_native)->MinZValue = value;
                }
            }
        }

        /// <summary>
        /// 最大数据值
        /// </summary>
        public unsafe double MaxZValue
        {
            get
            {
                if ((tagScaleInfo*)m_native != null)
                {
                    return ((tagScaleInfo*)m_native)->MaxZValue;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((tagScaleInfo*)m_native != null)
                {
                    ((tagScaleInfo*)m_native)->MaxZValue = value;
                }
            }
        }

        /// <summary>
        /// 释放托管资源
        /// </summary>
        public void ReleaseManagedState()
        {
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 实际析构函数
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path does anything, so nothing happens unless Dispose() is
            // called.
            if (disposing)
            {
                // 清除托管资源

                try
                {
                    // Inside try so the finally disposes m_native even if this step throws.
                    ReleaseManagedState();
                }
                finally
                {
                    // m_native is disposed last, after ReleaseManagedState, and is not set to null
                    // since the field is readonly.
                    m_native.Dispose();
                }
            }
        }

    }
}
