/*
 * Drives a native CGChartElement through Module1 functions, as a MapSurroundElement wrapper built
 * from an existing handle. The constructor casts the handle to m_ptNative, and each setting, range
 * and series operation passes that pointer straight to one native call. Native calls that report
 * success return an int, which the wrapper turns into true only when it is greater than zero. Byte
 * and enum arguments are narrowed to sbyte before crossing. Strings go through
 * ManagedString2UnmanagedStringA for the length of one call.
 */
using System;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoMap
{
    public unsafe class ChartElement : MapSurroundElement
    {
        private unsafe CGChartElement* m_ptNative;

        /// <summary>
        /// 构造函数：包装已有的非托管图元（不拥有该指针）
        /// </summary>
        /// <param name="handle">图元句柄</param>
        /// <param name="parent">父对象</param>
        public unsafe ChartElement(IntPtr handle, object parent)
            : base(handle, parent)
        {
            m_ptNative = (CGChartElement*)handle.ToPointer();
        }
        public IntPtr Handle
        {
            get
            {
                IntPtr result = new IntPtr(m_native);
                return result;
            }
        }
        public override ElementType Type
        {
            get
            {
                ElementType result;
                // Null checks come first so cyf never receives a null listener; a missing pointer
                // or listener, or a false cyf result, all report Unknown.
                if (m_ptNative == null || m_listener == null)
                {
                    result = ElementType.Unknown;
                }
                else if (!Module1.cyf(m_listener))
                {
                    result = ElementType.Unknown;
                }
                else
                {
                    result = ElementType.Chart;
                }
                return result;
            }
        }

        public ChartLayoutType LayoutType
        {
            get
            {
                ChartLayoutType result = (ChartLayoutType)Module1.eml(m_ptNative);
                return result;
            }
            set
            {
                // The enum is narrowed through int to sbyte, so only values in the sbyte range
                // reach native code unchanged; e.g. 200 would arrive as -56.
                Module1.emk(m_ptNative, (sbyte)(int)value);
            }
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool SetDefaultSpace(double spaceTitle, double spaceLegend)
        {
            int num;
            // A positive native result means success; zero or negative gives false.
            if (Module1.emj(m_ptNative, spaceTitle, spaceLegend) > 0)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            bool result = num != 0;
            return result;
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool SetSeriesClsMode(byte seriesCls)
        {
            int num;
            // seriesCls is reinterpreted as sbyte, e.g. 255 becomes -1; GetSeriesClsMode casts
            // back to byte, so it reads back as 255.
            if (Module1.emh(m_ptNative, (sbyte)seriesCls) > 0)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            bool result = num != 0;
            return result;
        }

        public byte GetSeriesClsMode()
        {
            byte result = (byte)Module1.emg(m_ptNative);
            return result;
        }
        public int SeriesModeClrIndex
        {
            get
            {
                int result = Module1.eme(m_ptNative);
                return result;
            }
            set
            {
                Module1.emf(m_ptNative, value);
            }
        }

        public ChartType ChartElementType
        {
            set
            {
                // Write-only: the managed ChartType is cast to the native ChartType, so the value
                // passes by its number.
                Module1.emc(m_ptNative, (global::ChartType)value);
            }
        }

        public bool IsShowTitle
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                bool result = Module1.elz(m_ptNative);
                return result;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                Module1.ely(m_ptNative, value);
            }
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool RemoveCharSerialData(string strName)
        {
            sbyte* str;
            bool flag;
            // A null name returns false without calling native code.
            if (strName == null)
            {
                flag = false;
            }
            else
            {
                // The unmanaged copy is passed to dic right after elx returns, and the local is
                // nulled before the result is tested, so it is not used again.
                str = Module1.ManagedString2UnmanagedStringA(strName);
                int num = Module1.elx(m_ptNative, str);
                Module1.dic(str);
                str = null;
                int num2;
                if (num > 0)
                {
                    num2 = 1;
                }
                else
                {
                    num2 = 0;
                }
                flag = num2 != 0;
            }
            return flag;
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool RevmoveAll()
        {
            int num;
            // elw acts on the whole element; the managed side adds no check and maps a positive
            // result to true.
            if (Module1.elw(m_ptNative) > 0)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            bool result = num != 0;
            return result;
        }

        public void SetInfo(byte ojbType, IntPtr objInfo)
        {
            // objInfo goes through as a raw void* and ojbType as sbyte; the managed code does not
            // check that the block matches the type.
            Module1.elm(m_ptNative, (sbyte)ojbType, (void*)objInfo);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool GetInfo(byte ojbType, ref IntPtr objInfo)
        {
            int num;
            // Only the current value of objInfo is passed to ell; this method never assigns it, so
            // results come back only through the memory it points at.
            if (Module1.ell(m_ptNative, (sbyte)ojbType, (void*)objInfo) > 0)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            bool result = num != 0;
            return result;
        }

        public bool IsDispTitle
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Same elz/ely pair as IsShowTitle, so both properties read and write one native
                // setting.
                bool result = Module1.elz(m_ptNative);
                return result;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                Module1.ely(m_ptNative, value);
            }
        }
        public void SetSerialValueRange(double dMinValue, double dMaxValue)
        {
            // The min and max are forwarded unchanged; no ordering check happens on the managed
            // side, here or in SetLimitBound and SetPrecision.
            Module1.elk(m_ptNative, dMinValue, dMaxValue);
        }

        public void SetLimitBound(double dMinValue, double dMaxValue)
        {
            Module1.elh(m_ptNative, dMinValue, dMaxValue);
        }

        public void SetPrecision(double dMinValue, double dMaxValue)
        {
            Module1.elf(m_ptNative, dMinValue, dMaxValue);
        }
        public void SetSubGeometry(byte style, Dot dot)
        {
            D_DOT* dot2;
            // A null Dot is passed as a null D_DOT*; otherwise dot.Handle is reinterpreted as the
            // D_DOT* pointer.
            if (dot == null)
            {
                dot2 = null;
            }
            else
            {
                IntPtr intPtr = dot.Handle;
                dot2 = (D_DOT*)(void*)intPtr;
            }
            Module1.eld(m_ptNative, (sbyte)style, dot2);
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool SubScale(byte style, double ox, double oy, double sx, double sy)
        {
            int num;
            // style is narrowed to sbyte and the four doubles pass unchanged to ela; a positive
            // result gives true.
            if (Module1.ela(m_ptNative, (sbyte)style, ox, oy, sx, sy) > 0)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            bool result = num != 0;
            return result;
        }
    }
}
