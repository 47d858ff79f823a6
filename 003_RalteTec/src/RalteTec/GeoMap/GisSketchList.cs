/*
 * Wraps a native sketch-node list behind a NativeSketchList holder and forwards count, indexing,
 * deletion, active-node and layer-update requests to Module1 functions. Every member first checks
 * whether the holder converts to a null pointer and then returns a neutral value (0, null or
 * false). DeleteNode and UpdateTo also raise DeleteSketchNode and UpdateSketchData after the
 * native call, so subscribers learn the outcome. The class has no finalizer, so the holder is only
 * disposed through Dispose().
 */
using System;
using GeoObjects = RalteTec.GeoObjects;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 编辑节点信息序列的类
    /// </summary>
    public unsafe partial class GisSketchList : IDisposable
    {
        private readonly NativeSketchList m_native;

        /// <summary>
        /// Wraps a native sketch list owned by its map view; disposing the wrapper does not delete it.
        /// </summary>
        public GisSketchList(IntPtr handle)
        {
            // The pointer is attached first and the free flag is cleared after it. Both steps must
            // happen before any member uses the holder.
            this.m_native = new NativeSketchList();
            this.m_native.op_Assign((CGGisSketchList*)handle.ToPointer());
            this.m_native.SetFreeFlag(false);
        }

        /// <summary>
        /// 获取或设置本机句柄
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                // Converts the holder to its raw pointer. This is IntPtr.Zero when nothing is
                // attached.
                return new IntPtr((CGGisSketchList*)m_native);
            }
        }

        /// <summary>
        /// 获取节点的总数量
        /// </summary>
        public int Count
        {
            get
            {
                // With no attached list the count is 0, so a loop over the indexer runs zero
                // times.
                if ((CGGisSketchList*)m_native == null)
                    return 0;
                else
                    return Module1.CGGisSketchList_GetCount(m_native);
            }
        }

        /// <summary>
        /// 指定下标索引的节点
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public SketchNode this[int index]
        {
            get
            {
                if ((CGGisSketchList*)m_native == null)
                    return null;
                else
                {
                    // A native null result, for example from an index the list does not hold,
                    // becomes a null return rather than an exception.
                    CGSketchNode* pSketchNode = Module1.CGGisSketchList_GetAt(m_native, index);
                    if (pSketchNode == null)
                        return null;
                    else
                    {
                        IntPtr ptr = new IntPtr(pSketchNode);
                        // Each indexer call builds a new SketchNode around the same native node.
                        // Two reads of one index give distinct wrapper objects.
                        SketchNode node = new SketchNode(ptr);
                        return node;
                    }
                }
            }
        }


        /// <summary>
        /// 从序列中删除一个节点（节点本身不会从内存中删掉）
        /// </summary>
        /// <param name="index"></param>
        /// <returns>删除结果</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool DeleteNode(int index)
        {
            // A negative index or a missing list returns false before any native call, and no
            // DeleteSketchNode event is raised.
            if (index < 0 || (CGGisSketchList*)m_native == null)
                return false;
            else
            {
                int res = Module1.CGGisSketchList_DeleteNode(m_native, index);
                bool bDel = res > 0 ? true : false;
                // The event fires for failed deletions too. The args carry the requested index and
                // whether the native result was above 0.
                SketchEventArgs args = new SketchEventArgs(index, bDel);
                raise_DeleteSketchNode(this, args);
                return res > 0 ? true : false;
            }
        }

        /// <summary>
        /// 清空序列中的节点（节点本身不会从内存中删掉）
        /// </summary>
        /// <returns>成功返回true;失败返回false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Clear()
        {
            if ((CGGisSketchList*)m_native == null)
                return false;
            else

            {
                // Unlike DeleteNode, clearing raises no event. Only a native result above 0 counts
                // as success.
                int res = Module1.CGGisSketchList_DeleteAllNode(m_native);
                return res > 0 ? true : false;
            }
        }

        /// <summary>
        /// 获取指定节点的索引
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public int GetNodeIndex(SketchNode node)
        {
            // Returns 0 for a null node or a missing list. That is the same value the native call
            // gives for the first node.
            if (node == null || (CGGisSketchList*)m_native == null)
                return 0;
            else
            {
                int res = Module1.CGGisSketchList_GetIndex(m_native, node == null ? (CGSketchNode*)0 : (CGSketchNode*)node.Handle.ToPointer());
                return res;
            }
        }

        /// <summary>
        /// 获取当前激活节点的索引(可读可写)
        /// </summary>
        public int ActiveNode
        {
            get
            {
                if ((CGGisSketchList*)m_native == null)
                    return 0;
                else
                {
                    int res = Module1.CGGisSketchList_GetActiveNode(m_native);
                    return res;
                }
            }
            set
            {
                // With no attached list the assignment is silently dropped.
                if ((CGGisSketchList*)m_native == null)
                    return;
                else
                {
                    Module1.CGGisSketchList_SetActiveNode(m_native, value);
                }
            }

        }

        /// <summary>
        /// 把草图更新到相应图层的指定要素里面
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool UpdateTo()
        {
            if ((CGGisSketchList*)m_native == null)
                return false;
            else
            {
                // The native result is turned into a bool once. That bool is both reported to
                // UpdateSketchData subscribers, with index 0, and returned.
                int res = Module1.CGGisSketchList_UpdateLayerSketch(m_native);
                bool bUpdate = res > 0 ? true : false;
                SketchEventArgs args = new SketchEventArgs(0, bUpdate);
                raise_UpdateSketchData(this, args);
                return bUpdate;
            }
        }

        // 增加节点
        public event SketchEventHandler CreateSketchNode;

        protected void raise_CreateSketchNode(Object value0, SketchEventArgs value1)
        {
            // Copying the delegate into a local first means a handler removed between the null
            // check and the call cannot cause a null invocation. The other raise_ methods follow
            // the same pattern.
            SketchEventHandler tmpEvent = CreateSketchNode;
            if (tmpEvent != null)
                tmpEvent(value0, value1);
        }

        //删除节点
        public event SketchEventHandler DeleteSketchNode;

        protected void raise_DeleteSketchNode(Object value0, SketchEventArgs value1)
        {
            SketchEventHandler tmpEvent = DeleteSketchNode;
            if (tmpEvent != null)
                tmpEvent(value0, value1);
        }

        // 保存需要更新的节点数据
        public event SketchEventHandler SaveSketchData;

        protected void raise_SaveSketchData(Object value0, SketchEventArgs value1)
        {
            SketchEventHandler tmpEvent = SaveSketchData;
            if (tmpEvent != null)
                tmpEvent(value0, value1);
        }

        // 更新节点数据
        public event SketchEventHandler UpdateSketchData;

        protected void raise_UpdateSketchData(Object value0, SketchEventArgs value1)
        {
            SketchEventHandler tmpEvent = UpdateSketchData;
            if (tmpEvent != null)
                tmpEvent(value0, value1);
        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
        {
            if (a)
            {
                // The finally block makes sure the holder is disposed even if
                // ReleaseNativeSketchList throws. Dispose(false) releases nothing in this class.
                try
                {
                    ReleaseNativeSketchList();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        public void ReleaseNativeSketchList()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
