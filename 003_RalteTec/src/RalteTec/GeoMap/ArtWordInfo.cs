using System;

#region Using Directives
using RalteTec.GeoObjects.Info;
using RalteTec.GeoObjects.Geometry;
#endregion

namespace RalteTec.GeoMap
{
    #region Class ArtWordInfo
    /// <summary>
    /// 艺术字参数
    /// </summary>
    public class ArtWordInfo
    {
        /// <summary>
        /// 构造器无参数
        /// </summary>
        public ArtWordInfo()
        {
            // Both nested objects are created here so a new instance never holds null members.
            this.TextInfo = new TextAnnInfo();
            Awstringrect = new Rect();
        }

        /// <summary>
        /// 艺术字类型
        /// </summary>
        public ArcWordStyle Type;

        /// <summary>
        /// 注记参数
        /// </summary>
        public TextAnnInfo TextInfo;

        /// <summary>
        /// 字符串高度
        /// </summary>
        public float Awstringheight;

        /// <summary>
        /// 字符串长度
        /// </summary>
        public float Awstringlength;

        /// <summary>
        /// 字符串范围
        /// </summary>
        public Rect Awstringrect;

        /// <summary>
        /// 线颜色
        /// </summary>
        public int LinClr;

        /// <summary>
        /// 形状
        /// </summary>
        public byte Shape;

        /// <summary>
        /// 填充方式
        /// </summary>
        public byte FillMode;

        /// <summary>
        /// 第二颜色
        /// </summary>
        public int Color2;

        /// <summary>
        /// 方向
        /// </summary>
        public byte Dirction;

        /// <summary>
        /// 图案号
        /// </summary>
        public int PatNum;
    }
    #endregion // Class ArtWordInfo
}
