using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoObjects.Geometry
{
    /// <summary>
    /// 显式空间分析函数定义
    /// </summary>
    public interface IGeometryExp : IGeometry
    {
        /// <summary>
        /// 计算边界线
        /// </summary>
        /// <returns>边界线</returns>
        IGeometry Boundary();
        /// <summary>
        /// 计算缓冲区
        /// </summary>
        /// <param name="lDis">左侧距离</param>
        /// <param name="rDis">右侧距离</param>
        /// <param name="endCapStyle">对于左侧缓冲区把要素的左侧体外,对于右侧缓冲区把要素的右侧体外(参照MapGIS.GeoObjects.Analyst.EndCapStyle)</param>
        /// <returns>缓冲区</returns>
        IGeometry Buffer(Double lDis, Double rDis, Int32 endCapStyle);
        /// <summary>
        /// 计算缓冲区
        /// </summary>
        /// <param name="lDis">左侧距离</param>
        /// <param name="rDis">右侧距离</param>
        /// <returns>缓冲区</returns>
        IGeometry Buffer(Double lDis, Double rDis);
        /// <summary>
        /// 覆盖指定实体
        /// </summary>
        /// <param name="geom">根据哪个实体求得覆盖</param>
        /// <param name="tolerance">限制度</param>
        /// <returns>与实体geom相贯部分剪除后</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Contains(IGeometry geom, Double tolerance);
        /// <summary>
        /// 覆盖指定实体
        /// </summary>
        /// <param name="geom">根据哪个实体求得覆盖</param>
        /// <returns>与实体geom相贯部分剪除后</returns>
         [return: MarshalAs(UnmanagedType.I1)]
        bool Contains(IGeometry geom);
        /// <summary>
        /// 计算凸包
        /// </summary>
        /// <returns>凸包</returns>
        IGeometry ConvexHull();
        /// <summary>
        /// 相交指定实体
        /// </summary>
        /// <param name="geom">根据哪个实体求相交</param>
        /// <param name="tolerance">限制度</param>
        /// <returns>与实体geom相交的结果</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Crosses(IGeometry geom, Double tolerance);
        /// <summary>
        /// 相交指定实体
        /// </summary>
        /// <param name="geom">根据哪个实体求相交</param>
        /// <returns>与实体geom相交的结果</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Crosses(IGeometry geom);
        /// <summary>
        /// 判别指定实体
        /// </summary>
        /// <param name="geom">根据哪个实体求判别</param>
        /// <returns>与实体geom判别部分剪除后</returns>
        IGeometry Difference(IGeometry geom);
        /// <summary>
        /// 判别指定实体
        /// </summary>
        /// <param name="geom">根据哪个实体求判别</param>
        /// <param name="tolerance">限制度</param>
        /// <returns>与实体geom相判别</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Disjoint(IGeometry geom, Double tolerance);
        /// <summary>
        /// 判别指定实体
        /// </summary>
        /// <param name="geom">根据哪个实体求判别</param>
        /// <returns>与实体geom相判别</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Disjoint(IGeometry geom);
        /// <summary>
        /// 按照指定方式求最小或最大距离
        /// </summary>
        /// <param name="type">求距离的方式</param>
        /// <param name="geom">指定实体</param>
        /// <returns>量测的距离</returns>
        Double Distance(DistanceType type, IGeometry geom);
        /// <summary>
        /// 相等其他实体
        /// </summary>
        /// <param name="geom">相等哪个实体</param>
        /// <param name="tolerance">限制度</param>
        /// <returns>相等的结果</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Equals(IGeometry geom, Double tolerance);
        /// <summary>
        /// 相等其他实体
        /// </summary>
        /// <param name="geom">相等哪个实体</param>
        /// <returns>相等的结果</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Equals(IGeometry geom);
        /// <summary>
        /// 求交集
        /// </summary>
        /// <param name="geom">根据哪个实体求交集</param>
        /// <returns>与实体geom的交集</returns>
        IGeometry Intersection(IGeometry geom);
        /// <summary>
        /// 判断与其相交
        /// </summary>
        /// <param name="geom">判断指定实体</param>
        /// <param name="tolerance">限制度</param>
        /// <returns>与实体geom相交</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Intersects(IGeometry geom, Double tolerance);
        /// <summary>
        /// 判断与其相交
        /// </summary>
        /// <param name="geom">判断指定实体</param>
        /// <returns>与实体geom相交</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Intersects(IGeometry geom);
        /// <summary>
        /// 镜像
        /// </summary>
        /// <param name="dot1">点1</param>
        /// <param name="dot2">点2</param>
        /// <returns>返回一个新实体,是当前实体的镜像</returns>
        IGeometry Mirror(Dot dot1, Dot dot2);
        /// <summary>
        /// 平移
        /// </summary>
        /// <param name="offsetx">x方向平移距离</param>
        /// <param name="offsety">y方向平移距离</param>
        /// <returns>平移后的实体副本</returns>
        IGeometry Offset(Double offsetx, Double offsety);
        /// <summary>
        /// 覆盖其他实体
        /// </summary>
        /// <param name="geom">哪个实体覆盖其他</param>
        /// <param name="tolerance">限制度</param>
        /// <returns>覆盖的结果</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Overlaps(IGeometry geom, Double tolerance);
        /// <summary>
        /// 覆盖其他实体
        /// </summary>
        /// <param name="geom">哪个实体覆盖其他</param>
        /// <returns>覆盖的结果</returns>
         [return: MarshalAs(UnmanagedType.I1)]
        bool Overlaps(IGeometry geom);
        /// <summary>
        /// 判别关系
        /// </summary>
        /// <param name="desc">比较的关系描述字符串,如"T*****FF*"</param>
        /// <param name="geom">哪个实体与其判别</param>
        /// <param name="tolerance">限制度</param>
        /// <returns>判别的结果</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Relation(String desc, IGeometry geom, Double tolerance);
        /// <summary>
        /// 判别关系
        /// </summary>
        /// <param name="desc">比较的关系描述字符串,如"T*****FF*"</param>
        /// <param name="geom">哪个实体与其判别</param>
        /// <returns>判别的结果</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Relation(String desc, IGeometry geom);
        /// <summary>
        /// 对实体进行缩放到指定矩形范围
        /// </summary>
        /// <param name="rc">指定矩形范围</param>
        /// <returns>缩放后的图元实体</returns>
        IGeometry Resize(Rect rc);
        /// <summary>
        /// 对实体进行旋转
        /// </summary>
        /// <param name="dot">旋转轴</param>
        /// <param name="angle">旋转角度</param>
        /// <returns>旋转后的图元实体</returns>
        IGeometry Rotate(Dot dot, Double angle);
        /// <summary>
        /// 根据阈值简化线段，去除共线的点
        /// </summary>
        /// <param name="tolerance">阈值</param>
        /// <returns>简化后的实体</returns>
        IGeometry Simplify(Double tolerance);
        /// <summary>
        /// 用线对实体进行切片
        /// </summary>
        /// <param name="line">切片用的限制线段</param>
        /// <returns>切割后的实体数组集</returns>
        IGeometry[] Split(IGeoLine line);
        /// <summary>
        /// 求两实体的对称差
        /// </summary>
        /// <param name="geom">与哪个实体求对称差</param>
        /// <returns>与实体geom的对称差结果</returns>
        IGeometry SymmetricDifference(IGeometry geom);
        /// <summary>
        /// 相接
        /// </summary>
        /// <param name="geom">相接的目标实体</param>
        /// <param name="tolerance">限制度</param>
        /// <returns>相接的结果</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Touches(IGeometry geom, Double tolerance);
        /// <summary>
        /// 相接
        /// </summary>
        /// <param name="geom">相接的目标实体</param>
        /// <returns>相接的结果</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Touches(IGeometry geom);
        /// <summary>
        /// 求与输入实体的并集
        /// </summary>
        /// <param name="geom">并集目标实体</param>
        /// <returns>并集的结果</returns>
        IGeometry Union(IGeometry geom);
        /// <summary>
        /// 判别在其内部
        /// </summary>
        /// <param name="geom">作为自变量的比较实体</param>
        /// <param name="tolerance">限制度</param>
        /// <returns>判别的结果</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Within(IGeometry geom, Double tolerance);
        /// <summary>
        /// 判别在其内部
        /// </summary>
        /// <param name="geom">作为自变量的比较实体</param>
        /// <returns>判别的结果</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Within(IGeometry geom);
    }
}
