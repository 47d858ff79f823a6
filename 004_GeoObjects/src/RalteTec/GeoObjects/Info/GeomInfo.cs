using System;
using System.Runtime.InteropServices;


namespace RalteTec.GeoObjects.Info
{
    /// <summary>
    /// 图元属性基类
    /// </summary>
    public interface GeomInfo
    {
        /// <summary>
        /// 获取图元类型
        /// </summary>
        RalteTec.GeoObjects.GeomType Type {get;}
        /// <summary>
        /// 获取或设置图元库ID
        /// </summary>
        int LibID { get; set; }
        /// <summary>
        /// 获取或设置套合属性
        /// </summary>
        bool Ovprnt { [return: MarshalAs(UnmanagedType.I1)]get;[param: MarshalAs(UnmanagedType.I1)]set; }
        /// <summary>
        /// 克隆图元属性
        /// </summary>
        GeomInfo Clone();
        /// <summary>
        /// 保存图元属性
        /// </summary>
        Byte[] Save();
        /// <summary>
        /// 装载图元属性
        /// </summary>
        /// <param name="b">内部二进制缓冲</param>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Load(Byte[] b);
    }
}
