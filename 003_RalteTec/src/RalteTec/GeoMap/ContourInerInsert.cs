/*
 * Wraps a native contour-interpolation object held by a ContourInsertHandle and exposes one query,
 * GetInsertedLine. The caller runs that query in a loop over elevation indexes, starting at 0,
 * until it returns false. Each call converts the managed line and line collection into native
 * pointers and passes them, with the native object, to Module1. Disposing runs the managed release
 * first and then disposes the handle, which deletes the native object only while its free flag is
 * set.
 */
using System;

#region Using Directives
using RalteTec.GeoObjects.Geometry;
#endregion

namespace RalteTec.GeoMap
{
    #region Class ContourInerInsert

    /// <summary>
    /// 针对颈部进行等高线内插；
    /// 对闭合等高线中的属性进行插值：采用两自然点拉线插值算法：
    /// （1）先找到两顶点（同海拔较差的点）；
    /// （2）两点间插值连线，但要求连线在等高线所包围的封闭区域内部：计算插值直线与等高线的交点，取与端点最近的交点显示内插。
    /// </summary>
    public class ContourInerInsert : IDisposable
    {
        /*
         * Constructor
         */
        #region Constructor

        #endregion // Constructor

        /*
         * Properties
         */
        #region Properties
        /// <summary>
        /// 返回操作指针
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // The cast goes through ContourInsertHandle's implicit conversion, so this is the
                // same pointer the handle owns. The caller must not delete it.
                return new IntPtr((void*)(CGContourInerInsert*)m_native);
            }
        }

        #endregion // Properties

        /*
         * Methods
         */
        #region Methods

        #region Public Methods
        /// <summary>
        /// 获取等高线的插值线
        /// </summary>
        /// <param name="lIndex">当前海拔高度对应在高程数组中的位置，调用循环时将lIndex加1，依次输入为高程数组中每一个高度，
        ///  依次输入，直到返回值为“false”即跳出循环结束，得到的retInsertLines即是所有需要添加的插值线</param>
        /// <param name="retLine">持有的原始等高线的指针返回</param>
        /// <param name="retInsertLines">返回的所有添加的插值线，注意：是一次性返回所有线，所以开始函数调用的时候lIndex要从0开始</param>
        /// <returns>正确时返回true，错误时返回false</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool GetInsertedLine(int lIndex, ref GeoVarLine retLine, GeoLines retInsertLines)
        {
            // retLine is taken by ref but never reassigned. The native routine writes through the
            // pointer taken from its handle.
            CAnyLine* pRetLine;
            if((object)retLine == null)
                pRetLine = null;
            else
                pRetLine = (CAnyLine*)retLine.Handle.ToPointer();
            CMultiLine* pContourMultiLin;
            if((object)retInsertLines == null)
                pContourMultiLin = null;
            else
                pContourMultiLin = (CMultiLine*)retInsertLines.Handle.ToPointer();
            // The native routine expects a CVarLine, so the pointer is moved 8 bytes into the
            // CAnyLine object. A null retLine stays null instead of becoming address 8.
            CVarLine* pVarLine = pRetLine == null ? null : (CVarLine*)((byte*)pRetLine + 8);
            int lRet = Module1.ContourInsertGetInsertedLine(ContourInsertHandle.op_MemberSelection(m_native), lIndex, pVarLine, pContourMultiLin);
            // Any non-zero code counts as success, unlike the positive-only test in the
            // generalization calls. A loop over lIndex stops at the first 0.
            return lRet != 0 ? true : false;
        }

        /// <summary>
        /// 释放托管资源
        /// </summary>
        public void ReleaseManagedResources()
        {
        }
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
            // The finally block disposes the native handle even if ReleaseManagedResources throws.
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

        /// <summary>
        /// 对象释放时调用，开发人员使用时通过using配合使用
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion // IDisposable Members
        #endregion // Protected Methods
        #endregion // Methods

        /*
         * Member Variables
         */
        #region Member Variables ...

        private readonly ContourInsertHandle m_native;

        #endregion // Member Variables
    }

    #endregion // Class ContourInerInsert
}
