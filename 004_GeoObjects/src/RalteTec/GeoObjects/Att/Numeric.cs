/*
 * Wraps a native numeric value that the managed object allocates and owns, and exposes it as
 * hex-string and BCD-string properties plus a validity check. Each string crosses to native code
 * as an unmanaged ANSI buffer made by Module1.ManagedString2UnmanagedStringA, which is freed right
 * after the call that uses it. Clone allocates a new wrapper and copies the native value into it.
 * Dispose frees the native value through the handle.
 */
using System;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoObjects.Att
{
    public unsafe partial class Numeric : IDisposable
    {
        readonly NativeNumericHandle m_native;

        /// <summary>
        /// Creates a new native numeric without a value that this object owns and frees on dispose.
        /// </summary>
        public unsafe Numeric()
        {
            m_native = new NativeNumericHandle();
            // Memory comes from Module1.@new sized to CNumeric, and the handle keeps its default
            // free flag, so Dispose deletes it.
            m_native.op_Assign((CNumeric*)Module1.@new((uint)sizeof(CNumeric)));
        }

        #region Members
        /// <summary>
        /// 用指定的Numeric属性创建Numeric
        /// </summary>
        /// <returns>返回新创建的Numeric</returns>
        public Numeric Clone()
        {
            Numeric num = null;
            num = new Numeric();

            // The clone's native value is passed first and this one second, so the copy runs from
            // this object into the new one.
            Module1.CopyNumeric((CNumeric*)num.m_native, (CNumeric*)m_native);
            return num;
        }

        /// <summary>
        /// 对象句柄，该方法仅供GAPI自身使用
        /// </summary>
        public System.IntPtr Handle
        {
            get { return new System.IntPtr((CNumeric*)m_native); }
        }

        /// <summary>
        /// 获取/设定Numeric中的十六进制String值
        /// </summary>
        public string StringVal
        {
            get
            {
                if ((CNumeric*)m_native == null)
                    return null;

                // Each call builds a new managed string from the native null-terminated buffer.
                string strVal = new string(Module1.NumericGetStringVal((CNumeric*)m_native));

                return strVal;
            }
            set
            {
                if (null == (CNumeric*)m_native)
                    return;

                sbyte* bytVal = Module1.ManagedString2UnmanagedStringA(value);
                // If the conversion returns a null buffer, the native value stays unchanged.
                if (null == bytVal)
                    return;

                Module1.NumericSetStringVal((CNumeric*)m_native, bytVal);

                // The buffer lives only for the duration of the setter call.
                if (null != bytVal)
                {
                    Module1.FreeUnmanagedBuffer(bytVal);
                    bytVal = null;
                }

            }
        }

        /// <summary>
        /// 获取/设定Numeric中的BCDString值
        /// </summary>
        public string BCDVal
        {
            get
            {
                if ((CNumeric*)m_native == null)
                    return null;

                string bcdVal = new string(Module1.NumericGetBCDVal((CNumeric*)m_native));
                return bcdVal;
            }
            set
            {
                if (null == (CNumeric*)m_native)
                    return;

                sbyte* bytVal = Module1.ManagedString2UnmanagedStringA(value);
                if (null == bytVal)
                    return;

                Module1.NumericSetBCDVal((CNumeric*)m_native, bytVal);

                if (null != bytVal)
                {
                    Module1.FreeUnmanagedBuffer(bytVal);
                    bytVal = null;
                }

            }
        }

        public bool IsStringValid(string numStr)
        {
            sbyte* bytVal = null;
            if ((CNumeric*)m_native == null)
                return false;

            int ret = 0;
            bytVal = Module1.ManagedString2UnmanagedStringA(numStr);
            if (null == bytVal) { return false; }

            // A positive result means valid. Zero or a negative result maps to false, and so do a
            // missing native value and a failed conversion.
            ret = Module1.NumericIsStringValid((CNumeric*)m_native, bytVal);
            if (null != bytVal)
            {
                Module1.FreeUnmanagedBuffer(bytVal);
                bytVal = null;
            }

            if (ret <= 0)
                return false;

            return true;
        }

        #endregion
        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path frees the native value; a call with false does nothing.
            if (disposing)
            {
                try
                {
                    ReleaseManagedState();
                }
                finally
                {
                    m_native.Dispose();
                }
            }
        }

        public void ReleaseManagedState() { }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion


    }



}
