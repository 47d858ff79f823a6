using System;
using System.Collections.Generic;
using RalteTec.GeoObjects.Att;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoDataBase.Net
{
    /// <summary>
    /// 网络弧段信息类
    /// </summary>
    public class NetEdgeInfo
    {
        /// <summary>
        /// 弧段ID
        /// </summary>
        public Int32 ID;

        /// <summary>
        /// 弧段点数组，对于有线弧段，计算经过弧段中所有点；对于无向弧段，计算从流出节点到流入节点所经过的所有点；
        /// 对于有向弧段，只计算从首节点经过所有点到达尾节点。计算时会把结果存放到指定的位置。
        /// </summary>
        public Dots EdgeDots;

        /// <summary>
        /// 弧段属性赋值后的记录集对象，如果未指定记录集对象，或篇幅记录集错误，或两个几何一致，则引用被赋空，
        /// 并返回错误码；否则， 返回对象[记录属性拷贝采用浅拷贝]。
        /// </summary>
        public Record EdgeRcd;

        /// <summary>
        /// 弧段起点的属性赋值后的记录集对象，如果未指定记录集对象，或篇幅记录集错误，或两个几何一致，则引用被赋空，
        /// 并返回错误码；否则， 返回对象[记录属性拷贝采用浅拷贝]。
        /// </summary>
        public Record FromNodRcd;

        /// <summary>
        /// 弧段末端点的属性赋值后的记录集对象，如果未指定记录集对象，或篇幅记录集错误，或两个几何一致，则引用被赋空，
        /// 并返回错误码；否则， 返回对象[记录属性拷贝采用浅拷贝]。
        /// </summary>
        public Record ToNodRcd;

        public NetEdgeInfo()
        {
            EdgeDots = new Dots();
            EdgeRcd = new Record();
            FromNodRcd = new Record();
            ToNodRcd = new Record();
        }

    }//end class

    /// <summary>
    /// 网络节点信息类
    /// </summary>
    public class NetNodeInfo
    {
        /// <summary>
        /// 节点ID
        /// </summary>
        public Int32 ID;

        /// <summary>
        /// 节点位置，计算时会把结果存放到指定的位置。
        /// </summary>
        public Dot Pos;

        /// <summary>
        /// 节点属性赋值后的记录集对象，如果未指定记录集对象，或篇幅记录集错误，或两个几何一致，则引用被赋空，
        /// 并返回错误码；否则， 返回对象[记录属性拷贝采用浅拷贝]。
        /// </summary>
        public Record Rcd;

        /// <summary>
        /// 节点关联弧段列表，计算时会把结果存放到指定的位置。
        /// </summary>
        public List<Int32> EdgeIDList;

        public NetNodeInfo()
        {
            Pos = new Dot();
            Rcd = new Record();
            EdgeIDList = new List<int>();
        }

    }//end class

    /// <summary>
    /// 路径信息类
    /// </summary>
    public class PathInfo
    {
        /// <summary>
        /// 节点列表
        /// </summary>
        public List<int> Nodes;

        /// <summary>
        /// 弧段列表
        /// </summary>
        public List<int> Edges;

        /// <summary>
        /// 最短路径分析起始标识
        /// </summary>
        public NetElement FromFlg;

        /// <summary>
        /// 终点标识
        /// </summary>
        public NetElement ToFlg;

        /// <summary>
        /// 指示该最优路径的权重
        /// </summary>
        public Double PathWgt;

        public PathInfo()
        {
            Nodes = new List<int>();
            Edges = new List<int>();
        }

    }//end class

    /// <summary>
    /// 多重递进法配送路径信息类
    /// </summary>
    public class MDeliverPathInfo
    {
        /// <summary>
        /// 配送起点中心标识索引号
        /// </summary>
        public int StartFlgIndex;

        /// <summary>
        /// 配送终点标识索引号列表
        /// </summary>
        public List<int> TerminiFlgIndex;

        /// <summary>
        /// 配送路径列表列表
        /// </summary>
        public List<PathInfo> Path;

        /// <summary>
        /// 配送路径所有路径权重和
        /// </summary>
        public double PathWgtSum;

        public MDeliverPathInfo()
        {
            TerminiFlgIndex = new List<int>();
            Path = new List<PathInfo>();
        }
    }//end class

    /// <summary>
    /// 选址参数
    /// </summary>
    public class LocateAnaParam
    {
        /// <summary>
        /// 候选库点中心点
        /// </summary>
        public List<int> CandidateCenter;

        /// <summary>
        /// 候选需求点
        /// </summary>
        public List<int> CandidateStop;

        /// <summary>
        /// 选址库点中心点
        /// </summary>
        public List<int> SelectedCenter;

        /// <summary>
        /// 最大服务范围
        /// </summary>
        public Double LimitRange;

        /// <summary>
        /// 是否限定最少数目
        /// </summary>
        public Boolean LocateCenterMinNum;

        /// <summary>
        /// 所选中心个数
        /// </summary>
        public int LocateCenterNum;

        public LocateAnaParam()
        {
            CandidateCenter = new List<int>();
            CandidateStop = new List<int>();
            SelectedCenter = new List<int>();
        }
    }//end class

    /// <summary>
    /// 选址分析信息
    /// </summary>
    public class LocateAnaInfo
    {
        /// <summary>
        /// 库点节点号
        /// </summary>
        public int CenterNode;

        /// <summary>
        /// 需求点节点号
        /// </summary>
        public int StopNode;

        /// <summary>
        /// 路径权重
        /// </summary>
        public double PathWgt;
        public LocateAnaInfo()
        {
        }

    }//end class
}//end namespace
