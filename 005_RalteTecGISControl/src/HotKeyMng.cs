/*
 * Wraps a native hotkey list reached through a NativeHotKeyHandle, and forwards removal, clearing,
 * XML save and load, and counting to Module1 functions. Each operation checks that the native
 * pointer is non-null and converts its string arguments to native ANSI strings. It then calls the
 * native function, frees those strings, and maps the returned count to a bool (true only when
 * positive). The constructor allocates and attaches the native object, and Dispose(true) is the
 * path that disposes the handle.
 */
using System;
using System.Collections.Generic;

namespace RalteTec.GISControl
{
    /// <summary>
    /// HotKeyMng C#包装类
    /// </summary>
    public class HotKeyMng : IDisposable
    {
        /// <summary>
        /// Every public method reaches the native object through op_MemberSelection on this handle,
        /// after testing its pointer for null.
        /// </summary>
        private readonly NativeHotKeyHandle m_native;

        /// <summary>
        /// Creates the native hotkey list, empty, owned by this object.
        /// </summary>
        public HotKeyMng()
        {
            m_native = new NativeHotKeyHandle();
            unsafe
            {
                // The allocation is sized with sizeof(CGHotKey) and handed to the handle, which
                // from then on is what Dispose(true) disposes.
                m_native.Attach((CGHotKey*)Module1.@new((uint)sizeof(CGHotKey)));
            }
        }

        private void ReleaseManaged()
        {
            ReleaseNative();
        }

        private void ReleaseNative()
        {
        }

        /// <summary>
        /// Dispose() passes true; the finally block disposes the handle even if ReleaseManaged
        /// throws. With false, only ReleaseNative runs and the handle is left alone.
        /// </summary>
        protected virtual void Dispose(bool bDispose)
        {
            if (bDispose)
            {
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
            else
            {
                ReleaseNative();
            }
        }

        /// <summary>
        /// 删除某组热键的某个名称的热键,如果group为空串或name为空串,则删除失败
        /// </summary>
        /// <param name="group">组</param>
        /// <param name="name">名称</param>
        /// <returns>如果删除成功则返回true,否则返回false</returns>
        public bool Remove(string group, string name)
        {
            bool bOk = false;
            unsafe
            {
                // A null or empty group or name returns false without calling native code.
                if ((CGHotKey*)m_native != null && !String.IsNullOrEmpty(group) && !String.IsNullOrEmpty(name))
                {
                    sbyte* pGroup = Module1.ManagedString2UnmanagedStringA(group);
                    sbyte* pName = Module1.ManagedString2UnmanagedStringA(name);

                    // Success depends on the native result: for example, a result of 0 when
                    // nothing matched gives false, and 1 gives true.
                    int nCount = Module1.Remove(NativeHotKeyHandle.op_MemberSelection(m_native), pGroup, pName);

                    // Both strings are freed right after the native call, whatever it returned.
                    if (pGroup != null) Module1.DeleteUnmanagedStringA(pGroup);
                    if (pName != null) Module1.DeleteUnmanagedStringA(pName);

                    bOk = nCount > 0 ? true : false;
                }
            }
            return bOk;
        }

        /// <summary>
        /// 清空所有的热键
        /// </summary>
        public bool Clear()
        {
            bool bOk = false;
            unsafe
            {
                if ((CGHotKey*)m_native != null)
                {
                    int nCount = Module1.Clear(NativeHotKeyHandle.op_MemberSelection(m_native));
                    // Only a positive native result counts as success, so a result of 0 reports
                    // false even though the call was made.
                    bOk = nCount > 0 ? true : false;
                }
            }
            return bOk;
        }

        /// <summary>
        /// 将所有的热键保存到指定的XML文件中
        /// </summary>
        /// <param name="filePath">XML文件的全路径</param>
        /// <returns>保存成功则返回true,否则返回false</returns>
        public bool Save(string filePath)
        {
            bool bOk = false;
            unsafe
            {
                if ((CGHotKey*)m_native != null)
                {
                    sbyte* pXmlFilePath = Module1.ManagedString2UnmanagedStringA(filePath);
                    int numCount = Module1.Save(NativeHotKeyHandle.op_MemberSelection(m_native), pXmlFilePath);
                    if (pXmlFilePath != null) Module1.DeleteUnmanagedStringA(pXmlFilePath);
                    // The pointer is nulled after freeing so it cannot be reused later in this
                    // block.
                    pXmlFilePath = null;

                    bOk = numCount > 0 ? true : false;
                }
            }
            return bOk;
        }

        /// <summary>
        /// 从指定的XML热键信息文件中加载热键列表到HotKeyMng的列表中
        /// </summary>
        /// <param name="filePath">XML文件的全路径</param>
        /// <returns>如果成功则返回true,否则返回false</returns>
        public bool Load(string filePath)
        {
            bool bOk = false;
            unsafe
            {
                if ((CGHotKey*)m_native != null)
                {
                    sbyte* pXmlFilePath = Module1.ManagedString2UnmanagedStringA(filePath);
                    int numCount = Module1.Load(NativeHotKeyHandle.op_MemberSelection(m_native), pXmlFilePath);
                    if (pXmlFilePath != null) Module1.DeleteUnmanagedStringA(pXmlFilePath);
                    pXmlFilePath = null;

                    // As with Save, success means the native call returned a positive count.
                    bOk = numCount > 0 ? true : false;
                }
            }
            return bOk;
        }

        /// <summary>
        /// 返回热键列表中的SgHotKey的个数
        /// </summary>
        /// <returns>整型的个数,如果为0则表示列表为空</returns>
        public int GetCount()
        {
            int numCount = 0;
            unsafe
            {
                if ((CGHotKey*)m_native != null)
                {
                    // A null native pointer also yields 0, so callers cannot tell it apart from an
                    // empty list.
                    numCount = Module1.GetCount(NativeHotKeyHandle.op_MemberSelection(m_native));
                }
            }
            return numCount;
        }

        /// <summary>
        /// Runs the managed-release path, which disposes the native handle, then suppresses
        /// finalization.
        /// </summary>
        public void Dispose()
        {
        // 调用执行实际清理工作的受保护的版本
            Dispose(true);
        // 由于执行了所有需要的清理工作，请不要调用对象上的 Finalize
            GC.SuppressFinalize(this);
        }
    }
}
