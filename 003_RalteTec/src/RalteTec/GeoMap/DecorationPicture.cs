/*
 * Wraps a native picture decoration: its image file path, its size, and a fixed-aspect-ratio
 * switch. Each setter returns true only for a positive native result. Each member returns false or
 * string.Empty when the native pointer is null. The path string is converted to a buffer that is
 * freed right after the set call.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using RalteTec.GeoObjects;

using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// Summary description for DecorationPicture.
	/// </summary>
	public unsafe partial class DecorationPicture : Decoration
	{
		#region ... Fields ...

		private  CGDecorationPicture* m_nativeex = null;

		#endregion

		#region ... Methods ...

		~DecorationPicture()
		{
			Dispose(false);
		}

		#endregion
	
		
		#region ... 重载方法 ...

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetFilePath(string path)
		{
			// The result is held in a local so the path buffer can be freed before returning on
			// either outcome.
			bool bFlag = false;
			if (null == m_nativeex)
			{
				return false;
			}

			// The converted path is passed even if conversion gives null, and freed afterwards
			// only when non-null.
			sbyte* FilePath = Module1.ManagedString2UnmanagedStringA(path);

			if ( Module1.CGDecorationPicture_SetFilePath(m_nativeex, FilePath) > 0 )
			{
				bFlag = true;
			}
			if (FilePath != null)
			{
				Module1.CoTaskMemFree((void*)FilePath);
				FilePath = null;
			}

			return bFlag;
		}

		public string GetFilePath()
		{
			if (null == m_nativeex)
			{
				return string.Empty;
			}

			sbyte* FilePath = Module1.CGDecorationPicture_GetFilePath(m_nativeex);

			// The path read back is converted to a managed string; no buffer is freed here.
			return Module1.UnManagedString2ManagedStringA(FilePath);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetSize(double width, double height)
		{
			if (null == m_nativeex)
			{
				return false;
			}

			// width and height pass through unchanged; success only on a positive native result.
			if ( Module1.CGDecorationPicture_SetSize(m_nativeex, width, height) > 0 )
			{
				return true;
			}
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetFixedAspectRatio([MarshalAs(UnmanagedType.U1)] bool bFixed)
		{
			if (null == m_nativeex)
			{
				return false;
			}

			if ( Module1.CGDecorationPicture_SetFixedAspectRatio(m_nativeex, bFixed) > 0 )
			{
				return true;
			}
			return false;
		}
		#endregion
	
		
		#region ... IDisposalbe ...

		/// <summary>
		/// Clears the pointer in both branches, then base.Dispose runs in finally with the caller's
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
