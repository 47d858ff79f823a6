/*
 * Wraps a native table decoration. New builds a grid, and rows and columns can be added, inserted
 * or removed. Cells take text and per-cell font settings. Row heights and column widths are set by
 * index. The table can be imported from or saved to a workbook file. Each member checks the native
 * pointer first and returns 0, false or string.Empty when it is null. String arguments become
 * native buffers that are freed right after the call they feed. Bool results are true only for a
 * positive native return.
 */
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using RalteTec.GeoObjects;

using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// Summary description for DecorationTable.
	/// </summary>
	public unsafe partial class DecorationTable : Decoration
	{
		#region ... Fields ...

		/// <summary>
		/// Null pointer sends every member down its default branch.
		/// </summary>
		private CGDecorationTable* m_nativeex = null;

		#endregion

		#region ... Methods ...

		~DecorationTable()
		{
			Dispose(false);
		}

		#endregion

		#region ... 重载方法 ...

		/// <summary>
		/// This overload picks the sheet by number; the next one picks it by name. How the number
		/// is counted is decided by native code.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool ImportFromExcelFile(string file, int sheetindex)
		{
			if (null == m_nativeex)
			{
				return false;
			}

			sbyte* fileName = Module1.ManagedString2UnmanagedStringA(file);

			// The file buffer is freed after the import whatever hr is.
			int hr = Module1.CGDecorationTable_ImportFromExcelFile(m_nativeex, fileName, sheetindex);
            if (fileName != null)
            {
                Module1.CoTaskMemFree((void*)fileName);
                fileName = null;
            }

			return (hr > 0)?true:false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ImportFromExcelFile(string file, string sheetname)
		{
			if (null == m_nativeex)
			{
				return false;
			}

			sbyte* fileName = Module1.ManagedString2UnmanagedStringA(file);
			// Both buffers are passed to the import and freed after it, each only if its
			// conversion produced one.
			sbyte* SheetName = Module1.ManagedString2UnmanagedStringA(sheetname);

			int hr = Module1.CGDecorationTable_ImportFromExcelFile(m_nativeex, fileName, SheetName);
            if (fileName != null)
            {
                Module1.CoTaskMemFree((void*)fileName);
                fileName = null;
            }
            if (SheetName != null)
            {
                Module1.CoTaskMemFree((void*)SheetName);
                SheetName = null;
            }

			return (hr > 0)?true:false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SaveAsExcelFile(string filename)
		{
			if (null == m_nativeex)
			{
				return false;
			}

			sbyte* FileName = Module1.ManagedString2UnmanagedStringA(filename);

			// The file-name buffer is freed after the save whatever hr is.
			int hr = Module1.CGDecorationTable_SaveAsExcelFile(m_nativeex, FileName);
            if (FileName != null)
            {
                Module1.CoTaskMemFree((void*)FileName);
                FileName = null;
            }

			return (hr > 0)?true:false;
		}

		public int New(int lRowNum, int lColumnNum)
		{
			if (null == m_nativeex)
			{
				return 0;
			}

			// The native result is returned unchanged; 0 also means no native object.
			return Module1.CGDecorationTable_New(m_nativeex, lRowNum, lColumnNum);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetCellText(int rowindex, int columnindex, string text)
		{
			if (null == m_nativeex)
			{
				return false;
			}

			sbyte* Text = Module1.ManagedString2UnmanagedStringA(text);

			// The text buffer is freed after the call; success only for a positive hr.
			int hr = Module1.CGDecorationTable_SetCellText(m_nativeex, rowindex, columnindex, Text);
            if (Text != null)
            {
                Module1.CoTaskMemFree((void*)Text);
                Text = null;
            }

			return (hr > 0)?true:false;
		}

		public string GetCellText(int rowindex, int columnindex)
		{
			if (null == m_nativeex)
			{
				return string.Empty;
			}

            sbyte* text = Module1.CGDecorationTable_GetCellText(m_nativeex, rowindex, columnindex);

            // A null native text and a missing native object both give string.Empty.
            if (text == null)
			{
				return string.Empty;
			}

            return Module1.UnManagedString2ManagedStringA(text);
		}

		public int AddRows(int num)
		{
			if (null == m_nativeex)
			{
				return 0;
			}

			// num goes unchecked to native code and its int result is returned as is, like the
			// other three row and column growers.
			return Module1.CGDecorationTable_AddRows(m_nativeex, num);
		}

		public int InsertRows(int index, int num)
		{
			if (null == m_nativeex)
			{
				return 0;
			}

			return Module1.CGDecorationTable_InsertRows(m_nativeex, index, num);
		}

		public int AddColumns(int num)
		{
			if (null == m_nativeex)
			{
				return 0;
			}

			return Module1.CGDecorationTable_AddColumns(m_nativeex, num);
		}

		public int InsertColumns(int index, int num)
		{
			if (null == m_nativeex)
			{
				return 0;
			}

			return Module1.CGDecorationTable_InsertColumns(m_nativeex, index, num);
		}

        [return: MarshalAs(UnmanagedType.U1)]
		public bool RemoveRows(int index, int num)
		{
			if (null == m_nativeex)
			{
				return false;
			}

			// index and num go unchecked to native code; only a positive result counts as removed.
			int hr = Module1.CGDecorationTable_RemoveRows(m_nativeex, index, num);

			return (hr > 0) ? true : false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool RemoveColumns(int index, int num)
		{
			if (null == m_nativeex)
			{
				return false;
			}

			int hr = Module1.CGDecorationTable_RemoveColumns(m_nativeex, index, num);

			return (hr > 0) ? true : false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool RemoveAllCells()
		{
			if (null == m_nativeex)
			{
				return false;
			}

			// True only when native code reports a positive result.
			int hr = Module1.CGDecorationTable_RemoveAllCells(m_nativeex);

			return (hr > 0) ? true : false;

		}

        public int RowNum
        {
            get
            {
                if (null != m_nativeex)
                {
                    // The size is read from native code on every access rather than cached, so it
                    // reflects rows added or removed through the other members.
                    return Module1.CGDecorationTable_GetRowNum(m_nativeex);
                }
                return 0;
            }
        }


        public int ColumnNum
        {
            get
            {
                if (null != m_nativeex)
                {
                    // Same as RowNum: read fresh from native code, 0 without a native object.
                    return Module1.CGDecorationTable_GetColumnNum(m_nativeex);
                }
                return 0;
            }
        }



        public double GetRowHeight(int index)
		{
			if (null == m_nativeex)
			{
				return 0;
			}

			// index goes unchecked to native code; 0 is returned without a native object.
			return Module1.CGDecorationTable_GetRowHeight(m_nativeex, index);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetRowHeight(int index, double height)
		{
			if (null == m_nativeex)
			{
				return false;
			}

			int hr = Module1.CGDecorationTable_SetRowHeight(m_nativeex, index, height);

			return (hr > 0) ? true : false;
		}

		public double GetColumnWidth(int index)
		{
			if (null == m_nativeex)
			{
				return 0;
			}

			return Module1.CGDecorationTable_GetColumnWidth(m_nativeex, index);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetColumnWidth(int index, double width)
		{
			if (null == m_nativeex)
			{
				return false;
			}

			int hr = Module1.CGDecorationTable_SetColumnWidth(m_nativeex, index, width);

			return (hr > 0) ? true : false;

		}

        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetCellTextInfo(int rowindex, int columnindex, string fontname, double size, Color color, [MarshalAs(UnmanagedType.U1)] bool bold, [MarshalAs(UnmanagedType.U1)] bool italic)
        {
            if (null == m_nativeex)
            {
                return false;
            }
            int hr;
            // Packs the colour as 0x00BBGGRR, with red in the low byte, then green, then blue;
            // alpha is dropped. For example, R=0x12, G=0x34, B=0x56 gives 0x00563412.
            uint o_color = (uint)(color.R | ((uint)color.G << 8) | ((uint)color.B << 16));
            sbyte* FontName = Module1.ManagedString2UnmanagedStringA(fontname);

            // The font-name buffer is freed after the call whatever hr is; success only for a
            // positive hr.
            hr = Module1.CGDecorationTable_SetCellTextInfo(m_nativeex, rowindex, columnindex, FontName, size, o_color, bold, italic);
            if (FontName != null)
            {
                Module1.CoTaskMemFree((void*)FontName);
                FontName = null;
            }

            return (hr > 0) ? true : false;

        }

		#endregion
	
		
		#region ... IDisposalbe ...

		/// <summary>
		/// Both branches clear the pointer, then base.Dispose runs in finally with the caller's
		/// flag.
		/// </summary>
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (null != m_nativeex)
					{
						m_nativeex = null;
					}
				}
				finally
				{
					base.Dispose(true);				
				}
			}
			else
			{
				try 
				{
					if(null != m_nativeex) 
					{
                        m_nativeex = null;
					}
				}
				finally  
				{
					base.Dispose(false);
				}
			}
		}
		#endregion
	}
}
