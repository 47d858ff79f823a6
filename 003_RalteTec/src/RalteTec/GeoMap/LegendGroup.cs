/*
 * Exposes a native legend group through managed properties and methods. Every member first checks
 * the native pointer. When it is null, the member returns a default (false, 0 or null) or does
 * nothing. Otherwise it casts the pointer to the group type and calls the matching native routine,
 * and integer results above zero are read as success. Two enumeration pointers, set to null by the
 * constructor, are released during Dispose before the base cleanup runs.
 */
using System;
using RalteTec.GeoDataBase;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图例组类
    /// </summary>
    public class LegendGroup : BaseLegendItem
    {
         /// <summary>
         /// Native enumeration pointers owned by this wrapper; FreePEnumInterface deletes them and
         /// resets them to null, so a later call skips them.
         /// </summary>
         private unsafe CGBaseLegendItemEnum* m_pBaseLegItemEnum;
         private unsafe CGLegendLayerEnum* m_pLegLayerEnum;

        public unsafe LegendGroup(IntPtr handle)
            : base(handle)
        {
            // isSuccess stays false only if an assignment below throws, and then the finally block
            // releases base resources before the exception leaves the constructor.
            bool isSuccess = false;
            try
            {
                m_pBaseLegItemEnum = null;
                m_pLegLayerEnum = null;
                // Repeats the assignment the base constructor already made from the same handle.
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
        /// Deletes each non-null enumeration through its native delete routine and clears the
        /// field, so calling this twice deletes nothing the second time.
        /// </summary>
        private unsafe void FreePEnumInterface()
        {
            if(m_pBaseLegItemEnum != null)
            {
                CGBaseLegendItemEnum* pTmp = m_pBaseLegItemEnum;

                if(pTmp != null){Module1.DeleteBaseLegItemEnum(pTmp, 1u);}
                m_pBaseLegItemEnum=null;
            }
            if(m_pLegLayerEnum != null)
            {
                CGLegendLayerEnum* pTmp = m_pLegLayerEnum;

                if(pTmp != null){Module1.DeleteLegLayerEnum(pTmp, 1u);}
                m_pLegLayerEnum=null;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally ensures base cleanup still runs if deleting an enumeration throws;
                // both branches do identical work.
                try
                {
                    FreePEnumInterface();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                try
                {
                    FreePEnumInterface();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
        /// <summary>
        /// Declared again with the same body as the base member, so it yields the same pointer
        /// whether the object is typed as a group or a base item.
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
        /// 是否在图例组内显示图例组标题符号
        /// </summary>
        public unsafe bool IsShowTitle
        {
            get
            {
                // A null native pointer reads as false rather than throwing.
                if (m_native == null)
                    return false;
                return Module1.CXGroupIsShowTitle((CGGroupItem*)(m_native));
            }
            set
            {
                if (m_native == null)
                    return;
                Module1.CXGroupSetIsShowTitle((CGGroupItem*)(m_native), value);
            }
        }
        /// <summary>
        /// 是否需要换列
        /// </summary>
        public unsafe bool IsNewCol
        {
            get
            {
                if (m_native == null)
                    return false;
                return Module1.CXGroupIsNewCol((CGGroupItem*)(m_native));
            }
            set
            {
                if (m_native == null)
                    return;
                Module1.CXGroupSetIsNewCol((CGGroupItem*)(m_native), value);
            }
        }
        /// <summary>
        /// 当前列序号
        /// </summary>
        public unsafe int ColNum
        {
            get
            {
                if (m_native == null)
                    return 0;
                return Module1.CXGroupGetColNum((CGGroupItem*)(m_native));
            }
            set
            {
                if (m_native == null)
                    return ;
                // The value is cast to short without a range check, so values outside
                // -32768..32767 wrap; for example 40000 arrives as -25536.
                Module1.CXGroupSetColNum((CGGroupItem*)(m_native),(short)(value));
            }
        }
        /// <summary>
        /// 组名称
        /// </summary>                    
        public unsafe string GroupName
        {
            set
            {
                // Null or empty names are ignored, so this setter cannot clear an existing name.
                if (m_native == null || string.IsNullOrEmpty(value))
                    return ;
                // The converted ANSI copy is allocated here and freed right after the native call,
                // so it lives only for that call.
                sbyte* strName = Module1.ManagedString2UnmanagedStringA(value);
                if (strName == null)
                    return ;
                Module1.CXSetGroupName((CGGroupItem*)m_native, strName);
                if (((void*)strName != null))
                {
                    Module1.MyFree((void*)(strName));
                    strName = null;
                }
            }
        }

        /// <summary>
        /// 图例组标题项
        /// </summary>
        public unsafe LegendTitleItem GroupTitleItem
        {
            get
            {
                if (m_native == null)
                    return null;
                CGLegendTitleItem* pTmp = null;
                // A new wrapper is built on every read around whatever pointer comes back,
                // including a null one, so this getter returns null only when the group pointer
                // itself is null.
                pTmp = Module1.CXGroupGetLegendTitleItem((CGGroupItem*)m_native);
                IntPtr myPtr = new IntPtr(pTmp);
                return new LegendTitleItem(myPtr);
            }
        }

        /// <summary>
        /// 图例组项数
        /// </summary>
        public unsafe int Count
        {
            get
            {
                if (m_native == null)
                    return 0;
                // Returns the native count directly, or 0 when there is no native group.
                return Module1.CXGroupGetCount((CGGroupItem*)m_native);
            }
        }

        /// <summary>
        /// 从图例组中移去指定的图例项
        /// </summary>
        public unsafe bool RemoveItem(BaseLegendItem item)
        {
            if (m_native == null || item == null)
                return false;
            // The item's Handle is passed as its native pointer; a native result of zero or less
            // is reported as false.
            int ret = Module1.CXGroupRemoveItem((CGGroupItem*)(m_native), (item == null ? null : (GBaseLegendItem*)(((IntPtr)item.Handle).ToPointer())));
            if (ret <= 0)
                return false;
            else
                return true;
        }
        /// <summary>
        /// 设置图例组中包含的图例层（线性表形式）
        /// </summary>
        public unsafe LegendLayerEnum LegendLayers
        {
            set
            {
                if (m_native == null || value == null)
                    return;
                // Hands the native enumeration behind value's Handle to the group; a null value is
                // ignored without error.
                Module1.SetLegendLayers((CGGroupItem*)(m_native), (value == null ? null : (CGLegendLayerEnum*)(((IntPtr)value.Handle).ToPointer())));            
            }
        }

        /// <summary>
        /// 清除所有的图例层
        /// </summary>
        public unsafe bool ClearLegendLayers()
        {
            if (m_native == null)
                return false;
            // Only a positive native result counts as success; zero or negative results report
            // false.
            int ret = Module1.ClearLegendLayers((CGGroupItem*)m_native);
            if (ret <= 0)
                return false;
            else
                return true;            
        }
        /// <summary>
        /// 清除所有的图例项
        /// </summary>
        public unsafe bool ClearLegendItems()
        {
            if (m_native == null)
                return false;
            // Same success rule as ClearLegendLayers: a positive result means true.
            int ret = Module1.CXGroupClearLegendItem((CGGroupItem*)m_native);
            if (ret <= 0)
                return false;
            else
                return true;   
        }
        /// <summary>
        /// 追加一个图例层（必须保证图例组与图例层的坐标是一致的）
        /// </summary>
        public unsafe bool ApppendLegendLayer(LegendLayer legendLayer)
        {
            if (m_native == null || legendLayer == null)
                return false;
            // Returns true only for a positive native result; the group and the layer are expected
            // to share coordinates, and this wrapper does not check that.
            int ret = Module1.CXGroupAppendLegendLayer((CGGroupItem*)m_native, (legendLayer == null ? null : (CGLegendLayer*)(((IntPtr)legendLayer.Handle).ToPointer())));
            if (ret > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 移出指定的图例层
        /// </summary>
        public unsafe bool RemoveLegendLayer(LegendLayer legendLayer)
        {
            if (m_native == null || legendLayer == null)
                return false;
            // The layer is identified by its native pointer; a result of zero or less reports
            // false.
            int ret = Module1.CXGroupRemoveLegendLayer((CGGroupItem*)m_native, (legendLayer == null ? null : (CGLegendLayer*)(((IntPtr)legendLayer.Handle).ToPointer())));
            if (ret > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 包含图例层的个数
        /// </summary>
        public unsafe int LegendLayerCount
        {
            get
            {
                if (m_native == null)
                    return 0;
                // Returns the native layer count, or 0 when the native group is missing.
                return Module1.CXGroupGetLegendLayerCount((CGGroupItem*)m_native);
            }
        }

  
    }
}
