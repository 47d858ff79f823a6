using System;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Info;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 比例尺元素，比例尺由时钟、刻度值、时钟单位和刻度值单位等组成。
    /// </summary>
    public class ScaleBarDiv
    {
        /// <summary>
        /// 时钟相对于刻度值的，默认为 BarVertPos.VertAbove
        /// </summary>
        public BarVertPos Pos;
        /// <summary>
        /// 时钟的位置频率，默认为 BarFrequency.DivisionsAndFirstSubDivisions
        /// </summary>
        public BarFrequency Freq;
        /// <summary>
        /// 时钟的高度，默认为 0.0
        /// </summary>
        public double Hei;
        /// <summary>
        /// 子时钟的高度，默认为 0.0
        /// </summary>
        public double SubHei;
        /// <summary>
        /// 线信息，用于控制时钟的线色、线宽等图形显示属性，参见 LinInfo 类型。默认时钟的线信息为 null
        /// </summary>
        public LinInfo LInfo;
        /// <summary>
        /// 子时钟的线信息，用于控制子时钟的线色、线宽等图形显示属性，参见 LinInfo 类型。默认子时钟的线信息为 null
        /// </summary>
        public LinInfo SubLInfo;
        /// <summary>
        /// 构造函数。构造 ScaleBarDiv 对象，并完成初始化动作，构造成功的对象，包括：
        /// Pos – VertAbove ： 为对象的默认属性值
        /// Freq – DivisionsAndFirstSubDivisions ： 为对象的默认属性值
        /// Hei – 0.0 ： 为对象的默认属性值
        /// SubHei – 0.0 ： 为对象的默认属性值
        /// LInfo – null ： 为对象的默认属性值
        /// SubLInfo – null ： 为对象的默认属性值
        /// </summary>
        public ScaleBarDiv()
        {
            // BarVertPos.VertAbove places the division ticks above the bar by default.
            Pos = BarVertPos.VertAbove;
            Freq = BarFrequency.DivisionsAndFirstSubDivisions;
            Hei = 0.0;
            SubHei = 0.0;
            // LInfo and SubLInfo both start as null, so code that reads them must allow for null.
            LInfo = null;
            SubLInfo = null;
        }
    };
    /// <summary>
    /// 比例尺时钟。此类型显示比例尺线条属性及填充属性。
    /// </summary>
    public class ScaleBarBody
    {
        /// <summary>
        /// 线信息，用于控制比例尺线条线色、线宽等图形显示属性，参见 LinInfo 类型。默认的比例尺线条线信息为 null
        /// </summary>
        public LinInfo LInfo;
        /// <summary>
        /// 区域信息，用于控制比例尺的区域线色、线宽和填充属性等图形显示属性，参见 RegInfo 类型。默认的比例尺区域区域信息为 null
        /// </summary>
        public RegInfo RInfo;
        /// <summary>
        /// 是否填充比例尺区域。TRUE 为填充，FALSE 为不填充
        /// </summary>
        public Boolean IsFill;
        /// <summary>
        /// 比例尺的高度
        /// </summary>
        public double Height;
        /// <summary>
        /// 时钟
        /// </summary>
        public readonly ScaleBarDiv Div = new ScaleBarDiv();
        /// <summary>
        /// 构造函数。构造 ScaleBarBody 对象，并完成初始化动作，构造成功的对象，包括：
        /// LInfo – null ： 为对象的默认属性值
        /// RInfo – null ： 为对象的默认属性值
        /// IsFill – TRUE ： 为对象的默认属性值
        /// Hei – 0.0 ： 为对象的默认属性值
        /// Div – new ScaleBarDiv()
        /// </summary>
        public ScaleBarBody()
        {
            // The body's line and region info both start null, while IsFill defaults to true.
            LInfo = null;
            RInfo = null;
            IsFill = true;
            Height = 0.0;
        }
    }
    /// <summary>
    /// 比例尺刻度标注。此类型显示比例尺的刻度值、刻度值相对于比例尺时钟的位置、并控制分数表示等信息。
    /// </summary>
    public class ScaleBarLabel
    {
        /// <summary>
        /// 刻度值相对于时钟的位置，默认为 BarVertPos.VertAbove
        /// </summary>
        public BarVertPos Pos;
        /// <summary>
        /// 刻度值的位置频率，默认为 BarFrequency.DivisionsAndFirstSubDivisions
        /// </summary>
        public BarFrequency Freq;
        /// <summary>
        /// 文本注记信息，用于定义文本相关信息、字型、字高、字色、对齐方式等，参见 TextAnnInfo 类型，默认的刻度值的文本注记信息为 null
        /// </summary>
        public TextAnnInfo AInfo;
        /// <summary>
        /// 是否显示分数表示。
        /// 若为真，则在刻度值为分数时，按分数表达采用分隔线显示分子、分母，此时 Freq 参数为 BarFrequency.TwoDivAndFirstSubDiv
        /// 若为假，则在刻度值为分数时，按分数实际计算值的小数点表达
        /// </summary>
        public Boolean IsUseSeparator;
        /// <summary>
        /// 是否显示刻度值的加号前缀：
        /// 若为真，则刻度值大于0时加“+”号前缀显示，
        /// 若为假或者刻度值小于0，则按实际刻度值进行显示
        /// </summary>
        public Boolean IsShowPlusSign;
        /// <summary>
        /// 构造函数。构造 ScaleBarLabel 对象，并完成初始化动作，构造成功的对象，包括：
        /// Pos – BarVertPosVertAbove ： 为对象的默认属性值
        /// Freq – BarFrequencyDivisionsAndFirstSubDivisions ： 为对象的默认属性值
        /// IsUseSeparator – FALSE ： 为对象的默认属性值
        /// IsShowPlusSign – FALSE ： 为对象的默认属性值
        /// AInfo – null ： 为对象的默认属性值
        /// </summary>
        public ScaleBarLabel()
        {
            Pos = BarVertPos.VertAbove;
            Freq = BarFrequency.DivisionsAndFirstSubDivisions;
            IsUseSeparator = false;
            IsShowPlusSign = false;
            AInfo = null;
        }

    }
    /// <summary>
    /// 比例尺单位。此类型显示比例尺一切相关的单位信息的位置及文本注记信息等。
    /// </summary>
    public class ScaleBarUnit
    {
        /// <summary>
        /// 单位相对比例尺的位置，默认为 BarPos.AfterBar
        /// </summary>
        public BarPos Pos;
        /// <summary>
        /// 文本注记信息，用于定义文本相关信息、字型、字高、字色、对齐方式等，参见 TextAnnInfo 类型，默认的单位的文本注记信息为 null
        /// </summary>
        public TextAnnInfo AInfo;
        /// <summary>
        /// 构造函数。构造 ScaleBarUnit 对象，并完成初始化动作，构造成功的对象，包括：
        /// Pos – AfterBar ： 为对象的默认属性值
        /// AInfo – null ： 为对象的默认属性值
        /// </summary>
        public ScaleBarUnit()
        {
            Pos = BarPos.AfterBar;
            AInfo = null;
        }

    }
    /// <summary>
    /// 比例尺周边空隙。此类型显示比例尺刻度标注与时钟、单位与时钟之间的距离信息，以及比例尺风格。
    /// </summary>
    public class ScaleBarGap
    {
        /// <summary>
        /// 表达刻度值与时钟间距的值，单位为毫米（mm）
        /// </summary>
        public double LabelGap;
        /// <summary>
        /// 表达单元与时钟间距的值，单位为毫米（mm）
        /// </summary>
        public double UnitGap;
        /// <summary>
        /// 构造函数。构造 ScaleBarGap 对象，并完成初始化动作，构造成功的对象，包括：
        /// LabelGap – 0.0 ： 为对象的默认属性值
        /// UnitGap – 0.0 ： 为对象的默认属性值
        /// </summary>
        public ScaleBarGap()
        {
            LabelGap = 0.0;
            UnitGap = 0.0;
        }
    }
    /// <summary>
    /// 比例尺元素类
    /// </summary>
    public class ScaleBarElement : MapSurroundElement
    {
        #region Instance

        private unsafe CGScaleBarElement* m_ptNative;

        /// <summary>
        /// 构造函数. Wraps a native scale bar element owned by its layout.
        /// </summary>
        public unsafe ScaleBarElement(IntPtr handle, object parent)
            : base(handle, parent)
        {
            m_ptNative = (CGScaleBarElement*)handle.ToPointer();
        }

        #endregion

        #region Properties

        /// <summary>
        /// 获取比例尺元素的句柄
        /// </summary>
        public unsafe IntPtr Handle
        {
            get
            {
                IntPtr value = new IntPtr(m_native);
                return value;
            }
        }

        /// <summary>
        /// 返回当前比例尺元素的类型
        /// </summary>
        public override unsafe ElementType Type
        {
            get
            {
                if (m_ptNative == null || m_listener == null)
                    return ElementType.Unknown;
                if (!Module1.IsGeoMapValid(m_listener))  		// 模块不可用
                    return ElementType.Unknown;

                return ElementType.ScaleBar;
            }
        }

        /// <summary>
        /// 比例尺的比例尺分母。非零的正整数，默认值为10000，即1：10000 比例尺。
        /// </summary>
        public unsafe Int32 Scale
        {
            get
            {
                if (m_ptNative != null)
                    return Module1.GetScaleBarScale(m_ptNative);
                return 0;
            }
            set
            {
                // The setter silently does nothing when the pointer is null. Unlike the
                // TableElement members, it makes no module validity check here.
                if (m_ptNative != null)
                {
                    Module1.SetScaleBarScale(m_ptNative, value);
                }
            }
        }

        /// <summary>
        /// 用于设定或返回地图中比例尺出现的范围的边界调整模式，具体调整模式请参见 ActiTypeConstants 类型， 
        ///     默认为 ActiTypeConstants.NO_PAR ，即不进行缩放、平移或旋转的规则调整。
        /// </summary>
        public unsafe Int32 AdjustMode
        {
            get
            {
                if (m_ptNative != null)
                    return Module1.GetScaleBarAdjustMode(m_ptNative);
                return 0;
            }
            set
            {
                if (m_ptNative != null)
                {
                    // The value is narrowed to sbyte, so only the low byte reaches the native
                    // side. For example, 300 becomes 44.
                    Module1.SetScaleBarAdjustMode(m_ptNative, (sbyte)value);
                }
            }
        }
        #endregion
    }
}
