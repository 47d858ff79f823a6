/*
 * Wraps two native legend objects for managed callers: LegendLayer holds a raw CGLegendLayer
 * pointer, and UnGroupLegend reaches a CGUnGroupLegend pointer through the internal
 * UnGroupLegendHandle wrapper. Most members follow one pattern: check that the native pointer is
 * not null, pass it and the arguments to a Module1 entry point, and map a native result of zero or
 * less to false and anything greater to true. With no native pointer, getters return 0, false or
 * null and setters do nothing, so a wrapper around a null pointer stays quiet instead of throwing.
 * Ownership is tracked with flags: LegendLayer passes its pointer on at disposal only when
 * m_isFree is set, UnGroupLegendHandle only when _bFree is set, and a successful append or insert
 * into a layer clears the item's m_isFree. Info blocks, items and groups from callers are handed
 * over by their Handle, cast to the matching native pointer type.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using RalteTec.GeoDataBase;
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图例-图层的类
    /// </summary>
    public class LegendLayer : IDisposable
    {
        /// <summary>
        /// 底层基础图例元素枚举类指针
        /// </summary>
        private unsafe CGBaseLegendItemEnum* m_pBaseLegItemEnum;
        /// <summary>
        /// 内置的指针
        /// </summary>
        private unsafe CGLegendLayer* m_native;
        /// <summary>
        /// 对象是否自由
        /// </summary>
        public Boolean m_isFree;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="handle">图例-图层</param>
        public unsafe LegendLayer(IntPtr handle)
        {
            // The enumerator pointer starts empty; _Dispose checks it for null, so a layer that
            // never sets it skips that step of disposal.
            this.m_pBaseLegItemEnum = null;
            // The handle is cast without any check, so IntPtr.Zero gives a null m_native and every
            // member then returns its default (0, false or null) or does nothing.
            this.m_native = (CGLegendLayer*)handle.ToPointer();
            // A new wrapper borrows the native layer: unless a caller sets m_isFree to true,
            // disposal clears nothing but the enumerator and never hands m_native to Module1.cxk.
            this.m_isFree = false;
        }

        /// <summary>
        /// Two steps, in order: first the enumerator pointer, then the layer pointer if this
        /// wrapper owns it; each field is nulled after its step so a second call does nothing.
        /// </summary>
        private unsafe void _Dispose()
        {
            if (this.m_pBaseLegItemEnum != null)
            {
                CGBaseLegendItemEnum* p = this.m_pBaseLegItemEnum;
                if (p != null)
                {
                    // The enumerator is passed to Module1.cxi with the flag 1u; the returned
                    // pointer is not used.
                    void* ptr = Module1.cxi(p, 1u);
                }
                // Cleared so that calling Dispose twice never passes the same enumerator pointer
                // to Module1.cxi again.
                this.m_pBaseLegItemEnum = (CGBaseLegendItemEnum*)((void*)null);
            }
           
            // Ownership gate: with m_isFree false the native layer is left alone and m_native
            // keeps pointing at it, so the wrapper still works after Dispose.
            if (this.m_isFree && this.m_native != null)
            {
                CGLegendLayer* layer = this.m_native;
                if (layer != null)
                {
                    // The owned layer pointer goes to Module1.cxk with flag 1u; the returned
                    // pointer is discarded.
                    void* ptr = Module1.cxk(layer, 1u);
                }
                // After this reset every getter returns its default and every setter is ignored,
                // so a disposed owning wrapper behaves like one built from IntPtr.Zero.
                this.m_native = (CGLegendLayer*)((void*)null);
            }
           
        }

        /// <summary>
        /// The argument is not read; both Dispose paths end in the same parameterless _Dispose.
        /// </summary>
        private void _Dispose(Boolean a)
        {
            this._Dispose();
        }

        /// <summary>
        /// 句柄  Pointer to the native CGLegendLayer
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // Returns the raw pointer without transferring ownership; it is IntPtr.Zero when
                // built from zero or after an owning wrapper was disposed.
                IntPtr result = new IntPtr((void*)this.m_native);
                return result;
            }
        }

        /// <summary>
        /// 是否创建新列
        /// </summary>
        public unsafe Boolean IsNewCol
        {
            // The getter marshals its Boolean as a single byte (U1), as do the other Boolean
            // members here.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                Boolean result;
                if (this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    // With a native layer the value comes straight from Module1.ggm; no caching is
                    // done on the managed side.
                    result = Module1.ggm(this.m_native);
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.m_native != null)
                {
                    // Writes are dropped silently when there is no native layer; the setter has no
                    // return value to report that.
                    Module1.ggl(this.m_native, value);
                }
            }
        }
        /// <summary>
        /// 获取每行图例数目
        /// </summary>
        public unsafe Int32 ColNum
        {
            get
            {
                Int32 result;
                if (this.m_native == null)
                {
                    result = 0;
                }
                else
                {
                    // The native column count is widened to Int32; with no native layer the getter
                    // reports 0 rather than throwing.
                    result = (Int32)Module1.ggk(this.m_native);
                }
                return result;
            }
            set
            {
                if (this.m_native != null)
                {
                    // The value is narrowed to Int16 before the call, so anything outside
                    // -32768..32767 wraps; for example 70000 becomes 70000 - 65536 = 4464.
                    Module1.ggj(this.m_native, (Int16)value);
                }
            }
        }
        /// <summary>
        /// 是否显示图层名称  
        /// </summary>
        public unsafe Boolean IsShowTitle
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                Boolean result;
                if (this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    // Reads the title flag from Module1.ggi; the matching setter writes through
                    // Module1.ggh.
                    result = Module1.ggi(this.m_native);
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.m_native != null)
                {
                    // Like the other setters, the write is dropped when m_native is null.
                    Module1.ggh(this.m_native, value);
                }
            }
        }
        /// <summary>
        /// 设置图例条目对应的图层名称
        /// </summary>

        public unsafe string LayerTitleName
        {
            set
            {
                // A null or empty string is ignored along with a missing native layer, so this
                // setter cannot pass an empty title to the native side.
                if (this.m_native != null && !string.IsNullOrEmpty(value))
                {
                    // The managed string is converted to a narrow (ANSI) buffer; if conversion
                    // yields null the setter returns before calling Module1.ggf.
                    sbyte* ptr = Module1.ManagedString2UnmanagedStringA(value);
                    if (ptr == null)
                    {
                        return;
                    }
                    // Module1.ggf receives the converted buffer while it is still alive; only
                    // after that call is the buffer passed on.
                    Module1.ggf(this.m_native, ptr);
                    if (ptr != null)
                    {
                        // The buffer goes to Module1.dic once the title has been set, and the
                        // local is then nulled so it is not passed twice.
                        Module1.dic((void*)ptr);
                        ptr = (sbyte*)((void*)null);
                    }
                }
            }
        }
        /// <summary>
        /// 设置 图例样本,图名,图标,图解的排列方式
        /// </summary>
        public unsafe LegendPatchType LegendItemArrType
        {
            set
            {
                if (this.m_native != null)
                {
                    LegendPatchType patchType = value;
                    // Each of the twelve LegendPatchType values maps to one LegItemArrType member;
                    // any other value reaches no case and no native call is made.
                    switch (patchType)
                    {
                        // The H-prefixed values map to the members without a suffix, keeping the
                        // same order of patch, label and description in the name.
                        case LegendPatchType.HPatchLabelDesp:
                            Module1.ggd(this.m_native, LegItemArrType.legItemArrTypePatchLabelDesp);
                            break;
                        case LegendPatchType.HPatchDespLabel:
                            Module1.ggd(this.m_native, LegItemArrType.legItemArrTypePatchDespLabel);
                            break;
                        case LegendPatchType.HLabelPatchDesp:
                            Module1.ggd(this.m_native, LegItemArrType.legItemArrTypeLabelPatchDesp);
                            break;
                        case LegendPatchType.HDespPatchLabel:
                            Module1.ggd(this.m_native, LegItemArrType.legItemArrTypeDespPatchLabel);
                            break;
                        case LegendPatchType.HDespLabelPatch:
                            Module1.ggd(this.m_native, LegItemArrType.legItemArrTypeDespLabelPatch);
                            break;
                        case LegendPatchType.HLabelDespPatch:
                            Module1.ggd(this.m_native, LegItemArrType.legItemArrTypeLabelDespPatch);
                            break;
                        // The V-prefixed values map to the members ending in V, again with the
                        // same order of patch, label and description.
                        case LegendPatchType.VPatchLabelDesp:
                            Module1.ggd(this.m_native, LegItemArrType.legItemArrTypePatchLabelDespV);
                            break;
                        case LegendPatchType.VPatchDespLabel:
                            Module1.ggd(this.m_native, LegItemArrType.legItemArrTypePatchDespLabelV);
                            break;
                        case LegendPatchType.VLabelPatchDesp:
                            Module1.ggd(this.m_native, LegItemArrType.legItemArrTypeLabelPatchDespV);
                            break;
                        case LegendPatchType.VDespPatchLabel:
                            Module1.ggd(this.m_native, LegItemArrType.legItemArrTypeDespPatchLabelV);
                            break;
                        case LegendPatchType.VLabelDespPatch:
                            Module1.ggd(this.m_native, LegItemArrType.legItemArrTypeLabelDespPatchV);
                            break;
                        case LegendPatchType.VDespLabelPatch:
                            Module1.ggd(this.m_native, LegItemArrType.legItemArrTypeDespLabelPatchV);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// 获取图例图层样式
        /// </summary>
        /// <returns>图例图层样式</returns>
        public unsafe LegendLayerInfo GetLegLayerInfo()
        {
            // Returns a filled LegendLayerInfo, or null both when there is no native layer and
            // when the native call reports failure, so callers cannot tell those cases apart.
            LegendLayerInfo Result;
            LegendLayerInfo objectSwapAini = null;
            if (this.m_native != null)
            {
                // The new managed info object supplies the buffer: its Handle is cast to
                // GLegLayerInfo* and the native side writes into it.
                objectSwapAini = new LegendLayerInfo();
                GLegLayerInfo* obj;
                IntPtr handle = objectSwapAini.Handle;
                obj = (GLegLayerInfo*)((void*)handle);
                // Module1.hfb fills the buffer; a result of zero or less discards the object and
                // returns null.
                if (Module1.hfb(this.m_native, obj) <= 0)
                {
                    Result = null;
                    return Result;
                }
            }
            // Reached with null when m_native is null, since objectSwapAini is only created inside
            // the check above.
            Result = objectSwapAini;
            return Result;
        }
        /// <summary>
        /// 设置图例图层样式
        /// </summary>
        public unsafe void SetLegLayerInfo(LegendLayerInfo newVal)
        {
            // A null argument or missing native layer makes the call a no-op; nothing reports that
            // the style was not applied.
            if (this.m_native != null && newVal != null)
            {
                GLegLayerInfo* legLayerInfo;
                if (newVal == null)
                {
                    legLayerInfo = null;
                }
                else
                {
                    IntPtr handle = newVal.Handle;
                    legLayerInfo = (GLegLayerInfo*)((void*)handle);
                }
                // Module1.hfa receives a pointer to newVal's native block; newVal itself is not
                // flagged or changed here.
                Module1.hfa(this.m_native, legLayerInfo);
            }
        }
        /// <summary>
        /// 栅格图层的填充颜色
        /// </summary>
        public virtual unsafe Int32 FilledColor
        {
            get
            {
                Int32 result;
                if (this.m_native == null)
                {
                    result = 0;
                }
                else
                {
                    // The colour is returned as the Int32 the native side gives, with no
                    // conversion; 0 is also what a missing native layer yields.
                    result = Module1.ggc(this.m_native);
                }
                return result;
            }
            set
            {
                if (this.m_native != null)
                {
                    // This property and FrameColor, IsDispFrame and IsFilledBKClr are virtual, so
                    // a subclass may override them; the base versions go straight to the native
                    // layer.
                    Module1.ggb(this.m_native, value);
                }
            }
        }
        /// <summary>
        ///  栅格图层的边框颜色
        /// </summary>
        public virtual unsafe Int32 FrameColor
        {
            get
            {
                Int32 result;
                if (this.m_native == null)
                {
                    result = 0;
                }
                else
                {
                    result = Module1.gga(this.m_native);
                }
                return result;
            }
            set
            {
                if (this.m_native != null)
                {
                    // The frame colour is forwarded unchanged to Module1.gfz.
                    Module1.gfz(this.m_native, value);
                }
            }
        }
        /// <summary>
        /// 是否绘制出图形的图框
        /// </summary>
        public virtual unsafe Boolean IsDispFrame
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                Boolean result;
                if (this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    // Reads the frame display flag from Module1.gfy; false is also returned when
                    // there is no native layer.
                    result = Module1.gfy(this.m_native);
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.m_native != null)
                {
                    Module1.gfx(this.m_native, value);
                }
            }
        }
        /// <summary>
        /// 是否填充图形背景颜色
        /// </summary>
        public virtual unsafe Boolean IsFilledBKClr
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                Boolean result;
                if (this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    // Reads the background fill flag from Module1.gfw; the setter writes it
                    // through Module1.gfv.
                    result = Module1.gfw(this.m_native);
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.m_native != null)
                {
                    Module1.gfv(this.m_native, value);
                }
            }
        }
        /// <summary>
        /// 是否绘制出图例的标注/子图标内容
        /// </summary>

        public unsafe Boolean IsShowLabel
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                Boolean result;
                if (this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    // Reads the label display flag through Module1.gfu; the setter writes through
                    // Module1.gft.
                    result = Module1.gfu(this.m_native);
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.m_native != null)
                {
                    Module1.gft(this.m_native, value);
                }
            }
        }
        /// <summary>
        /// 是否绘制出图例的图解内容
        /// </summary>
        public unsafe Boolean IsShowDesp
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                Boolean result;
                if (this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    // Reads the description display flag through Module1.gfs; the setter writes
                    // through Module1.gfr.
                    result = Module1.gfs(this.m_native);
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.m_native != null)
                {
                    Module1.gfr(this.m_native, value);
                }
            }
        }
        /// <summary>
        /// 获取图例样本的通用信息，此处获取图层的图例样本的通用信息
        /// </summary>
        public unsafe PatchCommInfo GetPatchInfo()
        {
            // Same shape as GetLegLayerInfo: a fresh PatchCommInfo is the output buffer and null
            // means either no native layer or a failed native call.
            PatchCommInfo Result;
            PatchCommInfo objectSwapAini = null;
            if (this.m_native != null)
            {
                objectSwapAini = new PatchCommInfo();
                GLegPatchCommInfo* obj;
                IntPtr handle = objectSwapAini.Handle;
                obj = (GLegPatchCommInfo*)((void*)handle);
                // Module1.hev fills the GLegPatchCommInfo block behind the new object's Handle;
                // zero or less returns null.
                if (Module1.hev(this.m_native, obj) <= 0)
                {
                    Result = null;
                    return Result;
                }
            }
            Result = objectSwapAini;
            return Result;
        }
        /// <summary>
        /// 设置图例样本的通用信息
        /// </summary>
        public unsafe void SetPatchInfo(PatchCommInfo newVal)
        {
            if (this.m_native != null && newVal != null)
            {
                GLegPatchCommInfo* legPatchCommInfo;
                if (newVal == null)
                {
                    legPatchCommInfo = null;
                }
                else
                {
                    IntPtr handle = newVal.Handle;
                    legPatchCommInfo = (GLegPatchCommInfo*)((void*)handle);
                }
                // Module1.heu receives newVal's native block; a null argument never gets here
                // because of the check above.
                Module1.heu(this.m_native, legPatchCommInfo);
            }
        }
        /// <summary>
        /// 标识对应图层 是否显示图例样本的背景颜色
        /// </summary>
        public unsafe Boolean IsShowPatchBKClr
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                Boolean result;
                if (this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    // Reads the patch background flag through Module1.gfq; the setter writes
                    // through Module1.gfp.
                    result = Module1.gfq(this.m_native);
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.m_native != null)
                {
                    Module1.gfp(this.m_native, value);
                }
            }
        }
        /// <summary>
        /// 是否显示图例样本的边框
        /// </summary>
        public unsafe Boolean IsDispPatchFrame
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                Boolean result;
                if (this.m_native == null)
                {
                    result = false;
                }
                else
                {
                    // Reads the patch frame flag through Module1.gfo; the setter writes through
                    // Module1.gfn.
                    result = Module1.gfo(this.m_native);
                }
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (this.m_native != null)
                {
                    Module1.gfn(this.m_native, value);
                }
            }
        }
        /// <summary>
        /// 获得图例条目数目
        /// </summary>
        public unsafe Int32 Count
        {
            get
            {
                Int32 result;
                if (this.m_native == null)
                {
                    result = 0;
                }
                else
                {
                    // Item count as the native layer reports it; there is no setter, so the count
                    // changes only through the append, insert and remove methods.
                    result = Module1.gfm(this.m_native);
                }
                return result;
            }
        }
        /// <summary>
        /// 设置图例对象的位置
        /// </summary>
        public unsafe BaseLegendItemEnum LayerItems
        {
            set
            {
                // Write-only: the setter passes the enumerator's native pointer on and ignores
                // null; m_pBaseLegItemEnum is not touched by it.
                if (this.m_native != null && value != null)
                {
                    IntPtr intPtrhandle = value.Handle;
                    // The BaseLegendItemEnum is handed over by its Handle cast to
                    // CGBaseLegendItemEnum*.
                    Module1.hff(this.m_native, (CGBaseLegendItemEnum*)((void*)(intPtrhandle)));
                }
            }
        }
        /// <summary>
        /// 图例条目对应的图层名称
        /// </summary>
        public unsafe LegendTitleItem LayerTitleItem
        {
            get
            {
                CGLegendTitleItem* pPatchInfo;
                LegendTitleItem Result;
                if (this.m_native == null)
                {
                    Result = null;
                }
                else
                {
                    // Each read builds a new LegendTitleItem around the pointer from Module1.hfe,
                    // so two reads give two distinct wrappers over the same native item.
                    pPatchInfo = null;
                    pPatchInfo = Module1.hfe(this.m_native);
                    // The pointer is wrapped without a null check, so a null result from
                    // Module1.hfe still yields a LegendTitleItem whose handle is zero.
                    IntPtr handle = new IntPtr((void*)pPatchInfo);
                    Result = new LegendTitleItem(handle);
                }
                return Result;
            }
        }
        /// <summary>
        /// 图层编号
        /// </summary>
        public unsafe Int32 LayerID
        {
            get
            {
                Int32 result;
                if (this.m_native == null)
                {
                    result = 0;
                }
                else
                {
                    // The layer number as stored natively; the getter reports 0 when there is no
                    // native layer.
                    result = Module1.gfl(this.m_native);
                }
                return result;
            }
            set
            {
                if (this.m_native != null)
                {
                    Module1.gfk(this.m_native, value);
                }
            }
        }

        /// <summary>
        /// 获取默认的图层样式信息
        /// </summary>
        /// <returns>图例图层样式</returns>
        public unsafe LegendLayerInfo GetDefaultInfo()
        {
            // Returns the default style in a new LegendLayerInfo, following the same
            // null-on-failure rule as GetLegLayerInfo.
            LegendLayerInfo Result;
            LegendLayerInfo objectSwapAini = null;
            if (this.m_native != null)
            {
                objectSwapAini = new LegendLayerInfo();
                GLegLayerInfo* obj;
                IntPtr handle = objectSwapAini.Handle;
                obj = (GLegLayerInfo*)((void*)handle);
                // Module1.her fills the default style into the new object's buffer; zero or less
                // returns null.
                if (Module1.her(this.m_native, obj) <= 0)
                {
                    Result = null;
                    return Result;
                }
            }
            Result = objectSwapAini;
            return Result;
        }
        /// <summary>
        /// 设置图例默认图层样式
        /// </summary>
        public unsafe void SetDefaultInfo(LegendLayerInfo newVal)
        {
            if (this.m_native != null && newVal != null)
            {
                GLegLayerInfo* legLayerInfo;
                if (newVal == null)
                {
                    legLayerInfo = null;
                }
                else
                {
                    IntPtr handle = newVal.Handle;
                    legLayerInfo = (GLegLayerInfo*)((void*)handle);
                }
                // Module1.heq receives the caller's block; nulls are filtered out above.
                Module1.heq(this.m_native, legLayerInfo);
            }
        }
        /// <summary>
        /// 是否可以改变图层色条/颜色块的高度/宽度
        /// </summary>
        /// <returns>可以true，不可以false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean CanChangePatchHW()
        {
            Boolean result;
            if (this.m_native == null)
            {
                result = false;
            }
            else
            {
                // The answer comes from Module1.hep; callers can check it before ChangePatchHW,
                // though ChangePatchHW does not call it itself.
                result = Module1.hep(this.m_native);
            }
            return result;
        }
        /// <summary>
        /// 设置图层色条/颜色块的高度/宽度
        /// </summary>
        /// <param name="height">高</param>
        /// <param name="width">宽</param>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean ChangePatchHW(Double height, Double width)
        {
            Boolean result;
            if (this.m_native == null)
            {
                result = false;
            }
            else
            {
                // Height is passed before width, matching the parameter order; a native result of
                // zero or less becomes false.
                if (Module1.heo(this.m_native, height, width) <= 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 设置图层背景色
        /// </summary>
        /// <param name="bKClr">背景色</param>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean SetPatchBKClr(int bKClr)
        {
            Boolean result;
            if (this.m_native == null)
            {
                result = false;
            }
            else
            {
                // The colour is passed unchanged to Module1.hen; a result of zero or less becomes
                // false.
                if (Module1.hen(this.m_native, bKClr) <= 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 设置图层边框颜色
        /// </summary>
        /// <param name="frameClr">边框颜色</param>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean SetPatchFrameClr(int frameClr)
        {
            Boolean result;
            if (this.m_native == null)
            {
                result = false;
            }
            else
            {
                // The frame colour goes to Module1.hem unchanged; a result of zero or less becomes
                // false.
                if (Module1.hem(this.m_native, frameClr) <= 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 在图例-图层末尾添加图例条目
        ///添加成返回True添加失败返回false
        /// </summary>
        /// <param name="legendItem">图例条目</param>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean AppendItem(LegendItem legendItem)
        {
            Boolean bResult;
            int nResult;
            GBaseLegendItem* pItem;
            Boolean result;
            if (this.m_native == null || legendItem == null)
            {
                result = false;
            }
            else
            {
                if (legendItem == null)
                {
                    pItem = null;
                }
                else
                {
                    IntPtr handle = legendItem.Handle;
                    pItem = (GBaseLegendItem*)((void*)handle);
                }
                // Module1.hel returns a Boolean, folded here to 1 or 0 so the same
                // greater-than-zero test as the other calls can be used.
                nResult = ((!Module1.hel(this.m_native, pItem)) ? 0 : 1);
                if (nResult > 0)
                {
                    // On success the item's m_isFree is cleared, the same flag this class checks
                    // before passing its own pointer on at disposal; on failure the flag is left
                    // as it was.
                    legendItem.m_isFree = false;
                }
                if (nResult > 0)
                {
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
                result = bResult;
            }
            return result;
        }
        /// <summary>
        /// 按取值的序数插入一个图例条目
        /// 插入成返回True插入失败返回false
        /// </summary>
        /// <param name="index">序号</param>
        /// <param name="layerItem">图例条目</param>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean InsertItem(Int32 index, LegendItem layerItem)
        {
            Boolean result;
            if (this.m_native == null || layerItem == null)
            {
                result = false;
            }
            else
            {
                GBaseLegendItem* pItem;
                if (layerItem == null)
                {
                    pItem = null;
                }
                else
                {
                    IntPtr handle2 = layerItem.Handle;
                    pItem = (GBaseLegendItem*)((void*)handle2);
                }
                // The index is passed unchecked; any range limits are applied on the native side,
                // and a false result from Module1.hek becomes false here.
                if ((Module1.hek(this.m_native, (int)index, pItem) ? 1 : 0) <= 0)
                {
                    result = false;
                }
                else
                {
                    // As in AppendItem, a successful insert clears the item's m_isFree.
                    layerItem.m_isFree = false;
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 移除图例-图层的指定图例条目
        /// </summary>
        /// <param name="legendItem">图例条目</param>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean RemoveItem(LegendItem legendItem)
        {
            Boolean result;
            if (this.m_native == null || legendItem == null)
            {
                result = false;
            }
            else
            {
                GBaseLegendItem* pItem;
                if (legendItem == null)
                {
                    pItem = null;
                }
                else
                {
                    IntPtr handle = legendItem.Handle;
                    pItem = (GBaseLegendItem*)((void*)handle);
                }
                // Removing does not set m_isFree back to true, so the item stays marked as not
                // free after it leaves the layer.
                if ((Module1.hej(this.m_native, pItem) ? 1 : 0) <= 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 移除图例-图层的指定图例条目
        /// </summary>
        /// <param name="index">待移除的图例条目的序号</param>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean RemoveItem(Int32 index)
        {
            Boolean result;
            if (this.m_native == null)
            {
                result = false;
            }
            else
            {
                // This overload passes the index to Module1.hej; no range check is done in managed
                // code.
                if ((Module1.hej(this.m_native, (int)index) ? 1 : 0) <= 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 图例-图层按参数比例对图例条目进行缩放
        /// 缩放成返回True缩放失败返回false
        /// </summary>
        /// <param name="rate">图例比例</param>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean ZoomData(Double rate)
        {
            Boolean result;
            if (this.m_native == null)
            {
                result = false;
            }
            else
            {
                // The rate is passed unchanged to Module1.heh; a result of zero or less becomes
                // false.
                if (Module1.heh(this.m_native, rate) <= 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 重置图层的各图例条目样式为系统默认的样式
        /// </summary>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean LoadDefaultInfo()
        {
            Boolean result;
            if (this.m_native == null)
            {
                result = false;
            }
            else
            {
                // Module1.heg applies the default styles; a result of zero or less becomes false.
                if (Module1.heg(this.m_native) <= 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 设置默认图例图层样式为系统配置文件中图层的默认样式
        /// </summary>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean SaveDefaultInfo()
        {
            Boolean result;
            if (this.m_native == null)
            {
                result = false;
            }
            else
            {
                // Module1.hef performs the save; a result of zero or less becomes false.
                if (Module1.hef(this.m_native) <= 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 销毁对象 Disposing显示是否执行 false 终结化方法
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean a)
        {
            // Both branches end in the same _Dispose, so the argument does not change what is
            // released; this class declares no finalizer.
            if (a)
            {
                this._Dispose(true);
            }
            else
            {
                this._Dispose();
            }
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Suppresses finalization after disposal, as IDisposable implementations normally do.
            GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// CGUnGroupLegend 指针的包装类
    /// </summary>
    internal class UnGroupLegendHandle : IDisposable
    {
        /// <summary>
        /// The wrapped native legend pointer; it is changed only through Attach, Detach and
        /// _Dispose.
        /// </summary>
        private unsafe CGUnGroupLegend* _ptr;
        /// <summary>
        /// Decides whether _Dispose and Attach may pass the held pointer to Module1.cxm; it is set
        /// by the constructor and SetFreeFlag.
        /// </summary>
        private Boolean _bFree;
        public unsafe UnGroupLegendHandle()
        {
            // Starts empty and owning: unlike LegendLayer, a pointer attached to this wrapper is
            // passed on at disposal unless SetFreeFlag(false) is called first.
            this._ptr = null;
            this._bFree = true;
        }
        /// <summary>
        /// Hands an owned, non-null pointer to Module1.cxm with flag 1u and nulls the field; a
        /// borrowed pointer is left alone and stays in _ptr.
        /// </summary>
        private unsafe void _Dispose()
        {
            if (this._bFree && _ptr != null)
            {
                CGUnGroupLegend* p = this._ptr;
                if (p != null)
                {
                    void* ptr = Module1.cxm(p, 1u);
                }
                // Nulled after the call so that a second Dispose finds nothing to pass on.
                this._ptr = (CGUnGroupLegend*)((void*)null);
            }
        }
        /// <summary>
        /// The argument is ignored; both dispose paths use the same release step.
        /// </summary>
        private void _Dispose(Boolean a)
        {
            _Dispose();
        }
        [SpecialName]
        public unsafe UnGroupLegendHandle op_Assign(CGUnGroupLegend* t)
        {
            this.Attach(t);
            UnGroupLegendHandle result = this;
            return result;
        }
        [SpecialName]
        public static unsafe CGUnGroupLegend* op_MemberSelection(UnGroupLegendHandle an)
        {
            CGUnGroupLegend* result = an._ptr;
            return result;
        }
        /// <summary>
        /// Lets the wrapper be compared with or cast to CGUnGroupLegend* directly; as with
        /// op_MemberSelection, a null wrapper throws.
        /// </summary>
        public static unsafe implicit operator CGUnGroupLegend*(UnGroupLegendHandle an)
        {
            CGUnGroupLegend* result = an._ptr;
            return result;
        }
        /// <summary>
        /// Gives up the pointer without passing it to Module1.cxm, whatever _bFree says, so the
        /// caller becomes responsible for it.
        /// </summary>
        public unsafe CGUnGroupLegend* Detach()
        {
            CGUnGroupLegend* result;
            CGUnGroupLegend* ptr = this._ptr;
            // Clearing the field before returning means a later Dispose cannot pass this pointer
            // on as well.
            this._ptr = (CGUnGroupLegend*)((void*)null);
            result = ptr;
            return result;
        }
        /// <summary>
        /// Replaces the held pointer; for example with _ptr = A and _bFree true, Attach(B) passes A
        /// to Module1.cxm then stores B, Attach(B) again does nothing, and Attach(null) drops B
        /// without passing it on.
        /// </summary>
        public unsafe void Attach(CGUnGroupLegend* t)
        {
            if (t != null)
            {
                // Re-attaching the pointer already held is skipped, since releasing the old one
                // first would leave the wrapper holding the pointer just handed to Module1.cxm.
                if ((IntPtr)((void*)this._ptr) != (IntPtr)((void*)t))
                {
                    CGUnGroupLegend* p = this._ptr;
                    if (this._bFree && p != null)
                    {
                        // The previous pointer is released only while _bFree is set.
                        void* ptr = Module1.cxm(p, 1u);
                    }
                    // The new pointer is stored whether or not the old one was passed on; the free
                    // flag is kept and now applies to t.
                    this._ptr = t;
                }
            }
            else
            {
                // A null argument clears the wrapper through Detach, so the previous pointer is
                // not passed to Module1.cxm.
                this.Detach();
            }
        }
        /// <summary>
        /// Set false to borrow a pointer owned elsewhere; the flag is read at the next Attach of a
        /// different pointer and at disposal.
        /// </summary>
        public void SetFreeFlag([MarshalAs(UnmanagedType.U1)] Boolean bfree)
        {
            this._bFree = bfree;
        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean a)
        {
            // Both branches run the same release step; this class declares no finalizer.
            if (a)
            {
                this._Dispose(true);
            }
            else
            {
                this._Dispose();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图例-图层组的类
    /// </summary>
    public class UnGroupLegend : IDisposable
    {
        private unsafe CGBaseLegendItemEnum* m_pBaseLegItemEnum;
        /// <summary>
        /// CGUnGroupLegend指针
        /// </summary>
        private readonly UnGroupLegendHandle m_native;
        /// <summary>
        /// Releases only the enumerator; the CGUnGroupLegend pointer belongs to m_native and is
        /// released through that handle in Dispose(bool).
        /// </summary>
        private unsafe void _Dispose()
        {
            if (this.m_pBaseLegItemEnum != null)
            {
                CGBaseLegendItemEnum* p = this.m_pBaseLegItemEnum;
                if (p != null)
                {
                    // The enumerator goes to Module1.cxi with flag 1u and the field is then
                    // nulled, as in LegendLayer.
                    void* ptr = Module1.cxi(p, 1u);
                }
                this.m_pBaseLegItemEnum = (CGBaseLegendItemEnum*)((void*)null);
            }
        }

        private void _Dispose(Boolean a)
        {
            this._Dispose();
        }
  
        /// <summary>
        /// Pointer to the native CGUnGroupLegend
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // The implicit conversion reads the handle's _ptr, so Handle shows whatever
                // pointer the handle currently holds, or IntPtr.Zero when it holds none.
                IntPtr result = new IntPtr((void*)(CGUnGroupLegend*)this.m_native);
                return result;
            }
        }
        /// <summary>
        /// 解除指定的分组
        /// </summary>
        /// <param name="groupItem">组元素</param>
        /// <returns>成功true，失败false</returns>	
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean UndoGroup(LegendGroup groupItem)
        {
            Boolean result;
            // The null test goes through the handle's implicit conversion, so it checks the
            // wrapped pointer, not the handle object itself.
            if ((CGUnGroupLegend*)this.m_native == null || groupItem == null)
            {
                result = false;
            }
            else
            {
                CGGroupItem* groupItem2;
                if (groupItem == null)
                {
                    groupItem2 = null;
                }
                else
                {
                    IntPtr handle = groupItem.Handle;
                    // The group is handed over by its Handle cast to CGGroupItem*.
                    groupItem2 = (CGGroupItem*)((void*)handle);
                }
                // Module1.hec undoes the group natively; a result of zero or less becomes false.
                if (Module1.hec((CGUnGroupLegend*)UnGroupLegendHandle.op_MemberSelection(this.m_native), groupItem2) <= 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 对图例-图层组中选中的图例条目按指定的排列方式进行位置调整
        /// </summary>
        /// <param name="type">排列方向</param>
        /// <returns>成功true，失败false</returns>	
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean AlignItems(LegendAlignType type)
        {
            int nResult;
            Boolean b;
            Boolean result;
            if ((CGUnGroupLegend*)this.m_native == null)
            {
                result = false;
            }
            else
            {
                // Starting at 0 means an alignment value not covered by the switch makes no native
                // call and returns false.
                nResult = 0;
                LegendAlignType alignType = type;
                // Each of the four LegendAlignType values maps to its LegItemAlignType member; for
                // example Top calls Module1.heb with legAlignTop, and a result of 1 gives true.
                switch (alignType)
                {
                    case LegendAlignType.Left:
                        nResult = Module1.heb((CGUnGroupLegend*)UnGroupLegendHandle.op_MemberSelection(this.m_native), LegItemAlignType.legAlignLeft);
                        break;
                    case LegendAlignType.Right:
                        nResult = Module1.heb((CGUnGroupLegend*)UnGroupLegendHandle.op_MemberSelection(this.m_native), LegItemAlignType.legAlignRight);
                        break;
                    case LegendAlignType.Top:
                        nResult = Module1.heb((CGUnGroupLegend*)UnGroupLegendHandle.op_MemberSelection(this.m_native), LegItemAlignType.legAlignTop);
                        break;
                    case LegendAlignType.Bottom:
                        nResult = Module1.heb((CGUnGroupLegend*)UnGroupLegendHandle.op_MemberSelection(this.m_native), LegItemAlignType.legAlignBottom);
                        break;
                }
                if (nResult > 0)
                {
                    b = true;
                }
                else
                {
                    b = false;
                }
                result = b;
            }
            return result;
        }
        /// <summary>
        /// 对图例-图层组中选中的图例条目进行位置调整
        /// </summary>
        /// <param name="dx">待添加的X偏移量</param>
        /// <param name="dy">待添加的Y偏移量</param>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean Move(Double dx, Double dy)
        {
            Boolean result;
            if ((CGUnGroupLegend*)this.m_native == null)
            {
                result = false;
            }
            else
            {
                // The offsets are forwarded unchanged to Module1.hea; the items that move are
                // chosen on the native side, not passed in.
                if (Module1.hea((CGUnGroupLegend*)UnGroupLegendHandle.op_MemberSelection(this.m_native), dx, dy) <= 0)
                {
                    result = false;
            }
            else
            {
                result = true;
            }
        }
            return result;
        }
        /// <summary>
        /// 获取图例条目数目
        /// </summary>
        public unsafe Int32 Count
        {
            get
            {
                Int32 result;
                if ((CGUnGroupLegend*)this.m_native == null)
                {
                    result = 0;
                } else
                {
                    // The native count is cast to Int32; 0 is also returned when no native legend
                    // is held.
                    result = (Int32)Module1.gfi((CGUnGroupLegend*)UnGroupLegendHandle.op_MemberSelection(this.m_native));
                }
                return result;
            }
        }
        /// <summary>
        /// 把指定的图例条目前置成焦点图例条目
        /// </summary>
        public unsafe BaseLegendItem FocusItem
        {
            get
            {
                GBaseLegendItem* p;
                BaseLegendItem Result;
                if ((CGUnGroupLegend*)this.m_native == null)
                {
                    Result = null;
                }
                else
                {
                    p = null;
                    // The focus item pointer from Module1.gfh is wrapped without a null check.
                    p = Module1.gfh((CGUnGroupLegend*)UnGroupLegendHandle.op_MemberSelection(this.m_native));
                    IntPtr handle = new IntPtr((void*)p);
                    // The temporary BaseLegendItem is used only to call Clone, and the getter
                    // returns what Clone gives back, not the wrapper itself.
                    Result = new BaseLegendItem(handle).Clone();
                }
                return Result;
            }
            set
            {
                if ((CGUnGroupLegend*)this.m_native != null)
                {
                    // A null value is ignored, so the setter cannot clear the focus item.
                    if (value != null)
                    {
                        GBaseLegendItem* pItem;
                        if (value == null)
                        {
                            pItem = null;
                        }
                        else
                        {
                            IntPtr handle2 = value.Handle;
                            pItem = (GBaseLegendItem*)((void*)handle2);
                        }
                        // Module1.gfg receives the item's native pointer taken from its Handle.
                        Module1.gfg((CGUnGroupLegend*)UnGroupLegendHandle.op_MemberSelection(this.m_native), pItem);
                    }
                }
            }
        }
        /// <summary>
        /// 获取选中的图例条目数目
        /// </summary>
        public unsafe Int32 SelItemCount
        {
            get
            {
                Int32 result;
                if ((CGUnGroupLegend*)this.m_native == null)
                {
                    result = 0;
                }
                else
                {
                    // The number of selected items as Module1.gff reports it; compare Count, which
                    // reports all items.
                    result = Module1.gff((CGUnGroupLegend*)UnGroupLegendHandle.op_MemberSelection(this.m_native));
                }
                return result;
            }
        }
        /// <summary>
        /// 在图例-图层分组末尾添加图例条目
        ///添加成返回True添加失败返回false
        /// </summary>
        /// <param name="item">图例条目</param>
        /// <param name="legendLayer">图例条目所属的图例-图层</param>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean AppendItem(BaseLegendItem item, LegendLayer legendLayer)
        {
            Boolean bResult;
            GBaseLegendItem* pItem;
            CGLegendLayer* pLayerItem;
            Boolean result;
            if ((CGUnGroupLegend*)this.m_native == null || item == null)
            {
                result = false;
            }
            else
            {
                int nResult;
				
              
                // A null legendLayer is allowed and passed as a null pointer, while a null item
                // makes the method return false before any native call.
                if (legendLayer == null)
                {
                    pLayerItem = null;
                }
                else
                {
                    IntPtr handle = legendLayer.Handle;
                    pLayerItem = (CGLegendLayer*)((void*)handle);
                }
                if (item == null)
                {
                    pItem = null;
                }
                else
                {
                    IntPtr handle2 = item.Handle;
                    pItem = (GBaseLegendItem*)((void*)handle2);
                }
                // Module1.hdx gets the item and its owning layer together; unlike
                // LegendLayer.AppendItem, no m_isFree flag is changed here on success.
                nResult = Module1.hdx((CGUnGroupLegend*)UnGroupLegendHandle.op_MemberSelection(this.m_native), pItem, pLayerItem);
                if (nResult > 0)
                {
                    bResult = true;
                } else {
                    bResult = false;
                }
                result = bResult;
            }
            return result;
        }
        /// <summary>
        /// 从图例-图层分组中移除图例条目
        /// </summary>
        /// <param name="item">待移除的图例条目</param>
        /// <param name="erase">是否释放该图例条目占用的内存</param>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean RemoveItem(BaseLegendItem item, [MarshalAs(UnmanagedType.U1)] Boolean erase)
        {
            Boolean result;
            if ((CGUnGroupLegend*)this.m_native == null || item == null)
            {
                result = false;
            }
            else
            {
                GBaseLegendItem* pItem;
                if (item == null)
                {
                    pItem = null;
                }
                else
                {
                    IntPtr handle = item.Handle;
                    pItem = (GBaseLegendItem*)((void*)handle);
                }
                // The erase flag is forwarded as given; this wrapper does not touch the item
                // object afterwards either way.
                if (Module1.hdw((CGUnGroupLegend*)UnGroupLegendHandle.op_MemberSelection(this.m_native), pItem, erase) <= 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 添加一个图例条目到选择集
        /// </summary>
        /// <param name="item">待添加的图例条目</param>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean AppendSelItem(BaseLegendItem item)
        {
            Boolean bResult;
            GBaseLegendItem* pItem;
            int nResult;
            Boolean result;
            if ((CGUnGroupLegend*)this.m_native == null || item == null)
            {
                result = false;
            }
            else
            {
                nResult = 0;
                if (item == null)
                {
                    pItem = null;
                }
                else
                {
                    IntPtr handle = item.Handle;
                    pItem = (GBaseLegendItem*)((void*)handle);
                }
                // Module1.hdv returns a Boolean, folded to 1 or 0 before the test below.
                nResult = ((!Module1.hdv((CGUnGroupLegend*)UnGroupLegendHandle.op_MemberSelection(this.m_native), pItem)) ? 0 : 1);
                // Tested with a nonzero check here, which for the values 0 and 1 gives the same
                // result as the greater-than-zero tests elsewhere.
                if (nResult != 0)
                {
                    bResult = true;
                } else {
                    bResult = false;
                }
                result = bResult;
            }
            return result;
        }
        /// <summary>
        /// 从选择集中移除一个图例条目
        /// </summary>
        /// <param name="item">待移除的图例条目</param>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean RemoveSelItem(BaseLegendItem item)
        {
            Boolean result;
            if ((CGUnGroupLegend*)this.m_native == null || item == null)
            {
                result = false;
            }
            else
            {
                GBaseLegendItem* pItem;
                if (item == null)
                {
                    pItem = null;
                }
                else
                {
                    IntPtr handle = item.Handle;
                    pItem = (GBaseLegendItem*)((void*)handle);
                }
                // A Boolean result from Module1.hdu is folded to 1 or 0; zero becomes false.
                if ((Module1.hdu((CGUnGroupLegend*)UnGroupLegendHandle.op_MemberSelection(this.m_native), pItem) ? 1 : 0) <= 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 清除选择集
        /// </summary>
        /// <returns>成功true，失败false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean ClearSelItem()
        {
            Boolean result;
            if ((CGUnGroupLegend*)this.m_native == null)
            {
                result = false;
            }
            else
            {
                // Clears the whole selection through Module1.hdt; a false result from the native
                // side becomes false.
                if ((Module1.hdt((CGUnGroupLegend*)UnGroupLegendHandle.op_MemberSelection(this.m_native)) ? 1 : 0) <= 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 销毁对象 Disposing显示是否执行 false 终结化方法
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean a)
        {
            // Only the disposing path reaches the handle; the other path releases just the
            // enumerator.
            if (a)
            {
                // The try/finally makes sure the handle is disposed even if releasing the
                // enumerator throws; the handle then passes its pointer to Module1.cxm only while
                // its free flag is set.
                try
                {
                    this._Dispose(true);
                } finally {
                    ((IDisposable)this.m_native).Dispose();
                }
            }
            else
            {
                // This path does not touch m_native and leaves it to the handle's own Dispose;
                // this class declares no finalizer.
                this._Dispose();
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Runs the disposing path, which releases the enumerator and disposes the handle, then
            // suppresses finalization.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
