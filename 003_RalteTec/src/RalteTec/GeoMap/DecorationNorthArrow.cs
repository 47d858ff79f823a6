/*
 * Managed wrapper for a native north-arrow decoration whose only members here are the native
 * pointer and its disposal. Disposal clears the pointer and hands the rest to Decoration.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using RalteTec.GeoObjects;

using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// Summary description for DecorationNorthArrow.
	/// </summary>
	public unsafe partial class DecorationNorthArrow : Decoration
	{
		#region ... Fields ...

        private CGDecorationNorthArrow* m_nativeex = null;

		#endregion

		#region ... Methods ...

		~DecorationNorthArrow()
		{
			Dispose(false);
		}


		#endregion
	
		
		#region ... IDisposalbe ...

		/// <summary>
		/// Both branches clear the pointer and then call base.Dispose with the caller's flag inside
		/// finally.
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
