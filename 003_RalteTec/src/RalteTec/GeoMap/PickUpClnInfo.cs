/*
 * Holds a native tag_PICKUPCLN_INFO record that describes how names and descriptions are picked up
 * automatically. It exposes the record's layer pointer, name and description modes, default texts
 * and field numbers as properties. Each property reads or writes the record directly through
 * m_native. Free releases it with Module1.@delete on either Dispose or the finalizer, then nulls
 * the pointer.
 */
using System;
using GeoObjects = RalteTec.GeoObjects;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 自动拾取图元时的参考信息
    /// </summary>
    public class PickUpClnInfo : IDisposable
    {
        private unsafe tag_PICKUPCLN_INFO * m_native;

        ~PickUpClnInfo()
        {
            Dispose(false);
        }

        /// <summary>
        /// 释放本机拾取参考信息
        /// </summary>
        private unsafe void Free()
        {
            if (m_native != null)
            {
                // This record is released with @delete rather than Module1.Free. Nulling
                // afterwards makes a second call a no-op.
                Module1.@delete(m_native);
                m_native = null;
            }
        }

        /// <summary>
        /// 获取或设置本机句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                return new IntPtr(m_native);
            }
        }

        /// <summary>
        /// 获取或设置图例数据所属的图层
        /// </summary>
        public unsafe MapLayer Layer
        {
            get
            {
                // The layer pointer is wrapped at full width so the whole address is kept.
                IntPtr ptr = new IntPtr((void*)(m_native->player));
                // MapLayer.GetLayerInstance turns the stored native layer pointer into a MapLayer.
                // The property has no setter.
                MapLayer player = MapLayer.GetLayerInstance(ptr);
                return player;
            }
        }

        /// <summary>
        /// 获取或设置自动取名的类型
        /// </summary>
        public unsafe byte NameTye
        {
            get
            {
                // The native field is an sbyte. Casting it to byte restores values written through
                // the setter. For example, 200 is stored as -56 and read back as 200 in the
                // default unchecked context.
                return (byte)m_native->NameTye;
            }
            set
            {
                // Values from 128 to 255 wrap into negative sbyte values when stored.
                m_native->NameTye = (sbyte)value;
            }
        }

        /// <summary>
        /// 获取或设置自动取属性的类型
        /// </summary>
        public unsafe byte DescTye
        {
            get
            {
                return (byte)m_native->DescTye;
            }
            set
            {
                // This field uses the same byte-to-sbyte wrapping as NameTye.
                m_native->DescTye = (sbyte)value;
            }
        }

        /// <summary>
        /// 获取或设置自动取名参考名字
        /// </summary>
        public unsafe string DefaultName
        {
            get
            {
                String str = Module1.UnManagedString2ManagedStringA(m_native->DefaultName);
                return str;
            }
            set
            {
                // A null value is ignored and the previous default name stays.
                if (value == null)
                    return;
                sbyte* p = Module1.ManagedString2UnmanagedStringA(value);
                // The count passed is 127, so at most 126 characters plus a terminator are
                // written.
                Module1.lstrcpynA(m_native->DefaultName, p, 127);
                Marshal.FreeCoTaskMem((IntPtr)p);
            }
        }

        /// <summary>
        /// 获取或设置自动取属性参考属性
        /// </summary>
        public unsafe string DefaultDesc
        {
            get
            {
                String str = Module1.UnManagedString2ManagedStringA(m_native->DefaultDesc);
                return str;
            }
            set
            {
                if (value == null)
                    return;
                sbyte* p = Module1.ManagedString2UnmanagedStringA(value);
                // The same 127 count applies, keeping at most 126 characters of the description.
                Module1.lstrcpynA(m_native->DefaultDesc, p, 127);
                Marshal.FreeCoTaskMem((IntPtr)p);
            }
        }

        /// <summary>
        /// 获取或设置自动拾取作为名字的字段序号
        /// </summary>
        public unsafe short NameFldNo
        {
            get
            {
                return m_native->NameFldNo;
            }
            set
            {
                // The field number is stored as a short with no range check.
                m_native->NameFldNo = value;
            }
        }

        /// <summary>
        /// 获取或设置自动拾取作为属性的字段序号
        /// </summary>
        public unsafe short DescFldNo
        {
            get
            {
                return m_native->DescFldNo;
            }
            set
            {
                m_native->DescFldNo = value;
            }
        }

        #region IDisposable 成员

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool a)
        {
            if (a)
                DisposeUnmanagedResources();
            else
                Free();
        }

        /// <summary>
        /// 实现本机指针资源的释放
        /// </summary>
        private void DisposeUnmanagedResources()
        {
            Free();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
