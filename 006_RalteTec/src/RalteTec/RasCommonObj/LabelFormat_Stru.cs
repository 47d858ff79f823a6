/*
 * Exposes a native tagLabelFormat record of number-formatting options (prefix, suffix, digit
 * count, comma and absolute-value flags) as .NET properties that work on the record in place
 * through a LabelFormatNative holder. The parameterless constructor allocates and owns a record,
 * and the IntPtr constructor borrows one with freeing switched off. Flags are stored as integers 1
 * or 0. The two text fields are native byte buffers that the setters fill by converting, copying
 * with a length cap and terminating. With no record, getters return 0, false or null and setters
 * do nothing.
 */
using System;

namespace RalteTec.RasCommonObj
{
    /// <summary>
    /// 注记格式输出控制结构体
    ///   对注记格式输出控制类（tagLabelFormat）的封装
    /// </summary>
    public class LabelFormat_Stru : IDisposable
    {
        /// <summary>
        /// Set by the constructors, to a record of its own or one borrowed by handle. Every accessor
        /// treats a null pointer as "no record".
        /// </summary>
        private readonly LabelFormatNative m_native = null;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe LabelFormat_Stru()
        {
            m_native = new LabelFormatNative();
            // The size is sizeof(tagLabelFormat), the layout every property below reads and
            // writes.
            m_native.Attach((tagLabelFormat*)Module1.@new((uint)sizeof(tagLabelFormat)));
        }

        /// <summary>
        /// Wraps a record that belongs to someone else (such as a field of a larger record); Dispose
        /// leaves it alone.
        /// </summary>
        public unsafe LabelFormat_Stru(IntPtr handle)
        {
            m_native = new LabelFormatNative();
            // Comes before Attach, so disposing this wrapper never deletes a record it was only
            // lent.
            m_native.SetFreeFlag(0);
            m_native.Attach((tagLabelFormat*)handle.ToPointer());
        }

        /// <summary>
        /// 获取结构体托管类的指针
        /// </summary>
        public unsafe IntPtr Handle { get => new IntPtr((tagLabelFormat*)m_native); }

        /// <summary>
        /// 绝对值标志：-- ture（TRUE） false(FALSE)
        /// </summary>
        public unsafe bool AbsFlag
        {
            get
            {
                if ((tagLabelFormat*)m_native != null)
                {
                    // Any nonzero stored value reads as true, e.g. a stored 2 gives true, while
                    // the setter below only writes 1 or 0.
                    return ((tagLabelFormat*)m_native)->AbsFlag != 0 ? true : false;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if ((tagLabelFormat*)m_native != null)
                {
                    ((tagLabelFormat*)m_native)->AbsFlag = value ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// 千分位标志：是否在千分位处打逗号
        /// </summary>
        public unsafe bool CommaFlag
        {
            get
            {
                if ((tagLabelFormat*)m_native != null)
                {
                    return ((tagLabelFormat*)m_native)->CommaFlag != 0 ? true : false;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if ((tagLabelFormat*)m_native != null)
                {
                    ((tagLabelFormat*)m_native)->CommaFlag = value ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// 前缀
        /// </summary>
        public unsafe String Prefix
        {
            get
            {
                if ((tagLabelFormat*)m_native != null)
                {
                    sbyte* psbyt = ((tagLabelFormat*)m_native)->Prefix;
                    // new String(sbyte*) reads bytes up to the first zero, so the terminator the
                    // setter places at index 8 caps the result at 8 bytes.
                    return new String(psbyt);
                }
                else
                {
                    // No record gives null, unlike a cleared prefix, which reads back as an empty
                    // string.
                    return null;
                }
            }
            set
            {
                if ((tagLabelFormat*)m_native != null)
                {
                    // Converts value into a native byte string; a null result is treated as "no
                    // prefix" below.
                    sbyte* psbyt = Module1.ManagedString2UnmanagedStringA(value);
                    if (psbyt != null)
                    {
                        // strncpy copies at most 8 bytes and writes no terminator when the source
                        // is that long, hence the explicit zero at index 8: "ABCDEFGHIJ" is stored
                        // as "ABCDEFGH", while "AB" keeps its own terminator.
                        Module1.strncpy(((tagLabelFormat*)m_native)->Prefix, psbyt, 8);
                        ((tagLabelFormat*)m_native)->Prefix[8] = 0;
                    }
                    else
                    {
                        ((tagLabelFormat*)m_native)->Prefix[0] = 0;
                    }

                    // The record holds its own copy by now, so the converted buffer is passed to
                    // Module1.bvf only after copying and only when conversion produced one.
                    if (psbyt != null)
                    {
                        Module1.bvf(psbyt);
                    }
                }
            }
        }
        /// <summary>
        /// 后缀
        /// </summary>
        public unsafe String Suffix
        {
            get
            {
                if ((tagLabelFormat*)m_native != null)
                {
                    sbyte* psbyt = ((tagLabelFormat*)m_native)->Suffix;
                    // Read the same way as Prefix: bytes up to the first zero, at most 8 for
                    // values set here.
                    return new String(psbyt);
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if ((tagLabelFormat*)m_native != null)
                {
                    sbyte* psbyt = Module1.ManagedString2UnmanagedStringA(value);
                    if (psbyt != null)
                    {
                        // Same 8-byte cap and explicit terminator as Prefix, so a longer suffix
                        // keeps only its first 8 bytes.
                        Module1.strncpy(((tagLabelFormat*)m_native)->Suffix, psbyt, 8);
                        ((tagLabelFormat*)m_native)->Suffix[8] = 0;
                    }
                    else
                    {
                        ((tagLabelFormat*)m_native)->Suffix[0] = 0;
                    }

                    if (psbyt != null)
                    {
                        // As with Prefix, the temporary buffer goes to Module1.bvf only after the
                        // copy is done.
                        Module1.bvf(psbyt);
                    }
                }
            }
        }

        /// <summary>
        /// 数据精度
        /// </summary>
        public unsafe short DigitNum
        {
            get
            {
                if ((tagLabelFormat*)m_native != null)
                {
                    return ((tagLabelFormat*)m_native)->DigitNum;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((tagLabelFormat*)m_native != null)
                {
                    ((tagLabelFormat*)m_native)->DigitNum = value;
                }
            }
        }

        /// <summary>
        /// 显示格式: 0-浮点型 1-科学技术型 其它整型
        /// </summary>
        public unsafe int FormatNo
        {
            get
            {
                if ((tagLabelFormat*)m_native != null)
                {
                    return ((tagLabelFormat*)m_native)->FormatNo;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((tagLabelFormat*)m_native != null)
                {
                    ((tagLabelFormat*)m_native)->FormatNo = value;
                }
            }
        }

        /// <summary>
        /// 对数标志
        /// </summary>
        public unsafe int LogFlag
        {
            get
            {
                if ((tagLabelFormat*)m_native != null)
                {
                    // Kept as a raw int, not mapped to bool like AbsFlag and CommaFlag, so any
                    // stored value comes back unchanged.
                    return ((tagLabelFormat*)m_native)->LogFlag;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((tagLabelFormat*)m_native != null)
                {
                    ((tagLabelFormat*)m_native)->LogFlag = value;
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
            if (disposing)
            {
                // 清除托管资源

                try
                {
                    ReleaseManagedState();
                }
                finally
                {
                    // Reaches the holder's FreeTarget, which deletes the record only if this
                    // wrapper allocated it and then nulls the pointer, so later property calls
                    // return defaults.
                    m_native.Dispose();
                }
            }
        }

    }
}
