/*
 * Wraps a pointer to a native resource-tree node and forwards name, parent-group and XML calls to
 * native functions. Every method first checks the pointer and returns false, an empty string or
 * null when it is null, which is also the state after Dispose. Strings go out as temporary
 * unmanaged ANSI copies that are freed after the call, and native integer results above zero count
 * as success. Whether Dispose deletes the native node depends on m_isFree; handles passed to the
 * public constructor are never freed.
 */
using System;

namespace RalteTec.GeoMap
{
    //=====================================================
    /// <summary>
    /// SRSItem类代表地图文档资源结构单元―资源项。一个资源项对应着地图资源结构体系中的一个节点。
    /// </summary>
    public partial class SRSItem : IDisposable
    {
        //C++对象的句柄
        private protected unsafe CGSRSItem* m_native;
        // 是否释放非托管对象
        protected bool m_isFree = false;
        //=====================================================
        /// <summary>
        /// 类的构造函数，参数CGSRSItem类型指针对象句柄。
        /// </summary>
        public unsafe SRSItem(IntPtr handle)
        {
            // The handle is borrowed, so this wrapper never deletes it. A zero handle gives an
            // object whose calls all return their failure values.
            m_native = (CGSRSItem*)handle.ToPointer();
            m_isFree = false;
        }
        /// <summary>  
        /// 析构函数执行的实际释放工作方法;该方法用来完成实际释放的工作内容  
        /// </summary>  
        private void DoDispose()
        {
            // Explicit disposal does no more than DoClose.
            DoClose();
        }
        /// <summary>
        /// Frees the native item only when this object created it (m_isFree); the pointer is
        /// cleared in every case.
        /// </summary>
        private unsafe void DoClose()
        {
            if (m_isFree && m_native != null)
                Module1.delete(m_native);
            // The pointer is cleared even when it is not owned, so every later call takes its
            // null-guard branch.
            m_native = null;
        }
        //=====================================================
        /// <summary>
        /// 获取CGSRSItem类型指针对象句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // Yields IntPtr.Zero once disposed, because m_native is then null.
                return new IntPtr(m_native);
            }
        }

        //=====================================================
        /// <summary>
        /// 给地图文档资源结构体系的单元（如图层）指定一个资源名称。通常资源名称与单元名称一样。
        /// </summary>
        /// <param name="strName">资源的名称</param>
        /// <returns>如果操作成功，则返回true；否则返回false</returns>
        public unsafe bool SetName(String strName)
        {
            if (m_native == null)
                return false;
            // Temporary unmanaged copy of the name; it must outlive the native call and is freed
            // right after it.
            sbyte* strTmp = Module1.ManagedString2UnmanagedStringA(strName);
            int iRet = Module1.CGSRSItem_SetName(m_native, strTmp);
            if (strTmp != null) { Module1.CS_free(strTmp); strTmp = null; }
            // Only native results above zero count as success: 1 gives true, while 0 or -1 give
            // false.
            return iRet > 0 ? true : false;
        }
        //=====================================================
        /// <summary>
        /// 获取资源的名称。
        /// </summary>
        /// <returns>返回资源名称。若操作失败，则返回String类型的空值</returns>
        public unsafe String GetName()
        {
            if (m_native == null)
                return String.Empty;
            // The native buffer is copied into a managed string and is not freed by this method; a
            // null buffer yields String.Empty.
            sbyte* pszValue = Module1.CGSRSItem_GetName(m_native);
            if (pszValue == null)
                return String.Empty;

            return Module1.UnManagedString2ManagedStringA(pszValue);
        }
        //=====================================================
        /// <summary>
        /// 判断当前的资源节点是否为资源组。所谓资源组就是地图文档资源结构体系中有一个或多个子节点的节点。图层组是SRSGroup的类型。
        /// </summary>
        /// <returns>如果当前资源节点是资源组，则返回true; 否则返回false。</returns>
        public unsafe bool IsGroup()
        {
            if (m_native == null)
                return false;
            // SRSManager.GetItemByURL uses the same native check to decide whether to build an
            // SRSGroup or an SRSItem.
            return Module1.CGSRSItem_IsGroup(m_native);
        }
        //=====================================================
        /// <summary>
        /// 获得图层的父亲节点，该父亲节点应该是一个图层组。
        /// </summary>
        /// <returns>返回图层的父亲节点，该节点是一个图层。SRSGroup类型</returns>
        public unsafe SRSGroup GetGroup()
        {
            if (m_native == null)
                return null;
            // The parent pointer is wrapped without a null check, so a node with no group still
            // yields an SRSGroup whose calls report failure. Disposing that wrapper never frees
            // the parent.
            CGSRSGroup* pGroupHandle = Module1.CGSRSItem_GetGroup(m_native);
            IntPtr ptrGroupItem = new IntPtr(pGroupHandle);
            return new SRSGroup(ptrGroupItem);
        }
        //=====================================================
        /// <summary>
        /// 将XML文档格式的资源描述解析为资源对象。
        /// </summary>
        /// <param name="strXML">一个完整的XML格式字符串,它定义了资源项目的一些描述内容，每一种资源项目的XML描述有别于其他类型。</param>
        /// <returns>如果资源能解析通过，则为资源描述参数对象赋值，并且返回true;否则返回false</returns>
        public unsafe bool FromXML(String strXML)
        {
            if (m_native == null)
                return false;
            // Same pattern as SetName: a temporary ANSI copy is freed after the native parse, and
            // only results above zero report success.
            sbyte* strTmp = Module1.ManagedString2UnmanagedStringA(strXML);
            int iRet = Module1.CGSRSItem_FromXML(m_native, strTmp);
            if (strTmp != null) { Module1.CS_free(strTmp); strTmp = null; }
            return iRet > 0 ? true : false;
        }
        //=====================================================
        /// <summary>
        /// 将资源对象组装为XML格式的资源描述。
        /// </summary>
        /// <returns>如果组装成功，则返回一个String类型的对象，它对资源对象参数的描述采用XML文档格式；否则返回一个String的空值</returns>
        public unsafe String ToXML()
        {
            if (m_native == null)
                return String.Empty;
            // An empty string covers both a disposed wrapper and a native null result, so callers
            // cannot tell the two apart.
            sbyte* pszValue = Module1.CGSRSItem_ToXML(m_native);
            if (pszValue == null)
                return String.Empty;

            return Module1.UnManagedString2ManagedStringA(pszValue);
        }
        //=====================================================
        /// <summary>
        /// 析构函数,用来完成实际释放的工作内容
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            // Both branches end in DoClose, so the flag does not change what is released.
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
            // Finalization is skipped because the native pointer has already been handled.
            GC.SuppressFinalize(this); 
        } 
    }
}
