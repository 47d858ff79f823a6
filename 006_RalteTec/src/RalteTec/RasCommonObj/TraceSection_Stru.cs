/*
 * Wraps one natively allocated tagTraceSectionStrcT record through a TraceSectionHandle and
 * exposes its fields as properties that dereference the raw pointer directly. Every accessor casts
 * the handle to its pointer. When that pointer is null, the getter returns 0, false or null and
 * the setter drops the write. Dispose makes the handle delete the record and null its pointer, so
 * later access falls back to these defaults. Nested label, font and axis settings are returned as
 * new wrappers over the address of the embedded field. The output file name is copied in both
 * directions through a fixed-size byte buffer terminated at index 259.
 */
using System;

namespace RalteTec.RasCommonObj
{
    /// <summary>
    /// It declares no finalizer, so the native record is released only through Dispose.
    /// </summary>
    public class TraceSection_Stru : IDisposable
    {
        /// <summary>
        /// The handle is created with its free flag set, so disposing it deletes the record and
        /// clears the pointer that every property checks.
        /// </summary>
        private readonly TraceSectionHandle m_native;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe TraceSection_Stru()
        {
            m_native = new TraceSectionHandle();
            // Attach takes over the fresh block; had the allocation returned null, Attach would
            // only detach, and every property would fall back to its default.
            m_native.Attach((tagTraceSectionStrcT*)Module1.@new((uint)sizeof(tagTraceSectionStrcT)));
        }

        #region 常用属性

        /// <summary>
        /// 获取本实例变量的非托管指针Handle
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // Uses the implicit conversion on TraceSectionHandle, which returns its stored
                // pointer; the result is IntPtr.Zero after Dispose because the handle nulls the
                // pointer when it frees it.
                return new IntPtr((tagTraceSectionStrcT*)m_native);
            }
        }

        /// <summary>
        /// 获取或者设置剖面数据的等值线间隔
        /// </summary>
        public unsafe double m_InsDlt
        {
            get
            {
                // Every scalar field below follows this pattern: casting the handle gives the
                // pointer, a null pointer reads as 0, and the setter drops the value, which is
                // also what happens after Dispose.
                return (tagTraceSectionStrcT*)m_native != null ? ((tagTraceSectionStrcT*)m_native)->m_InsDlt : 0;
            }
            set
            {
                if ((tagTraceSectionStrcT*)m_native != null)
                    ((tagTraceSectionStrcT*)m_native)->m_InsDlt = value;
            }
        }

        /// <summary>
        /// 获取或者设置剖面数据的X坐标的缩放倍数
        /// </summary>
        public unsafe double m_xDirScal
        {
            get
            {
                // A scale factor of 0 is stored as given; nothing here guards against a zero
                // factor.
                return (tagTraceSectionStrcT*)m_native != null ? ((tagTraceSectionStrcT*)m_native)->m_xDirScal : 0;
            }
            set
            {
                if ((tagTraceSectionStrcT*)m_native != null)
                    ((tagTraceSectionStrcT*)m_native)->m_xDirScal = value;
            }
        }

        /// <summary>
        /// 获取或者设置剖面数据的Z坐标的缩放倍数
        /// </summary>
        public unsafe double m_zDirScal
        {
            get
            {
                return (tagTraceSectionStrcT*)m_native != null ? ((tagTraceSectionStrcT*)m_native)->m_zDirScal : 0;
            }
            set
            {
                if ((tagTraceSectionStrcT*)m_native != null)
                    ((tagTraceSectionStrcT*)m_native)->m_zDirScal = value;
            }
        }

        /// <summary>
        /// 获取或者设置剖面数据X方向的大小
        /// </summary>
        public unsafe double m_xDistVal
        {
            get
            {
                // Stored as a plain double; nothing here ties this extent to the start and end
                // coordinates below.
                return (tagTraceSectionStrcT*)m_native != null ? ((tagTraceSectionStrcT*)m_native)->m_xDistVal : 0;
            }
            set
            {
                if ((tagTraceSectionStrcT*)m_native != null)
                    ((tagTraceSectionStrcT*)m_native)->m_xDistVal = value;
            }
        }

        /// <summary>
        /// 获取或者设置剖面数据Z方向的大小
        /// </summary>
        public unsafe double m_zHeghtVal
        {
            get
            {
                return (tagTraceSectionStrcT*)m_native != null ? ((tagTraceSectionStrcT*)m_native)->m_zHeghtVal : 0;
            }
            set
            {
                if ((tagTraceSectionStrcT*)m_native != null)
                    ((tagTraceSectionStrcT*)m_native)->m_zHeghtVal = value;
            }
        }

        /// <summary>
        /// 获取或者设置剖面开始点的X坐标
        /// </summary>
        public unsafe double m_xStartVal
        {
            get
            {
                return (tagTraceSectionStrcT*)m_native != null ? ((tagTraceSectionStrcT*)m_native)->m_xStartVal : 0;
            }
            set
            {
                if ((tagTraceSectionStrcT*)m_native != null)
                    ((tagTraceSectionStrcT*)m_native)->m_xStartVal = value;
            }
        }

        /// <summary>
        /// 获取或者设置剖面开始点的Y坐标
        /// </summary>
        public unsafe double m_yStartVal
        {
            get
            {
                return (tagTraceSectionStrcT*)m_native != null ? ((tagTraceSectionStrcT*)m_native)->m_yStartVal : 0;
            }
            set
            {
                if ((tagTraceSectionStrcT*)m_native != null)
                    ((tagTraceSectionStrcT*)m_native)->m_yStartVal = value;
            }
        }

        /// <summary>
        /// 获取或者设置剖面结束点的X坐标
        /// </summary>
        public unsafe double m_xEndVal
        {
            get
            {
                // The end point is set independently of the start point, with no check that the
                // two differ.
                return (tagTraceSectionStrcT*)m_native != null ? ((tagTraceSectionStrcT*)m_native)->m_xEndVal : 0;
            }
            set
            {
                if ((tagTraceSectionStrcT*)m_native != null)
                    ((tagTraceSectionStrcT*)m_native)->m_xEndVal = value;
            }
        }

        /// <summary>
        /// 获取或者设置剖面结束点的Y坐标
        /// </summary>
        public unsafe double m_yEndVal
        {
            get
            {
                return (tagTraceSectionStrcT*)m_native != null ? ((tagTraceSectionStrcT*)m_native)->m_yEndVal : 0;
            }
            set
            {
                if ((tagTraceSectionStrcT*)m_native != null)
                    ((tagTraceSectionStrcT*)m_native)->m_yEndVal = value;
            }
        }

        /// <summary>
        /// 获取或者设置剖面取样点X方向的增量
        /// </summary>
        public unsafe double m_xDeltVal
        {
            get
            {
                // A zero or negative increment is stored unchanged; this setter does no
                // validation.
                return (tagTraceSectionStrcT*)m_native != null ? ((tagTraceSectionStrcT*)m_native)->m_xDeltVal : 0;
            }
            set
            {
                if ((tagTraceSectionStrcT*)m_native != null)
                    ((tagTraceSectionStrcT*)m_native)->m_xDeltVal = value;
            }
        }

        /// <summary>
        /// 获取或者设置剖面充样Y方向的增量 
        /// </summary>
        public unsafe double m_yDeltVal
        {
            get
            {
                return (tagTraceSectionStrcT*)m_native != null ? ((tagTraceSectionStrcT*)m_native)->m_yDeltVal : 0;
            }
            set
            {
                if ((tagTraceSectionStrcT*)m_native != null)
                    ((tagTraceSectionStrcT*)m_native)->m_yDeltVal = value;
            }
        }

        /// <summary>
        /// 获取或者设置是否在剖面线上加注名称:非 0 ：是 0 :否
        /// </summary>
        public unsafe bool m_bCLabelOut
        {
            get
            {
                // Any nonzero native value reads as true, and writes store exactly 1 or 0, so a
                // native 5 that is read and written back becomes 1.
                return (tagTraceSectionStrcT*)m_native != null && ((tagTraceSectionStrcT*)m_native)->m_bCLabelOut != 0;
            }
            set
            {
                if ((tagTraceSectionStrcT*)m_native != null)
                    ((tagTraceSectionStrcT*)m_native)->m_bCLabelOut = value ? 1 : 0;
            }
        }

        /// <summary>
        /// 获取或者设置是否输出ACSII数据文件:非 0 ：是 0 :否
        /// </summary>
        public unsafe bool m_bDatAscIIOut
        {
            get
            {
                // Uses the same int-to-bool mapping as m_bCLabelOut.
                return (tagTraceSectionStrcT*)m_native != null && ((tagTraceSectionStrcT*)m_native)->m_bDatAscIIOut != 0;
            }
            set
            {
                if ((tagTraceSectionStrcT*)m_native != null)
                    ((tagTraceSectionStrcT*)m_native)->m_bDatAscIIOut = value ? 1 : 0;
            }
        }

        /// <summary>
        /// 获取或者设置输出文件名
        /// </summary>
        public unsafe string m_FileName
        {
            get
            {
                // Reads the bytes up to the first zero byte of the fixed buffer; after any set,
                // the setter has placed a terminator at index 259, so the read stops inside the
                // buffer.
                return (tagTraceSectionStrcT*)m_native != null
                    ? new string(((tagTraceSectionStrcT*)m_native)->m_FileName)
                    : null;
            }
            set
            {
                // With no record the whole setter is skipped, so the string is never converted or
                // allocated.
                if (((tagTraceSectionStrcT*)m_native) != null)
                {
                    // The managed text is converted to an unmanaged byte string, which FreeString
                    // releases after the copy; a null result leaves the stored name unchanged.
                    var pString = Module1.ManagedString2UnmanagedStringA(value);
                    if (pString != null)
                    {
                        // strncpy copies at most 259 bytes, zero-pads a shorter source and leaves
                        // a longer one unterminated, so index 259 is zeroed next; a 300-byte
                        // string is stored as its first 259 bytes.
                        Module1.strncpy(((tagTraceSectionStrcT*)m_native)->m_FileName, (sbyte*)pString, 259);
                        ((tagTraceSectionStrcT*)m_native)->m_FileName[259] = 0;
                        // Released only after strncpy has finished reading from it.
                        Module1.FreeString(pString);
                    }
                }
            }
        }

        /// <summary>
        /// 获取X坐标注记格式结构
        /// </summary>
        public unsafe LabelFormat_Stru m_xLabelFmt
        {
            get
            {
                // Every get builds a new wrapper over the address of the embedded m_xLabelFmt
                // field; the other five label format and font getters follow the same pattern and
                // return null when there is no record.
                return (tagTraceSectionStrcT*)m_native != null
                    ? new LabelFormat_Stru(new IntPtr(&((tagTraceSectionStrcT*)m_native)->m_xLabelFmt))
                    : null;
            }
        }

        /// <summary>
        /// 获取Y坐标注记格式结构
        /// </summary>
        public unsafe LabelFormat_Stru m_yLabelFmt
        {
            get
            {
                return (tagTraceSectionStrcT*)m_native != null
                    ? new LabelFormat_Stru(new IntPtr(&((tagTraceSectionStrcT*)m_native)->m_yLabelFmt))
                    : null;
            }
        }

        /// <summary>
        /// 获取剖面线注记格式结构
        /// </summary>
        public unsafe LabelFormat_Stru m_cLabelFmt
        {
            get
            {
                return (tagTraceSectionStrcT*)m_native != null
                    ? new LabelFormat_Stru(new IntPtr(&((tagTraceSectionStrcT*)m_native)->m_cLabelFmt))
                    : null;
            }
        }

        /// <summary>
        /// 获取X坐标注记字体结构
        /// </summary>
        public unsafe LabelFont_Stru m_xLabelFnt
        {
            get
            {
                return (tagTraceSectionStrcT*)m_native != null
                    ? new LabelFont_Stru(new IntPtr(&((tagTraceSectionStrcT*)m_native)->m_xLabelFnt))
                    : null;
            }
        }

        /// <summary>
        /// 获取Y坐标注记字体结构
        /// </summary>
        public unsafe LabelFont_Stru m_yLabelFnt
        {
            get
            {
                return (tagTraceSectionStrcT*)m_native != null
                    ? new LabelFont_Stru(new IntPtr(&((tagTraceSectionStrcT*)m_native)->m_yLabelFnt))
                    : null;
            }
        }

        /// <summary>
        /// 获取剖面线注记字体结构
        /// </summary>
        public unsafe LabelFont_Stru m_cLabelFnt
        {
            get
            {
                return (tagTraceSectionStrcT*)m_native != null
                    ? new LabelFont_Stru(new IntPtr(&((tagTraceSectionStrcT*)m_native)->m_cLabelFnt))
                    : null;
            }
        }

        /// <summary>
        /// 获取X轴的线型选项
        /// </summary>
        public unsafe RalteTec.GeoObjects.Info.LinInfo m_xAxisPrm
        {
            get
            {
                // The axis line settings reach LinInfo from another namespace as the address of
                // the embedded field; like the other nested getters, this one has no setter.
                return (tagTraceSectionStrcT*)m_native != null
                    ? new RalteTec.GeoObjects.Info.LinInfo(new IntPtr(&((tagTraceSectionStrcT*)m_native)->m_xAxisPrm))
                    : null;
            }
        }

        /// <summary>
        /// 获取Y轴的线型选项
        /// </summary>
        public unsafe RalteTec.GeoObjects.Info.LinInfo m_yAxisPrm
        {
            get
            {
                return (tagTraceSectionStrcT*)m_native != null
                    ? new RalteTec.GeoObjects.Info.LinInfo(new IntPtr(&((tagTraceSectionStrcT*)m_native)->m_yAxisPrm))
                    : null;
            }
        }

        /// <summary>
        /// 获取剖面线的线型选项
        /// </summary>
        public unsafe RalteTec.GeoObjects.Info.LinInfo m_cAxisPrm
        {
            get
            {
                return (tagTraceSectionStrcT*)m_native != null
                    ? new RalteTec.GeoObjects.Info.LinInfo(new IntPtr(&((tagTraceSectionStrcT*)m_native)->m_cAxisPrm))
                    : null;
            }
        }

        /// <summary>
        /// 获取或者设置ACSII输出的坐标类型：现在只判断是否投影坐标
        /// </summary>
        public unsafe short m_OpTypeCod
        {
            get
            {
                return (tagTraceSectionStrcT*)m_native != null
                    ? ((tagTraceSectionStrcT*)m_native)->m_OpTypeCod
                    : (short)0;
            }
            // Any short value is written unchanged; nothing here limits it to the documented
            // meaning.
            set
            {
                if ((tagTraceSectionStrcT*)m_native != null)
                    ((tagTraceSectionStrcT*)m_native)->m_OpTypeCod = value;
            }
        }
        #endregion


        #region IDispose method

        /// <summary>
        /// Releasing happens only when disposing is true; the finally runs m_native.Dispose, which
        /// deletes the record and nulls the pointer, even if ReleaseManagedState throws.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedState();

                }
                finally
                {
                    // The handle was created with its free flag set and this class never changes
                    // it, so this call deletes the record.
                    m_native.Dispose();
                }
            }
        }

        public void ReleaseManagedState()
        {
            
        }

        #endregion

        #region IDispose接口

        /// <summary>
        /// IDispose懒人函数：   可实现释放对象变量的工作
        /// </summary>
        public void Dispose()
        {
            // A second call deletes nothing because the handle's pointer is already null after the
            // first.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
