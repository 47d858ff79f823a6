using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.SpatialRef;

namespace RalteTec.GeoObjects.Geometry
{
    /// <summary>
    /// 几何实体外部可访问基本属性及基本操作定义
    /// </summary>
    public   interface IGeometry
    {
        /// <summary>
        /// 获取实体指针
        /// </summary>
        IntPtr Handle { get;}
        /// <summary>
        /// 获取实体类型
        /// </summary>
        GeometryType Type { get;}
        /// <summary>
        /// 获取实体字节长度
        /// </summary>
        int Length { get; }
        /// <summary>
        /// 获取实体维数
        /// </summary>
        GeometryDimension Dimension { get; }
        /// <summary>
        /// 判断实体是否为空实体
        /// </summary>
        bool IsEmpty { [return: MarshalAs(UnmanagedType.I1)] get; }

        /// <summary>
        /// 装载实体
        /// </summary>
        /// <param name="b">实体二进制缓冲</param>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Load(byte[] b);
        /// <summary>
        /// 保存实体
        /// </summary>
        Byte[] Save();

        /// <summary>
        /// 将实体置为空
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Empty();
        /// <summary>
        /// 获取实体最小外接矩形
        /// </summary>
        Rect CalRect();
        /// <summary>
        /// 克隆当前实体
        /// </summary>
        IGeometry Clone();
        /// <summary>
        /// 判断实体是否包含于指定矩形
        /// </summary>
        /// <param name="rc">矩形</param>
        /// <param name="rc1">实体最小外接矩形</param>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInRect(Rect rc,Rect rc1);
        /// <summary>
        /// 判断实体是否与指定矩形相交
        /// </summary>
        /// <param name="rc">矩形</param>
        /// <param name="rc1">实体最小外接矩形</param>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInterRect(Rect rc,Rect rc1);
        /// <summary>
        /// 将几何实体转换到指定投影坐标系
        /// </summary>
        /// <param name="srsSref">待转换几何实体的投影坐标系结构</param>
        /// <param name="desSref">目标投影坐标系结构</param>
        /// <param name="param">椭球参数</param>
        /// <returns>返回副本</returns>
        IGeometry TransSRS(SRefData srsSref, SRefData desSref, ElpTransParam param);

        /// <summary>
        /// 将几何实体转换到指定投影坐标系
        /// </summary>
        /// <param name="srsSref">待转换几何实体的投影坐标系结构</param>
        /// <param name="desSref">目标投影坐标系结构</param>
        /// <returns>返回副本</returns>
        IGeometry TransSRS(SRefData srsSref, SRefData desSref);
    }
}
