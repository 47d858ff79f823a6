/*
 * Wraps native matrix cells of five kinds (label, image, symbol, separator and blank) behind one
 * abstract base that owns a MatrixCellHandle. Every subclass has two constructors. One borrows a
 * caller-supplied pointer and clears the free flag. The other asks its own Module1 factory for a
 * new native cell and leaves the flag at its default of true. Handle exposes the held pointer as
 * nint. CellType is a constant per subclass, and Dispose(true) disposes the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 矩阵单元
    /// </summary>
    public abstract partial class MatrixCell : IMatrixCell, IDisposable
    {
        /// <summary>
        /// Created with the object and never replaced; its pointer is null until a subclass
        /// constructor assigns one through op_Assign.
        /// </summary>
        private protected readonly MatrixCellHandle m_native = new MatrixCellHandle();

        /// <summary>
        /// 设置释放标记。默认情况下，当对象释放时，其对应的非托管指针将被释放，
        /// 除非用 A 该方法传入 false。
        /// </summary>
        /// <param name="autoFree">释放标志。</param>
        public virtual unsafe void SetFreeFlag([MarshalAs(UnmanagedType.U1)] bool autoFree)
        {
            // The implicit conversion reads the held pointer; with no cell attached the call is
            // ignored and the flag keeps its value.
            if ((GMatrixCell*)m_native != null)
            {
                m_native.SetFreeFlag(autoFree);
            }
        }

        /// <summary>
        /// 获取对象指针。在对象释放时，此指针也被释放，如需单独使用此指针，
        /// 必须调用 MapCell.SetFreeFlag() 方法设置释放标记。
        /// </summary>
        public virtual unsafe nint Handle
        {
            get
            {
                // A null pointer gives IntPtr.Zero, so callers can test the result against zero to
                // see whether a cell is attached.
                nint n = new IntPtr((GMatrixCell*)m_native);
                return n;
            }
        }

        #region IDisposable 成员

        /// <summary>
        /// Has no body; Dispose(true) calls it before disposing the native handle.
        /// </summary>
        public void ReleaseManaged()
        {
        }

        /// <summary>
        /// Protected virtual析构函数。
        /// </summary>
        /// <remarks>由于在非托管代码堆上申请的空间，所以当派生层释放时本函数负责释放相应对象的非托管堆资源。
        /// 实现此方法用自动释放功能代替具有常规用途的 Finalize。</remarks>
        /// <param name="disposing">为 true 时释放托管和非托管资源。</param>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false nothing is released here; the handle is disposed only on the
            // explicit Dispose path.
            if (disposing)
            {
                ReleaseManaged();
                m_native.Dispose();
            }
        }

        /// <summary>
        /// Public 析构函数，调用 virtual 析构函数。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    /// <summary>
    /// 图例项中的观测值
    /// </summary>
    public class LabelCell : MatrixCell
    {
        /// <summary>
        /// 构造图例项中的文本单元类
        /// </summary>
        /// <param name="handle">非托管图矩阵单元的指针</param>
        public unsafe LabelCell(System.IntPtr handle)
        {
            // isok stays false if op_Assign throws, so the finally block disposes the partly built
            // object instead of leaving its handle behind.
            bool isok = false;

            try
            {
                // ToPointer does no check, so IntPtr.Zero passes a null pointer to op_Assign.
                base.m_native.op_Assign((GMatrixCell*)handle.ToPointer());

                // 非拥有指针，自动释放不释放堆上存储。
                m_native.SetFreeFlag(false);

                isok = true;
            }
            finally
            {
                if (!isok)
                {
                    // Runs only when an exception is leaving the constructor; the handle is
                    // disposed and the exception still propagates.
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// 构造文本渲染单元实例类
        /// </summary>
        public unsafe LabelCell() : base()
        {
            bool isok = false;

            try
            {
                // Module1.gng() supplies a new native label cell; the free flag is not cleared, so
                // this wrapper keeps the default flag of true.
                base.m_native.op_Assign((GMatrixCell*)Module1.gng());
                isok = true;
            }
            finally
            {
                if (!isok)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// 获取对象指针。在对象释放时，此指针也被释放，如需单独使用此指针，
        /// 必须调用 MapCell.SetFreeFlag() 方法设置释放标记。
        /// </summary>
        public override unsafe nint Handle
        {
            get
            {
                // Gives the same value as the base Handle; the override changes nothing.
                nint n = new IntPtr((GMatrixCell*)m_native);
                return n;
            }
        }

        /// <summary>
        /// 矩阵单元的类型
        /// </summary>
        public override CellType CellType
        {
            get
            {
                // Constant tag; the native cell is not asked.
                return CellType.Label;
            }
        }
    }

    /// <summary>
    /// 图例项中的图片单元。
    /// </summary>
    public class ImageCell : MatrixCell
    {
        /// <summary>
        /// 构造图例项中的图片单元类
        /// </summary>
        /// <param name="handle">非托管图矩阵单元的指针</param>
        public unsafe ImageCell(System.IntPtr handle)
        {
            // Same guard as in the borrowing LabelCell constructor: setup that throws ends in
            // base.Dispose(true).
            bool isok = false;

            try
            {
                // The caller keeps the native image cell; clearing the flag right after is what
                // marks it as borrowed.
                base.m_native.op_Assign((GMatrixCell*)handle.ToPointer());

                // 非拥有指针，自动释放不释放堆上存储。
                m_native.SetFreeFlag(false);

                isok = true;
            }
            finally
            {
                if (!isok)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// 实例化一个地图矩阵单元对象，指定矩阵单元对象的类型。 
        /// </summary> 
        public unsafe ImageCell() : base()
        {
            bool isok = false;

            try
            {
                // The pointer comes from Module1.gmx(), and this instance keeps the default free
                // flag.
                base.m_native.op_Assign((GMatrixCell*)Module1.gmx());
                isok = true;
            }
            finally
            {
                if (!isok)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// 获取对象指针。在对象释放时，此指针也被释放，如需单独使用此指针，
        /// 必须调用 MapCell.SetFreeFlag() 方法设置释放标记。
        /// </summary>
        public override unsafe nint Handle
        {
            get
            {
                nint n = new IntPtr((GMatrixCell*)m_native);
                return n;
            }
        }

        /// <summary>
        /// 矩阵单元的类型
        /// </summary>
        public override CellType CellType
        {
            get
            {
                // Always Image, whatever the native cell holds.
                return CellType.Image;
            }
        }

    }

    /// <summary>
    /// 图例项中的符号单元。
    /// </summary>
    public class SymbolCell : MatrixCell
    {
        /// <summary>
        /// 构造图例项中的符号单元类
        /// </summary>
        /// <param name="handle">非托管图矩阵单元的指针</param>
        public unsafe SymbolCell(System.IntPtr handle)
        {
            bool isok = false;

            try
            {
                // Borrowed symbol cell: the pointer is taken as given and the free flag is cleared
                // next.
                base.m_native.op_Assign((GMatrixCell*)handle.ToPointer());

                // 非拥有指针，自动释放不释放堆上存储。
                m_native.SetFreeFlag(false);

                isok = true;
            }
            finally
            {
                if (!isok)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// 实例化一个地图矩阵单元对象，指定矩阵单元对象的类型。 
        /// </summary>
        public unsafe SymbolCell() : base()
        {
            bool isok = false;

            try
            {
                // Module1.gmm() creates the native symbol cell that this wrapper then holds with
                // the default flag.
                base.m_native.op_Assign((GMatrixCell*)Module1.gmm());
                isok = true;
            }
            finally
            {
                if (!isok)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// 获取对象指针。在对象释放时，此指针也被释放，如需单独使用此指针，
        /// 必须调用 MapCell.SetFreeFlag() 方法设置释放标记。
        /// </summary>
        public override unsafe nint Handle
        {
            get
            {
                nint n = new IntPtr((GMatrixCell*)m_native);

                return n;
            }
        }

        /// <summary>
        /// 矩阵单元的类型
        /// </summary>
        public override CellType CellType
        {
            get
            {
                // Fixed Symbol tag.
                return CellType.Symbol;
            }
        }
    }

    /// <summary>
    /// 图例项中的分隔单元。
    /// </summary>
    public class SeperatorCell : MatrixCell
    {
        /// <summary>
        /// 构造图例项中的分隔单元类
        /// </summary>
        /// <param name="handle">非托管图矩阵单元的指针</param>
        public unsafe SeperatorCell(System.IntPtr handle)
        {
            bool isok = false;

            try
            {
                // Borrows the caller's separator cell and then turns off the free flag.
                base.m_native.op_Assign((GMatrixCell*)handle.ToPointer());

                // 非拥有指针，自动释放不释放堆上存储。
                m_native.SetFreeFlag(false);

                isok = true;
            }
            finally
            {
                if (!isok)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// 实例化一个地图矩阵单元对象，指定矩阵单元对象的类型。 
        /// </summary>
        public unsafe SeperatorCell() : base()
        {
            bool isok = false;

            try
            {
                // Module1.gmf() provides the native separator cell for a new, self-created
                // wrapper.
                base.m_native.op_Assign((GMatrixCell*)Module1.gmf());
                isok = true;
            }
            finally
            {
                if (!isok)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// 获取对象指针。在对象释放时，此指针也被释放，如需单独使用此指针，
        /// 必须调用 MapCell.SetFreeFlag() 方法设置释放标记。
        /// </summary>
        public override unsafe nint Handle
        {
            get
            {
                nint n = new IntPtr((GMatrixCell*)m_native);
                return n;
            }
        }

        /// <summary>
        /// 矩阵单元的类型
        /// </summary>
        public override CellType CellType
        {
            get
            {
                // Fixed tag; the enum member is spelled Seperator.
                return CellType.Seperator;
            }
        }
    }

    /// <summary>
    /// 空白单元图例项。添加此种单元，可以增加图例项之间的间距等
    /// </summary>
    public class BlankCell : MatrixCell
    {
        /// <summary>
        /// 构造图例项中的空白单元类
        /// </summary>
        /// <param name="handle">非托管图矩阵单元的指针</param>
        public unsafe BlankCell(System.IntPtr handle)
        {
            bool isok = false;

            try
            {
                // Borrows an existing blank cell pointer; the flag is cleared on the next line.
                base.m_native.op_Assign((GMatrixCell*)handle.ToPointer());

                // 非拥有指针，自动释放不释放堆上存储。
                m_native.SetFreeFlag(false);

                isok = true;
            }
            finally
            {
                if (!isok)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// 实例化一个地图矩阵单元对象，指定矩阵单元对象的类型。 
        /// </summary>
        public unsafe BlankCell() : base()
        {
            bool isok = false;

            try
            {
                // Module1.gly() supplies the native blank cell, and the free flag stays true.
                base.m_native.op_Assign((GMatrixCell*)Module1.gly());
                isok = true;
            }
            finally
            {
                if (!isok)
                {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// 获取对象指针。在对象释放时，此指针也被释放，如需单独使用此指针，
        /// 必须调用 MapCell.SetFreeFlag() 方法设置释放标记。
        /// </summary>
        public override unsafe nint Handle
        {
            get
            {
                // IntPtr.Zero when no blank cell is attached.
                nint n = new IntPtr((GMatrixCell*)m_native);
                return n;
            }
        }

        /// <summary>
        /// 矩阵单元的类型
        /// </summary>
        public override CellType CellType
        {
            get
            {
                // Fixed Blank tag.
                return CellType.Blank;
            }
        }
    }
}
