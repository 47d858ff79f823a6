/*
 * Wraps a native resource manager that opens a resource file by path, saves or closes it, and
 * exposes the top level of its resource tree. Root entries come back as SRSGroup wrappers.
 * GetItemByURL resolves a slash-separated path and asks the native node whether it is a group
 * before choosing SRSGroup or SRSItem. Every wrapper it returns borrows its native pointer, so
 * disposing one leaves the tree intact. The null-pointer guards, temporary ANSI string copies and
 * above-zero success test follow the same pattern as SRSItem.
 */
using System;

namespace RalteTec.GeoMap
{
    //=====================================================
    /// <summary>
    /// 地图资源管理类。该类托管C++的CGSRSManager。
    /// </summary>
    public partial class SRSManager : IDisposable
    {
        //C++对象的句柄
        private protected unsafe CGSRSManager* m_native;
        // 是否释放非托管对象
        protected bool m_isFree = false;
        //=====================================================
        /// <summary>
        /// 类的构造函数，参数CGSRSManager* 类型指针对象句柄。
        /// </summary>
        public unsafe SRSManager(IntPtr handle)
        {
            // The pointer is borrowed and m_isFree stays false, so Dispose only clears the pointer
            // and never deletes the native manager.
            m_native = (CGSRSManager*)handle.ToPointer();
            m_isFree = false;
        }
        /// <summary>  
        /// 析构函数执行的实际释放工作方法;该方法用来完成实际释放的工作内容  
        /// </summary>  
        private void DoDispose()
        {
            // Same release path as the non-disposing branch of Dispose; see DoClose.
            DoClose();
        }
        /// <summary>
        /// Frees the native manager only when this object owns it; the pointer is cleared in
        /// every case.
        /// </summary>
        private unsafe void DoClose()
        {
            if (m_isFree && m_native != null)
                Module1.delete(m_native);
            m_native = null;
        }
        //=====================================================
        /// <summary>
        /// 获取CGSRSManager类型指针对象句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // IntPtr.Zero once disposed.
                return new IntPtr(m_native);
            }
        }
        //=====================================================
        /// <summary>
        /// 打开一个资源项。
        /// </summary>
        /// <param name="strPathName">资源项的文件名</param>
        /// <returns>如果操作成功，则返回true;否则返回false</returns>
        public unsafe bool Open(String strPathName)
        {
            if (m_native == null)
                return false;
            // The path is passed as a temporary ANSI copy and freed after the native open returns.
            sbyte* strTmp = Module1.ManagedString2UnmanagedStringA(strPathName);
            int iRet = Module1.CGSRSManager_Open(m_native, strTmp);
            if (strTmp != null) { Module1.CS_free(strTmp); strTmp = null; }
            // A native result of 1 or more gives true; 0 or a negative value gives false.
            return iRet > 0 ? true : false;
        }
        //=====================================================
        /// <summary>
        /// 关闭资源项。
        /// </summary>
        /// <returns>如果操作成功，则返回true;否则返回false</returns>
        public unsafe bool Close()
        {
            if (m_native == null)
                return false;
            // The wrapper keeps its pointer after a native close, so only Dispose makes later
            // calls return their failure values at once.
            int iRet = Module1.CGSRSManager_Close(m_native);
            return iRet > 0 ? true : false;
        }
        //=====================================================
        /// <summary>
        /// 保存资源管理对资源项的修改。
        /// </summary>
        /// <returns>如果操作成功，则返回true;否则返回false</returns>
        public unsafe bool Save()
        {
            if (m_native == null)
                return false;
            // Writes through the same native manager; the managed side does not check that Open
            // succeeded first.
            int iRet = Module1.CGSRSManager_Save(m_native);
            return iRet > 0 ? true : false;
        }
        //=====================================================
        /// <summary>
        /// 获取资源树的子树个数。
        /// </summary>
        /// <returns>如果操作失败，则返回0</returns>
        public unsafe int GetItemCount()
        {
            if (m_native == null)
                return 0;
            // Valid indices for GetItem and RemoveItem run from 0 to this count minus one, for
            // example 0..2 for a count of 3.
            return Module1.CGSRSManager_GetItemCount(m_native);
        }
        //=====================================================
        /// <summary>
        /// 获取资源树子项（即资源树的子树）。
        /// </summary>
        /// <param name="index">指定子树的索引值。范围是[0..（资源项子项个数-1）]</param>
        /// <returns>如果操作成功，则返回资源组SRSGroup类型的对象；否则返回null。</returns>
        public unsafe SRSGroup GetItem(int index)
        {
            if (m_native == null)
                return null;
            // An out-of-range index is left to the native side; a null result becomes null here
            // rather than an empty wrapper.
            CGSRSGroup* pGroupHandle = Module1.CGSRSManager_GetItem(m_native, index);
            if (pGroupHandle == null)
                return null;
            IntPtr ptItem = new IntPtr(pGroupHandle);
            // Every root entry is wrapped as SRSGroup, whatever the kind of the native node.
            return new SRSGroup(ptItem);

        }
        //=====================================================
        /// <summary>
        /// 在根项中删除指定索引的资源节点。
        /// </summary>
        /// <param name="index">指定节点的索引值</param>
        /// <returns>如果操作成功，则返回true;否则返回false，此时用户可以通过调用GeoGlobal的GetLastResult方法取得操作结果的描述。</returns>
        public unsafe bool RemoveItem(int index)
        {
            if (m_native == null)
                return false;
            // Any SRSGroup returned earlier for this index still wraps the same raw pointer and is
            // not updated by the removal.
            int iRet = Module1.CGSRSManager_RemoveItem(m_native, index);
            return iRet > 0 ? true : false;
        }
        //=====================================================
        /// <summary>      
        /// 根据URL在资源项中检索资源，地图文档资源项的URL定义为:/group0/graoup00/item。/符号是资源组的分隔符。
        /// 一个URL是由0个或多个组（由资源组SRSGroup类定义）和1个资源对象（由SRSItem类定义）组成，一个URL路径的查询可以如定义的URL那样定位到资源组、也可以定位到见面资源对象。
        /// </summary>
        /// <param name="strURL">查询URL路径</param>
        /// <returns>如果操作成功,则返回目标资源SRSItem类型的对象;否则返回null,表示没有查找到</returns>
        public unsafe SRSItem GetItemByURL(String strURL)
        {
            // A null URL returns before any unmanaged copy is made, so nothing needs freeing on
            // that path.
            if (m_native == null || strURL == null)
                return null;

            sbyte* strTmp = Module1.ManagedString2UnmanagedStringA(strURL);
            // For example, "/group0/item" that resolves to a plain item gives a non-null pointer
            // whose IsGroup is false, so an SRSItem is built; a URL naming group0 alone gives an
            // SRSGroup.
            CGSRSItem* pItemHandle = Module1.CGSRSManager_GetItemByURL(m_native, strTmp);
            if (pItemHandle != null)//已经检索到
            {
                SRSItem oItem = null;

                //判断检索到的东西是不是资源组                                                
                if (Module1.CGSRSItem_IsGroup(pItemHandle))//资源组
                {
                    // Built as SRSGroup so callers can cast the returned SRSItem to reach group
                    // methods such as GetItemCount.
                    IntPtr ptItem = new IntPtr(pItemHandle);
                    oItem = new SRSGroup(ptItem);
                }
                else//资源项
                {
                    IntPtr ptItem = new IntPtr(pItemHandle);
                    oItem = new SRSItem(ptItem);
                }
                // The URL copy is freed on both the found and not-found paths before returning.
                if (strTmp != null) { Module1.CS_free(strTmp); strTmp = null; }
                return oItem;
            }
            if (strTmp != null) { Module1.CS_free(strTmp); strTmp = null; }
            return null;//没有查到
        }
        //=====================================================
        /// <summary>
        /// 析构函数,用来完成实际释放的工作内容
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                DoDispose();  //---用来完成实际的析构工作
            }
            else
            {
                DoClose();
            }
        }
        //=====================================================        
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); 
        }
    }
}
