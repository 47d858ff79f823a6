/*
 * Wraps one natively allocated tagPostMapInfo record held through m_native and exposes its fields
 * as properties that read and write that memory directly. Each accessor first converts m_native to
 * a raw pointer. When that pointer is null, the getter returns 0, false or null and the setter
 * drops the write. Nested settings and the class table come back as new wrapper objects built from
 * the address of the embedded field inside this record, so they are only usable while the record's
 * memory stays allocated. Disposal releases the record by calling m_native.Dispose.
 */
using System;

namespace RalteTec.RasCommonObj
{
    /// <summary>
    /// It declares no finalizer, so the native record is released only when Dispose is called.
    /// </summary>
    public class PostMapInfo_Stru : IDisposable
    {
        /// <summary>
        /// Holds the record pointer that every property dereferences through op_MemberSelection.
        /// </summary>
        private readonly PostMapInfoNative m_native;

        /// <summary>
        /// A record of its own, zeroed, freed on Dispose.
        /// </summary>
        public unsafe PostMapInfo_Stru()
        {
            m_native = new PostMapInfoNative();
            // The block size comes from sizeof(tagPostMapInfo), so the allocation follows the same
            // struct layout that every property's field offset relies on.
            m_native.Attach((tagPostMapInfo*)Module1.@new((uint)sizeof(tagPostMapInfo)));
        }

        #region 结构体属性 

        /// <summary>
        /// 获取本实例变量的非托管指针Handle
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // Converts m_native to its raw pointer; the result is IntPtr.Zero when no record
                // is held, and native callers receive that as a null pointer.
                IntPtr pRet = new IntPtr((tagPostMapInfo*)m_native);
                return pRet;
            }
        }

        /// <summary>
        /// 获取或者设置X坐标列号
        /// </summary>
        public unsafe int XCoorColNo
        {
            get
            {
                // Every int and double field below uses the same guard: a null record reads as 0,
                // and the setter ignores the value rather than throwing.
                return (int)((tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->XCoorColNo : 0);
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->XCoorColNo = value;
            }
        }

        /// <summary>
        /// 获取或者设置Y坐标列号
        /// </summary>
        public unsafe int YCoorColNo
        {
            get
            {
                return (int)((tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->YCoorColNo : 0);
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->YCoorColNo = value;
            }
        }

        /// <summary>
        /// 获取或者设置标注字段列号
        /// </summary>
        public unsafe int LabelColNo
        {
            get
            {
                return (int)((tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->LabelColNo : 0);
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->LabelColNo = value;
            }
        }

        /// <summary>
        /// 获取或者设置标志符字段列号
        /// </summary>
        public unsafe int SymbolColNo
        {
            get
            {
                return (int)((tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->SymbolColNo : 0);
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->SymbolColNo = value;
            }
        }

        /// <summary>
        /// 获取或者设置角度字段列号
        /// </summary>
        public unsafe int AngleColNo
        {
            get
            {
                return (int)((tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->AngleColNo : 0);
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->AngleColNo = value;
            }
        }

        /// <summary>
        /// 获取注记格式设置
        /// </summary>
        public unsafe LabelFormat_Stru LabelFmt
        {
            get
            {
                // Each get creates a new LabelFormat_Stru from the address of the embedded
                // LabelFmt field, so two reads give two objects over the same memory; the result
                // is null when no record is held.
                return (tagPostMapInfo*)m_native != null
                    ? new LabelFormat_Stru(new IntPtr(&PostMapInfoNative.op_MemberSelection(m_native)->LabelFmt))
                    : null;
            }
        }

        /// <summary>
        /// 获取注记字体设置
        /// </summary>
        public unsafe LabelFont_Stru LabelFnt
        {
            get
            {
                // Uses the same address-of-field pattern as LabelFmt; with no setter, the font
                // settings are reached only through the returned object.
                return (tagPostMapInfo*)m_native != null
                    ? new LabelFont_Stru(new IntPtr(&PostMapInfoNative.op_MemberSelection(m_native)->LabelFnt))
                    : null;
            }
        }

        /// <summary>
        /// 获取缺省符号相关信息。
        /// </summary>
        public unsafe DefaultSymbolInfo_Stru DefSymInf
        {
            get
            {
                // Passes the address of the embedded DefSymInf field; the result is null when no
                // record is held.
                return (tagPostMapInfo*)m_native != null
                    ? new DefaultSymbolInfo_Stru(new IntPtr(&PostMapInfoNative.op_MemberSelection(m_native)->DefSymInf))
                    : null;
            }
        }

        /// <summary>
        /// 获取或者设置缺省符号角度相关信息。
        /// </summary>
        public unsafe double DefSymAngle
        {
            get
            {
                return (tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->DefSymAngle : 0;
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->DefSymAngle = value;
            }
        }

        /// <summary>
        /// 获取或者设置注记文字大小区分方式：为0时是固定大小为1时是按比例显示
        /// </summary>
        public unsafe int SizeType
        {
            get
            {
                // The setter stores any int unchecked, so values other than the two documented
                // ones reach the native record unchanged.
                return (int)((tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->SizeType : 0);
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->SizeType = value;
            }
        }

        /// <summary>
        /// 获取或者设置文字固定大小
        /// </summary>
        public unsafe double FixSize
        {
            get
            {
                // FixSize and SizeType are stored independently, and nothing here keeps the two
                // consistent with each other.
                return (tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->FixSize : 0;
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->FixSize = value;
            }
        }

        /// <summary>
        /// 获取文字大小设置随比例的变化
        /// </summary>
        public unsafe ScaleInfo_Stru ScaleSizeInf
        {
            get
            {
                // Addresses the embedded ScaleSizeInf field and, like the other nested getters,
                // has no setter.
                return (tagPostMapInfo*)m_native != null
                    ? new ScaleInfo_Stru(new IntPtr(&PostMapInfoNative.op_MemberSelection(m_native)->ScaleSizeInf))
                    : null;
            }
        }

        /// <summary>
        /// 获取或者设置注记点的落向：左下、左中、左上、中下、中中、中上、右下、右中、右上
        /// 0--left_below;1--left_middle;2--left_up;
        /// 3--middle_below;4--middle_middle;5--middle_up;
        /// 6--right_below;7--right_middle;8--right_up
        /// </summary>
        public unsafe int LabelPosType
        {
            get
            {
                // There is no range check: setting 9 writes 9 even though the documented codes run
                // only from 0 to 8.
                return (int)((tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->LabelPosType : 0);
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->LabelPosType = value;
            }
        }

        /// <summary>
        /// 获取或者设置注记点相对于文本标注点X方向偏移量
        /// </summary>
        public unsafe double LabelXMove
        {
            get
            {
                // Offsets are doubles in the record and are stored without conversion or unit
                // checks.
                return (tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->LabelXMove : 0;
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->LabelXMove = value;
            }
        }

        /// <summary>
        /// 获取或者设置注记点相对于文本标注点Y方向偏移量
        /// </summary>
        public unsafe double LabelYMove
        {
            get
            {
                return (tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->LabelYMove : 0;
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->LabelYMove = value;
            }
        }

        /// <summary>
        /// 获取或者设置注记点文字倾角；
        /// </summary>
        public unsafe double LabelAngle
        {
            get
            {
                return (tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->LabelAngle : 0;
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->LabelAngle = value;
            }
        }

        /// <summary>
        /// 获取或者设置注记点的X方向采样间隔
        /// </summary>
        public unsafe int PostXInterval
        {
            get
            {
                // A null record also reads as 0 here, so a caller cannot tell an absent record
                // from a zero interval by this value alone.
                return (int)((tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->PostXInterval : 0);
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->PostXInterval = value;
            }
        }

        /// <summary>
        /// 获取或者设置注记点采样的Y方向间隔
        /// </summary>
        public unsafe int PostYInterval
        {
            get
            {
                // This interval is independent of PostXInterval; each is written separately with
                // no check that it is positive.
                return (int)((tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->PostYInterval : 0);
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->PostYInterval = value;
            }
        }

        /// <summary>
        /// 获取或者设置是否图库汇总：非 0 ：是 0 :否
        /// </summary>
        public unsafe bool OutputToAttrFlag
        {
            get
            {
                // The native field is an int flag: any nonzero value reads as true, and writes
                // store exactly 1 or 0, so a native 2 that is read and written back becomes 1.
                return (tagPostMapInfo*)m_native != null && PostMapInfoNative.op_MemberSelection(m_native)->OutputToAttrFlag != 0;
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->OutputToAttrFlag = value ? 1 : 0;
            }
        }

        /// <summary>
        /// 获取或者设置是否按属性内容过滤标注：非 0 ：按属性内容过滤 0 :不过滤
        /// </summary>
        public unsafe bool LabelExtremumFlag
        {
            get
            {
                // Uses the same int-to-bool mapping as OutputToAttrFlag.
                return (tagPostMapInfo*)m_native != null && PostMapInfoNative.op_MemberSelection(m_native)->LabelExtremumFlag != 0;
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->LabelExtremumFlag = value ? 1 : 0;
            }
        }

        /// <summary>
        /// 获取或者设置是否显示图例：非 0 ：是 0 :否
        /// </summary>
        public unsafe bool ShowLegendFlag
        {
            get
            {
                // Uses the same mapping, and also reads false when no record is held.
                return (tagPostMapInfo*)m_native != null && PostMapInfoNative.op_MemberSelection(m_native)->ShowLegendFlag != 0;
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->ShowLegendFlag = value ? 1 : 0;
            }
        }

        /// <summary>
        /// 获取或者设置分类字段（汇总参数）
        /// </summary>
        public unsafe int ClassColNo
        {
            get
            {
                // Like the other column-number fields, this is stored as given, with no check
                // against any column count.
                return (int)((tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->ClassColNo : 0);
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->ClassColNo = value;
            }
        }

        /// <summary>
        /// 获取或者设置是自动分类还是指定分类
        /// 0：表示自动分类
        /// -1：自定分类
        /// </summary>
        public unsafe int ClassMethod
        {
            get
            {
                // With no record this reads 0, the value documented for automatic classification.
                return (int)((tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->ClassMethod : 0);
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->ClassMethod = value;
            }
        }

        /// <summary>
        /// 获取或这是自动分类的分类数
        /// </summary>
        public unsafe int ClassNum
        {
            get
            {
                // ClassInf does not consult this count; it exposes 30 entries whatever value is
                // stored here.
                return (int)((tagPostMapInfo*)m_native != null ? PostMapInfoNative.op_MemberSelection(m_native)->ClassNum : 0);
            }
            set
            {
                if ((tagPostMapInfo*)m_native != null)
                    PostMapInfoNative.op_MemberSelection(m_native)->ClassNum = value;
            }
        }

        /// <summary>
        /// 获取或者每个分类的参数值
        /// </summary>
        public unsafe ClassInfo_Stru[] ClassInf
        {
            get
            {
                // The record pointer is fetched again through op_MemberSelection for each element
                // rather than being cached.
                if ((tagPostMapInfo*)m_native != null)
                {
                    // A fresh array of fixed length 30 is built on every read; a ClassNum of 5
                    // still yields 30 wrappers.
                    ClassInfo_Stru[] ret = new ClassInfo_Stru[30];
                    for (int i = 0; i < 30; i++)
                    {
                        // Element i wraps the address of slot i of the embedded ClassInf array, so
                        // consecutive wrappers address consecutive slots of this record.
                        ret[i] = new ClassInfo_Stru(
                           new IntPtr(&PostMapInfoNative.op_MemberSelection(m_native)->ClassInf[i]));
                    }
                    return ret;
                }

                // Returns null, not an empty array, when no record is held.
                return null;
            }
        }

        #endregion

        #region IDispose

        /// <summary>
        /// Only the disposing path releases anything; with disposing false the method does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The try/finally makes m_native.Dispose run even if ReleaseManagedState throws.
                try
                {
                    ReleaseManagedState();
                }
                finally
                {
                    // Because it sits in the finally, the native record is released after any
                    // managed cleanup, not before.
                    m_native.Dispose();
                }
            }
        }

        public void Dispose()
        {
            // Wrappers obtained earlier from LabelFmt, ClassInf and the other nested getters still
            // hold addresses into the record and must not be used once its memory is released.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region IDispose下层接口

        public void ReleaseManagedState()
        {
            
        }

        #endregion
    }
}
