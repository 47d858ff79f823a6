/*
 * Wraps a native edit history manager (CGEditHistory*) together with a listener
 * (CEdidtHistoryListener*). Most operations first check that both pointers are set and that
 * Module1.cum accepts the listener; otherwise they return 0, false or IntPtr.Zero without any
 * native call. Count checks only the manager. Edits are grouped into transactions: Start with a
 * non-empty token, Append one or more AtomOperData records, then End, after which Undo and Redo
 * can run. Redo and undo notifications reach managed code in two ways. RegisteEditHistoryCallback
 * gives the listener native function pointers to two delegates. The two event accessors register
 * the listener with the manager when the first handler is added and unregister it when the last
 * one is removed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 编辑记录管理类
    /// </summary>
    /// <remarks>
    /// 编辑记录管理类，包括编辑记录添加、管理等功能
    /// 当系统需要撤销、重做或者保存操作记录时，会调用编辑记录管理类
    /// </remarks>
    public partial class EditHistory : System.IDisposable
    {
        // 编辑记录管理器
        unsafe private CGEditHistory* m_native = default(CGEditHistory*);
        // 事件监听器
        unsafe private CEdidtHistoryListener* m_listener = default(CEdidtHistoryListener*);
        // 是否由本身管理
        private bool m_isFree;
        /// <summary>
        /// These handles keep the two callback delegates reachable, so the GC cannot collect them
        /// while native code still holds their function pointers.
        /// </summary>
        System.Runtime.InteropServices.GCHandle m_hDelegateHandleBeforeRedoUndo;
        System.Runtime.InteropServices.GCHandle m_hDelegateHandleAfterRedoUndo;

        /// <summary>
        /// Managed handler lists behind the two events. A null list means no subscriber, and the
        /// event accessors test exactly that to decide when to register or unregister on the native
        /// side.
        /// </summary>
        private EditHistory.EditHistoryHandle m_BeforeRedoUndoEvent;
        private EditHistory.EditHistoryHandle m_AfterRedoUndoEvent;

        /// <summary>
        /// With disposing true the call goes through Y4Free, which only calls Y3Free, so both paths
        /// reach the same release.
        /// </summary>
        virtual protected void Dispose([MarshalAs(UnmanagedType.I1)] bool disposing)
        {
            if (disposing)
            {
                Y4Free();
            }
            else
            {
                Y3Free();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// 编辑记录管理器句柄
        /// </summary>
        public unsafe System.IntPtr Handle
        {
            // Gives IntPtr.Zero when no native manager is attached.
            get
            {
                System.IntPtr result;
                System.IntPtr pointer = new System.IntPtr(m_native);
                result = pointer;
                return result;
            }
        }
        /// <summary>
        /// 将开发环境添加到对应的编辑记录链上
        /// </summary>
        /// <remarks>
        /// 哪一个开发环境将其数据添加到编辑记录管理器上，一个开发环境的所有编辑记录归并在一起，包括图形编辑记录、属性编辑记录、图层控制管理器编辑记录和图形窗口编辑记录等等
        /// </remarks>
        public unsafe int AppendDevEnv(System.IntPtr envHandle)
        {
            // Returns Module1.fjh's value unchanged. A failed guard (no listener, no manager, a
            // zero handle, or Module1.cum false) also yields 0, so the value alone cannot tell the
            // two cases apart.
            int result;
            if ((m_listener != default(CEdidtHistoryListener*))
                && (envHandle != IntPtr.Zero)
                && (m_native != default(CGEditHistory*))
                && (Module1.cum(m_listener)))
            {
                int appended = Module1.fjh(m_native, envHandle.ToPointer());
                result = appended;
            }
            else
            {
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// 根据索引号获取开发环境句柄
        /// </summary>
        public unsafe System.IntPtr GetDevEnv(int index)
        {
            System.IntPtr result;
            if ((m_listener != default(CEdidtHistoryListener*))
                && (m_native != default(CGEditHistory*))
                && (index >= 0)
                && (Module1.cum(m_listener)))
            {
                System.IntPtr envHandle;
                // The native value comes back as an int and is widened into an IntPtr. A negative
                // index skips the native call and yields IntPtr.Zero.
                int envValue = Module1.fjg(m_native, index);
                envHandle = new System.IntPtr(envValue);
                result = envHandle;
            }
            else
            {
                result = IntPtr.Zero;
            }
            return result;

        }
        /// <summary>
        /// 将指定开发环境从对应的编辑记录链中删除
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool DeleteDevEnv(System.IntPtr envHandle)
        {
            bool result;
            if ((m_listener != default(CEdidtHistoryListener*))
                && (envHandle != IntPtr.Zero)
                && (m_native != default(CGEditHistory*))
                && (Module1.cum(m_listener)))
            {
                // A zero handle or a failed guard gives false without calling Module1.fjf.
                bool deleted = Module1.fjf(m_native, envHandle.ToPointer());
                result = deleted;
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 编辑记录链个数
        /// </summary>
        public unsafe int Count
        {
            get
            {
                int result;
                if ((m_native != default(CGEditHistory*)))
                {
                    // Count needs only the manager pointer; every other query here also requires
                    // the listener and Module1.cum.
                    result = Module1.fld(m_native);
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }
        /// <summary>
        /// 开始运行一个业务
        /// </summary>
        /// <param name="actionToken">业务的唯一值，在Start、Append和End之间必须要相同，可以认为这是一个操作token，value</param>
        /// <remarks>
        /// 执行完毕一个完整的事务(Start()....Append()....End()),才可以执行撤消或重做操作
        /// </remarks>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool Start(string actionToken)
        {
            bool result;
            if ((m_listener != default(CEdidtHistoryListener*))
                && (!string.IsNullOrEmpty(actionToken))
                && (m_native != default(CGEditHistory*))
                && (Module1.cum(m_listener)))
            {
                // The token is converted to an unmanaged narrow string for the native call. After
                // fje returns, whatever its result, the string is passed to Module1.dic and the
                // local is cleared. A null conversion result gives false.
                sbyte* token = Module1.ManagedString2UnmanagedStringA(actionToken);
                if (token != default(sbyte*))
                {
                    int started = Module1.fje(m_native, token);
                    Module1.dic(token);
                    token = default(sbyte*);
                    byte flag;
                    // Any positive fje result counts as success: 1 gives true, while 0 or -1 gives
                    // false.
                    if (started > 0)
                    {
                        flag = 1;
                    }
                    else
                    {
                        flag = 0;
                    }

                    result = flag != 0;
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 添加一个编辑记录
        /// </summary>
        unsafe public int Append(AtomOperData aod)
        {
            int result;
            if ((m_listener != default(CEdidtHistoryListener*))
                && (m_native != default(CGEditHistory*))
                && (aod != default(AtomOperData))
                && (Module1.cum(m_listener)))
            {
                int appended;
                GAtomOperData* dataPtr;
                if (aod == default(AtomOperData))
                {
                    dataPtr = default(GAtomOperData*);
                }
                else
                {
                    // The wrapper's virtual Handle supplies the pointer, so a VectorAtomOperData
                    // or LayoutAtomOperData passes its own typed record.
                    IntPtr dataHandle = aod.Handle;
                    dataPtr = (GAtomOperData*)(dataHandle.ToPointer());
                }
                appended = Module1.fjd(m_native, dataPtr);
                // A positive result means the history accepted the record, so the wrapper's base
                // m_isFree is cleared to show it no longer manages the record. On 0 or less the
                // flag is left as it was.
                if (appended > 0)
                {
                    aod.m_isFree = false;
                }
                result = appended;
            }
            else
            {
                result = 0;
            }
            return result;

        }
        /// <summary>
        /// 结束本次事务
        /// </summary>
        /// <remarks>
        /// 在Undo/Redo之前，要保证最后一次记录是结束（EndAction）后，并且在发生其他事务之前进行Undo操作
        /// </remarks>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool End()
        {
            bool result;
            if ((m_listener != default(CEdidtHistoryListener*))
                && (m_native != default(CGEditHistory*))
                && (Module1.cum(m_listener)))
            {
                byte flag;
                // As with Start, only a positive fjc result maps to true.
                if (Module1.fjc(m_native) > 0)
                {
                    flag = 1;
                }
                else
                {
                    flag = 0;
                }

                result = flag != 0;
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 重置历史记录缓存
        /// </summary>
        /// <remarks>
        /// 图形窗口重绘的时候调用这个函数
        /// </remarks>
        [return: MarshalAs(UnmanagedType.I1)]
        public unsafe bool Reset()
        {
            bool result;
            if ((m_listener != default(CEdidtHistoryListener*))
                && (m_native != default(CGEditHistory*))
                && (Module1.cum(m_listener)))
            {
                byte flag;
                // Only a positive fjb result maps to true; 0 or a negative value gives false.
                if (Module1.fjb(m_native) > 0)
                {
                    flag = 1;
                }
                else
                {
                    flag = 0;
                }

                result = flag != 0;
            }
            else
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 执行撤消操作
        /// </summary>
        public unsafe void Undo()
        {
            // No result is reported, so a failed guard cannot be detected by the caller. Redo
            // below behaves the same way.
            if ((m_listener != default(CEdidtHistoryListener*))
                && (m_native != default(CGEditHistory*))
                && (Module1.cum(m_listener)))
            {
                Module1.fja(m_native);
            }
        }
        /// <summary>
        /// 执行重做操作
        /// </summary>
        public unsafe void Redo()
        {
            if ((m_listener != default(CEdidtHistoryListener*))
                && (m_native != default(CGEditHistory*))
                && (Module1.cum(m_listener)))
            {
                Module1.fiz(m_native);
            }
        }
        /// <summary>
        /// 删除当前开发环境以前的所有编辑记录
        /// </summary>
        /// <remarks>
        /// 将当前开发环境的记录设置为未修改之前,并将所有的未修改记录删除
        /// </remarks>
        public unsafe int RemovePreData()
        {
            int result;
            if ((m_listener != default(CEdidtHistoryListener*))
                && (m_native != default(CGEditHistory*))
                && (Module1.cum(m_listener)))
            {
                // Returns fiy's value unchanged, and 0 when the guard fails.
                result = Module1.fiy(m_native);
            }
            else
            {
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// 向图形记录管理器中注册ID号的变化情况
        /// </summary>
        /// <remarks>
        /// 当ID修改变化后，为了查询方便，需要将变化告知记录管理器
        /// </remarks>
        public unsafe int RegisterChangedID(int space, int primerID, long changedID)
        {
            int result;
            if ((m_native != default(CGEditHistory*))
                && (m_listener != default(CEdidtHistoryListener*))
                && (Module1.cum(m_listener)))
            {
                // Here primerID is an int while changedID is a long; all three values go to
                // Module1.fix exactly as given.
                result = Module1.fix(m_native, space, primerID, changedID);
            }
            else
            {
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// 查询图形记录管理器中原始ID的变化
        /// </summary>
        public unsafe long QueryChangedID(long primerID)
        {
            long result;
            if ((m_native != default(CGEditHistory*))
                && (m_listener != default(CEdidtHistoryListener*))
                && (Module1.cum(m_listener)))
            {
                // This overload and the next both call Module1.fiw, this one without a space
                // argument. A failed guard also returns 0L.
                result = Module1.fiw(m_native, primerID);
            }
            else
            {
                result = 0L;
            }
            return result;

        }
        /// <summary>
        /// 查询图形记录管理器中原始ID的变化
        /// </summary>
        public unsafe long QueryChangedID(int space, long primerID)
        {
            long result;
            if ((m_native != default(CGEditHistory*))
                && (m_listener != default(CEdidtHistoryListener*))
                && (Module1.cum(m_listener)))
            {
                result = Module1.fiw(m_native, space, primerID);
            }
            else
            {
                result = 0L;
            }
            return result;
        }

        /// <summary>
        /// 注册撤销重做回调函数
        /// </summary>
        /// <remarks>
        /// 在非托管的扩展开发中，注册本次撤销重做之后所要执行的操作，比如更新图形窗口
        /// </remarks>
        public unsafe void RegisteEditHistoryCallback()
        {
            // Each delegate gets a normal GCHandle before its function pointer is taken, because
            // native code calls through that pointer later. The handle is stored in a field so it
            // stays referenced.
            EventHandle callback = null;
            IntPtr functionPointer = IntPtr.Zero;
            callback = new EventHandle(OnBeforeRedoUndo);
            if (callback != null)
            {
                System.Runtime.InteropServices.GCHandle beforeHandle = System.Runtime.InteropServices.GCHandle.Alloc(callback);
                m_hDelegateHandleBeforeRedoUndo = beforeHandle;
                functionPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(callback);
                if (m_listener != default(CEdidtHistoryListener*))
                {
                    // The pointer reaches the listener only when a listener exists; the GCHandle
                    // is allocated either way.
                    Module1.cuo(m_listener, functionPointer.ToPointer(), global::EventType.BeforeRedoUndo);
                }
            }
            callback = new EventHandle(OnAfterRedoUndo);
            if (callback != null)
            {
                System.Runtime.InteropServices.GCHandle afterHandle = System.Runtime.InteropServices.GCHandle.Alloc(callback);
                m_hDelegateHandleAfterRedoUndo = afterHandle;
                functionPointer = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(callback);
                if (m_listener != default(CEdidtHistoryListener*))
                {
                    Module1.cuo(m_listener, functionPointer.ToPointer(), global::EventType.AfterRedoUndo);
                }
            }
        }
        /// <summary>
        /// Invoked through the pointer registered for EventType.BeforeRedoUndo. It wraps the raw
        /// parameter in HistoryEventArgs and raises the managed event, with this EditHistory as
        /// sender.
        /// </summary>
        private unsafe void OnBeforeRedoUndo(void* param)
        {
            if (((ulong)param) < 0) { return; }
            System.IntPtr p = new IntPtr(param);
            this.raise_BeforeRedoUndoEvent(this, new HistoryEventArgs(p));
        }
        /// <summary>
        /// Counterpart for EventType.AfterRedoUndo; it raises AfterRedoUndoEvent the same way.
        /// </summary>
        private unsafe void OnAfterRedoUndo(void* param)
        {
            if (((ulong)param) < 0) { return; }
            System.IntPtr p = new IntPtr(param);
            this.raise_AfterRedoUndoEvent(this, new HistoryEventArgs(p));
        }
        public unsafe event EditHistory.EditHistoryHandle BeforeRedoUndoEvent
        {
            add
            {
                // Only the first subscriber, when the list is still null, calls Module1.ebp with
                // the manager (cast to CGEvents*) and the listener. For example, adding two
                // handlers calls ebp once. The handler is combined into the list whether or not
                // the guard passes.
                if (m_BeforeRedoUndoEvent == null && (m_listener != default(CEdidtHistoryListener*)) && (Module1.cum(m_listener)))
                {
                    Module1.ebp((CGEvents*)m_native, (GListener*)m_listener, global::EventType.BeforeRedoUndo);
                }
                m_BeforeRedoUndoEvent = (EditHistoryHandle)Delegate.Combine(m_BeforeRedoUndoEvent, value);
            }
            remove
            {
                // The handler is removed first, so ebo runs only when the list is empty
                // afterwards. Removing from a list that was already empty also reaches ebo.
                m_BeforeRedoUndoEvent = (EditHistoryHandle)Delegate.Remove(m_BeforeRedoUndoEvent, value);
                if (m_BeforeRedoUndoEvent == null && (m_listener != default(CEdidtHistoryListener*)) && (Module1.cum(m_listener)))
                {
                    Module1.ebo((CGEvents*)m_native, (GListener*)m_listener, global::EventType.BeforeRedoUndo);
                }
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        private void raise_BeforeRedoUndoEvent(object sender, HistoryEventArgs e)
        {
            // Handlers run synchronously in subscription order. Nothing is raised when the list is
            // empty.
            if (m_BeforeRedoUndoEvent != null)
            {
                m_BeforeRedoUndoEvent(sender, e);
            }
        }
        public unsafe event EditHistory.EditHistoryHandle AfterRedoUndoEvent
        {
            add
            {
                // Same registration rule as BeforeRedoUndoEvent: ebp runs on the first add, for
                // EventType.AfterRedoUndo.
                if (m_AfterRedoUndoEvent == null && (m_listener != default(CEdidtHistoryListener*)) && (Module1.cum(m_listener)))
                {
                    Module1.ebp((CGEvents*)m_native, (GListener*)m_listener, global::EventType.AfterRedoUndo);
                }
                m_AfterRedoUndoEvent = (EditHistoryHandle)Delegate.Combine(m_AfterRedoUndoEvent, value);
            }
            remove
            {
                // As above: removal first, then ebo only when no handler remains.
                m_AfterRedoUndoEvent = (EditHistoryHandle)Delegate.Remove(m_AfterRedoUndoEvent, value);
                if (m_AfterRedoUndoEvent == null && (m_listener != default(CEdidtHistoryListener*)) && (Module1.cum(m_listener)))
                {
                    Module1.ebo((CGEvents*)m_native, (GListener*)m_listener, global::EventType.AfterRedoUndo);
                }
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        private void raise_AfterRedoUndoEvent(object sender, HistoryEventArgs e)
        {
            if (m_AfterRedoUndoEvent != null)
            {
                m_AfterRedoUndoEvent(sender, e);
            }
        }
        void Y4Free()
        {
            Y3Free();
        }

        public delegate void EditHistoryHandle(object sender, HistoryEventArgs e);
        /// <summary>
        /// Signature of the native callbacks. The void* argument passes unchanged into
        /// HistoryEventArgs.
        /// </summary>
        unsafe public delegate void EventHandle(void* lParam);
    }
}
