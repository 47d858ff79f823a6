/*
 * Wraps a native legend entry and exposes its label, description, patch and layout settings. Each
 * member checks the native pointer first and returns a default or does nothing when it is null.
 * Otherwise it casts the pointer to the item type for the native call. Info objects are read by
 * creating an empty managed wrapper and letting the native routine fill the buffer behind its
 * Handle. Strings are converted to ANSI copies that are freed right after each call, and several
 * properties are write-only.
 */
using System;
using RalteTec.GeoDataBase;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图例项类
    /// </summary>
    public class LegendItem : BaseLegendItem
    {
        public unsafe LegendItem(IntPtr handle)
            : base(handle)
        {
            // If an assignment below throws, the finally block runs base cleanup before the
            // exception propagates out of the constructor.
            bool isSuccess = false;
            try
            {
                m_native = (GBaseLegendItem*)handle.ToPointer();
                m_isFree = false; 
                isSuccess = true;
            }
            finally
            {
                if (!isSuccess) base.Dispose(true);
            }
        }

        /// <summary>
        /// Same body as the base Handle; it returns the stored native pointer unchanged, so both
        /// views of the object agree.
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr mptr = new IntPtr((void*)m_native);
                return mptr;
            }
        }
        /// <summary>
        /// 获取图例项信息
        /// </summary>
        public unsafe LegendItemInfo GetItemInfo()
        {
            LegendItemInfo t = null;
            if (m_native == null)
                return null;
            // The new object supplies the buffer that the native routine writes into.
            t = new LegendItemInfo();
            GLegItemInfo* pInfo = (GLegItemInfo*)(((IntPtr)t.Handle).ToPointer());
            // A result of zero or less discards the partly filled object and returns null, so
            // callers must check for null.
            if (Module1.CXGetLegItemInfo((CGLegendItem*)(m_native), pInfo) <= 0)
                return null;
            return t;
        }
        /// <summary>
        /// 设置图例项信息
        /// </summary>
        public unsafe void SetItemInfo(LegendItemInfo newVal)
        {
            if (m_native == null || newVal == null)
                return;
            // The native routine reads the settings from the buffer behind newVal's Handle.
            Module1.CXSetLegItemInfo((CGLegendItem*)(m_native), (newVal == null ? null : (GLegItemInfo*)(((IntPtr)newVal.Handle).ToPointer())));
        }
        /// <summary>
        /// 设置标注文本
        /// </summary>
        public unsafe string LabelText
        {
            set
            {
                // Null or empty text is ignored, so this setter cannot clear the label.
                if (m_native == null || string.IsNullOrEmpty(value))
                    return;
                // The ANSI copy exists only for the native call and is freed immediately after it,
                // whatever the call did.
                sbyte* strLabel = Module1.ManagedString2UnmanagedStringA(value);
                if (strLabel == null)
                    return;
                Module1.CXSetLegItemLabelText((CGLegendItem*)(m_native), strLabel);
                Module1.MyFree((void*)(strLabel));
                strLabel = null;
            }
        }
        /// <summary>
        /// 设置说明文本
        /// </summary>
        public unsafe string DespText
        {
            set
            {
                // Same rule as LabelText: null or empty text leaves the description unchanged.
                if (m_native == null || string.IsNullOrEmpty(value))
                    return;
                // Converted copy is freed right after the native call, so it never outlives this
                // setter.
                sbyte* strDesp = Module1.ManagedString2UnmanagedStringA(value);
                if (strDesp == null)
                    return;
                Module1.CXSetLegItemDespText((CGLegendItem*)(m_native), strDesp);
                Module1.MyFree((void*)(strDesp));
                strDesp = null;
            }
        }

        /// <summary>
        /// 设置是否显示标注
        /// </summary>
        public unsafe bool IsShowLabel
        {
            set
            {
                if (m_native == null)
                    return;
                // Write-only flag passed straight to the native item.
                Module1.CXSetIsShowLabel((CGLegendItem*)(m_native), value);
            }
        }

        /// <summary>
        /// 是否显示说明
        /// </summary>
        public unsafe bool IsShowDesp
        {
            get
            {
                if (m_native == null)
                    return false;
                return Module1.CXIsShowDesp((CGLegendItem*)(m_native));
            }
            set
            {
                if (m_native == null)
                    return;
                Module1.CXSetIsShowDesp((CGLegendItem*)(m_native), value);
            }
        }
        /// <summary>
        /// 获取图例项色块公共信息
        /// </summary>
        public unsafe PatchCommInfo GetPatchInfo()
        {
            PatchCommInfo t = null;
            if (m_native == null)
                return null;
            // Filled the same way as GetItemInfo: the native routine writes into this object's
            // buffer, and a result of zero or less yields null.
            t = new PatchCommInfo();
            GLegPatchCommInfo* ppatchCommInfo = (GLegPatchCommInfo*)(((IntPtr)t.Handle).ToPointer());
            if (Module1.CXGetLegItemPatchInfo((CGLegendItem*)(m_native), ppatchCommInfo) <= 0)
                return null;

            return t;
        }
        /// <summary>
        /// 设置图例项色块
        /// </summary>
        public unsafe void SetPatchInfo(PatchCommInfo newVal)
        {
            if (m_native == null || newVal == null)
                return;
            // The native routine reads the patch settings from the buffer behind newVal's Handle.
            int ret=Module1.CXSetLegItemPatchInfo((CGLegendItem*)(m_native), (newVal == null ? null : (GLegPatchCommInfo*)(((IntPtr)newVal.Handle).ToPointer())));
        }

        /// <summary>
        /// 字段指定是否显示图例色块背景色
        /// </summary>
        public unsafe bool IsShowPatchBKClr
        {
            get
            {
                if (m_native == null)
                    return false;
                // A null native pointer reads as false, so false alone does not show that the
                // background is really hidden.
                return Module1.IsShowPatchBKClr((CGLegendItem*)(m_native));
            }
            set
            {
                if (m_native == null)
                    return;

                // Passes the flag through unchanged.
                Module1.SetIsShowPatchBKClr((CGLegendItem*)(m_native), value);
            }
        }
        /// <summary>
        /// 设置指定是否显示色块边框
        /// </summary>
        public unsafe bool IsDispPatchFrame
        {
            get
            {
                if (m_native == null)
                    return false;
                // Returns the native answer directly; false also covers a missing native item.
                return Module1.IsDispPatchFrame((CGLegendItem*)(m_native));
            }
            set
            {
                if (m_native == null)
                    return;

                int ret = Module1.SetIsDispPatchFrame((CGLegendItem*)(m_native), value);
            }
        }
        /// <summary>
        /// 设置图例项各部分布局方式
        /// </summary>
        public unsafe LegendPatchType ArrType
        {
            set
            {
                if (m_native == null)
                    return;
                // Each of the twelve LegendPatchType cases maps to one LegItemArrType value, six
                // horizontal and six vertical; any other value reaches default and makes no native
                // call.
                switch (value)
                {
                    case LegendPatchType.HPatchLabelDesp:
                        Module1.CXSetLegItemArrType((CGLegendItem*)(m_native),LegItemArrType.LABref);
                        break;
                    case LegendPatchType.HPatchDespLabel:
                        Module1.CXSetLegItemArrType((CGLegendItem*)(m_native), LegItemArrType.LDBrfA);
                        break;
                    case LegendPatchType.HLabelPatchDesp:
                        Module1.CXSetLegItemArrType((CGLegendItem*)(m_native),LegItemArrType.LBRFA);
                        break;
                    case LegendPatchType.HDespPatchLabel:
                        Module1.CXSetLegItemArrType((CGLegendItem*)(m_native), LegItemArrType.LDABr);
                        break;
                    case LegendPatchType.HDespLabelPatch:
                        Module1.CXSetLegItemArrType((CGLegendItem*)(m_native), LegItemArrType.LADBr);
                        break;
                    case LegendPatchType.HLabelDespPatch:
                        Module1.CXSetLegItemArrType((CGLegendItem*)(m_native),LegItemArrType.LSrbA);
                        break;
                    case LegendPatchType.VPatchLabelDesp:
                        Module1.CXSetLegItemArrType((CGLegendItem*)(m_native),LegItemArrType.LBrAU);
                        break;
                    case LegendPatchType.VPatchDespLabel:
                        Module1.CXSetLegItemArrType((CGLegendItem*)(m_native),LegItemArrType.LDArB);
                        break;
                    case LegendPatchType.VLabelPatchDesp:
                        Module1.CXSetLegItemArrType((CGLegendItem*)(m_native), LegItemArrType.LBADr);
                        break;
                    case LegendPatchType.VDespPatchLabel:
                        Module1.CXSetLegItemArrType((CGLegendItem*)(m_native), LegItemArrType.LDBAr);
                        break;
                    case LegendPatchType.VLabelDespPatch:
                        Module1.CXSetLegItemArrType((CGLegendItem*)(m_native), LegItemArrType.LBDAr);
                        break;
                    case LegendPatchType.VDespLabelPatch:
                        Module1.CXSetLegItemArrType((CGLegendItem*)(m_native),LegItemArrType.LDBrAU);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 设置图例项标注注记预偏移量（偏移量以最长注记为基准）
        /// </summary>
        public unsafe double LabelOffSet
        {
            set
            {
                if (m_native == null)
                    return ;
                // Passed straight through with no range check on the offset.
                Module1.CXSetLegItemLabOffSet((CGLegendItem*)(m_native),value);
            }
        }
        /// <summary>
        /// 设置图例项描述注记预偏移量（偏移量以最长注记为基准）
        /// </summary>
        public unsafe double DespOffSet
        {
            set
            {
                if (m_native == null)
                    return ;
                // Passed straight through like LabelOffSet.
                Module1.CXSetLegItemDespOffSet((CGLegendItem*)(m_native),value);
            }
        }
        /// <summary>
        /// 判断图例项是否支持自动修改色块尺寸
        /// </summary>
        public unsafe bool CanChangePatchHW()
        {
           if (m_native == null)
               return false;
           // Answers whether ChangePatchHW can be expected to work; false also covers a missing
           // native item.
           return Module1.IsLegItemCanChangePatchHW((CGLegendItem*)(m_native));
        }
        /// <summary>
        /// 改变色块尺寸
        /// </summary>
        public unsafe bool ChangePatchHW(double height, double width)
        {
            if (m_native == null)
                return false;
            // Height goes before width in the native call; only a positive result counts as
            // success.
            int ret = Module1.CXChangePatchHW((CGLegendItem*)(m_native), height, width);
            if (ret <= 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 设置图例符号背景色
        /// </summary>
        public unsafe bool SetPatchBKClr(int bKClr)
        {
            if (m_native == null)
                return false;
            // The int colour is reinterpreted as uint, so -1 arrives as 4294967295 and every other
            // value keeps its bit pattern.
            int ret = Module1.CXSetPatchBKClr((CGLegendItem*)(m_native), (uint)(bKClr));
            if (ret <= 0)
                return false;
            else
                return true;
        }
        /// <summary>
        /// 设置指定色块的外边框颜色
        /// </summary>
        public unsafe bool SetPatchFrameClr(int frameClr)
        {
            if (m_native == null)
                return false;
            // Same int-to-uint reinterpretation as SetPatchBKClr, with the same positive-result
            // success rule.
            int ret = Module1.CXSetPatchFrameClr((CGLegendItem*)(m_native), (uint)(frameClr));
            if (ret <= 0)
                return false;
            else
                return true;
        }


    }
}
