/*
 * Abstract base for map decorations that holds a raw pointer to a native GDecoration and exposes
 * it as Handle. The IntPtr constructor adopts an existing native object and sets m_isFree to
 * false. The parameterless constructor leaves the pointer null and sets m_isFree to true. Derived
 * classes supply Clone and GetSize and chain their own Dispose to this one, whose cleanup only
 * clears m_native.
 */
using System;
using System.Runtime.InteropServices;


namespace RalteTec.GeoMap
{
    /// <summary>
    /// a class: Decoration 
    /// <para>制图表要素（图例、比例尺、指北针图标、公里网、经纬网、自定义网、接图表、行列号、图名、图号）要素类</para>
    /// </summary>
	public abstract class Decoration: System.IDisposable
	{
        #region 内部变量

		protected unsafe GDecoration* m_native;
        protected  bool m_isFree;

        #endregion

        /// <summary>
        /// native指针
        /// </summary>
        public unsafe System.IntPtr Handle
        {
            get
            {
                // Wraps m_native as is, so after Dispose, or after the parameterless constructor,
                // this yields IntPtr.Zero.
                return new IntPtr(m_native);
            }
        }
  
        #region 内部函数
        /// <summary>
        /// 克隆该要素的副本
        /// </summary> 
        /// <returns>返回一个克隆的制图表要素实例</returns>
        public abstract Decoration Clone();
        /// <summary>
        /// 获取制图表要素的实际物理宽度、高度（毫米相对图上地理距离）
        /// </summary> 
        /// <param name="width">宽度</param> 
        /// <param name="height">高度</param> 
        public abstract int GetSize(out double width, out double height);

        /// <summary>
        /// Stores the given address unchanged; a zero IntPtr leaves the decoration with a null
        /// pointer.
        /// </summary>
        public unsafe Decoration(IntPtr handle)
        {
            m_native = (GDecoration*)handle.ToPointer();
            m_isFree = false;
        }


        public unsafe Decoration()
        {
            m_native = null;
            m_isFree = true;
        }

        private unsafe void FreeInstance()
        {
            m_native = null;
        }
        #endregion

        
        #region IDisposable 成员

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                FreeInstance();
            }
            else
            {
                //清理非托管资源
                FreeInstance();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion


    }
}
