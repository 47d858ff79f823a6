/*
 * Exposes a native legend-title record (GLegTitleInfo) to managed code. NativeLegendTitle holds
 * the raw pointer and deletes it on Dispose or on replacement while its free flag is set.
 * LegendTitleInfo allocates a record of sizeof(GLegTitleInfo) in its constructor and hands it to
 * that wrapper. It then reads and writes single fields at fixed byte offsets rather than through
 * struct members. Every LegendTitleInfo accessor checks the pointer first, so once Dispose has
 * cleared it, reads return defaults and writes are ignored. Strings pass through ANSI buffers made
 * by Module1 helpers, and each temporary buffer is freed after the copy.
 */
using System;

using RalteTec.GeoObjects;

/// <summary>
/// 托管对非托管图例系统标题信息指针的包装
/// </summary>
internal unsafe class NativeLegendTitle : IDisposable
{
    private GLegTitleInfo* _ptr;
    /// <summary>
    /// Starts as true. LegendTitleInfo never calls SetFreeFlag on its private wrapper, so its
    /// Dispose deletes the record it allocated.
    /// </summary>
    private bool _bFree;

    public NativeLegendTitle()
    {
        _ptr = null;
        _bFree = true;
    }

    private void FreePointer()
    {
        if (_bFree && _ptr != null)
        {
            Module1.delete((void*)_ptr);
            _ptr = null;
        }
    }

    private void InnerDispose()
    {
        FreePointer();
    }

    public NativeLegendTitle Assign(GLegTitleInfo* t)
    {
        Attach(t);
        return this;
    }

    public static GLegTitleInfo* GetPointer(NativeLegendTitle instance)
    {
        return instance._ptr;
    }

    /// <summary>
    /// Lets LegendTitleInfo cast m_native straight to GLegTitleInfo*. The pointer is only borrowed,
    /// and ownership stays with the wrapper.
    /// </summary>
    public static implicit operator GLegTitleInfo*(NativeLegendTitle instance)
    {
        return instance._ptr;
    }

    /// <summary>
    /// Returns the pointer and forgets it, so ownership passes to the caller and a later Dispose
    /// frees nothing.
    /// </summary>
    public GLegTitleInfo* Detach()
    {
        GLegTitleInfo* ptr = _ptr;
        _ptr = null;
        return ptr;
    }

    public void Attach(GLegTitleInfo* t)
    {
        // Attaching a different pointer deletes the one currently held while _bFree is set.
        // Re-attaching the same pointer does nothing, and null acts as
        // Detach.
        if (t != null)
        {
            if (_ptr != t)
            {
                if (_bFree)
                    Module1.delete((void*)_ptr);
                _ptr = t;
            }
        }
        else
        {
            Detach();
        }
    }

    public void SetFreeFlag(bool bfree)
    {
        _bFree = bfree;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            InnerDispose();
        }
        else
        {
            FreePointer();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}

namespace RalteTec.GeoMap
{
    #region 图例系统标题信息类
    /// <summary>
    /// 图例系统标题信息类
    /// </summary>
    public unsafe class LegendTitleInfo : IDisposable
    {
        #region 公共属性

        #region 封装GLegTitleInfo结构体的属性
        /// <summary>
        /// Returns the record's address, or zero once the wrapper's pointer is null. The record
        /// still belongs to this object, so the caller must not delete it or use it after Dispose.
        /// </summary>
        public IntPtr Handle
        {
            get
            {
                return (IntPtr)((GLegTitleInfo*)m_native);
            }
        }


        /// <summary>
        /// 图例系统标题是否显示
        /// </summary>
        public bool Visible
        {
            get
            {
                if ((GLegTitleInfo*)m_native == null) return false;

                // Byte 0 holds the flag, and any nonzero byte reads as true.
                return *(byte*)((GLegTitleInfo*)m_native) != 0;
            }
            set
            {
                if ((GLegTitleInfo*)m_native != null)
                {
                    *(bool*)((GLegTitleInfo*)m_native) = value;
                }
            }
        }
        /// <summary>
        /// 对齐方式属性（类型为TextAlignType）
        /// </summary>
        public TextAlignType Align
        {
            get
            {
                if ((GLegTitleInfo*)m_native == null) return TextAlignType.Left;

                // Byte 1 holds an alignment code of 1, 2 or 3. Any other value falls back to Left,
                // the same result as a missing record.
                switch ((*((sbyte*)(((GLegTitleInfo*)m_native)) + 1)))
                {
                    case 1:
                        {
                            return TextAlignType.Left;
                        }
                    case 2:
                        {
                            return TextAlignType.Middle;
                        }
                    case 3:
                        {
                            return TextAlignType.Right;
                        }
                    default:
                        {
                            break;
                        }
                }
                return TextAlignType.Left;
            }
            set
            {
                if ((GLegTitleInfo*)m_native != null)
                {
                    // Enum values other than the three listed leave byte 1 as it was.
                    switch (value)
                    {
                        case TextAlignType.Left:
                            {
                                (*((sbyte*)(((GLegTitleInfo*)m_native)) + 1)) = 1;
                                break;
                            }
                        case TextAlignType.Middle:
                            {
                                (*((sbyte*)(((GLegTitleInfo*)m_native)) + 1)) = 2;
                                break;
                            }
                        case TextAlignType.Right:
                            {
                                (*((sbyte*)(((GLegTitleInfo*)m_native)) + 1)) = 3;
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    };
                }
            }
        }

        /// <summary>
        /// 标题内容
        /// </summary>
        public string Text
        {
            get
            {
                if ((GLegTitleInfo*)m_native == null) return string.Empty;
                // Reads a null-terminated ANSI string that starts at byte 2.
                return new string((sbyte*)((GLegTitleInfo*)m_native) + 2);
            }
            set
            {
                // A null or empty value returns early, so this setter cannot clear a stored title.
                if ((GLegTitleInfo*)m_native == null || string.IsNullOrEmpty(value))
                {
                    return;
                }
                sbyte* pValue = Module1.ManagedString2UnmanagedStringA(value);
                if (pValue == null)
                {
                    return;
                }
                // The text area runs from byte 2 up to the font-index short at byte 130, which is
                // 128 bytes. Capping the copy at 127 bytes keeps it inside that span, and shorter
                // strings are zero-padded up to 127 bytes.
                Module1.strncpy((sbyte*)((GLegTitleInfo*)m_native) + 2, pValue, 127);
                Module1.Free(pValue);
                pValue = null;
            }
        }

        /// <summary>
        /// 文本数据信息
        /// </summary>
        public TextInfo GetInfo()
        {
            // Returns null when no record is attached. Otherwise it returns a new TextInfo copied
            // from the record, and changes to that copy take effect only when passed to SetInfo.
            TextInfo info = null;
            if ((GLegTitleInfo*)m_native == null) return null;
            info = new TextInfo();
            if (info == null) return null;

            // Offsets are pointer-arithmetic indexes. Float index 34 is byte 136 (Height), 35 is
            // byte 140 (Width), 36 is byte 144 (Space) and 37 is byte 148 (Angle). Int index 38 is
            // byte 152 (Color), and the three shorts sit at bytes 130, 132 and 134.
            info.Angle = *((float*)(((GLegTitleInfo*)m_native)) + 37);
            info.ChineseFontIndex = *((short*)(((GLegTitleInfo*)m_native)) + 132 / 2);
            info.Color = *((int*)(((GLegTitleInfo*)m_native)) + 38);
            info.Height = *((float*)(((GLegTitleInfo*)m_native)) + 34);
            info.Ifnt = *((short*)(((GLegTitleInfo*)m_native)) + 130 / 2);
            info.ExtFontIndex = *((short*)(((GLegTitleInfo*)m_native)) + 134 / 2);
            info.Space = *((float*)(((GLegTitleInfo*)m_native)) + 36);
            info.Width = *((float*)(((GLegTitleInfo*)m_native)) + 35);

            return info;
        }
        /// <summary>
        /// 文本数据信息
        /// </summary>
        public void SetInfo(TextInfo newVal)
        {
            // Writes the same offsets that GetInfo reads. The three font indexes are cast to
            // short, so values outside -32768..32767 wrap.
            if ((GLegTitleInfo*)m_native == null || newVal == null) return;

            (*((float*)(((GLegTitleInfo*)m_native)) + 37)) = newVal.Angle;
            (*((short*)(((GLegTitleInfo*)m_native)) + 132 / 2)) = (short)newVal.ChineseFontIndex;
            (*((int*)(((GLegTitleInfo*)m_native)) + 38)) = newVal.Color;
            (*((float*)(((GLegTitleInfo*)m_native)) + 34)) = newVal.Height;
            (*((short*)(((GLegTitleInfo*)m_native)) + 130 / 2)) = (short)newVal.Ifnt;
            (*((short*)(((GLegTitleInfo*)m_native)) + 134 / 2)) = (short)newVal.ExtFontIndex;
            (*((float*)(((GLegTitleInfo*)m_native)) + 36)) = newVal.Space;
            (*((float*)(((GLegTitleInfo*)m_native)) + 35)) = newVal.Width;
        }


        /// <summary>
        /// 备用保留字段
        /// </summary>
        public string Reserved
        {
            get
            {
                if ((GLegTitleInfo*)m_native == null) return string.Empty;
                // The reserved string begins at byte 156, right after the four-byte color at byte
                // 152.
                return new string((sbyte*)((GLegTitleInfo*)m_native) + 156);
            }
            set
            {
                // Null or empty values are ignored. At most 63 bytes are copied, so the 64-byte
                // field keeps a terminator.
                if ((GLegTitleInfo*)m_native == null || string.IsNullOrEmpty(value))
                {
                    return;
                }
                sbyte* pValue = Module1.ManagedString2UnmanagedStringA(value);
                if (pValue == null)
                {
                    return;
                }
                Module1.strncpy((sbyte*)((GLegTitleInfo*)m_native) + 156, pValue, 63);
                if (pValue != null)
                {
                    Module1.Free(pValue);
                    pValue = null;
                }
            }
        }
        #endregion
        #endregion

        #region 公共方法

        public void ReleaseManagedResources()
        {
        }
        #endregion

        #region protected成员

        /// <summary>
        /// Readonly wrapper that owns the record for this object's whole lifetime. Every property
        /// converts it to GLegTitleInfo* through the implicit operator.
        /// </summary>
        private readonly NativeLegendTitle m_native;

        /// <summary>
        /// 构造函数：新对象拥有一块新建的、清零的本地记录
        /// </summary>
        public unsafe LegendTitleInfo()
        {
            m_native = new NativeLegendTitle();
            // Assign stores the newly allocated pointer, and the wrapper owns it because its free
            // flag starts as true.
            m_native.Assign((GLegTitleInfo*)Module1.@new((uint)sizeof(GLegTitleInfo)));
        }

        #endregion

        #region IDisposable 成员
        #region override Dispose

        /// <summary>
        /// The finally block disposes the native wrapper even if ReleaseManagedResources throws.
        /// With disposing set to false, nothing is released here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseManagedResources();
                }
                finally
                {
                    ((IDisposable)(m_native)).Dispose();
                }
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// 释放所有用户非托管申请的内存
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion
    }
    #endregion
}//namespace RalteTec.GeoMap
