using System;

namespace RalteTec.RasCommonObj
{
    /// <summary>
    /// 字体信息结构体
    ///   对字体信息类（tagLabelFont）的封装
    /// </summary>
    public class LabelFont_Stru : IDisposable
    {
        /// <summary>
        /// Set by the constructors, to a record of its own or one borrowed by handle; each
        /// accessor's null check decides whether a field can be reached.
        /// </summary>
        private readonly LabelFontNative m_native = null;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe LabelFont_Stru()
        {
            m_native = new LabelFontNative();
            m_native.Attach((tagLabelFont*)Module1.@new((uint)sizeof(tagLabelFont)));
        }

        /// <summary>
        /// Wraps a record that belongs to someone else (such as a field of a larger record); Dispose
        /// leaves it alone.
        /// </summary>
        public unsafe LabelFont_Stru(IntPtr handle)
        {
            m_native = new LabelFontNative();
            m_native.SetFreeFlag(0);
            m_native.Attach((tagLabelFont*)handle.ToPointer());
        }

        /// <summary>
        /// 获取结构体托管类的指针
        /// </summary>
        public unsafe IntPtr Handle { get => new IntPtr((tagLabelFont*)m_native); }

        /// <summary>
        /// 字库补充信息
        /// </summary>
        public unsafe short FontNo
        {
            get
            {
                // With no record, FontNo, ColorNo and FixSize all read as 0, and writes to them
                // are dropped.
                if ((tagLabelFont*)m_native != null)
                {
                    // FontNo is a 16-bit value, so the native layout must keep it as a short.
                    return ((tagLabelFont*)m_native)->FontNo;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((tagLabelFont*)m_native != null)
                {
                    ((tagLabelFont*)m_native)->FontNo = value;
                }
            }
        }

        /// <summary>
        /// 颜色
        /// </summary>
        public unsafe int ColorNo
        {
            get
            {
                if ((tagLabelFont*)m_native != null)
                {
                    return ((tagLabelFont*)m_native)->ColorNo;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((tagLabelFont*)m_native != null)
                {
                    ((tagLabelFont*)m_native)->ColorNo = value;
                }
            }
        }

        /// <summary>
        /// 固定大小
        /// </summary>
        public unsafe float FixSize
        {
            get
            {
                if ((tagLabelFont*)m_native != null)
                {
                    // FixSize is a single-precision float. Doubles must be narrowed before they
                    // are assigned here.
                    return ((tagLabelFont*)m_native)->FixSize;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((tagLabelFont*)m_native != null)
                {
                    ((tagLabelFont*)m_native)->FixSize = value;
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
            // Dispose(true) performs the actual native release. Calling it more than once reaches
            // the holder again each time.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 实际析构函数
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // 清除托管资源

                try
                {
                    // This hook is empty. It runs first so that an override can read native fields
                    // before they are freed.
                    ReleaseManagedState();
                }
                finally
                {
                    // The finally block releases the holder even when the hook throws.
                    m_native.Dispose();
                }
            }
        }

    }
}
