/*
 * Exposes a native text element: its kind, its text, its annotation style, its character spacing
 * and its alignment. Each member checks that the element pointer and listener are set and that the
 * listener is working. When they are not, getters return Unknown, an empty string, null or 0, and
 * setters return without effect. Text crosses to native code in an unmanaged buffer that is freed
 * once the native call returns, and the annotation style is read by letting the native element
 * fill the structure behind a new TextAnnInfo.
 */
using System;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 矢量文字标注图元类
    /// </summary>
    public unsafe class TextElement : LayoutElement
    {
        /// <summary>
        /// 注记图元A指针
        /// </summary>
        private unsafe CGTextElement* m_ptNative;

        /// <summary>
        /// 构造函数. Wraps a native text element owned by its layout.
        /// </summary>
        public TextElement(IntPtr handle, object parent)
            : base(handle, parent)
        {
            // Same pointer as the base m_native, typed as a text element for text calls.
            m_ptNative = (CGTextElement*)handle.ToPointer();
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

                    return ElementType.Text;
                }
            }
        }


        /// <summary>
        /// 获取文字图元注记内容
        /// </summary>
        public string Text
        {
            get
            {
                unsafe
                {
                    if (null == m_ptNative || null == m_listener)
                    {
                        // An unavailable element yields string.Empty, so callers cannot tell it
                        // apart from an element whose text is empty.
                        return string.Empty;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return string.Empty;
                    }

                    return Module1.UnManagedString2ManagedStringA(m_ptNative->GetText());
                }
            }
            set
            {
                if (null == m_ptNative || null == m_listener)
                {
                    return;
                }

                if (!m_listener->IsWorking())
                {
                    return;
                }

                unsafe
                {
                    // The value, null included, goes straight to the conversion helper; if it
                    // gives no buffer, the text is left unchanged.
                    sbyte* chrTemp = Module1.ManagedString2UnmanagedStringA(value);
                    if (null == chrTemp)
                    {
                        return;
                    }
                    // The buffer is freed right after SetText returns, so it lives only for that
                    // call.
                    m_ptNative->SetText(chrTemp);
                    Module1.FreeUnManageMemory((void*)chrTemp);
                    chrTemp = null;
                }
            }
        }

        /// <summary>
        /// 获取文字图元信息
        /// </summary>
        public GeoObjects.Info.TextAnnInfo TextInfo
        {
            get
            {
                unsafe
                {
                    if (null == m_ptNative || null == m_listener)
                    {
                        return null;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return null;
                    }

                    GeoObjects.Info.TextAnnInfo pTextInfo = new GeoObjects.Info.TextAnnInfo();
                    ANN_STR_INFO* pAnnStrInfo = (ANN_STR_INFO*)pTextInfo.Handle;
                    // Unlike the style getters of the line, marker and polygon elements, this
                    // result is checked: 0 or less gives null instead of the empty TextAnnInfo.
                    if (m_ptNative->GetTextInfo(pAnnStrInfo) <= 0)
                    {
                        return null;
                    }

                    return pTextInfo;
                }
            }
        }

        /// <summary>
        /// 获取或设置文字元素的字符间距值
        /// </summary>
        public float Space
        {
            get
            {
                unsafe
                {
                    if (null == m_ptNative || null == m_listener)
                    {
                        return 0;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return 0;
                    }

                    // Spacing is passed through as a float with no range check in either
                    // direction.
                    return m_ptNative->GetSpace();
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

                    // An unavailable element drops the value silently, and reading Space back then
                    // gives 0.
                    m_ptNative->SetSpace(value);
                }
            }
        }

        /// <summary>
        /// 获取或设置文字元素的对齐方式
        /// </summary>
        public int Alignment
        {
            get
            {
                unsafe
                {
                    if (null == m_ptNative || null == m_listener)
                    {
                        // 0 is returned both for an unavailable element and when the native
                        // alignment is 0.
                        return 0;
                    }
                    if (!m_listener->IsWorking())
                    {
                        return 0;
                    }

                    return m_ptNative->GetAlign();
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

                    // The int is narrowed to sbyte, so only -128 to 127 pass unchanged; in an
                    // unchecked context 300 wraps to 44.
                    m_ptNative->SetAlign((sbyte)value);
                }
            }
        }
    }
}
