/*
 * Wraps a native legend-board object (CGLegendBoard*). It forwards file, item and class operations
 * to Module1 functions, passing m_native as the first argument. Most native int or byte results
 * are turned into bool by testing for a value above 0. Strings are copied to ANSI buffers that are
 * freed right after the call. The item, class and display-parameter objects lend their own native
 * buffers through Handle, so those buffers are read or filled in place. Dispose and the finalizer
 * both end in Free, which releases the board and nulls the pointer.
 */
using System;
using GeoObjects = RalteTec.GeoObjects;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图例图描述类
    /// </summary>
    public class LegendBoard : IDisposable
    {
        /// <summary>
        /// Freed and set to null by Free. Every method passes this value straight to native code.
        /// </summary>
        private unsafe CGLegendBoard* m_native;

        ~LegendBoard()
        {
            Dispose(false);
        }

        /// <summary>
        /// 释放本机图例图对象
        /// </summary>
        private unsafe void Free()
        {
            // Nulling the pointer after freeing it makes a second Free, such as Dispose followed
            // by the finalizer, a no-op.
            if (m_native != null)
            {
                Module1.Free(m_native, true);
                m_native = null;
            }
        }

        /// <summary>
        /// 获取或设置本机句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr(m_native);
            }
        }

        /// <summary>
        /// 打开图例图库文件
        /// </summary>
        /// <param name="filePath">图例图库文件名（要求为*.cln文件）</param>
        /// <returns>打开成功返回true;失败返回false</returns>
           [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Open(string filePath)
        {
            // A null path returns false before any buffer is allocated.
            if (filePath == null)
                return false;
            // The ANSI copy exists only for the duration of the native call. It is freed with
            // FreeCoTaskMem right after the call returns.
            sbyte* pBstr = Module1.ManagedString2UnmanagedStringA(filePath);
            Int32 bOpen = Module1.CGLegendBoard_Open(m_native, pBstr);
            Marshal.FreeCoTaskMem((IntPtr)pBstr);
            return bOpen > 0 ? true : false;
        }

        /// <summary>
        /// 将编辑后的图例图要素项数据写入到指定的图例图文件中
        /// </summary>
        /// <param name="filePath">要写入数据的图例图文件名，本参数可以为空，也可以是一个新的图例图文件</param>
        /// <returns>成功返回true;失败返回false</returns>
           [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Save(string filePath)
        {
            if (filePath == null)
                return false;
            sbyte* pBstr = Module1.ManagedString2UnmanagedStringA(filePath);
            // Unlike Open, the native call here is the save routine. Any result above 0 counts as
            // success.
            Int32 bSave = Module1.CGLegendBoard_SavedMap(m_native, pBstr);
            Marshal.FreeCoTaskMem((IntPtr)pBstr);
            pBstr = null;
            return bSave > 0 ? true : false;
        }

        /// <summary>
        /// 关闭打开的图例图文件
        /// </summary>
        /// <returns>成功返回true;失败返回false</returns>
           [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Close()
        {
            Int32 bClose = Module1.CGLegendBoard_Close(m_native);
            return bClose > 0 ? true : false;
        }

        /// <summary>
        /// 获取打开的文件名
        /// </summary>
        /// <returns>成功返回文件名;失败返回null</returns>
        public unsafe string GetFileName()
        {
            // The returned native string is converted to a managed string. It is not freed here.
            sbyte* fileName = Module1.CGLegendBoard_GetFileName(m_native);
            String filename = Module1.UnManagedString2ManagedStringA(fileName);
            return filename;
        }

        /// <summary>
        /// 获取当前图例图文件显示的参数
        /// </summary>
        /// <param name="info">图例图文件显示参数</param>
        /// <returns>成功返回true;失败返回false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetVisualParm(out VisualInfo info)
        {
            // The out parameter always receives a fresh VisualInfo, even when the native call
            // fails. The caller owns it either way and should dispose it.
            info = new VisualInfo();
            Boolean bRes = false;
            tag_VISUALINFO* pVisualInfo;
            // The native call writes the display parameters directly into the VisualInfo's own
            // buffer.
            pVisualInfo = (tag_VISUALINFO*)info.Handle.ToPointer();
            Int32 bGet = Module1.CGLegendBoard_GetVisualParm(m_native, pVisualInfo);
            bRes = bGet > 0 ? true : false;
            return bRes;
        }

        /// <summary>
        /// 设置当前图例图文件显示的参数
        /// </summary>
        /// <param name="info">要求设置的图例图文件显示参数</param>
        /// <returns>成功返回true;失败返回false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetVisualParm(VisualInfo info)
        {
            Boolean bSet = false;
            Int32 bSetValue = 0;
            // A null argument returns false before any native call.
            if (info == null)
            {
                return false;
            }
            tag_VISUALINFO* pVisualInfo;
            pVisualInfo = (tag_VISUALINFO*)info.Handle.ToPointer();
            bSetValue = Module1.CGLegendBoard_SetVisualParm(m_native, pVisualInfo);
            if (bSetValue > 0)
                bSet = true;
            return bSet;
        }

        /// <summary>
        /// 获取当前图例图文件的版本
        /// </summary>
        /// <returns>当前图例图文件的版本</returns>
        public unsafe LegendBoardVersion GetVersion()
        {
            // The native int is cast to the enum without checking it, so a value the enum does not
            // name is still returned.
            LegendBoardVersion ver = (LegendBoardVersion)(Module1.CGLegendBoard_GetVersion(m_native));
            return ver;
        }

        /// <summary>
        /// 判断当前图例图文件是否被修改过
        /// </summary>
        /// <returns>修改过返回true；没修改返回false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsModify()
        {
            Int32 bret = Module1.CGLegendBoard_IsModifyArea(m_native);
            // Any nonzero result counts as modified here, unlike the other methods, which require
            // a value above 0. For example, -1 gives true here but would give false in Close.
            Boolean bModel = bret != 0 ? true : false;
            return bModel;
        }

        /// <summary>
        /// 获取图例图文件中图例项个数
        /// </summary>
        /// <returns>图例项个数</returns>
        public unsafe Int32 GetCount()
        {
            Int32 count;
            count = Module1.CGLegendBoard_GetCount(m_native);
            return count;
        }

        /// <summary>
        /// 往图例图中增加图例项
        /// </summary>
        /// <param name="clnInfo">图例图文件中增加的图例项信息</param>
        /// <returns>成功返回true;失败返回false</returns>
           [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Add(LegendBoardItemInfo clnInfo)
        {
            if (clnInfo == null)
                return false;
            tag_LEGEND_INFO* pInfo;
            pInfo = (tag_LEGEND_INFO*)clnInfo.Handle.ToPointer();
            // The item's native record is passed by pointer. The native add reads it directly from
            // the LegendBoardItemInfo buffer.
            Int32 bRes = Module1.CGLegendBoard_Add(m_native, pInfo);
            return bRes > 0 ? true : false;
        }

        /// <summary>
        /// 在图例图中指定的索引位置上增加图例项
        /// </summary>
        /// <param name="lLegendIndex">图例项被插入的索引编号</param>
        /// <param name="clnInfo">图例图文件中增加的图例项信息</param>
        /// <returns>成功返回true;失败返回false</returns>
           [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Insert(Int32 lLegendIndex, LegendBoardItemInfo clnInfo)
        {
            if (clnInfo == null)
                return false;
            tag_LEGEND_INFO* pInfo;
            pInfo = (tag_LEGEND_INFO*)clnInfo.Handle.ToPointer();
            Int32 bRes = Module1.CGLegendBoard_Insert(m_native, lLegendIndex, pInfo);
            return bRes > 0 ? true : false;
        }

        /// <summary>
        /// 在图例图中删除图例项
        /// </summary>
        /// <param name="lLegendIndex">要删除的图例项索引号</param>
        /// <returns>成功返回图例格删除成功后图例组的数量;失败返回-1</returns>
        public unsafe Int32 Delete(Int32 lLegendIndex)
        {
            // The native result is returned unchanged. Per the documented contract, it is the
            // remaining group count, or -1 on failure.
            Int32 lRes = Module1.CGLegendBoard_Delete(m_native, lLegendIndex);
            return lRes;
        }

        /// <summary>
        /// 在图例图中删除所有图例项
        /// </summary>
        /// <returns>成功返回true;失败返回false</returns>
           [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Clear()
        {
            Boolean bRes = false;
            // This native call returns a byte, not an Int32. Any value above 0 is treated as
            // success.
            byte bClear = Module1.CGLegendBoard_Clear(m_native);
            bRes = bClear > 0 ? true : false;
            return bRes;
        }

        /// <summary>
        /// 获取指定索引位置的图例图的图例项信息
        /// </summary>
        /// <param name="lLegendIndex">指定图例项的索引值号</param>
        /// <param name="clnInfo">指定索引位置的图例项信息</param>
        /// <returns>成功返回true;失败返回false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetInfo(Int32 lLegendIndex, out LegendBoardItemInfo clnInfo)
        {
            // As with GetVisualParm, the caller always receives a new item object to dispose,
            // whether or not the native lookup succeeded.
            clnInfo = new LegendBoardItemInfo();
            Boolean bRes;
            tag_LEGEND_INFO* pInfo;
            pInfo = (tag_LEGEND_INFO*)clnInfo.Handle.ToPointer();
            Int32 bValue = Module1.CGLegendBoard_GetInfo(m_native, lLegendIndex, pInfo);
            bRes = bValue > 0 ? true : false;
            return bRes;
        }

        /// <summary>
        /// 设置指定索引的图例图图例项信息
        /// </summary>
        /// <param name="lLegendIndex">指定索引位置的图例项</param>
        /// <param name="clnInfo">设置的图例项信息</param>
        /// <returns>成功返回true;失败返回false</returns>
           [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetInfo(Int32 lLegendIndex, LegendBoardItemInfo clnInfo)
        {
            Boolean bRes;
            if (clnInfo == null)
                return false;
            else
            {
                tag_LEGEND_INFO* pInfo;
                pInfo = (tag_LEGEND_INFO*)clnInfo.Handle.ToPointer();
                Int32 bValue = Module1.CGLegendBoard_SetInfo(m_native, lLegendIndex, pInfo);
                bRes = bValue > 0 ? true : false;
                return bRes;
            }
        }

        /// <summary>
        /// 获取指定的图例项在图例图中的索引编号
        /// </summary>
        /// <param name="clnInfo">指定的图例项信息</param>
        /// <returns>成功返回指定图例项在图例图中的索引编号;失败返回-1</returns>
        public unsafe Int32 GetIndex(LegendBoardItemInfo clnInfo)
        {
            // A null item returns -1, the same value the native lookup uses for a failed search.
            if (clnInfo == null)
            {
                return -1;
            }
            tag_LEGEND_INFO* pInfo;
            pInfo = (tag_LEGEND_INFO*)clnInfo.Handle.ToPointer();
            Int32 lIndex = Module1.CGLegendBoard_GetIndex(m_native, pInfo);
            return lIndex;
        }



        /// <summary>
        /// 获取图例图中图例类别的个数
        /// </summary>
        /// <returns>图例类别的个数</returns>
        public unsafe Int32 GetLegendClassCount()
        {
            Int32 count;
            count = Module1.CGLegendBoard_GetClassCount(m_native);
            return count;
        }

        /// <summary>
        /// 往图例图的图例组描述类中增加图例类别
        /// </summary>
        /// <param name="clnClassInfo">图例图文件要增加的图例类别的信息</param>
        /// <returns>成功返回true;失败返回false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool AddLegendClass(LegendClassInfo clnClassInfo)
        {
            if (clnClassInfo == null)
                return false;
            tag_LEGENDCLASS_INFO* pClassInfo;
            pClassInfo = (tag_LEGENDCLASS_INFO*)clnClassInfo.Handle.ToPointer();
            // The class record is read from the LegendClassInfo's own buffer through its Handle.
            Int32 bRes = Module1.CGLegendBoard_AddClass(m_native, pClassInfo);
            return bRes > 0 ? true : false;
        }

        /// <summary>
        /// 在图例图指定位置插入图例类别
        /// </summary>
        /// <param name="lClassIndex">图例类别的位置</param>
        /// <param name="clnClassInfo">图例图文件要插入的图例类别的信息</param>
        /// <returns>成功返回true;失败返回false</returns>
           [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool InsertLegendClass(Int32 lClassIndex, LegendClassInfo clnClassInfo)
        {
            if (clnClassInfo == null)
                return false;
            tag_LEGENDCLASS_INFO* pClassInfo;
            pClassInfo = (tag_LEGENDCLASS_INFO*)clnClassInfo.Handle.ToPointer();
            Int32 bRes = Module1.CGLegendBoard_InsertClass(m_native, lClassIndex, pClassInfo);
            return bRes > 0 ? true : false;
        }

        /// <summary>
        /// 在图例图中删除指定位置的图例类别
        /// </summary>
        /// <param name="lClassIndex">指定删除的图例类别位置索引号</param>
        /// <returns>成功返回true;失败返回false</returns>
           [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DeleteLegendClass(Int32 lClassIndex)
        {
            Boolean bRes = false;
            // Like Clear, this native call returns a byte.
            byte bDelete = Module1.CGLegendBoard_DeleteClass(m_native, lClassIndex);
            bRes = bDelete > 0 ? true : false;
            return bRes;
        }

        /// <summary>
        /// 在图例图中删除所有图例类别
        /// </summary>
        /// <returns>成功返回true;失败返回false</returns>
           [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool ClearLegendClass()
        {
            Boolean bRes = false;
            byte bClear = Module1.CGLegendBoard_ClearClass(m_native);
            bRes = bClear > 0 ? true : false;
            return bRes;
        }

        /// <summary>
        /// 获取指定位置的图例类别信息
        /// </summary>
        /// <param name="lClassIndex">指定的图例类别位置</param>
        /// <param name="clnClassInfo">图例类别信息</param>
        /// <returns>成功返回true;失败返回false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetLegendClassInfo(Int32 lClassIndex, out LegendClassInfo clnClassInfo)
        {
            // A new LegendClassInfo is handed out on every call. The native side fills its buffer
            // in place.
            clnClassInfo = new LegendClassInfo();
            Boolean bRes = false;
            tag_LEGENDCLASS_INFO* pClassInfo;
            pClassInfo = (tag_LEGENDCLASS_INFO*)(clnClassInfo.Handle.ToPointer());
            Int32 bValue = Module1.CGLegendBoard_GetClassInfo(m_native, lClassIndex, pClassInfo);
            bRes = bValue > 0 ? true : false;
            return bRes;
        }

        /// <summary>
        /// 设置指定位置图例类别信息
        /// </summary>
        /// <param name="lClassIndex">指定的图例类别位置</param>
        /// <param name="clnClassInfo">图例类别信息</param>
        /// <returns>成功返回true;失败返回false</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetLegendClassInfo(Int32 lClassIndex, LegendClassInfo clnClassInfo)
        {
            if (clnClassInfo == null)
                return false;
            Boolean bRes;
            tag_LEGENDCLASS_INFO* pClassInfo;
            pClassInfo = (tag_LEGENDCLASS_INFO*)(clnClassInfo.Handle.ToPointer());
            Int32 bValue = Module1.CGLegendBoard_SetClassInfo(m_native, lClassIndex, pClassInfo);
            bRes = bValue > 0 ? true : false;
            return bRes;
        }

        /// <summary>
        /// 获取指定的图例类别在图例图中的索引编号
        /// </summary>
        /// <param name="clnClassInfo">图例类别信息</param>
        /// <returns>成功指定的图例类别在图例图中的索引编号;失败返回-1</returns>
        public unsafe Int32 GetLegendClassIndex(LegendClassInfo clnClassInfo)
        {
            // A null class returns -1, matching the native failure value.
            if (clnClassInfo == null)
            {
                return -1;
            }
            tag_LEGENDCLASS_INFO* pClassInfo;
            pClassInfo = (tag_LEGENDCLASS_INFO*)(clnClassInfo.Handle.ToPointer());
            Int32 lIndex = Module1.CGLegendBoard_GetClassIndex(m_native, pClassInfo);
            return lIndex;
        }

        #region IDisposable 成员

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
        {
            // Both branches release the board in the same way, so disposing and finalizing behave
            // alike.
            if (a)
                DisposeUnmanagedResources();
            else
                Free();
        }

        /// <summary>
        /// 实现本机指针资源的释放
        /// </summary>
        private void DisposeUnmanagedResources()
        {
            Free();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
