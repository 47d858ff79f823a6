/*
 * Wraps a native legend element and forwards legend operations to Module1 through m_ptNative, the
 * raw pointer taken from the construction handle. Layer items and group items are appended,
 * inserted, removed, looked up and indexed by casting each wrapper's Handle to its native pointer
 * type. Successful appends and inserts clear the item's m_isFree flag. Drawing-parameter getters
 * either return native values or fill a fresh info object through its Handle. Dispose clears the
 * two enumerator handles before base.Dispose runs. LegendTitleItem wraps a legend title item and
 * sets its title and title info.
 */
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using RalteTec.GeoMap;
using System;

using _Collections = System.Collections;
using _Diagnostics = System.Diagnostics;

namespace RalteTec.GeoMap
{
    // 图例要素类
    public class LegendElement : MapSurroundElement
    {
        //示图层枚举器 
        private IntPtr m_pLegLayerEnum = IntPtr.Zero;
        //成组元素列表 
        private IntPtr m_pGroupItemEnum = IntPtr.Zero;
        /// <summary>
        /// Typed copy of the construction handle used by every member below; each of them treats
        /// null as no element and returns a default instead of calling Module1.
        /// </summary>
        private unsafe CGLegendElement* m_ptNative;

        unsafe public LegendElement(IntPtr handle, object parent)
            : base(handle, parent)
        {
            // The same handle goes to the base constructor and is cast here for the
            // legend-specific Module1 calls.
            m_ptNative = (CGLegendElement*)handle.ToPointer();
            //非自动释放内存(即Dispose或析构时释放)
            m_isFree = false;
        }

        /// <summary>
        /// 释放自己内存
        /// </summary>
        unsafe private void Clear()
        {

            // Each handle is passed to Module1.Delete at most once, because it is set back to
            // IntPtr.Zero afterwards, so calling Clear again does nothing.
            if (m_pLegLayerEnum !=IntPtr.Zero)
            {
                CGLegendLayerEnum* pNative = (CGLegendLayerEnum*)m_pLegLayerEnum.ToPointer();

                if (pNative!=null)
                {
                    // The cast selects the Module1.Delete overload for layer enumerators; the
                    // group enumerator below goes through its own overload.
                    Module1.Delete(pNative);
                }

                m_pLegLayerEnum = IntPtr.Zero;
            }

            if (m_pGroupItemEnum != IntPtr.Zero)
            {
                CGGroupItemEnum* pNative = (CGGroupItemEnum*)m_pGroupItemEnum.ToPointer();
                if (pNative != null)
                {
                    Module1.Delete(pNative);
                }

                m_pGroupItemEnum = IntPtr.Zero;
            }
        }

        #region IDispose
        /// <summary>
        /// 释放非托管内存
        /// </summary>
        unsafe protected override void Dispose(bool bDisposing)
        {
            // Both branches run the same steps: Clear frees the two enumerator handles, and the
            // finally block makes sure base.Dispose still runs if a Delete call throws.
            if (bDisposing)
            {
                try
                {
                    Clear();
                }
                finally
                {
                    base.Dispose(bDisposing);
                }
            }
            else
            {
                try
                {
                    Clear();
                }
                finally
                {
                    base.Dispose(bDisposing);
                }
            }
        }
        #endregion

        public IntPtr Handle
        {
            get
            {
                IntPtr ret;
                unsafe
                {
                    IntPtr ptr = new IntPtr(m_native);
                    ret = ptr;
                }

                return ret;
            }
        }

        public override ElementType Type
        {
            get
            {
                unsafe
                {
                    // The type is always Legend and needs no native call.
                    ElementType ret = ElementType.Legend;
                    return ret;
                }
            }
        }

        unsafe public LegendLayerEnum LegendLayerList
        {
            set
            {
                // A null value or a missing element skips the call, so null leaves the native list
                // unchanged. Otherwise the enumerator's Handle is passed on as the new list, and
                // that Handle is zero when its holder is empty.
                if ((m_ptNative != null) && (value != null))
                {
                    CGLegendLayerEnum* pNative;

                    if (value == null)
                    {
                        pNative = null;
                    }
                    else
                    {
                        IntPtr ptr = value.Handle;

                        pNative = (CGLegendLayerEnum*)(ptr.ToPointer());
                    }

                    Module1.SetLegendLayerList(m_ptNative, pNative);
                }
            }
        }

        #region 图例小类项
        /// <summary>
        /// 取得图例小类项个数
        /// </summary>
        /// <returns></returns>
        unsafe public int LayerItemCount
        {
            get
            {
                int count;
                // Zero when no native element is held.
                if (m_ptNative == null)
                {
                    count = 0;
                }
                else
                {
                    count = Module1.GetLayerItemCount(m_ptNative);
                }

                return count;
            }

        }

        /// <summary>
        /// 添加图例小类项(到结尾处)
        /// </summary>
        /// <param name="layerItem"></param>
        /// <returns></returns>
        unsafe public bool AppendLayerItem(LegendLayer layerItem)
        {
            if ((m_ptNative == null) || (layerItem == null))
            {
                return false;
            }

            CGLegendLayer* pNative;
            if (layerItem == null)
            {
                pNative = null;
            }
            else
            {
                IntPtr ptr = layerItem.Handle;

                pNative = (CGLegendLayer*)(ptr.ToPointer());
            }
            // The item's Handle is cast to the native layer pointer and appended by Module1; a
            // positive result means success.
            int bRet = Module1.AppendLayerItem(m_ptNative, pNative);
            // Only a successful append clears the item's m_isFree flag, the same flag this
            // element's constructor clears; on failure the item's flag is left as it was.
            if (bRet > 0)
            {
                layerItem.m_isFree = false;
            }

            return (bRet > 0) ? true : false;
        }
        /// <summary>
        /// 插入图例小类项
        /// </summary>
        /// <rem>
        /// index 须不越界：0<= index<=LayerItemCount
        /// </rem>
        /// <param name="index"></param>
        /// <param name="layerItem"></param>
        /// <returns></returns>
        unsafe public bool InsertLayerItem(int index, LegendLayer layerItem)
        {
            if ((m_ptNative == null) || (layerItem == null))
            {
                return false;
            }

            CGLegendLayer* pNative;
            if (layerItem == null)
            {
                pNative = null;
            }
            else
            {
                IntPtr ptr = layerItem.Handle;

                pNative = (CGLegendLayer*)(ptr.ToPointer());
            }
            // With three items, index 3 places the item after the last one and index 0 before the
            // first; the index is passed to Module1 with no check here.
            int bRet = Module1.InsertLayerItem(m_ptNative, index, pNative);
            // As in AppendLayerItem, only success clears the item's m_isFree flag.
            if (bRet > 0)
            {
                layerItem.m_isFree = false;
            }

            return (bRet > 0) ? true : false;
        }

        /// <summary>
        /// 移走图例小类项
        /// </summary>
        /// <param name="layerItem"></param>
        /// <returns></returns>
        unsafe public bool RemoveLayerItem(LegendLayer layerItem)
        {
            if ((m_ptNative == null) || (layerItem == null))
            {
                return false;
            }

            CGLegendLayer* pNative;
            if (layerItem == null)
            {
                pNative = null;
            }
            else
            {
                IntPtr ptr = layerItem.Handle;
                pNative = (CGLegendLayer*)(ptr.ToPointer());
            }
            // Removal leaves the item's m_isFree flag unchanged; the result is true only for a
            // positive native return.
            int bRet = Module1.RemoveLayerItem(m_ptNative, pNative);
            return (bRet > 0) ? true : false;
        }

        /// <summary>
        /// 移走图例小类项
        /// </summary>
        /// index 须不越界：0<= index<LayerItemCount
        /// <param name="index"></param>
        /// <returns></returns>
        unsafe public bool RemoveLayerItem(Int32 index)
        {
            if (m_ptNative == null)
            {
                return false;
            }

            // The index goes to Module1 without a range check here; with two items the valid
            // values are 0 and 1.
            int bRet = Module1.RemoveLayerItem(m_ptNative, index);
            return (bRet > 0) ? true : false;
        }

        /// <summary>
        /// 取图例小类项
        /// </summary>
        /// index 须不越界：0<= index<LayerItemCount
        /// <param name="index"></param>
        /// <returns></returns>
        unsafe public LegendLayer GetLayerItem(Int32 index)
        {
            if (m_ptNative == null)
            {
                return null;
            }

            CGLegendLayer* pNative = null;
            pNative = Module1.GetLayerItem(m_ptNative, index);

            // No null check follows: every call wraps the native result in a new LegendLayer, so a
            // null native pointer gives a LegendLayer with a zero handle.
            IntPtr ptr = new IntPtr(pNative);
            return new LegendLayer(ptr);
        }
        /// <summary>
        /// 取图例小类项索引
        /// </summary>
        /// <param name="layerItem"></param>
        /// <returns></returns>
        unsafe public Int32 GetLayerItemIndex(LegendLayer layerItem)
        {
            // Returns 0 when the element or the item is null; otherwise the index is Module1's
            // answer for the item's native pointer.
            if ((m_ptNative == null) || (layerItem == null))
            {
                return 0;
            }

            CGLegendLayer* pNative;
            if (layerItem == null)
            {
                pNative = null;
            }
            else
            {
                IntPtr ptr = layerItem.Handle;

                pNative = (CGLegendLayer*)(ptr.ToPointer());
            }
            return Module1.GetLayerItemIndex(m_ptNative, pNative);
        }

        #endregion 图例小类项

        #region 图例组类项
        /// <summary>
        /// 添加图例组类项
        /// </summary>
        /// <param name="layerItem"></param>
        /// <returns></returns>
        unsafe public bool AppendGroupItem(LegendGroup groupItem)
        {
            if ((m_ptNative == null) || (groupItem == null))
            {
                return false;
            }

            CGGroupItem* pNative;

            if (groupItem == null)
            {
                pNative = null;
            }
            else
            {
                IntPtr ptr = groupItem.Handle;
                pNative = (CGGroupItem*)(ptr.ToPointer());
            }

            // The group's Handle is passed as a native group-item pointer; a positive result means
            // it was added.
            int bRet = Module1.AppendGroupItem(m_ptNative, pNative);
            // Success clears the group's m_isFree flag, as for layer items.
            if (bRet > 0)
            {
                groupItem.m_isFree = false;
            }

            return (bRet > 0) ? true : false;
        }

        /// <summary>
        /// 插入图例组类项
        /// </summary>
        /// index 须不越界：0<= index<=LayerItemCount
        /// <param name="index"></param>
        /// <param name="layerItem"></param>
        /// <returns></returns>
        unsafe public bool InsertGroupItem(Int32 index, LegendGroup groupItem)
        {
            if ((m_ptNative == null) || (groupItem == null))
            {
                return false;
            }

            CGGroupItem* pNative;

            if (groupItem == null)
            {
                pNative = null;
            }
            else
            {
                IntPtr ptr = groupItem.Handle;
                pNative = (CGGroupItem*)(ptr.ToPointer());
            }
            // The index is passed on without checking, and only success clears the group's
            // m_isFree flag.
            int bRet = Module1.InsertGroupItem(m_ptNative, index, pNative);
            if (bRet > 0)
            {
                groupItem.m_isFree = false;
            }
            return (bRet > 0) ? true : false;
        }

        /// <summary>
        /// 移走图例组类项
        /// </summary>
        /// <param name="layerItem"></param>
        /// <returns></returns>
        unsafe public bool RemoveGroupItem(LegendGroup groupItem)
        {
            if ((m_ptNative == null) || (groupItem == null))
            {
                return false;
            }

            CGGroupItem* pNative;
            if (groupItem == null)
            {
                pNative = null;
            }
            else
            {
                IntPtr ptr = groupItem.Handle;
                pNative = (CGGroupItem*)(ptr.ToPointer());
            }
            // Removing a group leaves its m_isFree flag as it was.
            int bRet = Module1.RemoveGroupItem(m_ptNative, pNative);
            return (bRet > 0) ? true : false;
        }

        /// <summary>
        /// 获取图例组类项
        /// </summary>
        /// <param name="layerItem"></param>
        /// <returns></returns>
        unsafe public LegendGroup GetGroupItem(LegendLayer layerItem)
        {
            if ((m_ptNative == null) || (layerItem == null))
            {
                return null;
            }

            CGGroupItem* pNative = null;
            CGLegendLayer* pNative1;
            if (layerItem == null)
            {
                pNative1 = null;
            }
            else
            {
                IntPtr ptr = layerItem.Handle;
                pNative1 = (CGLegendLayer*)(ptr.ToPointer());
            }

            // Looks up a group through a layer item's native pointer; as with GetLayerItem, a null
            // native result is still wrapped, giving a LegendGroup with a zero handle.
            pNative = Module1.GetGroupItem(m_ptNative, pNative1);

            IntPtr Native = new IntPtr(pNative);
            return new LegendGroup(Native);
        }

        /// <summary>
        /// 获取图例组类项
        /// </summary>
        /// index 须不越界：0<= index<LayerItemCount
        /// <param name="index"></param>
        /// <returns></returns>
        unsafe public LegendGroup GetGroupItem(Int32 index)
        {
            if ((m_ptNative == null))
            {
                return null;
            }

            CGGroupItem* pNative = null;
            // The index goes unchecked to Module1, and the result is always wrapped in a new
            // LegendGroup.
            pNative = Module1.GetGroupItem(m_ptNative, index);

            IntPtr ptr = new IntPtr(pNative);
            return new LegendGroup(ptr);
        }

        /// <summary>
        /// 获取图例组类项索引
        /// </summary>
        /// <param name="layerItem"></param>
        /// <returns></returns>
        unsafe public Int32 GetGroupItemIndex(LegendGroup groupItem)
        {
            // Returns 0 when the element or the group is null; otherwise the index is Module1's
            // answer for the group's native pointer.
            if ((m_ptNative == null) || (groupItem == null))
            {
                return 0;
            }

            CGGroupItem* pNative;

            if (groupItem == null)
            {
                pNative = null;
            }
            else
            {
                IntPtr ptr = groupItem.Handle;
                pNative = (CGGroupItem*)(ptr.ToPointer());
            }

            return Module1.GetGroupItemIndex(m_ptNative, pNative);
        }

        unsafe public LegendGroupEnum LegendGroupList
        {
            set
            {
                // As with LegendLayerList, a null value or a missing element leaves the native
                // group list unchanged; otherwise the group enumerator's Handle becomes the new
                // list.
                if ((m_ptNative != null) && (value != null))
                {
                    CGGroupItemEnum* pNative;

                    if (value == null)
                    {
                        pNative = null;
                    }
                    else
                    {
                        IntPtr ptr = value.Handle;

                        pNative = (CGGroupItemEnum*)(ptr.ToPointer());
                    }
                    Module1.SetLegendGroupList(m_ptNative, pNative);
                }
            }
        }

        #endregion 图例组类项

        /// <summary>
        /// 取消图例成组(从成组层开始) Groupby GroupItem 内部的Group
        /// </summary>
        ///return   bool 成功返回true
        unsafe public bool UndoGroupByLayer(LegendGroup groupItem, LegendLayerEnum outLayers)
        {
            // Needs an element, a group and an output layer enumerator. Their native pointers go
            // to Module1 in that order, element, group, layers, and only a positive result returns
            // true.
            if ((m_ptNative == null) || (groupItem == null) || (outLayers == null))
            {
                return false;
            }

            CGGroupItem* pNative;
            CGLegendLayerEnum* pNative1;
            if (outLayers == null)
            {
                pNative1 = null;
            }
            else
            {
                IntPtr ptr1 = outLayers.Handle;

                pNative1 = (CGLegendLayerEnum*)(ptr1.ToPointer());
            }
            if (groupItem == null)
            {
                pNative = null;
            }
            else
            {
                IntPtr ptr = groupItem.Handle;
                pNative = (CGGroupItem*)(ptr.ToPointer());
            }
            int bRet = Module1.UndoGroupByLayer(m_ptNative, pNative, pNative1);
            return (bRet > 0) ? true : false;
        }

        /// <summary>
        /// 取消图例成组(从成组层开始) Group By Layer
        /// </summary>
        ///return bool 成功返回true
        unsafe public bool UnGroup()
        {
            if (m_ptNative == null)
            {
                return false;
            }

            // The native bool is turned into 1 or 0 and back again, so the result is simply the
            // native call's true or false.
            int bRet = Module1.UnGroup(m_ptNative) ? 1 : 0;
            return (bRet > 0) ? true : false;
        }
        #region 缺省信息
        /// <summary>
        /// 调入图例要素缺省属性信息
        /// </summary>
        ///return   bool 成功返回true
        unsafe public bool LoadDefaultInfo()
        {
            if (m_ptNative == null)
            {
                return false;
            }

            // True only for a positive native result; with no element the result is false.
            int bRet = Module1.LoadDefaultInfo(m_ptNative);
            return (bRet > 0 ? true : false);
        }

        /// <summary>
        /// 存储图例要素缺省属性信息
        /// </summary>
        ///return   bool 成功返回true
        unsafe public bool SaveDefaultInfo()
        {
            if (m_ptNative == null)
            {
                return false;
            }

            // Same rule as LoadDefaultInfo: only a positive native result counts as saved.
            int bRet = Module1.SaveDefaultInfo(m_ptNative);
            return (bRet > 0 ? true : false);
        }
        #endregion 缺省信息

        #region 绘制参数
        /// <summary>
        /// 获取列个数
        /// </summary>
        ///return   列个数
        unsafe public uint LegendColumn
        {
            get
            {
                // With no element the column count reads as 0, and the setter then does nothing.
                if (m_ptNative == null)
                {
                    return (0);
                }

                return (Module1.GetLegendColumn(m_ptNative));

            }
            set
            {
                if (m_ptNative != null)
                {
                    // The column count goes straight to Module1 with no range check here, so 0 is
                    // passed on as well.
                    Module1.SetLegendColumn(m_ptNative, value);
                }
            }
        }

        /// <summary>
        /// 是否解成组
        /// </summary>
        ///return   是返回true
        unsafe public bool IsUnGroup
        {
            // MarshalAs U1 makes the bool marshal as a one-byte value; with no element the getter
            // returns false.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (m_ptNative == null)
                {
                    return false;
                }

                return (Module1.IsUnGroup(m_ptNative));
            }
        }

        /// <summary>
        /// 是否冻结
        /// </summary>
        ///return   是返回true
        unsafe public bool IsFixed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (m_ptNative == null)
                {
                    return false;
                }

                return (Module1.IsFixed(m_ptNative));
            }
            // The value being set is also marshaled as a one-byte bool, and it is dropped when no
            // element is held.
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_ptNative != null)
                {
                    Module1.SetFixed(m_ptNative, value);
                }
            }
        }

        /// <summary>
        /// 是否显示标题
        /// </summary>
        ///return   是返回true
        unsafe public bool IsShowTitle
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (m_ptNative == null)
                {
                    return false;
                }

                return (Module1.IsShowTitle(m_ptNative));
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (m_ptNative != null)
                {
                    Module1.SetShowTitle(m_ptNative, value);
                }
            }
        }

        /// <summary>
        /// 是否按层成组
        /// </summary>
        ///return   是返回true
        unsafe public bool IsGroupByLayer
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (m_ptNative == null)
                {
                    return false;
                }

                return (Module1.IsGroupByLayer(m_ptNative));
            }
        }

        /// <summary>
        /// 图例标题信息
        /// </summary>
        ///return   
        unsafe public LegendTitleInfo GetLegTitleInfo()
        {
            if (m_ptNative == null)
            {
                return null;
            }

            // A fresh LegendTitleInfo supplies the native buffer: Module1.GetLegTitleInfo writes
            // into the memory behind its Handle, and that same object is returned.
            LegendTitleInfo pInfo = new LegendTitleInfo();
            GLegTitleInfo* pNative = ((GLegTitleInfo*)(pInfo.Handle.ToPointer()));
            if ((Module1.GetLegTitleInfo(m_ptNative, pNative) ? 1 : 0) < 0)
            {
                return null;
            }
            else
            {
                return pInfo;
            }
        }

        unsafe public void SetLegTitleInfo(LegendTitleInfo newVal)
        {
            // Null values are ignored, so this method cannot clear the native title info;
            // otherwise the info's Handle is passed as the new data.
            if ((m_ptNative != null) && (newVal != null))
            {
                GLegTitleInfo* pNative;
                if (newVal == null)
                {
                    pNative = null;
                }
                else
                {
                    IntPtr ptr = newVal.Handle;

                    pNative = (GLegTitleInfo*)(ptr.ToPointer());
                }
                Module1.SetLegTitleInfo(m_ptNative, pNative);
            }
        }

        /// <summary>
        /// 图例绘制参数
        /// </summary>
        ///return   
        unsafe public LegendInfo GetLegInfo()
        {
            if (m_ptNative == null)
            {
                return null;
            }

            // As in GetLegTitleInfo, the new LegendInfo's Handle is the buffer Module1 fills; a
            // native result of 0 or less returns null instead.
            LegendInfo pInfo = new LegendInfo();
            GLegInfo* pNative = ((GLegInfo*)(pInfo.Handle.ToPointer()));
            if (Module1.GetLegInfo(m_ptNative, pNative) <= 0)
            {
                return null;
            }
            else
            {
                return pInfo;
            }
        }

        unsafe public void SetLegInfo(LegendInfo newVal)
        {
            // Does nothing when the element or the value is null; otherwise the value's native
            // buffer is passed to Module1.SetLegInfo.
            if ((m_ptNative != null) && (newVal != null))
            {
                GLegInfo* pNative;
                if (newVal == null)
                {
                    pNative = null;
                }
                else
                {
                    IntPtr ptr = newVal.Handle;
                    pNative = (GLegInfo*)(ptr.ToPointer());
                }
                Module1.SetLegInfo(m_ptNative, pNative);
            }
        }

        /// <summary>
        /// 图表距离
        /// </summary>
        ///return   图表距离
        unsafe public double FrameGap
        {
            get
            {
                // The gap reads as 0 with no element, and setting it then has no effect.
                if (m_ptNative == null)
                {
                    return 0;
                }

                return (Module1.GetFrameGap(m_ptNative));
            }
            set
            {
                if (m_ptNative != null)
                {
                    Module1.SetFrameGap(m_ptNative, value);
                }
            }
        }

        /// <summary>
        /// 取得图例标题项指针
        /// </summary>
        ///return   LegendTitleItem
        unsafe public LegendTitleItem GetLegendTitleItem()
        {
            if (m_ptNative == null)
            {
                return null;
            }
            else
            {
                // Every call wraps the native title item in a new LegendTitleItem, with no null
                // check on the native result.
                CGLegendTitleItem* pNative = Module1.GetLegendTitleItem(m_ptNative);
                IntPtr ptr = new IntPtr(pNative);
                return new LegendTitleItem(ptr);
            }
        }
        #endregion 绘制参数
    }

    // 框图例项 
    public class LegendTitleItem : BaseLegendItem
    {
        #region Constructor
        unsafe public LegendTitleItem(IntPtr handle)
            : base(handle)
        {
            // m_native is set again here from the handle, so the title calls below can cast it to
            // the native title item type.
            m_native = (GBaseLegendItem*)handle.ToPointer();
        }
        #endregion

        #region Public Members
        public IntPtr Handle
        {
            get
            {
                IntPtr ret;
                unsafe
                {
                    IntPtr ptr = new IntPtr(m_native);
                    ret = ptr;
                }

                return ret;
            }
        }

        /// <summary>
        /// 取得图例标题信息
        /// </summary>
        unsafe public LegendTitleInfo GetTitleInfo()
        {
            if (m_native == null)
            {
                return null;
            }

            LegendTitleInfo pInfo = new LegendTitleInfo();
            GLegTitleInfo* pNative = ((GLegTitleInfo*)(pInfo.Handle.ToPointer()));
            // The new LegendTitleInfo's Handle is the buffer Module1 fills; only a negative native
            // result returns null.
            if (Module1.GetTitleInfo((CGLegendTitleItem*)m_native, pNative) < 0)
            {
                return null;
            }
            else
            {
                return pInfo;
            }
        }

        /// <summary>
        /// 图例标题信息
        /// </summary>
        /// <param name="newVal"></param>
        unsafe public void SetTitleInfo(LegendTitleInfo newVal)
        {
            // Null values and a missing native item are ignored; m_native is cast to the title
            // item type for the native call.
            if ((m_native != null) && (newVal != null))
            {
                GLegTitleInfo* pNative;
                if (newVal == null)
                {
                    pNative = null;
                }
                else
                {
                    IntPtr ptr = newVal.Handle;

                    pNative = (GLegTitleInfo*)(ptr.ToPointer());
                }

                Module1.SetTitleInfo((CGLegendTitleItem*)m_native, pNative);
            }
        }

        //标题,框体
        unsafe public string Title
        {
            set
            {
                // Null or empty titles are ignored, so this setter cannot blank the title.
                if ((m_native == null) || string.IsNullOrEmpty(value))
                {
                    return;
                }

                sbyte* pUnmanTitle;
                // The managed string is converted to a native single-byte string (sbyte*); a null
                // result ends the call without setting anything.
                pUnmanTitle = Module1.ManagedString2UnmanagedStringA(value);
                if (pUnmanTitle == null)
                {
                    return;
                }

                Module1.SetTitle((CGLegendTitleItem*)m_native, pUnmanTitle);
                // The native copy is freed only after SetTitle has used it, since freeing it first
                // would hand Module1 released memory.
                Module1.UnmanagedStringClear((void*)pUnmanTitle);
                pUnmanTitle = null;
            }
        }
        #endregion
    }
}
