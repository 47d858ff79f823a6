/*
 * Wraps a native polygon decoration. It reads its fill pattern into a RegInfo object filled by the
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
	/// Summary description for DecorationPolygon.
	/// </summary>
	public unsafe partial class DecorationPolygon:Decoration
	{
		#region ... Fields ...

		private CGDecorationPolygon* m_nativeex = null;

		#endregion

		#region ... Methods ...

		~DecorationPolygon()
		{
			Dispose(false);
		}

		#endregion

		#region ... 重载方法 ...

		public RegInfo GetInfo()
		{
			if (null == m_nativeex)
			{
				return null;
			}

            RegInfo Info = new RegInfo();
            // The native call writes straight into the memory behind Info.Handle, viewed as a
            // PATTERN_INFOstruct, so the returned object carries the filled values.
            PATTERN_INFOstruct* inf = (PATTERN_INFOstruct*)Info.Handle.ToPointer();


			// A result of 0 or less drops the object and returns null.
			if ( Module1.CGDecorationPolygon_GetInfo(m_nativeex, inf) <= 0 )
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
