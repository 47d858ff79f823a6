/*
 * Exposes the fields of a native tagClassInfo record as .NET properties that read and write the
 * record in place through a ClassInfoNative holder. The parameterless constructor allocates a
 * record with Module1.@new and owns it, while the IntPtr constructor borrows one with freeing
 * switched off. Each access converts the holder to a pointer afresh, so without a record getters
 * return 0 or null and setters drop the value.
 */
using System;

namespace RalteTec.RasCommonObj
{
    /// <summary>
    /// 分级段值表结构体
    ///   对分级段值表类（tagClassInfo）的封装
    /// </summary>
    public class ClassInfo_Stru : IDisposable
    {
        /// <summary>
        /// Set by the constructors, to a record of its own or one borrowed by handle. With no record
        /// every property falls back to its default.
        /// </summary>
        private readonly ClassInfoNative m_native = null;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe ClassInfo_Stru()
        {
            m_native = new ClassInfoNative();
            // The block is sizeof(tagClassInfo) bytes, matching the layout every property below
            // reads and writes.
            m_native.Attach((tagClassInfo*)Module1.@new((uint)sizeof(tagClassInfo)));
        }

        /// <summary>
        /// Wraps a record that belongs to someone else (such as a field of a larger record); Dispose
        /// leaves it alone.
        /// </summary>
        public unsafe ClassInfo_Stru(IntPtr handle)
        {
            m_native = new ClassInfoNative();
            // Must come before Attach: with the default flag of 1, disposing this wrapper would
            // delete a record it was only lent.
            m_native.SetFreeFlag(0);
            // A zero IntPtr becomes a null pointer, which Attach treats as a detach, leaving a
            // wrapper whose getters return defaults.
            m_native.Attach((tagClassInfo*)handle.ToPointer());
        }

        /// <summary>
        /// 获取结构体托管类的指针
        /// </summary>
        public unsafe IntPtr Handle { get => new IntPtr((tagClassInfo*)m_native); }

        /// <summary>
        /// 最小值
        /// </summary>
        public unsafe double MinValue
        {
            get
            {
                if ((tagClassInfo*)m_native != null)
                {
                    return ((tagClassInfo*)m_native)->MinValue;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // Writes go straight into native memory, so native code or another wrapper over
                // the same record sees the new value at once.
                if ((tagClassInfo*)m_native != null)
                {
                    ((tagClassInfo*)m_native)->MinValue = value;
                }
            }
        }

        /// <summary>
        /// 最大值
        /// </summary>
        public unsafe double MaxValue
        {
            get
            {
                if ((tagClassInfo*)m_native != null)
                {
                    return ((tagClassInfo*)m_native)->MaxValue;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((tagClassInfo*)m_native != null)
                {
                    ((tagClassInfo*)m_native)->MaxValue = value;
                }
            }
        }

        /// <summary>
        /// 比值
        /// </summary>
        public unsafe double Percent
        {
            get
            {
                if ((tagClassInfo*)m_native != null)
                {
                    return ((tagClassInfo*)m_native)->Percent;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((tagClassInfo*)m_native != null)
                {
                    ((tagClassInfo*)m_native)->Percent = value;
                }
            }
        }

        /// <summary>
        /// 符号尺寸
        /// </summary>
        public unsafe double SymbolSize
        {
            get
            {
                if ((tagClassInfo*)m_native != null)
                {
                    return ((tagClassInfo*)m_native)->SymbolSize;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((tagClassInfo*)m_native != null)
                {
                    ((tagClassInfo*)m_native)->SymbolSize = value;
                }
            }
        }

        /// <summary>
        /// 点目标个数
        /// </summary>
        public unsafe int Number
        {
            get
            {
                if ((tagClassInfo*)m_native != null)
                {
                    return ((tagClassInfo*)m_native)->Number;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if ((tagClassInfo*)m_native != null)
                {
                    ((tagClassInfo*)m_native)->Number = value;
                }
            }
        }

        ///<summary>
        /// 缺省符号信息
        /// </summary>
        public unsafe DefaultSymbolInfo_Stru SymbolInfo
        {
            get
            {
                if ((tagClassInfo*)m_native != null)
                {
                    // Takes the address of the SymbolInfo field inside this record rather than
                    // copying it, so changes made through the returned wrapper land in this
                    // record.
                    IntPtr p = new IntPtr(&(((tagClassInfo*)m_native)->SymbolInfo));
                    // A new wrapper is built on every get, over memory that lasts only as long as
                    // this record.
                    return new DefaultSymbolInfo_Stru(p);
                }
                else
                {
                    return null;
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
            // Only the disposing path does any work, so nothing is released unless Dispose() is
            // called.
            if (disposing)
            {
                // 清除托管资源

                try
                {
                    // Kept inside try so the finally below disposes the native holder even if this
                    // step throws.
                    ReleaseManagedState();
                }
                finally
                {
                    // This reaches FreeTarget, which deletes an owned record and nulls the
                    // pointer, so properties used afterwards return defaults; a borrowed record is
                    // left as it was.
                    m_native.Dispose();
                }
            }
        }

    }
}
