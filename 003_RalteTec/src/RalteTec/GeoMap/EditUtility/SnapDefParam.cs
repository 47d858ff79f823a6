/*
 * Exposes the fields of a native GSnapDefParam, allocated in the constructor and owned through an
 * AutoCSharpPointer, as read-write properties. Instances are exchanged with GisEnvironment by
 * Handle: GetSnapParam fills the struct behind it and SetSnapParam reads it. Values therefore flow
 * both ways without any managed copy. The two string properties copy text into and out of native
 * character buffers in the struct.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Reflection.Emit;


namespace RalteTec.GeoMap.EditUtility
{
    /// <summary>
    /// 默认的捕捉参数类。允许用户使用该类来初始化GIS编辑的默认捕捉参数
    /// </summary>
    public class SnapDefParam : IDisposable
    {
        /// <summary>
        /// The free flag is left set, so Dispose deletes the struct and Handle reads IntPtr.Zero
        /// afterwards.
        /// </summary>
        readonly AutoCSharpPointer m_native;

        /// <summary>
        /// A new, zeroed snap record owned by this object.
        /// </summary>
        public unsafe SnapDefParam()
        {
            m_native = new AutoCSharpPointer();
            // sizeof(GSnapDefParam) is allocated, matching the struct that every property below
            // dereferences.
            m_native.Assign((GSnapDefParam*)Module1.@new((uint)sizeof(GSnapDefParam)));
        }

       
        /// <summary>
        /// SnapDefParam对象链接全局的SnapDefParam对象
        /// </summary>
        public unsafe IntPtr Handle { get { return (IntPtr)(GSnapDefParam*)m_native; } }

        #region 属性服务函数
        /// <summary>
        /// 属性服务函数：屏幕像素捕捉容限大小
        /// </summary>
        public unsafe int CaptureRadius
        {
            // Reads and writes go straight to the native struct with nothing cached, so values
            // filled by GisEnvironment.GetSnapParam show up here at once.
            get { return m_native.       ptr-> CaptureRadius; }
            set { m_native.       ptr-> CaptureRadius = value; }
        }
        /// <summary>
        /// 属性服务函数：捕捉类型 0:矢量捕捉，1:网格捕捉
        /// </summary>
        public unsafe int SnaptorType
        {
            // Any int is stored as given. The 0 and 1 meanings in the summary are not checked.
            get { return m_native.       ptr-> SnaptorType; }
            set { m_native.       ptr-> SnaptorType = value; }
        }
        /// <summary>
        /// 属性服务函数：是否允许捕捉
        /// </summary>
        public unsafe bool EnableSnaptor
        {
            get { return m_native.       ptr-> EnableSnaptor; }
            set { m_native.       ptr-> EnableSnaptor = value; }
        }

        /// <summary>
        /// 属性服务函数：是否显示捕捉到的信息(目前捕捉到的信息包含坐标,显示的格式为：X:12936359.2211 Y:4826570.54610. 捕捉的空间参考为当前编辑层的空间参考)
        /// </summary>
        public unsafe bool IsShowSnapInfo
        {
            get
            {
                // After disposal the property reads false and ignores writes instead of
                // dereferencing null.
                if (m_native.ptr == null)
                    return false;
                return m_native.       ptr-> IsShowSnapInfo;
            }
            set
            {
                if (m_native.ptr == null)
                    return;
                m_native.       ptr-> IsShowSnapInfo = value;
            }
        }

        /// <summary>
        /// 捕捉坐标信息显示图形对象的字体信息
        /// </summary>
        public unsafe String FontFamilyName
        {
            get
            {
                // Null, not an empty string, is returned when the struct is gone.
                string val = null;
                val = null;
                if (m_native.ptr == null)
                    return val;
                val = Module1.UnManagedString2ManagedStringA(m_native.       ptr-> FONTNAME);
                return val;
            }
            set
            {
                if (m_native.ptr == null)
                    return;
                // If the conversion returns null, the native name keeps its old contents rather
                // than being cleared.
                sbyte* hsa = Module1.ManagedString2UnmanagedStringA(value);
                if (hsa != null)
                {
                    // lstrcpynA copies at most 63 characters plus a terminating null, so a longer
                    // name is cut at that length.
                    Module1.lstrcpynA(m_native.       ptr-> FONTNAME, hsa, 64);
                }
                if (hsa != null)
                {
                    // This runs after the copy, so the struct keeps its own copy of the text in
                    // its buffer.
                    Module1.dic(hsa);
                    hsa = null;
                }
            }
        }
        /// <summary>
        /// 捕捉坐标信息显示图形对象的字号信息
        /// </summary>
        public unsafe int FontSize
        {
            get
            {
                // A disposed object reads 0, the same as a stored size of 0, so callers cannot
                // tell the two apart.
                if (m_native.ptr == null)
                    return 0;
                return m_native.       ptr-> FONTSIZE;
            }
            set
            {
                if (m_native.ptr == null)
                    return;
                m_native.       ptr-> FONTSIZE = value;
            }
        }
        /// <summary>
        /// 捕捉坐标信息显示图形对象的查询符
        /// </summary>
        public unsafe String Res
        {
            get
            {
                string val = null;
                val = null;
                if (m_native.ptr == null)
                    return val;
                val = Module1.UnManagedString2ManagedStringA(m_native.       ptr-> RES);
                return val;
            }
            set
            {
                if (m_native.ptr == null)
                    return;
                // Same copy rules as FontFamilyName: a null conversion leaves RES unchanged, and
                // the copy is bounded by 64.
                sbyte* hsa = Module1.ManagedString2UnmanagedStringA(value);
                if (hsa != null)
                {
                    Module1.lstrcpynA(m_native.       ptr-> RES, hsa, 64);
                }
                if (hsa != null)
                {
                    Module1.dic(hsa);
                    hsa = null;
                }
            }
        }
        /// <summary>
        /// 捕捉坐标信息显示图形对象的颜色索引信息
        /// </summary>
        public unsafe int FontColor
        {
            get
            {
                if (m_native.ptr == null)
                    return 0;
                return m_native.       ptr-> FONTCOLOR;
            }
            set
            {
                if (m_native.ptr == null)
                    return;
                // The index is stored as given, with no range check.
                m_native.       ptr-> FONTCOLOR = value;
            }
        }

        #endregion

        public void ReleaseManagedResources() { }
        /// <summary>
        /// Dispose(false) does nothing here. The AutoCSharpPointer finalizer still deletes the
        /// struct if this object is dropped undisposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try { ReleaseManagedResources(); }
                finally
                {
                    m_native.Dispose();
                }
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
