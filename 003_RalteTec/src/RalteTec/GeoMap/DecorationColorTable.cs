/*
 * Wraps a native colour-table decoration behind a managed API. It exposes a title and a unit
 * string, two lists (colours and labels) with counts and clearing. Each member first checks the
 * native pointer. If the pointer is null, the member returns a neutral default (string.Empty,
 * null, 0 or false) and makes no native call. For a set, the string is converted to a native
 * buffer, passed in, and the buffer is freed right after. Text read back is converted to a managed
 * string. Dispose drops the pointer, so any later call takes the default branch.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using RalteTec.GeoObjects;

using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// Summary description for DecorationColorTable.
	/// </summary>
	public unsafe partial class DecorationColorTable : Decoration
	{
		#region ... Fields ...

		/// <summary>
		/// Native object that every member forwards to; while it is null, each member returns its
		/// default.
		/// </summary>
		private CGDecorationColorTable* m_nativeex = null;

		#endregion

		#region ... Methods ...

		/// <summary>
		/// Finalizer path: Dispose(false) clears the pointer and still lets the base class run its
		/// own cleanup when Dispose was never called.
		/// </summary>
		~DecorationColorTable()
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
                    // A null native title yields string.Empty rather than null, so callers can use
                    // the result directly.
                    sbyte* title = Module1.CGDecorationColorTable_GetTitle(m_nativeex);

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
                    // If conversion gives null, SetTitle is not called and the native title keeps
                    // its previous value.
                    sbyte* bstr = Module1.ManagedString2UnmanagedStringA(value);

                    if (bstr != null)
                    {
                        Module1.CGDecorationColorTable_SetTitle(m_nativeex, bstr);
                        if (bstr != null)
                        {
                            // The buffer is released as soon as SetTitle returns, so nothing from
                            // this call outlives the setter.
                            Module1.CoTaskMemFree((void*)bstr);
                            bstr = null;
                        }
                    }
                }
            }
        }


        public string Unit
        {
            get
            {
                if (null != m_nativeex)
                {
                    sbyte* unit = Module1.CGDecorationColorTable_GetUnit(m_nativeex);

                    if (null != unit)
                    {
                        return Module1.UnManagedString2ManagedStringA(unit);
                    }
                }
                return string.Empty;

            }
            set
            {
                if (null != m_nativeex)
                {
                    // Same flow as Title: convert, set only when a buffer exists, then free it.
                    sbyte* bstr = Module1.ManagedString2UnmanagedStringA(value);

                    if (bstr != null)
                    {
                        Module1.CGDecorationColorTable_SetUnit(m_nativeex, bstr);
                        if (bstr != null)
                        {
                            Module1.CoTaskMemFree((void*)bstr);
                            bstr = null;
                        }
                    }
                }
            }
        }

        public int AddColor(int color)
        {
            if (null == m_nativeex)
            {
                return 0;
            }

            // The native result is returned unchanged; 0 is also what callers get when there is no
            // native object.
            return Module1.CGDecorationColorTable_AddColor(m_nativeex, color);
        }

        public int GetColor(int index)
        {
            if (null == m_nativeex)
            {
                return 0;
            }

            // The index goes to native code unchecked; range handling is decided there.
            return Module1.CGDecorationColorTable_GetColor(m_nativeex, index);
        }

        public int AddLabel(string label)
        {
            if (null == m_nativeex)
            {
                return 0;
            }

            // The label buffer is freed after AddLabel whatever hr is; hr is held so it can be
            // returned afterwards.
            sbyte* sLabel = Module1.ManagedString2UnmanagedStringA(label);

            int hr = Module1.CGDecorationColorTable_AddLabel(m_nativeex, sLabel);
            if (sLabel != null)
            {
                Module1.CoTaskMemFree((void*)sLabel);
                sLabel = null;
            }

            return hr;
        }

        public string GetLabel(int index)
        {
            if (null == m_nativeex)
            {
                // Unlike Title and Unit, a missing native object or label gives null here, not
                // string.Empty.
                return null;
            }

            sbyte* olabel = Module1.CGDecorationColorTable_GetLabel(m_nativeex, index);

            if (null == olabel)
            {
                return null;
            }

            return Module1.UnManagedString2ManagedStringA(olabel);
        }

        public int GetColorNum()
        {
            if (null == m_nativeex)
            {
                return 0;
            }

            return Module1.CGDecorationColorTable_GetColorNum(m_nativeex);
        }

        public int GetLabelNum()
        {
            if (null == m_nativeex)
            {
                return 0;
            }

            return Module1.CGDecorationColorTable_GetLabelNum(m_nativeex);

        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ClearColors()
        {
            if (null == m_nativeex)
            {
                return false;
            }

            // Only a positive native result counts as success; 0 or a negative value gives false.
            if ( Module1.CGDecorationColorTable_ClearColors(m_nativeex) > 0 )
            {
                return true;
            }

            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool ClearLabels()
        {
            if (null == m_nativeex)
            {
                return false;
            }

            if ( Module1.CGDecorationColorTable_ClearLabels(m_nativeex) > 0 )
            {
                return true;
            }

            return false;
        }

		#endregion
	
		#region ... IDisposalbe ...

		/// <summary>
		/// Both branches do the same work and differ only in the flag passed to base.Dispose. The
		/// finally makes base cleanup run after the pointer is cleared. Once the pointer is
		/// cleared, every member of this wrapper returns its default.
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
