/*
 * Holds a pointer to a native MathDatFunc built from an expression string and a list of variable
 * names. Init makes unmanaged ANSI copies of the strings and asks Module1.cmGetMyMathFuncOBJ for
 * the object. It then passes every temporary copy to bvf. Dispose hands the object to
 * cmDeleteMyMathFuncOBJ and nulls the field.
 */
using System;
using System.Runtime.InteropServices;
using ATL;

namespace RalteTec.RasCommonObj
{
    /// <summary>
    /// MathFunc OBJ
    /// </summary>
    public class MathFuncOBJ : IDisposable
    {
        private unsafe MathDatFunc* m_MathFuncObj;

        /// <summary>
        /// Initializes a new instance of the MathFuncOBJ class.
        /// </summary>
        public unsafe MathFuncOBJ()
        {
            m_MathFuncObj = null;
        }

        private unsafe void ReleaseMathFunc()
        {
            // The null check lets Dispose run more than once without a second delete.
            if (m_MathFuncObj != null)
            {
                Module1.cmDeleteMyMathFuncOBJ(m_MathFuncObj);
                m_MathFuncObj = null;
            }
        }

        private void DisposeManaged()
        {
            ReleaseMathFunc();
        }

        /// <param name="mathStr">string. 表达式字符串</param>
        /// <param name="varList">string[]. 变量名</param>
        /// <returns cref="Int32"/>
        public unsafe int Init(string mathStr, string[] varList)
        {
            // Return codes are -1 for a null or empty expression, a null name array, or a failed
            // expression conversion; -2 when no object comes back; and 1 on success. An empty name
            // array is accepted.
            if (string.IsNullOrEmpty(mathStr) || varList == null)
                return -1;
            sbyte* valueByte = Module1.ManagedString2UnmanagedStringA(mathStr);
            if (valueByte == null)
                return -1;
            // The byte count is four per name and saturates at uint.MaxValue once Length exceeds
            // 1073741823, so the multiply cannot wrap. For example, three names request 12 bytes.
            sbyte** nestStr = (sbyte**)Module1.bvg((uint)varList.Length <= 1073741823U ? (uint)varList.Length * 4U : uint.MaxValue);
            for (int index = 0; index < varList.Length; ++index)
                nestStr[index] = Module1.ManagedString2UnmanagedStringA(varList[index]);
            // The name count is narrowed to short for the native call.
            m_MathFuncObj = Module1.cmGetMyMathFuncOBJ(valueByte, nestStr, (short)varList.Length);
            // The temporaries go to bvf only after the native call has returned, so they stay
            // alive for the whole call.
            Module1.bvf(valueByte);
            for (int index = 0; index < varList.Length; ++index)
                Module1.bvf(nestStr[index]);
            Module1.bvf(nestStr);
            return m_MathFuncObj == null ? -2 : 1;
        }

        /// <returns cref="void"/>
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                ReleaseMathFunc();
            }
        }

        /// <returns cref="void"/>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
