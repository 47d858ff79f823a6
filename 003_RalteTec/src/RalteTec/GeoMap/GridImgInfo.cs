/*
 * Gives typed read and write access to the fields of a native image-file information structure
 * that m_native points to. Each property reads or writes at a fixed byte offset in that structure.
 * The image type is a short at offset 0, GifTranFlag is a short at 44, the other fields are ints
 * at offsets 4 through 52, and 32 reserved bytes are copied out from offset 56. No property checks
 * m_native for null, so every access needs a valid structure. Both Dispose paths release it
 * through FreeNativePointer.
 */
using System;
using System.Runtime.InteropServices;

#region Using Directives
using RalteTec.GeoObjects.Info;
using RalteTec.GeoObjects.Geometry;
#endregion

namespace RalteTec.GeoMap
{
    #region Class Grid_Img_Info 内部文件数据结构

    /// <summary>
    /// 内部文件结构：标记GIF ，JPG,PNG,BMP文件信息数据结构
    /// </summary>
    public partial class GridImgInfo:IDisposable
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
        /// 本地操作指针
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                // Exposes the raw structure address, which stays owned by this object.
                return new IntPtr((void*)m_native);
            }
        }
        /// <summary>
        /// 文件类型
        /// </summary>
        public unsafe RalteTec.GeoMap.ImgType ImgType
        {
            get
            {
                // Codes 1 to 4 map to GIF, PNG, JPG and BMP. Any other code, such as 0 or 7, reads
                // as JPG.
                switch (*(short*)m_native)
                {
                    case 1:
                        return RalteTec.GeoMap.ImgType.GIF;
                    case 2:
                        return RalteTec.GeoMap.ImgType.PNG;
                    case 3:
                        return RalteTec.GeoMap.ImgType.JPG;
                    case 4:
                        return RalteTec.GeoMap.ImgType.BMP;
                    default:
                        return RalteTec.GeoMap.ImgType.JPG;
                }
            }
            set
            {
                // Only the four known types are written. Any other enum value leaves the stored
                // code unchanged, so a later read still returns the old type.
                switch (value)
                {
                    case RalteTec.GeoMap.ImgType.GIF:
                        *(short*)m_native = 1;
                        break;
                    case RalteTec.GeoMap.ImgType.PNG:
                        *(short*)m_native = 2;
                        break;
                    case RalteTec.GeoMap.ImgType.JPG:
                        *(short*)m_native = 3;
                        break;
                    case RalteTec.GeoMap.ImgType.BMP:
                        *(short*)m_native = 4;
                        break;
                }
            }
        }
        /// <summary>
        /// 文件数量
        /// </summary>
        public unsafe int Count
        {
            get
            {
                // Count lives at offset 20, after BlackClr at 12. No property here reads or writes
                // offset 16.
                return *(int*)((byte*)m_native + 20);
            }
            set
            {
                *(int*)((byte*)m_native + 20) = value;
            }
        }
        /// <summary>
        /// 高
        /// </summary>
        public unsafe int Height
        {
            get
            {
                // Height at 4 and Width at 8 are raw ints with no range check, so a negative value
                // is stored as given.
                return *(int*)((byte*)m_native + 4);
            }
            set
            {
                *(int*)((byte*)m_native + 4) = value;
            }
        }
        /// <summary>
        /// 宽
        /// </summary>
        public unsafe int Width
        {
            get
            {
                return *(int*)((byte*)m_native + 8);
            }
            set
            {
                *(int*)((byte*)m_native + 8) = value;
            }
        }
        /// <summary>
        /// 透明背景颜色 (RGB)
        /// </summary>
        public unsafe int BlackClr
        {
            get
            {
                return *(int*)((byte*)m_native + 12);
            }
            set
            {
                *(int*)((byte*)m_native + 12) = value;
            }
        }
        /// <summary>
        /// 缓冲区大小
        /// </summary>
        public unsafe int BufCapacity
        {
            get
            {
                // BufCapacity sits at 24 and CachHei at 32, so the four bytes at 28 are not
                // touched by this class.
                return *(int*)((byte*)m_native + 24);
            }
            set
            {
                *(int*)((byte*)m_native + 24) = value;
            }
        }
        /// <summary>
        /// 缓冲区高
        /// </summary>
        public unsafe int CachHei
        {
            get
            {
                return *(int*)((byte*)m_native + 32);
            }
            set
            {
                *(int*)((byte*)m_native + 32) = value;
            }
        }
        /// <summary>
        /// 缓冲区宽
        /// </summary>
        public unsafe int CachWid
        {
            get
            {
                return *(int*)((byte*)m_native + 36);
            }
            set
            {
                *(int*)((byte*)m_native + 36) = value;
            }
        }
        /// <summary>
        /// 图象压缩率
        /// </summary>
        public unsafe int JpgRate
        {
            get
            {
                // JpgRate at 40 and QualityMode at 52 are passed through unchecked, so any int
                // value is stored.
                return *(int*)((byte*)m_native + 40);
            }
            set
            {
                *(int*)((byte*)m_native + 40) = value;
            }
        }
        /// <summary>
        /// GIF 是否透明色
        /// </summary>
        public unsafe bool GifTranFlag
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Only an exact 1 reads as true. Any other stored short, such as 2, reads as
                // false, while the setter writes only 1 or 0.
                return *(short*)((byte*)m_native + 44) == 1;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *(short*)((byte*)m_native + 44) = (value ? ((short)1) : ((short)0));
            }
        }
        /// <summary>
        /// 是否根据图象重新调色
        /// </summary>
        public unsafe bool ChgPal
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // ChgPal stores a full int at 48, unlike the short used for GifTranFlag. Again,
                // only 1 counts as true.
                return *(int*)((byte*)m_native + 48) == 1;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                *(int*)((byte*)m_native + 48) = (value ? 1 : 0);
            }
        }
        /// <summary>
        /// 图像质量
        /// </summary>
        public unsafe int QualityMode
        {
            get
            {
                return *(int*)((byte*)m_native + 52);
            }
            set
            {
                *(int*)((byte*)m_native + 52) = value;
            }
        }
        /// <summary>
        /// 保留
        /// </summary>
        public unsafe byte[] Reserved
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1819:PropertiesShouldNotReturnArrays", Justification = "getter only")]
            get
            {
                // Each read allocates a new 32-byte array and copies into it from offset 56, so
                // changes to the returned array never reach the native structure.
                byte[] array = null;
                array = new byte[32];
                Marshal.Copy((IntPtr)((byte*)m_native + 56), array, 0, 32);
                return array;
            }
        }
        #endregion // Properties

        /*
         * Methods
         */
        #region Methods

        #region Protected Methods

        private void ReleaseResources()
        {
            FreeNativePointer();
        }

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
            // Both branches end in FreeNativePointer, so a call with disposing false frees the
            // structure the same way Dispose does.
            if (disposing)
            {
                ReleaseResources();
            }
            else
            {
                FreeNativePointer();
            }
        }

        /// <summary>
        /// 对象释放时调用，开发人员使用时通过using配合使用
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) and then SuppressFinalize, matching the other wrappers.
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

        private unsafe Grid_Img_Info* m_native;

        #endregion // Member Variables
    }
    #endregion // Class Grid_Img_Info


}
