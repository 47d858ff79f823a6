/*
 * Wraps a native graphics object pointer passed in as an IntPtr and forwards entity removal,
 * visibility and display requests to functions in Module1, turning each native integer result into
 * a bool where only a value above zero counts as true. Every forwarding method first checks the
 * pointer and returns false when it is null, so an instance built from a zero handle reports
 * failure on every call.
 */
using System;

namespace RalteTec.Scene3D
{
    public class Graphics3D : IDisposable
    {
        private unsafe CG3DGraphics* m_native;

        /// <summary>
        /// The handle is stored as given with no check, so IntPtr.Zero leaves m_native null and
        /// every later forwarding call returns false without reaching Module1.
        /// </summary>
        public unsafe Graphics3D(System.IntPtr handle)
        {
			m_native = (CG3DGraphics*)handle.ToPointer();
        }

        private void ReleaseCallbackObject()
        {

        }

        /// <summary>
        /// 获取本地对象句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr(m_native);
            }
        }
        public bool Remove(uint entity)
        {
            unsafe
            {
				if (m_native == null)
				{
					return false;
				}

                return Module1.efh(m_native, entity) > 0;
                              
            }
        }

        public bool RemoveAll()
        {
            unsafe
            {
				if (m_native == null)
				{
					return false;
				}

                return Module1.efg(m_native)>0;              
            }

        }

        public bool setVisible(uint index, bool visible)
        {
            unsafe
            {
				if (m_native == null)
				{
					return false;
				}

				return Module1.efc(m_native, index, visible) > 0;
            }
        }

        public bool FlashMdl(uint index, bool isShow)
        {
            unsafe
            {
				if (m_native == null)
				{
					return false;
				}
				return Module1.efa(m_native, index, isShow)>0;        
            }
        }

        public bool HALFDispMdl(uint index, bool isShow)
        {
            unsafe
            {
				if (m_native == null)
				{
					return false;
				}
				return Module1.eey(m_native, index, isShow) > 0;
			}
        }

        /// <summary>
        /// Cleanup runs only on the disposing path and goes through ReleaseCallbackObject, which
        /// has an empty body here, so m_native keeps its value after Dispose and Handle still
        /// returns it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseCallbackObject();
            }
        }

        #region IDisposable 成员

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

}
