/*
 * Wraps a native common map decoration reached through a handle and exposes one operation,
 * EnterSuperMode, which returns a MapDecoration over the native result with this object as its
 * parent. Disposal deletes the native object only when m_isFree is true, and it clears the pointer
 * afterwards either way.
 */
using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects;

namespace RalteTec.GeoMap
{
	public class CommonMapDecoration : IDisposable
	{
		#region creator
		
		private unsafe CGCommonMapDecoration* m_native;

		/// <summary>
		/// Ownership flag. The constructor sets it false and nothing in this class changes it, so
		/// disposal here only forgets the pointer.
		/// </summary>
		private bool m_isFree;
		public unsafe CommonMapDecoration (IntPtr handle)
		{
			m_native = (CGCommonMapDecoration *) handle.ToPointer ();
			m_isFree = false;	
		}
		#endregion

		#region Dispose
		
		private unsafe void Dispose_CommonMapDecoration()
		{
			if( m_isFree )
			{
				if( m_native != null)
				{
					Module1.DeleteCommonMapDecoration (m_native,1u);
				}
			}
			m_native = null;
		}
		protected virtual void Dispose([MarshalAs (UnmanagedType.U1)] bool bManaged)
		{
			if( bManaged )
			{
				//dispose managed resources
				Dispose_CommonMapDecoration();
			}
			else
			{
				//dispose unmanaged resources
                Dispose_CommonMapDecoration();
			}
		}

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		#endregion

		#region public method

		public unsafe MapDecoration EnterSuperMode()
		{
			if( m_native == null )
				return null;

			CGMapDecoration* pRet = Module1.CommonMapDecorationEnterSuperMode(m_native );
			if( pRet == null )
				return null;

			IntPtr hRet = new IntPtr(pRet);
			return new MapDecoration(hRet, this);
		}

		#endregion // public method
	}


}
