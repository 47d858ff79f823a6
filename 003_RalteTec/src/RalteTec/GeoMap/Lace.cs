/*
 * Wraps a native lace object, clones it and reads its settings into a LaceInfo. Objects built from
 * a handle only borrow the native memory. Clone marks its copy as owned, so Dispose hands it to
 * EFree; either way, Dispose clears the pointer.
 */
using System;
using System.Runtime.InteropServices;


namespace RalteTec.GeoMap
{
    /// <summary>
    /// a class: Lace
	/// <para>接图表要素（公里网、经纬网、自定义网、接图表、行列号、图名、图号）要素类。</para>
    /// </summary>
	public class Lace : System.IDisposable
    {
		#region 内部函数
		#region 内部变量
        unsafe private CGLace* m_native; // buffer pointer
		unsafe private bool m_isFree;
		#endregion
        
        #region Constractor/Destractor
         unsafe public Lace(IntPtr handle)
        {

            m_native = (CGLace*)handle.ToPointer();       
            m_isFree = false;          
        }

        private unsafe void FreeInstance()
        {			
            // Only owned pointers reach EFree, so disposing a borrowed handle leaves the native
            // object in place.
            if ( m_native != null && m_isFree )
            {
                void* m_p = Module1.EFree( m_native );            
            }
            m_native = null;
        }
		#endregion
		#endregion
          /// <summary>
         /// native指针
        /// </summary>
        public unsafe System.IntPtr Handle
        {
            get
            {
                return new IntPtr(m_native);
            }
        }

      
        /// <summary>
        /// 克隆一个接图表要素的副本
        /// </summary> 
        /// <returns>返回一个克隆的接图表要素（公里网、经纬网、自定义网、接图表、行列号、图名、图号）要素实例</returns>
        public unsafe Lace Clone()
        {
			 Lace stVal;
			if (m_native == null)
				return null;

                    // Native code makes the copy; if it returns null, Clone returns null too.
                    CGLace* pRet = Module1.ECntLaceClone(m_native);
                    if (pRet == null)
                        return null;
                    System.IntPtr handle  =new IntPtr (pRet);
                        stVal = new Lace(handle);
                        // Set after construction because the handle constructor always marks the
                        // pointer as borrowed; this makes the clone the owner of the copied native
                        // object.
                        stVal.m_isFree = true;
                    return stVal;
        }         


        /// <summary>
        /// 获取接图表要素属性
        /// </summary>
        /// <returns>返回接图表要素属性信息</returns>
        public unsafe LaceInfo GetInfo()
        {
            LaceInfo _info = null;
            if(m_native == null)
                return null;
            // A new LaceInfo allocates its own native buffer, which the native call fills; a zero
            // or negative result returns null instead.
            _info = new LaceInfo();
            CGLaceInfo* pInfo;
            pInfo = (CGLaceInfo *) _info.Handle.ToPointer();
            if((int)Module1.ECntLaceGetInfo(m_native, pInfo)<=0)
            return null;
            return _info;
		
        }

        #region IDisposable 成员

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {       
                //清理托管资源
                FreeInstance();
            }
            else
            {
                //清理非托管资源
                FreeInstance();
            }
        }

        /// <summary>
        /// Can be called more than once, since FreeInstance nulls the pointer and its check then
        /// skips EFree.
        /// </summary>
        public void Dispose()
        {
            //必须为true
            Dispose(true);         

            //通知垃圾回收器不再调用终结器Finalize方法了  
		    System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
