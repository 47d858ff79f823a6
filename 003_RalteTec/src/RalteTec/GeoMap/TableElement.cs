/*
 * Wraps a native table element in a layout, letting callers build a grid, import or save Excel
 * files, add, insert and remove rows and columns, size them in millimetres and style cell text.
 * Each member first checks the typed pointer and the listener, then asks Module1 whether the map
 * module is still valid, and returns a neutral value (false, 0 or 0.0) when a check fails. Native
 * calls return integers that count as success only when greater than zero. File, sheet and font
 * names go through temporary single-byte buffers that are freed after the native call.
 */
using System;
using RalteTec.GeoObjects;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// Table frame element whose typed native pointer comes from the same handle given to
    /// FrameElement.
    /// </summary>
    public class TableElement : FrameElement
    {
        #region Instance

        /// <summary>
        /// Borrowed typed pointer; this class never frees it.
        /// </summary>
        private unsafe CGTableElement* m_ptNative;

        /// <summary>
        /// 构造函数. Wraps a native table element owned by its layout.
        /// </summary>
        public unsafe TableElement(IntPtr handle, object parent)
            : base(handle, parent)
        {
            // The same handle is handed to the base element and cast here for the table-specific
            // calls.
            m_ptNative = (CGTableElement*)handle.ToPointer();
        }

        #endregion

        #region Properties
        /// <summary>
        /// 获取表格元素的句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // Returns the base class's m_native rather than m_ptNative.
                IntPtr value = new IntPtr(m_native);
                return value;
            }
        }

        /// <summary>
        /// 字段：type。只读属性，编辑元素类型
        /// </summary>
        public override unsafe ElementType Type
        {
            get
            {
                // A missing pointer or listener, or an invalid module, reports Unknown instead of
                // Table.
                if (m_ptNative == null || m_listener == null)
                    return ElementType.Unknown;
                if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                    return ElementType.Unknown;

                return ElementType.Table;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// 创建表格指定行列结构
        /// </summary>
        /// <param name="row">行数</param>
        /// <param name="column">列数</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Create(int row, int column)
        {
            // Any failed guard returns false without touching the native table.
            if (m_ptNative == null || m_listener == null)
                return false;
            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return false;
            // Only a positive native result counts as success; 0 or a negative code such as -1
            // gives false.
            bool bsuccess = (Module1.TableElementCreate(m_ptNative, row, column) > 0);
            return bsuccess;
        }
        /// <summary>
        /// 从Excel文件中依据sheet序号进行表格导入
        /// </summary>
        /// <param name="xlsfile">Excel文件</param>
        /// <param name="sheet">指定导入的Sheet序号</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool ImportFromExcelFile(String xlsfile, int sheet)
        {
            // A null or empty path fails before any native work; the sheet index is passed on
            // unchecked.
            if (m_ptNative == null || String.IsNullOrEmpty(xlsfile) || m_listener == null)
                return false;

            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return false;

            sbyte* pXLSFile = Module1.ManagedString2UnmanagedStringA(xlsfile);
            // No buffer was produced, so there is nothing to free before returning.
            if (pXLSFile == null) return false;

            // The buffer stays alive until the native import returns, then is freed.
            Int32 iSuccess = Module1.TableElementImportFromExcelFile(m_ptNative, pXLSFile, sheet);
            Module1.DeleteArray(pXLSFile);
            pXLSFile = null;
            return (iSuccess > 0);
        }

        /// <summary>
        /// 从Excel文件中依据sheet名进行表格导入
        /// </summary>
        /// <param name="xlsfile">Excel文件</param>
        /// <param name="sheet">指定导入的SheetName</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool ImportFromExcelFile(String xlsfile, String sheet)
        {
            // Both the path and the sheet name must be non-empty.
            if (m_ptNative == null || String.IsNullOrEmpty(xlsfile) || String.IsNullOrEmpty(sheet) || m_listener == null)
                return false;

            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return false;
            // Starts at 0 so any failed conversion falls through to a false result.
            Int32 iSuccess = 0;
            sbyte* pXLSFile = null;
            sbyte* pSheet = null;
            pXLSFile = Module1.ManagedString2UnmanagedStringA(xlsfile);
            if (pXLSFile != null)
            {
                // The sheet name is converted only after the path succeeded, so at most one buffer
                // exists if this conversion fails.
                pSheet = Module1.ManagedString2UnmanagedStringA(sheet);
                if (pSheet != null)
                    iSuccess = Module1.TableElementImportFromExcelFile(m_ptNative, pXLSFile, pSheet);
            }
            // Each buffer is freed under its own check, which covers the case where only the path
            // was converted.
            if (pXLSFile != null)
                Module1.DeleteArray(pXLSFile);
            if (pSheet != null)
                Module1.DeleteArray(pSheet);
            // True means imported; false also results when a conversion failed.
            return (iSuccess > 0);
        }

        /// <summary>
        /// 另存表格Excel文件
        /// </summary>
        /// <param name="xlsfile">Excel文件</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SaveAsExcelFile(String xlsfile)
        {
            if (m_ptNative == null || String.IsNullOrEmpty(xlsfile) || m_listener == null)
                return false;

            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return false;

            // No buffer means nothing to free, so the early return is enough.
            sbyte* pXLSFile = Module1.ManagedString2UnmanagedStringA(xlsfile);
            if (pXLSFile == null) return false;

            // The buffer is freed only after the native save returns.
            Int32 iSuccess = Module1.TableElementSaveAsExcelFile(m_ptNative, pXLSFile);
            Module1.DeleteArray(pXLSFile);
            pXLSFile = null;
            // A native result of 0 or less gives false.
            return (iSuccess > 0);
        }

        /// <summary>
        /// 增加行
        /// </summary>
        /// <param name="count">增加的行数</param>
        /// <returns></returns>
        public unsafe Int32 AddRows(Int32 count)
        {
            // Returns 0 when a guard fails, so callers cannot tell that from a native result of 0.
            if (m_ptNative == null || m_listener == null)
                return 0;
            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return 0;
            // The native result is passed back unchanged.
            Int32 iNewRowIndex = Module1.TableElementAddRows(m_ptNative, count);
            return iNewRowIndex;
        }

        /// <summary>
        /// 插入行
        /// </summary>
        /// <param name="index">插入的位置</param>
        /// <param name="count">插入的行数</param>
        /// <returns></returns>
        public unsafe Int32 InsertRows(Int32 index, Int32 count)
        {
            // Same guard and 0 fallback as AddRows; index and count go to native code unchecked.
            if (m_ptNative == null || m_listener == null)
                return 0;
            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return 0;
            Int32 iNewRowIndex = Module1.TableElementInsertRows(m_ptNative, index, count);
            return iNewRowIndex;
        }

        /// <summary>
        /// 增加列
        /// </summary>
        /// <param name="count">增加的列数</param>
        /// <returns></returns>
        public unsafe Int32 AddColumns(Int32 count)
        {
            if (m_ptNative == null || m_listener == null)
                return 0;
            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return 0;
            // Native result returned unchanged; 0 when a guard failed.
            Int32 iNewColumnIndex = Module1.TableElementAddColumns(m_ptNative, count);
            return iNewColumnIndex;
        }

        /// <summary>
        /// 插入列
        /// </summary>
        /// <param name="index">插入的位置</param>
        /// <param name="count">插入的列数</param>
        /// <returns></returns>
        public unsafe Int32 InsertColumns(Int32 index, Int32 count)
        {
            if (m_ptNative == null || m_listener == null)
                return 0;
            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return 0;
            // Index and count are not checked on this side.
            Int32 iNewColumnIndex = Module1.TableElementInsertColumns(m_ptNative, index, count);
            return iNewColumnIndex;
        }

        /// <summary>
        /// 删除指定行
        /// </summary>
        /// <param name="index">行号</param>
        /// <param name="count">行数</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveRows(Int32 index, Int32 count)
        {
            if (m_ptNative == null || m_listener == null)
                return false;
            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return false;
            // A positive native result means success; index and count are not checked here.
            bool bSuccess = (Module1.TableElementDelRows(m_ptNative, index, count) > 0);
            return bSuccess;
        }

        /// <summary>
        /// 删除指定列
        /// </summary>
        /// <param name="index">列号</param>
        /// <param name="count">列数</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveColumns(Int32 index, Int32 count)
        {
            if (m_ptNative == null || m_listener == null)
                return false;
            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return false;
            // Same success rule as RemoveRows.
            bool bSuccess = (Module1.TableElementDelColumns(m_ptNative, index, count) > 0);
            return bSuccess;
        }

        /// <summary>
        /// 删除所用单元格
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool RemoveAllCells()
        {
            if (m_ptNative == null || m_listener == null)
                return false;
            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return false;
            // Only a positive native result is reported as success.
            bool bSuccess = (Module1.TableElementDelAllCells(m_ptNative) > 0);
            return bSuccess;
        }

        /// <summary>
        /// 行数
        /// </summary>
        public unsafe int RowCount
        {
            get
            {
                if (m_ptNative == null || m_listener == null)
                    return 0;
                if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                    return 0;
                // Read from native code on every access; 0 when a guard fails.
                Int32 rows = Module1.TableElementGetRowCount(m_ptNative);
                return rows;
            }
        }

        /// <summary>
        /// 列数
        /// </summary>
        public unsafe int ColumnCount
        {
            get
            {
                if (m_ptNative == null || m_listener == null)
                    return 0;
                if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                    return 0;
                // Read fresh on every access; 0 when a guard fails.
                Int32 columns = Module1.TableElementGetColumnCount(m_ptNative);
                return columns;
            }
        }

        /// <summary>
        /// 获取指定行的高度，单位：mm
        /// </summary>
        /// <param name="index">行号</param>
        /// <returns></returns>
        public unsafe double GetRowHeight(int index)
        {
            if (m_ptNative == null || m_listener == null)
                return 0.0;
            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return 0.0;
            // Returns the native height in millimetres, or 0.0 when a guard fails.
            double dwidth = Module1.TableElementGetRowHeight(m_ptNative, index);
            return dwidth;
        }

        /// <summary>
        /// 设置指定行的高度，单位：mm
        /// </summary>
        /// <param name="index"></param>
        /// <param name="hei"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetRowHeight(int index, double hei)
        {
            if (m_ptNative == null || m_listener == null)
                return false;
            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return false;
            // The height goes to native code unchecked; only a positive result counts as success.
            bool bSuccess = Module1.TableElementSetRowHeight(m_ptNative, index, hei) > 0;
            return bSuccess;
        }

        /// <summary>
        /// 获取指定列的宽度，单位：mm
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public unsafe double GetColumnWidth(int index)
        {
            if (m_ptNative == null || m_listener == null)
                return 0.0;
            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return 0.0;
            // 0.0 when a guard fails, the same value a zero-width column would give.
            double dwidth = Module1.TableElementGetColumnWidth(m_ptNative, index);
            return dwidth;
        }

        /// <summary>
        /// 设置指定列的宽度，单位：mm
        /// </summary>
        /// <param name="index"></param>
        /// <param name="wid"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetColumnWidth(int index, double wid)
        {
            if (m_ptNative == null || m_listener == null)
                return false;
            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return false;
            // Width is passed through unchecked; a positive native result means success.
            bool bSuccess = Module1.TableElementSetColumnWidth(m_ptNative, index, wid) > 0;
            return bSuccess;
        }

        /// <summary>
        /// 设置指定单元格文本信息
        /// </summary>
        /// <param name="lRowIndex">行号</param>
        /// <param name="lColumnIndex">列号</param>
        /// <param name="strFontName">字体名</param>
        /// <param name="dSize">字体大小</param>
        /// <param name="color">字体颜色</param>
        /// <param name="bBold">是否粗体</param>
        /// <param name="bItalic">是否斜体</param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool SetCellTextInfo(int lRowIndex, int lColumnIndex,
            string strFontName, double dSize, int color,
            [MarshalAs(UnmanagedType.U1)] bool bBold,
            [MarshalAs(UnmanagedType.U1)] bool bItalic)
        {
            if (m_ptNative == null || m_listener == null)
                return false;
            if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                return false;
            // Negative indices and a null font name are rejected here; an empty font name passes
            // through.
            if (lRowIndex < 0 || lColumnIndex < 0 || strFontName == null)
                return false;

            // Temporary single-byte copy of the font name, freed after the native call.
            sbyte* pFontName = Module1.ManagedString2UnmanagedStringA(strFontName);
            // The colour int is reinterpreted as uint without changing its bits: -1 becomes
            // 0xFFFFFFFF, while 0x00FF0000 stays 16711680.
            Int32 iSuccess = Module1.TableElementSetCellTextInfo(m_ptNative, lRowIndex, lColumnIndex,
                                                             pFontName, dSize, (uint)color, bBold, bItalic);
            if (pFontName != null)
            {
                Module1.DeleteArray(pFontName);
                pFontName = null;
            }
            // A positive native result means the cell text settings were applied.
            return (iSuccess > 0);
        }
        #endregion
    }
}
