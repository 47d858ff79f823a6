using System;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.SpatialRef;

namespace RalteTec.GeoObjects.Geometry//IGeoLine
{
    /// <summary>
    /// 线模型的基本操作定义
    /// </summary>
    public interface IGeoLine:IGeometry//Lin
    {
        /// <summary>
        /// 打散为点串
        /// </summary>
        /// <param name="dStep">点距，搜索步长，如果等于0，则从原始结点中抽稀</param>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisperseToDots(double dStep);
        
        /// <summary>
        /// 计算长度
        /// </summary>
        /// <param name="srsdate">空间参考数据</param>
        double CalLength(SRefData srsdate);

        /// <summary>
        /// 计算长度
        /// </summary>
        double CalLength();
           
        /// <summary>
        /// Returns the line's vertices as a 2D dot sequence.
        /// </summary>
        Dots Get2Dots();

        /// <summary>
        /// Returns the line's vertices as a 3D dot sequence.
        /// </summary>
        Dots3D Get3Dots();

        /// <summary>
        /// Loads the line from a WKB byte buffer and reports success as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool LoadWKB(Byte[] b);

        /// <summary>
        /// Serialises the line to a WKB byte buffer.
        /// </summary>
        Byte[] SaveWKB();
    }

}
