/*
 * Wraps a native simple-table decoration. New sets up a grid of rows by columns. Cells then take
 * text, and rows and columns take heights and widths by index. Every member returns 0, false or
 * string.Empty when the native pointer is null. Cell text passes through a native buffer that is
 * freed right after the set call. Text read back is converted to a managed string, and a null
 * native result becomes string.Empty.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using RalteTec.GeoObjects;

using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// Summary description for DecorationSimpleTable.
	/// </summary>
	public unsafe partial class DecorationSimpleTable : Decoration
	{
		#region ... Fields ...

        /// <summary>
        /// Null pointer sends every member down its default branch.
        /// </summary>
        private CGDecorationSimpleTable* m_nativeex = null;

		#endregion

		#region ... Methods ...

		~DecorationSimpleTable()
		{
			Dispose(false);
		}

		#endregion
	
		#region ... 重载方法 ...

        public int New(int rownum,int columnnum)
        {
            if (null == m_nativeex)
            {
                return 0;
            }

            // For example, New(3, 4) asks native code for 3 rows and 4 columns; the native result
            // is returned unchanged.
            return Module1.CGDecorationSimpleTable_New(m_nativeex, rownum, columnnum);
        }

        public int GetRowNum()
        {
            if (null == m_nativeex)
            {
                return 0;
            }

            // Read from the native table on each call, so it reflects the last New.
            return Module1.CGDecorationSimpleTable_GetRowNum(m_nativeex);
        }

        public int GetColumnNum()
        {
            if (null == m_nativeex)
            {
                return 0;
            }

            return Module1.CGDecorationSimpleTable_GetColumnNum(m_nativeex);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetCellText(int rowindex,int columnindex,string text)
        {
            if (null == m_nativeex)
            {
                return false;
            }

            // The text buffer is freed after the call whatever hr is.
            sbyte* o_text = Module1.ManagedString2UnmanagedStringA(text);

            int hr = Module1.CGDecorationSimpleTable_SetCellText(m_nativeex, rowindex, columnindex, o_text);

            if (null != o_text)
            {
                Module1.CoTaskMemFree((void*)o_text);
                o_text = null;
            }

            // A positive hr is success; 0 or less is false.
            return (hr > 0) ? true : false;
        }

        public string GetCellText(int rowindex,int columnindex)
        {
            if (null == m_nativeex)
            {
                return string.Empty;
            }

            sbyte *text = Module1.CGDecorationSimpleTable_GetCellText(m_nativeex, rowindex, columnindex);
            // A missing native object and a null cell text both give string.Empty, so callers
            // cannot tell them apart.
            if (null == text)
            {
                return string.Empty;
            }

            return Module1.UnManagedString2ManagedStringA(text);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetRowHeight(int index, double height)
        {
            if (null == m_nativeex)
            {
                return false;
            }

            int hr = Module1.CGDecorationSimpleTable_SetRowHeight(m_nativeex, index, height);

            return (hr > 0) ? true : false;

        }

        public double GetRowHeight(int index)
        {
            if (null == m_nativeex)
            {
                // 0 is returned without a native object, which is also a value a real row height
                // could have.
                return 0;
            }

            return Module1.CGDecorationSimpleTable_GetRowHeight(m_nativeex, index);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetColumnWidth(int index, double width)
        {
            if (null == m_nativeex)
            {
                return false;
            }

            // index goes unchecked to native code; success only when hr is positive.
            int hr = Module1.CGDecorationSimpleTable_SetColumnWidth(m_nativeex, index, width);

            return (hr > 0) ? true : false;
        }

        public double GetColumnWidth(int index)
        {
            if (null == m_nativeex)
            {
                return 0;
            }

            return Module1.CGDecorationSimpleTable_GetColumnWidth(m_nativeex, index);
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
