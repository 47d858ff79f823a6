/*
 * Wraps a native height-table decoration: a title, height/colour items, an extended
 * colour-and-flag setter, and clearing of the items. When the native pointer is null, each member
 * returns a default (string.Empty, 0 or false). Otherwise it forwards to native code. The title
 * string is converted to a native buffer before the call and freed right after it.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using RalteTec.GeoObjects;

using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// Summary description for DecorationHeightTable.
	/// </summary>
	public unsafe partial class DecorationHeightTable : Decoration
	{
		#region ... Fields ...

        /// <summary>
        /// A null pointer sends every member down its default branch.
        /// </summary>
        private CGDecorationHeightTable* m_nativeex = null;

		#endregion
		
		#region ... Methods ...

		~DecorationHeightTable()
		{
			Dispose(false);
		}


		#endregion
	
		#region ... 重载方法 ...

        public string Title
        {
            get
            {
                if (null != m_nativeex)
                {
                    sbyte* title = Module1.CGDecorationHeightTable_GetTitle(m_nativeex);

                    if (null != title)
                    {
                        return Module1.UnManagedString2ManagedStringA(title);
                    }
                }
                return string.Empty;

            }
            set
            {
                if (null != m_nativeex)
                {
                    // If conversion yields null, no set call is made and the native title is left
                    // unchanged.
                    sbyte* bstr = Module1.ManagedString2UnmanagedStringA(value);

                    if (bstr != null)
                    {
                        Module1.CGDecorationHeightTable_SetTitle(m_nativeex, bstr);
                        if (bstr != null)
                        {
                            Module1.CoTaskMemFree((void*)bstr);
                            bstr = null;

                        }
                    }
                }
            }
        }

        public int AddItem(int height, int color)
        {
            if (null == m_nativeex)
            {
                return 0;
            }

            // The native result passes through as is; 0 also covers the missing-object case.
            return Module1.CGDecorationHeightTable_AddItem(m_nativeex, height, color);
        }

        public int SetItemEx(int color, byte flag)
        {
            if (null == m_nativeex)
            {
                return 0;
            }

            // The byte flag is reinterpreted as sbyte for the native call, so values above 127
            // arrive negative; for example, 200 arrives as -56.
            return Module1.CGDecorationHeightTable_SetItemEx(m_nativeex, color, (sbyte)flag);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ClearItems()
        {
            if (null == m_nativeex)
            {
                return false;
            }

            // True only for a positive native result; 0 or less gives false.
            if ( Module1.CGDecorationHeightTable_ClearItems(m_nativeex) > 0 )
            {
                return true;
            }

            return false;
        }

        #endregion
	
		#region ... IDisposalbe ...

		/// <summary>
		/// The pointer is cleared in both branches, then base.Dispose runs in finally with the
		/// caller's flag.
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
