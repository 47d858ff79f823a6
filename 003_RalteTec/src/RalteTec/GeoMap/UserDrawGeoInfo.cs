/*
 * Lets callers read and change the pen width, colour, and point, line and region symbols of a
 * native user-draw object held through a UserDrawGeoInfoHandle. Each property accessor and setter
 * method first checks that the handle yields a non-null pointer. If it does not, the accessor
 * returns a default (0.0, 0 or false) or does nothing; otherwise it forwards to a Module1 getter
 * or setter. Dispose runs the managed release and then disposes the handle.
 */
using System;

#region Using Directives
using RalteTec.GeoObjects.Info;
#endregion

namespace RalteTec.GeoMap
{
    #region Class UserDrawGeoInfo 绘图参数类

    /// <summary>
    /// 默认的显示设备类，用于存储、保存图形当前绘制时的颜色、字体、线型、符号等参数
    /// </summary>
    public class UserDrawGeoInfo : IDisposable
    {
        /*
         * Properties
         */
        #region Properties

        /// <summary>
        /// 线宽
        /// </summary>
        public unsafe double PenWidth
        {
            get
            {
                // Comparing the pointer from the handle's implicit conversion with null guards
                // against an empty handle, which reads as width 0.0.
                if ((CGUserDrawGeoInfo*)0 == ((CGUserDrawGeoInfo*)m_native))
                    return 0.0;
                return Module1.GetUserDrawPenWidth(UserDrawGeoInfoHandle.op_MemberSelection(m_native));
            }
            set
            {
                // With no native object the assignment is silently dropped, so a later read still
                // returns 0.0.
                if ((CGUserDrawGeoInfo*)m_native != null)
                    Module1.SetUserDrawPenWidth(UserDrawGeoInfoHandle.op_MemberSelection(m_native), value);
            }
        }

        /// <summary>
        /// 颜色
        /// </summary>
        public unsafe int Color
        {
            get
            {
                // An empty handle reads as colour 0.
                if ((CGUserDrawGeoInfo*)0 == ((CGUserDrawGeoInfo*)m_native))
                    return 0;
                return Module1.GetUserDrawColor(UserDrawGeoInfoHandle.op_MemberSelection(m_native));
            }
            set
            {
                // Setting Color on an empty handle is ignored.
                if ((CGUserDrawGeoInfo*)m_native != null)
                    Module1.SetUserDrawColor(UserDrawGeoInfoHandle.op_MemberSelection(m_native), value);
            }
        }
        #endregion // Properties

        /*
         * Method
         */
        #region Method

        /// <summary>
        /// 设置点状要素的符号；
        /// </summary>
        /// <param name="newVal"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
        public unsafe void SetPntInfo(PntInfo newVal)
        {
            // A null symbol is ignored rather than sent, so the current point symbol stays as it
            // was.
            if (null == ((CGUserDrawGeoInfo*)m_native) || null == (object)newVal)
            {
                return;
            }
            PNTSYMBOL_INFOstruct* pInfo;
            if((object)newVal == null) pInfo = null;
            else
                pInfo = (PNTSYMBOL_INFOstruct*)newVal.Handle;
            Module1.SetUserDrawPntInfo(UserDrawGeoInfoHandle.op_MemberSelection(m_native), pInfo);
        }

        /// <summary>
        /// 设置线状要素的符号；
        /// </summary>
        /// <param name="newVal"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
        public unsafe void SetLinInfo(LinInfo newVal)
        {
            if (null == ((CGUserDrawGeoInfo*)m_native) || null == (object)newVal)
            {
                return;
            }
            LINSTYLE_INFOstruct* pInfo;
            if((object)newVal == null) pInfo = null;
            else pInfo = (LINSTYLE_INFOstruct*)newVal.Handle.ToPointer();
            // The native object receives only the address of newVal's structure, so newVal must
            // stay undisposed for the duration of the call.
            Module1.SetUserDrawLinInfo(UserDrawGeoInfoHandle.op_MemberSelection(m_native), pInfo);
        }

        /// <summary>
        /// 设置面状要素的符号；
        /// </summary>
        /// <param name="newVal"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
        public unsafe void SetRegInfo(RegInfo newVal)
        {
            if (null == ((CGUserDrawGeoInfo*)m_native) || null == (object)newVal)
            {
                return;
            }
            PATTERN_INFOstruct* pInfo;
            if((object)newVal == null) pInfo = null;
            else pInfo = (PATTERN_INFOstruct*)newVal.Handle.ToPointer();
            // Region symbols follow the same pattern and are passed as PATTERN_INFOstruct.
            Module1.SetUserDrawRegInfo(UserDrawGeoInfoHandle.op_MemberSelection(m_native), pInfo);
        }

        /// <summary>
        /// 重设所有参数；
        /// </summary>
        /// <returns></returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool ResetGeoInfo()
        {
            if (null == ((CGUserDrawGeoInfo*)m_native))
                return false;
            // Returns false both for an empty handle and for a native result of 0 or less, so
            // callers cannot tell the two cases apart.
            return Module1.ResetUserDrawGeoInfo(UserDrawGeoInfoHandle.op_MemberSelection(m_native)) > 0;
        }

        /// <summary>
        /// 释放托管资源
        /// </summary>
        public void ReleaseManagedResources()
        {
        }
        #endregion // Method

        #region Casting
        #endregion // Casting

        /*
         * Constructor
         */
        #region Constructor

        #endregion // Constructor


        /// <summary>
        /// 对象释放时调用，开发人员使用时通过using配合使用
        /// </summary>
        public void Dispose()
        {
            // Finalization is suppressed after Dispose(true), as in the other wrappers.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #region Methods

        #region Public Methods

        #endregion // Public Methods

        #region Protected Methods

        #region IDisposable Members
        /// <summary>
        /// 用于资源释放的虚函数
        /// </summary>
        /// <returns>
        /// 无
        /// </returns>
        /// <remarks>
        /// <para>调用注意：</para>
        /// 删除对象时，如果new出来的对象，可用delete释放；
        /// 如果在栈(stack)上自动分配的对象，则在它自动的scope外自动的delete。
        /// </remarks>
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // The handle is disposed in finally, so it is released even if ReleaseManagedResources
            // throws. Whether the native object is actually deleted depends on the handle's free
            // flag.
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    ((IDisposable)m_native).Dispose();
                }
            }
        }

        #endregion // IDisposable Members
        #endregion // Protected Methods
        #endregion // Methods

        /*
         * Member Variables
         */
        #region Member Variables ...

        private readonly UserDrawGeoInfoHandle m_native;

        #endregion // Member Variables

    }

    #endregion // Class UserDrawGeoInfo
}
