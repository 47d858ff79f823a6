/*
 * Exposes a native picture element: its kind, whether the picture is stored in the project
 * document, the picture file path, and a write-only switch for keeping the aspect ratio. Each
 * member checks that the element pointer and listener are set and that the listener is working.
 * When they are not, getters return Unknown, false or an empty string, and setters return without
 * effect. The path is passed to and from native code as an unmanaged string.
 */
using System;
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图片图元
    /// </summary>
    public class PictureElement : FrameElement
    {
        /// <summary>
        /// 图片图元A指针
        /// </summary>
        private unsafe CGPictureElement* m_ptNative;

        /// <summary>
        /// 构造函数：包装已有的非托管图元（不拥有该指针）
        /// </summary>
        /// <param name="handle">图元句柄</param>
        /// <param name="parent">父对象</param>
        public unsafe PictureElement(IntPtr handle, object parent)
            : base(handle, parent)
        {
            // Same pointer as the base m_native, typed as a picture element for picture calls.
            m_ptNative = (CGPictureElement*)handle.ToPointer();
        }

        /// <summary>
        /// 获取图元在内存中的指针
        /// </summary>
        /// <returns>图元指针</returns>
        public new IntPtr Handle
        {
            get
            {
                IntPtr langHandle;
                unsafe
                {
                    IntPtr pTempHandle = new IntPtr(m_native);
                    langHandle = pTempHandle;
                }

                return langHandle;
            }
        }

        /// <summary>
        ///获取图元类型
        /// </summary>
        public override ElementType Type
        {
            get
            {
                unsafe
                {
                    // A disposed element has a null listener and reports Unknown.
                    if (null == m_ptNative || null == m_listener)
                    {                    
                        return ElementType.Unknown;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return ElementType.Unknown;
                    }

                    return ElementType.Picture;
                }
            }
        }

        /// <summary>
        /// 是否保存图片信息于工程文件中,true（保存图片文件信息于工程文档中） false (不保存图片文件信息于工程文档中);
        /// </summary>
        public Boolean IsSavePictureInDocument
        {
            get
            {
                unsafe
                {
                    if (null == m_ptNative || null == m_listener)
                    {
                        return false;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return false;
                    }

                    // Reads the native save flag on each access; nothing is cached.
                    return m_ptNative->IsSavePic();
                }
            }
            set
            {
                unsafe
                {
                    if (null == m_ptNative || null == m_listener)
                    {
                        return;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return;
                    }

                    // Dropped silently when the element is unavailable, and reading it back then
                    // gives false.
                    m_ptNative->SetIsSavePic(value);
                }
            }
        }

        /// <summary>
        /// 获取图片文件名,如果图片已保存在工程文档中文件路径不会被保存（可以保存图片的原在对应工程文档中的文件名）
        /// </summary>
        public string PictureFilePath
        {
            get
            {

                unsafe
                {
                    if (null == m_ptNative || null == m_listener)
                    {
                        // An unavailable element yields string.Empty here, whereas
                        // MapElement.MapName yields null.
                        return string.Empty;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return string.Empty;
                    }

                    return Module1.UnManagedString2ManagedStringA(m_ptNative->GetFilePath());
                }
            }
            set
            {
                unsafe
                {
                    // A null path is ignored, so the path cannot be cleared by assigning null.
                    if (null == m_ptNative || null == m_listener || null == value)
                    {
                        return;
                    }

                    if (!m_listener->IsWorking())
                    {
                        return;
                    }

                    // The path is copied into an unmanaged buffer that is freed right after
                    // SetFilePath returns, so the buffer lives only for that call.
                    sbyte* chrTemp = Module1.ManagedString2UnmanagedStringA(value);
                    // If the conversion gives no buffer, the existing path is left unchanged.
                    if (null == chrTemp)
                    {
                        return;
                    }
                    m_ptNative->SetFilePath(chrTemp);
                    Module1.FreeUnManageMemory((void*)chrTemp);
                    chrTemp = null;
                }
            }
        }

        /// <summary>
        /// 是否保持图片比例不变,true（保持图片比例不变） false（显示范围内显示整幅图片）；
        /// </summary>
        public Boolean IsFixedAspectRatio
        {
            // Write-only: there is no getter, so the current setting cannot be read back through
            // this wrapper.
            set
            {
                unsafe
                {
                    if (null == m_ptNative || null == m_listener)
                    {
                        return;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return;
                    }

                    m_ptNative->SetIsFixedAspectRatio(value);
                }
            }
        }
    }
}
