/*
 * Wraps a native decoration with eight text slots named after their positions around a centre.
 * There are three top slots, left and right centre slots, and three bottom slots. SetText converts
 * all eight strings to native buffers and passes them in one call. It frees each buffer on both
 * the success path and the failure path. GetText reads one slot back by index. With no native
 * object, SetText returns false and GetText returns string.Empty.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using RalteTec.GeoObjects;

using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// Summary description for DecorationLinkTable.
	/// </summary>
	public unsafe partial class DecorationLinkTable:Decoration
	{
        #region ... Fields ...

        /// <summary>
        /// Native object behind both members; null makes them return false or string.Empty.
        /// </summary>
        private CGDecorationLinkTable* m_nativeex = null;

        #endregion

        #region ... Methods ...

        ~DecorationLinkTable()
        {
            Dispose(false);
        }

        #endregion

        #region ... 重载方法 ...

        /// <summary>
        /// Parameter order matches the native call: top row left to right, then left and right
        /// centre, then bottom row left to right.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetText(
            string lefttop,
            string centertop,
            string righttop,
            string leftcenter,
            string rightcenter,
            string leftbottom,
            string centerbottom,
            string rightbottom)
        {
            if (null == m_nativeex)
            {
                return false;
            }

            // Conversions run in parameter order; a null result is passed on as null and skipped
            // when freeing.
            sbyte* o_lefttop = Module1.ManagedString2UnmanagedStringA(lefttop);
            sbyte* o_centertop = Module1.ManagedString2UnmanagedStringA(centertop);
            sbyte* o_righttop = Module1.ManagedString2UnmanagedStringA(righttop);
            sbyte* o_leftcenter = Module1.ManagedString2UnmanagedStringA(leftcenter);
            sbyte* o_rightcenter = Module1.ManagedString2UnmanagedStringA(rightcenter);
            sbyte* o_leftbottom = Module1.ManagedString2UnmanagedStringA(leftbottom);
            sbyte* o_centerbottom = Module1.ManagedString2UnmanagedStringA(centerbottom);
            sbyte* o_rightbottom = Module1.ManagedString2UnmanagedStringA(rightbottom);

            // A positive native result means success; this branch frees all eight buffers and
            // returns true.
            if ( Module1.CGDecorationLinkTable_SetText(m_nativeex, o_lefttop, o_centertop, o_righttop, o_leftcenter, o_rightcenter, o_leftbottom, o_centerbottom, o_rightbottom) > 0 )
            {
                // Each buffer is freed only if its conversion produced one.
                if (o_lefttop != null)
		        {
			        Module1.CoTaskMemFree((void*)o_lefttop);
			        o_lefttop = null;
		        }
                if (o_centertop != null)
		        {
			        Module1.CoTaskMemFree((void*)o_centertop);
			        o_centertop = null;
		        }
                if (o_righttop != null)
		        {
			        Module1.CoTaskMemFree((void*)o_righttop);
			        o_righttop = null;
		        }
                if (o_leftcenter != null)
		        {
			        Module1.CoTaskMemFree((void*)o_leftcenter);
			        o_leftcenter = null;
		        }
                if (o_rightcenter != null)
		        {
			        Module1.CoTaskMemFree((void*)o_rightcenter);
			        o_rightcenter = null;
		        }

                if (o_leftbottom != null)
		        {
			        Module1.CoTaskMemFree((void*)o_leftbottom);
			        o_leftbottom = null;
		        }
                if (o_centerbottom != null)
		        {
			        Module1.CoTaskMemFree((void*)o_centerbottom);
			        o_centerbottom = null;
		        }
                if (o_rightbottom != null)
		        {
			        Module1.CoTaskMemFree((void*)o_rightbottom);
			        o_rightbottom = null;
		        }


                return true;
            }

            // Failure path: the same eight frees as the success path, so no buffer outlives the
            // call on either outcome.
            if (o_lefttop != null)
		    {
			    Module1.CoTaskMemFree((void*)o_lefttop);
			    o_lefttop = null;
		    }
            if (o_centertop != null)
		    {
			    Module1.CoTaskMemFree((void*)o_centertop);
			    o_centertop = null;
		    }
            if (o_righttop != null)
		    {
			    Module1.CoTaskMemFree((void*)o_righttop);
			    o_righttop = null;
		    }
            if (o_leftcenter != null)
		    {
			    Module1.CoTaskMemFree((void*)o_leftcenter);
			    o_leftcenter = null;
		    }
            if (o_rightcenter != null)
		    {
			    Module1.CoTaskMemFree((void*)o_rightcenter);
			    o_rightcenter = null;
		    }

            if (o_leftbottom != null)
		    {
			    Module1.CoTaskMemFree((void*)o_leftbottom);
			    o_leftbottom = null;
		    }
            if (o_centerbottom != null)
		    {
			    Module1.CoTaskMemFree((void*)o_centerbottom);
			    o_centerbottom = null;
		    }
            if (o_rightbottom != null)
		    {
			    Module1.CoTaskMemFree((void*)o_rightbottom);
			    o_rightbottom = null;
		    }
            return false;
        }

        public string GetText(short index)
        {
            if (null == m_nativeex)
            {
                return string.Empty;
            }

            // index is a short and goes to native code unchecked; the slot it selects is decided
            // there.
            sbyte* text = Module1.CGDecorationLinkTable_GetText(m_nativeex, index);

            return Module1.UnManagedString2ManagedStringA(text);
        }

        #endregion


        #region ... IDisposalbe ...

        /// <summary>
        /// Clears the pointer in both branches, then calls base.Dispose with the caller's flag in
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
