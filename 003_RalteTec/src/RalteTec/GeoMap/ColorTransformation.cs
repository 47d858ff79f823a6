/*
 * Holds a native color transformation pointer so other code can pass it on through Handle. The
 * object is either borrowed from an existing handle or created for a chosen engine and then owned.
 * Dispose or the finalizer frees only owned objects and clears the pointer in both cases.
 */
using System;

namespace RalteTec.GeoMap
{
    //色彩方法

    public class ColorTransformation : IDisposable
    {
        ~ColorTransformation ()
        {
            Dispose(false);
        }
        public void Dispose ()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // 构造或释放用到的函数
        public unsafe ColorTransformation ( IntPtr handle ) //内部调用
        {
            // Borrowed handle: m_bfree false, so disposal clears the pointer without deleting it.
            m_native = (GColorTransformation*) handle.ToPointer();
            m_bfree = false;
        }

        public unsafe ColorTransformation ( ColorTransEngine engine )
        {
            // The engine value is cast to a signed byte for the native factory, so only values in
            // -128..127 pass through unchanged.
            m_native = Module1.CreateColorTransformation((SByte) engine);
            m_bfree = true;
        }

       

        /// <summary>
        /// Deletes only an owned object, then nulls the pointer so repeated disposal does nothing.
        /// </summary>
        unsafe void UpDate ()
        {
            if( m_native != null && m_bfree )
            {
                Module1.DeleteColorTransformation(m_native);
            }
            m_native = null;
        }

        void Release ()
        {
            UpDate();
        }

        protected virtual void Dispose ( bool bfree )
        {
            if( bfree )
            {
                Release();
            }
            else
            {
                UpDate();
            }
        }



        private unsafe GColorTransformation* m_native;
        private bool m_bfree;

        #region 属性

        public unsafe IntPtr Handle
        {
            get { return (IntPtr) m_native; }
        }
        #endregion
    }
}
