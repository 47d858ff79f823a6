using System;

namespace RalteTec.GeoMap
{
    //=====================================================
    /// <summary>
    /// SRSGroup类代表地图文档资源结构单元―资源组。一个资源组对应着地图资源结构体系中的一个节点。
    /// 资源组有子节点，它由实例化SRSItem类的一个或多个对象组成。或由资源组SRSGroup类组成。
    /// 通过SRSGroup类提供的方法可以对资源组及其组成对象执行资源管理操作。如：增加、删除、浏览和访问等操作方法。
    /// </summary>
    public partial class SRSGroup : SRSItem
    {        
        //真正C++对象的句柄
        private unsafe CGSRSGroup* m_extnative;    
        /// <summary>
        /// Wraps an existing native group without owning it; both pointers name the same object.
        /// </summary>
        public unsafe SRSGroup(IntPtr handle)
            : base(handle)
        {
            m_extnative = (CGSRSGroup*)handle.ToPointer();
        }
        /// <summary>
        /// A new, empty group: its native object is created here and freed with this object.
        /// </summary>
        public unsafe SRSGroup()
            : base(IntPtr.Zero)
        {
            m_extnative = (CGSRSGroup*)Module1.@new((uint)sizeof(CGSRSGroup));
            m_native = (CGSRSItem*)m_extnative;
            m_isFree = true;
        }
        //=====================================================
        /// <summary>
        /// 复制资源组。它复制出一个行为上完全相同的资源组对象。
        /// </summary>
        /// <returns>如果克隆成功，则返回资源组SRSGroup类型的对象；否则返回null</returns>
        public unsafe SRSGroup Clone()
        {     
            SRSGroup par = null;
            // Clone builds an empty managed group first, and the native call then fills its
            // m_extnative from this group's pointer.
            par = new SRSGroup();

            // The native clone result is ignored, so a failed copy still returns the new wrapper.
            Module1.CGSRSGroup_Clone(par.m_extnative, m_extnative);        
            return par;
        }
        //=====================================================
        /// <summary>
        /// 获取该资源组中资源组子项（即资源组的子节点）的个数。
        /// </summary>
        /// <returns>如果操作失败，则返回值为0</returns>
        public unsafe int GetItemCount()
        {
            // Groups test m_extnative and not the base m_native, so the two pointers must stay
            // consistent.
            if (m_extnative == null)
                return 0;
            return Module1.CGSRSGroup_GetItemCount(m_extnative);
        }
        //=====================================================
        /// <summary>
        /// 在子项中查询一个资源的地址。
        /// </summary>
        /// <param name="index">查询索引值（从0开始查起）</param> 
        /// <returns>如果操作成功，则返回资源类SRSItem类型的对象；否则返回null</returns>
        public unsafe SRSItem GetItem(int index)
        {
            if (m_extnative == null)
                return null;

            // The index is passed to native code unchecked; an out-of-range index is expected to
            // come back as null.
            CGSRSItem* pItemHandle = Module1.CGSRSGroup_GetItem(m_extnative, index);
            if (pItemHandle == null)
                return null;

            IntPtr ptItem = new IntPtr(pItemHandle);
            // The child is always wrapped as a plain SRSItem, even when it is a group;
            // GetItemByURL checks IsGroup for that case.
            return new SRSItem(ptItem);
        }       
        //=====================================================
        /// <summary>
        /// 在子项中删除指定索引的资源节点。
        /// </summary>
        /// <param name="index">指定节点的索引值</param> 
        /// <returns>如果操作成功，则返回true;否则返回false，此时用户可以通过调用GeoGlobal的GetLastResult方法取得操作结果的描述。</returns>
        public unsafe bool RemoveItem(int index)
        {
            if (m_extnative == null)
                return false;
            int iRet = Module1.CGSRSGroup_RemoveItem(m_extnative, index);
            // On failure the detailed reason comes from GeoGlobal's last-result call, not from
            // this bool.
            return iRet > 0 ? true : false;
          
        }
    }
}
