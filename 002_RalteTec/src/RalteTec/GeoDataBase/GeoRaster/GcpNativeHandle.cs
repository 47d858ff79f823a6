/*
 * Owns or borrows a pointer to one native control point record on behalf of GCP. op_Assign and
 * Attach install a pointer, and the implicit conversion and op_MemberSelection return it. Detach
 * hands the pointer out and clears the field, so Release then skips it. _bFree starts true and
 * decides whether Release deletes the record.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase.GeoRaster
{
    class GcpNativeHandle : IDisposable
    {    
        #region 字段
        unsafe NativeGcp* _ptr;
        #endregion
        bool _bFree;
        
        #region 资源
        /// <summary>
        /// Nulls the field after deleting, so repeated Dispose calls do nothing.
        /// </summary>
        private unsafe void Release()
        {
            if (_bFree && _ptr != null)
            {
                Module1.delete(_ptr);
                _ptr = null;
            }
        }
        #endregion

        #region IDisposable
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool b)
        {
            if (b)
            {
                Release();
            }
            else
            {
                Release();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region 重载
        /// <summary>
        /// 强转
        /// </summary>
        public unsafe static implicit operator NativeGcp* (GcpNativeHandle an)
        {
            NativeGcp* ptr = an._ptr;
            return ptr;
        }
        #endregion

        #region 构造

        public unsafe GcpNativeHandle()
        {
            _ptr = null;
            _bFree = true;
        }
        
        #endregion

        #region 操作符
		[System.Runtime.CompilerServices.SpecialName]
        public unsafe GcpNativeHandle op_Assign( NativeGcp* t)
        {
            Attach(t); return this;
        }

		[System.Runtime.CompilerServices.SpecialName]
        public static unsafe NativeGcp* op_MemberSelection(GcpNativeHandle an)
        {  
            NativeGcp* ptr = an._ptr;
            return ptr; 
        }    
        #endregion

        #region interface
        public unsafe NativeGcp* Detach()
        {
            NativeGcp* t;
            NativeGcp* _temp = _ptr;
            _ptr = null;
            t = _temp; return t;
        }
        /// <summary>
        /// Attaching a different pointer deletes the current one when _bFree is set; attaching
        /// null only detaches and does not free.
        /// </summary>
        public unsafe void Attach( NativeGcp* t)
        {
            if (t != null)
            {
                // Reattaching the pointer already held does nothing, so it is not deleted out from
                // under the holder.
                if (_ptr != t)
                {
                    // Release deletes the old pointer only when the holder owns it; a borrowed
                    // pointer is simply replaced.
                    Release();
                    _ptr = t;
                }
            }
            else
            {
                Detach();
            }
        }
        /// <summary>
        /// Affects only later Release calls; GCP clears the flag right after attaching a borrowed
        /// record.
        /// </summary>
        public void SetFreeFlag([MarshalAs(UnmanagedType.U1)]bool bfree)
        {
            this._bFree = bfree;
        }
        #endregion
    }
}
