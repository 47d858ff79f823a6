/*
 * Wraps a native line decoration. It reads the line style into a LinInfo object filled by the
 * native side. It returns null when there is no native object or the read fails.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using RalteTec.GeoObjects;

using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// Summary description for DecorationLine.
	/// </summary>
	public unsafe partial class DecorationLine :Decoration
	{
		#region ... Fields ...

		private CGDecorationLine* m_nativeex = null;

		#endregion

		#region ... Methods ...

		~DecorationLine()
		{
			Dispose(false);
		}

		#endregion
	
		
		#region ... 重载方法 ...

		public LinInfo GetInfo()
		{
			if (null == m_nativeex)
			{
				return null;
			}

            LinInfo Info = new LinInfo();
            // The native call writes straight into the memory behind Info.Handle, viewed as a
            // LINSTYLE_INFOstruct, so the returned object carries the filled values.
            LINSTYLE_INFOstruct* inf = (LINSTYLE_INFOstruct*)Info.Handle.ToPointer();


			// A result of 0 or less drops the object and returns null.
			if ( Module1.CGDecorationLine_GetInfo(m_nativeex, inf) <= 0 )
			{
				return null;
			}
			return Info;
		}

		#endregion
	
		
		#region ... IDisposalbe ...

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
