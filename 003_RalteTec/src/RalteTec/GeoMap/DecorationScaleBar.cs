/*
 * Exposes a native scale bar's scale denominator and bar adjust mode as properties. Getters return
 * 0 and setters do nothing when the native pointer is null.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using RalteTec.GeoObjects;

using RalteTec.GeoObjects.Info;



namespace RalteTec.GeoMap
{ 
	/// <summary>
	/// Summary description for DecorationScaleBar.
	/// </summary>
	public unsafe partial class DecorationScaleBar : Decoration
	{
		#region ... Fields ...

        private CGDecorationScaleBar* m_nativeex = null;

		#endregion

		#region ... Methods ...

		~DecorationScaleBar()
		{
			Dispose(false);
		}

        public int ScaleDenominator
        {
            get
            {
                // Without a native object the denominator reads as 0.
                return (null == m_nativeex) ? 0 : Module1.CGDecorationScaleBar_GetScaleDenominator(m_nativeex);
            }
            set
            {
                // Without a native object the value is ignored silently, so a later read returns 0
                // rather than the value set.
                if (null != m_nativeex)
                    Module1.CGDecorationScaleBar_PutScaleDenominator(m_nativeex, value);

            }
        }

        public byte BarAdjustMode
        {
            get
            {
                // The native value is cast to byte, so a stored -1 reads as 255.
                return (null == m_nativeex) ? (byte)0 : (byte)Module1.CGDecorationScaleBar_GetBarAdjustMode(m_nativeex);
            }
            set
            {
                // Cast back to sbyte for native code: 255 is sent as -1 and reads back as 255.
                if (null != m_nativeex)
                    Module1.CGDecorationScaleBar_PutBarAdjustMode(m_nativeex, (sbyte)value);

            }
        }
		#endregion
	
		
		#region ... IDisposalbe ...

		/// <summary>
		/// Both branches clear the pointer, then call base.Dispose with the caller's flag in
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
