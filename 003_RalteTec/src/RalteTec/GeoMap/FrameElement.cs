/*
 * Declares plain data holders for a frame's border, background fill and text style, along with the
 * FrameElement base that frame-like layout elements derive from. The holders only set defaults in
 * their constructors: hidden, no rounding, zero offsets and new empty style objects. FrameElement
 * adds no behavior; its Handle hides the base property and returns the same native element
 * pointer.
 */
using System;
using System.Drawing;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects;

namespace RalteTec.GeoMap
{
    /// <summary>
    /// 图边框的结构信息
    /// </summary>
    public class FrameBorder
    {
        //是否显示图边框
        public bool IsVisible;

        //边框圆弧化顶点大小
        public int CornerRounding;

        //边框在横向的移动量
        public double XGrap;

        //边框在纵向的移动量
        public double YGrap;

        //图框边框的线风格
        public RalteTec.GeoObjects.Info.LinInfo Info;

        //边框种类
        public sbyte BorderType;

        //边框的填充类型
        public sbyte FillType;

        //花边风格
        public LaceInfo LaceInf;

        /// <summary>
        /// Every field starts hidden or zero, and fresh line and lace style objects mean Info and
        /// LaceInf are not null after construction.
        /// </summary>
        public FrameBorder()
        {
            IsVisible = false;
            CornerRounding = 0;
            XGrap = 0;
            YGrap = 0;
            Info = new RalteTec.GeoObjects.Info.LinInfo();
            BorderType = 0;
            FillType = 0;
            LaceInf = new LaceInfo();
        }
    };
    /// <summary>
    /// 图框背景填充信息
    /// </summary>
    public class Background
    {
        //是否显示图边框
        public bool IsVisible;

        //背景圆弧化顶点大小
        public int CornerRounding;

        //背景在横向的移动量
        public double XGrap;

        //背景在纵向的移动量
        public double YGrap;

        //图框背景的填充风格
        public RalteTec.GeoObjects.Info.RegInfo Info;

        public Background()
        {
            IsVisible = false;
            CornerRounding = 0;
            XGrap = 0;
            YGrap = 0;
            Info = new RalteTec.GeoObjects.Info.RegInfo();
        }
    };
    public class TextInfo
    {
        //字体样式编号
        public int Ifnt;

        //字体编码模:SBCS、DBCS
        public int ChineseFontIndex;

        //字体样式序号:Ver<=40使用序号，序号与名称的对应方法不同
        public int ExtFontIndex;

        //字符高度
        public float Height;

        //字体宽度
        public float Width;

        //字符空度
        public float Space;

        //字符方向
        public float Angle;

        //字符颜色
        public int Color;

        public TextInfo()
        {
        }
    };
}
namespace RalteTec.GeoMap
{
    /// <summary>
    /// 矢量组合图元基类
    /// </summary>
    public class FrameElement : LayoutElement
    {
        /// <summary>
        /// Hides LayoutElement.Handle with the same value; a base-typed reference uses the base
        /// property, which returns the same pointer.
        /// </summary>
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
        /// 构造函数
        /// </summary>
        public FrameElement(IntPtr handle, Object parent)
            : base(handle, parent)
        {
        }

        /// <summary>
        /// Goes through the base constructor that leaves the native element null and marks the
        /// wrapper as owning whatever it later attaches.
        /// </summary>
        protected FrameElement()
            : base()
        {
        }
    }
}
