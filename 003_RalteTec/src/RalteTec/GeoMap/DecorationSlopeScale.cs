using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using RalteTec.GeoObjects;

using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// Summary description for DecorationSlopeScale.
	/// </summary>
	public unsafe partial class DecorationSlopeScale : Decoration
	{
		#region ... Fields ...

        /// <summary>
        /// Native slope-scale object. This wrapper adds no members of its own beyond lifetime
        /// handling.
        /// </summary>
        private CGDecorationSlopeScale* m_nativeex = null;

		#endregion

		#region ... Methods ...

		/// <summary>
		/// The finalizer takes the non-disposing path.
		/// </summary>
		~DecorationSlopeScale()
		{
			Dispose(false);
		}


		#endregion
	
		
		#region ... IDisposalbe ...

		/// <summary>
		/// Both paths just null the pointer and always hand off to the base Dispose with the same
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
