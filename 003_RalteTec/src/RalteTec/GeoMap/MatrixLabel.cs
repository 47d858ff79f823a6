using System.Runtime.InteropServices;
using RalteTec.GeoDataBase;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 矩阵标注
    /// </summary>
    public class MatrixLabel : VectorLabel, IMatrixCell
    {
        /// <summary>
        /// 设置释放标记。默认情况下，当对象释放时，其对应的非托管指针将被释放，
        /// 除非用 A 该方法传入 false。
        /// </summary>
        /// <param name="autoFree">释放标志。</param>
        public virtual unsafe void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool autoFree)
        {
            // Hides the base method with the same rule: the flag is forwarded only while a native
            // label pointer is held.
            if ((GVectorLabel*)m_native != null)
            {
                m_native.SetFreeFlag(autoFree);
            }
        }
    }
}
