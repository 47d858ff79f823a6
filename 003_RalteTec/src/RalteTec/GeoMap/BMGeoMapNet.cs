using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoMap
{
    //=====================================================

    #region -------------------线宽端点类型----------------

    /// <summary>
    /// 线宽端样式类型
    /// </summary>
    public enum LineCapStyle
    {   
        /// <summary>
        /// <para>
        /// 线段末端为圆头(可定义为不可见)－末端位于结点上，并且大于正常的坐标
        /// </para>
        /// </summary>
        Round = 0,  
  
        /// <summary>
        /// <para>
        /// 线段末端为方（不凸出端点）－末端位于结点上
        /// </para>
        /// </summary>
        Flat = 1,  
       
        /// <summary>
        /// <para>
        /// 线段末端为方头凸出端点，长度等于线宽度/2－末端位于结点上前方线宽大小一半
        /// </para>
        /// </summary>
        Square = 2
    }
	#endregion

    //=====================================================

    #region -------------------线宽连接类型-----------------

    /// <summary>
    /// 线连接点位置
    /// </summary>
    public enum LineJoinStyle
    {
        ///<summary>
        ///<para>
        ///线段交点为圆头(可定义为不可见)
        ///</para>
        ///</summary>
        Round = 0,

        ///<summary>
        ///<para>
        ///线段交接点成扁平状(可定义为不可见)
        ///</para>
        ///</summary>
        Bevel = 1,

        ///<summary>
        ///<para>
        ///线段交接点成尖状(可定义为不可见)
        ///</para>
        ///</summary>
        Miter = 2
    }

	#endregion

    //=====================================================

    #region -------------------显示提示信息类型-------------

    public enum DisplayHint
    {
        //普通显示
        Normal = 1,

        //反走样显示
        Antialiasing = 2
    }
	#endregion

    //=====================================================

    #region -------------------文件模式--------------------

    public enum FileMode
    {
        //RGB模型
        RGB = 3,

        //CMYK模型
        CMYK = 4
    }
	#endregion

    //=====================================================

    #region -------------------轨迹线串连接方式------------

    //连接模式
    public enum NodeType
    {
        ///<summary>
        ///<para>
        ///不连接
        ///</para>
        ///</summary> 
        None = 0,

        ///<summary>
        ///<para>
        ///节点数据点
        ///</para>
        ///</summary> 
        Dot = 1,

        ///<summary>
        ///<para>
        ///折线连接
        ///</para>
        ///</summary> 
        Brokenline = 2,

        ///<summary>
        ///<para>
        ///矩形
        ///</para>
        ///</summary> 
        Rect = 3,

        ///<summary>
        ///<para>
        ///矩形1
        ///</para>
        ///</summary> 
        Rect1 = 4,

        ///<summary>
        ///<para>
        ///圆(内外切圆在一起)
        ///</para>
        ///</summary> 
        Cicle = 5,

        ///<summary>
        ///<para>
        ///圆(内切圆)
        ///</para>
        ///</summary> 
        Cicle3In = 6,

        ///<summary>
        ///<para>
        ///圆(外切圆)
        ///</para>
        ///</summary> 
        Cicle3Out = 7,

        ///<summary>
        ///<para>
        ///椭圆
        ///</para>
        ///</summary> 
        Ellipse = 8,

        ///<summary>
        ///<para>
        ///正弦曲线
        ///</para>
        ///</summary> 
        Sinewave = 9,

        ///<summary>
        ///<para>
        ///圆弧一
        ///</para>
        ///</summary> 
        Arc = 10,

        ///<summary>
        ///<para>
        ///圆弧二
        ///</para>
        ///</summary> 
        Arc3 = 11,

        ///<summary>
        ///<para>
        ///注记
        ///</para>
        ///</summary> 
        Anno = 12,

        ///<summary>
        ///<para>
        ///多边形
        ///</para>
        ///</summary> 
        Polygon = 13
    }
	#endregion

    //=====================================================

    #region -------------------字体库字体类型---------------

    /// <summary>
    /// 字体库字体类型
    /// </summary>
    public enum FontLibType
    {
        //矢量字体
        Vector = 1,

        //True-Type字体
        TrueType = 2,
    }
	#endregion

    //=====================================================

    #region -------------------字体字库输出模式-------------

    /// <summary>
    /// 字体字库输出模式
    /// </summary>
    public enum FontDispMode
    {
        //通过字体库输出（不考虑设备的分辨率）
        FontLib = 0,

        //通过Windows字体输出（考虑设备的分辨率）
        Winodws = 1
    }
	#endregion

    //=====================================================

    #region -------------------地图文档对象枚举类型---------

    /// <summary>
    /// 地图文档对象枚举类型
    /// </summary>
    public enum DocItemType
    {   
        //数据矩阵图层
        Layer = 1,

        /// <summary>
        /// Element names and values here are matched against native constants, so they must not be
        /// renumbered.
        /// </summary>
        Map = 2,

        //文档
        Document = 3,

        //地形场景
        Scene = 4,

        //三维图层
        G3DLayer = 5,

        //未知
        Unknown = -1
    }
	#endregion

    //=====================================================

    #region -------------------图层类型---------------------

    //=====================================================
    /// <summary>
    /// 图层是地图数据格式的最小单元。它可以表示地图数据的矢量、图像等信息。一个图层代表一个主题的专题信息。
    /// 例如：将居民、商业、工业等小区各制做为一个图层，在显示时可以将这些图层叠加在一起显示出来；也可以
    /// 任意的挑选、保存这些图层为新的图层或数据文档。
    /// 该类已经在GeoObjects和DataBase中被定义。为了减少图层类型概念的混乱，MapControl中直接使用LayerType，但是
    /// 不能从新定义此枚举变量了。枚举值的定义应该与底层的枚举值定义一致。
    /// </summary>
	public enum LayerType
    {
        //======== 以下和服务器管理层一致
        /// <summary>
        ///    内存蒙板层（未知类型的层）
        /// </summary>
        Unknown = 0,

        /// <summary>
        ///    空间特征层
        /// </summary>
        SFeature = 1,

        /// <summary>
        ///    对象层
        /// </summary>
        Object = 3,

        /// <summary>
        ///    注记层
        /// </summary>
        Annotation = 2,

        /// <summary>
        ///    V6x矢量层
        /// </summary>
        V6xFile = 4,

        /// <summary>
        ///    CAD层
        /// </summary>
        CAD = 5,

        /// <summary>
        ///    组层
        /// </summary>
        Group = 6,

        /// <summary>
        ///    网络数据层
        /// </summary>
        GeomNet = 7, 

        /// <summary>
        ///    MSTAR层
        /// </summary>
        Image = 8, 

        /// <summary>
        ///    TIN层
        /// </summary>
        RasTin = 9,

        /// <summary>
        ///    栅格数据集层
        /// </summary>
        Raster = 10,

        /// <summary>
        ///    栅格类别层
        /// </summary>
        RasterCat = 11,

        /// <summary>
        /// 图集称发布的图层主题类型
        /// </summary>
        MapSetCls = 12,

        /// <summary>
        /// 图集称发布的图幅主题类型
        /// </summary>
        MapSetFrm = 13,

        //新增地图集图层
        MapSet = 14
    }
	#endregion

    //=====================================================

    #region -------------------地图集查询类型---------------

    /// <summary>
    /// 地图集查询类型
    /// </summary>
    public enum MapSetQueryType
    {
        //矩形裁剪查询
        RectClip = 1,

        //多矩形裁剪查询
        MulRgnClip = 3,

        //自定义区域裁剪查询
        RgnClip = 2,

        //矩形选择查询
        RectSelect = 4,

        //区域选择查询
        RgnSelect = 5,

        //地图集内包含的所有图幅
        AllFrameOut = 6
    }
	#endregion

    //=====================================================

    #region -------------------地图集表格显示风格-----------

    /// <summary>
    /// 地图集表格显示风格
    /// </summary>
    public enum MapSetFrmTableDispInfo
    {
        //新风格
        PTLayers = 13,

        //图幅
        PTFrms = 12,

        //图幅边界的个数
        CntFrm = 11,

        //属性层的个数
        CntLayer = 10,

        //成员图幅是否有边界属性
        FlagFrm = 9,

        //是否按弧形图幅边界显示
        ARCDisp = 8,

        //按部分显示
        Partial = 7,

        //是否有接图表
        FlagJTB = 6,

        //图幅接边表字号大小
        FontSize = 5,

        //图幅接边表字体类型
        FontType = 4,

        //图幅接边表字体颜色
        FontClr = 3,

        //图幅接边表画笔宽度
        PenWidth = 2,

        //图幅接边表画笔是否为自定义颜色画笔
        PenClr = 1,

        //图幅接边表画刷是否为自定义颜色画刷
        BrushClr = 0
    }

    //地图集查看模式显示类型枚举
    public enum MapSetViewDispFlag
    {
        //查看图幅接边表
        TX = 0,

        //查看接图表
        JTB = 1,

        //查看接边表
        JTB_TX = 3,

        //以3D方式查看属性主题
        Mode3D = 4,

        //以单值的方式查看属性主题
        SingleTheme = 5,

        //以分级的方式查看属性主题
        ClassTheme = 6
    }

    //地图集显示风格枚举
    public enum MapSetDispMode
    {
        //不注记
        LNOScale = 2,

        //注记方式标注图幅
        LDLable = 3,

        //按主题方式进行渲染
        LTheme = 4,

        //空间分级注记方式
        Lrasext = 5,

        // 多栅格方式，多个栅格数据图层一起参与绘制，该方式默认设置。 
        LMULMode = 1   
    };

    #endregion

    //=====================================================

    #region -------------------注记排列方向-----------------

    /// <summary>
    /// 符号排列方式
    /// </summary>
    public enum BarPos
    {
        ///符号定位点在标注标签上方
        AboveBar = 1, 
        //<summary>
        ///符号定位点在标注标签左侧
        ///</summary>
        AfterBar = 2,   
        //<summary>
        ///符号定位点在标注标签右侧
        ///</summary>
        AfterLabels = 3, 
        //<summary>
        ///符号定位点在标注标签左侧
        ///</summary>
        BeforeBar = 4,
        //<summary>
        ///符号定位点在标注标签右侧
        ///</summary>
        BeforeLabels = 5,
        //<summary>
        ///符号定位点在标注标签下方
        ///</summary>
        BelowBar = 7           
    };
    #endregion

    //=====================================================

    #region -------------------注记线位置类型---------------

    /// <summary>
    /// 线注记放置方式
    /// </summary>
    public enum LinePlaceType
    {
        ///未知
        Unknown = -1,

        ///水平放置
        HorizationPlace = 0,

        ///垂直放置
        PerpendicularPlace = 1,

        ///沿直线放置
        StraightPlace = 2,

        ///沿曲线放置
        CurvedPlace = 3
    }

    /// <summary>
    /// 线注记位置限制类型
    /// </summary>
    public enum LineRestrictType
    {
        ///未知
        Unknown = -1,

        ///线上
        OnLine = 0,

        ///线的上方
        AboveLine = 1,

        ///线的下方
        BelowLine = 2,

        ///线头
        LineHead = 3,

        ///线尾
        LineTail = 4,

        ///线头和线尾
        LineHeadAndTail = 5
    }

    /// <summary>
    /// 线注记分布方式
    /// </summary>
    public enum LineSpreadType
    {
        ///未知
        Unknown = -1,

        ///自动分布
        AutoSpread = 0,

        ///集中分布
        CentralizationSpread = 1,

        ///分散分布
        DecentralizeSpread = 2
    }

    /// <summary>
    /// 线注记重复方式
    /// </summary>
    public enum LineRepeatType
    {
        ///未知
        Unknown = -1,

        ///自动重复
        AutoRepeat = 0,

        ///不重复
        NeverRepeat = 1,

        ///按步长重复
        RepeatByStep = 2,

        ///相同属性只注记一次
        LabelPropertyOnce = 3,

        ///每个要素只注记一次
        LableFeatureOnce = 4
    }

    /// <summary>
    /// 注记重复处理方式
    /// </summary>
    public enum DuplicateType
    {
        ///未知
        Unknown = -1,

        ///每个要素部件一个注记
        OneLabelPreFeaturePart = 0,

        ///每个要素一个注记
        OneLabelPreFeature = 1,

        ///移除重复注记
        RemoveDuplicatesLabels = 2
    }
    #endregion

    //=====================================================

    #region -------------------注记背景类型-----------------

    /// <summary>
    /// 注记背景类型
    /// </summary>
    public enum LabelBackType
    {
        ///未知
        Unknown = -1,

        ///矩形
        Rect = 1,

        ///圆角矩形
        RoundRect = 2,

        ///椭圆
        Ellipse = 3,

        ///扣形
        Fastener = 4,

        ///菱形
        Diamond = 5,

        ///三角形
        Triangle = 6,

        ///八边形
        EightEdge = 7,

        ///尖角矩形
        SharpCornerRect = 8,

        ///下半椭圆
        SecondHalfEllipse = 9,

        ///带边框矩形
        BorderRect = 10
    }
    #endregion

    //=====================================================

    #region -------------------注记几何类型列表-------------

    /// <summary>
    /// 注记几何类型
    /// </summary>
    public enum LabelGeomType
    {
        ///未知
        Unknown = -1,

        ///点几何
        PointGeom = 1,

        ///线几何
        LineGeom = 2,

        ///区几何
        RegionGeom = 3
    }

    /// <summary>
    /// 注记类型
    /// </summary>
    public enum LabelType
    {
        ///未知
        Unknown = -1,

        ///简单注记
        SimpleLabel = 256,

        ///单值注记
        UniqueLabel = 257,

        ///分段注记
        RangeLabel = 258,

        ///多类注记
        MultiClassLabel = 259,

        ///矩阵注记
        MatrixLabel = 260
    }
    #endregion

    //=====================================================

    #region -------------------层状态类型-------------------

    /// <summary>
    /// 层状态类型
    /// </summary>
    public enum LayerState
    {
        ///不可见
        UnVisible = 0,

        ///可见
        Visible = 1,

        ///可编辑
        Editable = 2,

        ///当前激活
        Active = 3
    }
    #endregion

    //=====================================================
    /// <summary>
    /// 数据要素的级别类型枚集。
    /// 该类属性用来根据地图的比例尺和数据级别的关联关系控制数据的显示。地图的比例尺（显示比例尺DisplayScale）大于
    /// 或等于数据要素的级别类型(DataLevel)时方可显示数据。该属性主要是让大比例数据（级别较高）在小比例尺地图
    /// 执行查询显示时被忽略而引入的。
    /// 级别和比例尺的关联关系如下：
    /// 1：500万	 	Hundred
    /// 2：1000万		Thousand
    /// 3：1万		TenThousand
    /// 4：10万		HundredThousand
    /// 5：100万		Million
    /// 6：1000万		TenMillion
    /// 7：1亿		HundredMillion    
    /// </summary>
    public enum DataLevel
    {
        /// <summary>
        /// Zero means no level is set; levels 1 through 7 rise in order and are compared against
        /// the display scale.
        /// </summary>
        Unknown = 0,
        //百级（比例尺1:500万）
        Hundred = 1,

        //千级（比例尺1:1000万）
        Thousand = 2,

        //万级（比例尺1:1万）
        TenThousand = 3,

        //10万级（比例尺1:10万）
        HundredThousand = 4,

        //百万级（比例尺1:100万）
        Million = 5,

        //1000万级（比例尺1:1000万）
        TenMillion = 6,

        //亿级（比例尺1:1亿）
        HundredMillion = 7
    }

    //=====================================================

    #region -------------------数据读取模式-----------------

    /// <summary>
    /// 数据读取模式
    /// </summary>
    public enum DataReadMode
    {
        ///未知
        Unknown = -1,

        ///只读取几何数据
        OnlyGeometry = 1,

        ///只读取属性数据
        OnlyInfo = 2,

        ///读取几何数据和属性数据
        GeometryAndInfo = 3
    }
    #endregion

    //=====================================================

    #region -------------------绘图剪切操作类型-------------

    /// <summary>
    /// 绘图剪切操作类型
    /// </summary>
    public enum DeviceClipOper
    {
        //清除剪切操作，使用默认剪务区，即满屏
        OperNoClip = 0,

        //替换剪务区，替换默认剪务区
        OperReplaceClip = 1,

        //相交剪务区，与当前有效剪务区进行相交操作
        OperIntersectClip = 2,

        //并集剪务区，与当前有效剪务区进行并集操作
        OperUniteClip = 3
    }
    #endregion

    //=====================================================

    #region -------------------绘图设备类型-----------------

    /// <summary>
    /// 绘图输出类型
    /// </summary>
    public enum DeviceType
    {   
        //设备上下文未知
        Unknown = 7,

        //EPS文件
        EPSFile = 6,

        //PS文件
        PSFile = 5,

        //位图
        Image = 4,

        //光栅文件
        RasterFile = 3,  

        //窗体
        Windows = 2,     
       
        //打印机
        Print = 1
    }
    #endregion

    //=====================================================

    #region -------------------比例尺类型-------------------

    /// <summary>
    /// 比例尺类型
    /// </summary>
    public enum BarType
    {
        ///单线
        SingleLine = 1,

        ///单矩形
        SingleRect = 2,

        ///双矩形
        DoubleRect = 3,

        ///阶梯线
        StepLine = 4
    }

    /// <summary>
    /// 比例尺单位
    /// </summary>
    public enum BarUnit
    {
        ///未知
        Unknown = 1,

        ///毫米
        MillMeters = 2,

        ///厘米
        CentiMeters = 3,

        ///分米
        DeciMeters = 4,

        ///米
        Meters = 5,

        ///千米
        KiloMeters = 6,

        ///英寸
        Inchs = 7,

        ///英尺
        Feet = 8,

        ///码
        Yards = 9,

        ///海里
        SeaMiles = 10,

        ///英里
        Miles = 11
    }
    #endregion

    //=====================================================

    #region -------------------图例符号类型-----------------

    //图例符号类型
    public enum LegendPatchType
    {   
        //图例:先显示标题，再显示图标。空间允许，图标标题可折开。
        HPatchLabelDesp = 0,

        //图例:先显示图标，该图标右侧有标题。空间允许，图标标题可折开。
        HPatchDespLabel = 1,

        //图例:先显示标题，该标题右侧有图标。空间允许，图标标题可折开。
        HDespPatchLabel = 3,

        //图例:先显示标题，该图例右方有图标左方显示标题。空间允许，图标标题可折开。
        HDespLabelPatch = 4,

        //图例:该图例与标题相隔一定距离显示－图例在右标题在左
        HLabelDespPatch = 5,

        //图例:先显示图例，再显示标题。空间允许，图标标题可折开。
        HLabelPatchDesp = 2,        

        //图例:先显示标题，再显示图标。空间允许，图标标题可折开。
        VPatchLabelDesp = 6,

        //图例:先显示图标，该图标下有标题。空间允许，图标标题可折开。
        VPatchDespLabel = 7,

        //图例:先显示标题，该标题下由图标。空间允许，图标标题可折开。
        VDespPatchLabel = 9,

        //图例:先显示标题，该图例下由图标下方显示标题。空间允许，图标标题可折开。
        VDespLabelPatch = 11,

        //图例:该图例与标题相隔一定距离显示－图例在下标题在上
        VLabelDespPatch = 10,

        //图例:先显示图标，该图标下由标题。空间允许，图标标题可折开。
        VLabelPatchDesp = 8,

    }

    //图例层类型
    public enum LegendLayerType
    {   
        ///图例层标题
        LayerTitle = 1,
          
        ///全部
        ALL = 0,

        ///注记
        Label = 2,

        ///描述释义
        Desp=3
    }

    //图例对齐方式
    public enum LegendAlignType
    {
        ///左对齐
        Left = 0,

        ///右对齐
        Right = 1,

        ///上对齐
        Top = 2,

        ///下对齐
        Bottom = 3
    }
    #endregion

    //=====================================================

    #region -------------------图例图元类型-----------------

    /// <summary>
    /// 图例图元类型
    /// </summary>
    public enum LegendType
    {   
        ///图例图元类型为组
        Group = 3,

        ///图例图元类型为标题
        Title = 1,

        ///图例图元类型位置
        None = 0,

        ///图例图元类型为项
        Item = 2
    }

    //图例状态
    public enum LegendState
    {   
        ///没有被删除
        Default = 0,

        ///被删除
        Deleted = 1,

        ///不可见
        Unvisible=2        
    }
    #endregion

    //=====================================================

    #region -------------------图例面板版本-----------------

    /// <summary>
    /// 图例面板版本,用于区分 RalteTec6x图例面板与MapGIS7x图例面板
    /// </summary>
    public enum LegendBoardVersion
    { 
        //RalteTec6x图例面板
        LegendBoard6x = 0,

        //RalteTec7x图例面板
        LegendBoard7x = 1
    }
    #endregion

    //=====================================================

    #region -------------------图例面板区域-----------------

    /// <summary>
    /// 图例面板区域
    /// </summary>
    public enum LegendBoardItemType
    {   
        ///点面板区域
        SymbolPnt=0x1<<8,

        ///线面板区域
        SymbolLin = 0x1 << 10,

        ///区面板区域
        SymbolReg = 0x1 << 9,

        ///注记面板区域
        SymbolAnno = 0x3<<9
    }
    #endregion

    //=====================================================

    #region -------------------随图表指标信息来源-----------

    /// <summary>
    /// 随图表指标信息来源
    /// </summary>
    public enum AllOtherDataItemInfoSource
    {   
        ///随图表指标信息来自于数据项固有的显示信息，包括数据项名称、符号和颜色。系统内部使用
        DataItemIntrinsicInfo=2,

        ///随图表指标信息来自于随图表默认的专题风格文件
        DefaultThemeInfo=1
    }
    #endregion

    //=====================================================

    #region -------------------图表类型---------------------

    /// <summary>
    /// 随图表类型
    /// </summary>
    public enum ChartType
    {   
        //未知的随图表
        Unknown=-1,

        /// <summary>
        /// 条状图
        /// </summary>
        Bar = 1,

        /// <summary>
        /// 3D条状图
        /// </summary>
        Bar3D = 2,

        /// <summary>
        ///饼状图 
        /// </summary>
        Pie =3,

        /// <summary>
        ///3D饼状图 
        /// </summary>
        Pie3D =4,

        /// <summary>
        ///线图 
        /// </summary>
        Line = 5,

        /// <summary>
        ///3D线图 
        /// </summary>
        Line3D=6,

        /// <summary>
        ///子弹图 
        /// </summary>
        Point=7,

        /// <summary>
        ///重叠条状图 
        /// </summary>
        OverlayBar=8,

        /// <summary>
        ///3D重叠条状图 
        /// </summary>
        Overlay3DBar = 9,

        /// <summary>
        ///重叠半圆
        /// </summary>
        OverlayHalfCircle = 10,

        /// <summary>
        ///重叠整圆
        /// </summary>
        OverlayCircle=11,

        /// <summary>
        ///环图
        /// </summary>
        Ring=12
    }
    #endregion

    //=====================================================

    #region -------------------图集分幅类型-----------------

    /// <summary>
    /// 图集分幅类型
    /// </summary>
    public enum DistrType
    {   
        ///按矩形分幅
        ByRect=1,

        ///按编号行列式分幅
        ByRow=2
    };
    #endregion

    //=====================================================

    #region ----------------彩色配置文件类型----------------

    /// <summary>
    /// 彩色配置文件类型
    /// </summary>
    public enum ColorProfileType
    {   
        ///RGB模型
        Rgb=0,

        ///CMYK模型
        Cmyk=1,

        ///监视器使用
        Monitor=2,

        ///打印机使用
        Printer=3,

        ///色彩管理使用
        Device=4 
    }
    #endregion

    //=====================================================

    #region -------------------彩色转换算法类型-------------

    /// <summary>
    /// 彩色转换算法类型
    /// </summary>
    public enum ColorTransEngine
    {   
        ///默认算法
        Default=0
    }
    #endregion

    //=====================================================

    #region -------------------彩色转换意图-----------------

    /// <summary>
    /// 彩色转换意图
    /// </summary>
    public enum ColorTransIntent
    {
        ///感觉意味着最连续的色调，当转换成另外一种颜色管理系统时
        Perceptual=0,

        ///饱和意味着在不同的设备间传输时使颜色更加鲜艳而不考虑色调匹配的准确性
        Saturation=1,

        ///相对比色法意味着匹配一个相同的颜色在不同设备中有相同的色调。它适合与对
        ///匹配色调非常重要的情况，它的缺点是丢失了不在可定制区中的颜色的细节。
        ///例如配色系统。 
        RelativeColorimetric=2,

        ///绝对比色法意味着目标颜色永远不会调整,而原始颜色,由于原始媒介白点的定制,                 
        ///也许会调整. 这是用于固化系统的.
        AbsoluteColorimetric=3
    }
    #endregion

    //=====================================================

    #region -------------------编辑图层类型-----------------

    /// <summary>
    /// 编辑图层类型
    /// </summary>
    public enum EditLayerType
    {   
        ///点状地物层
        Pnt=1,

        ///线状地物层
        Line=2,

        ///区状地物层
        Reg=4,

        ///注记层
        Ann = 8,

        ///栅格子图层
        RasterDataset=16,

        ///栅格类别层
        RasterCat= 32,

        ///栅格类别和栅格子图层
        RasterAll=(RasterCat|RasterDataset),       

        ///三角网图层
        Tin=64,

        ///格网图层
        Net=256,

        ///图集图层
        Mapset=512,
        
        //以下暂不支持编辑

        ///参数栏层
        Object=128,

        ///参数曲面层
        Surface=1024,

        ///实体层
        Entity=0x0800,

        ///所有可编辑的图层类型
        All=15
    }
    #endregion

    //=====================================================

    #region -------------------渲染方式---------------------

    /// <summary>
    /// 渲染方式
    /// </summary>
    public enum DrawMethod
    {   
        ///仅仅绘制到屏幕
        OnlyScreen=1,

        ///只绘制到内存，不绘制到屏幕
        OnlyMemeory=2,

        ///即绘制到屏幕，也绘制到绘制到内存
        DrawBoth=3
    }
    #endregion

    //=====================================================

    #region -------------------制图绘制渲染模式-------------

    /// <summary>
    /// 制图绘制渲染模式
    /// </summary>
    public enum DrawMode
    {
        /// <summary>
        /// 未知的绘制渲染模式
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// 全自动绘制渲染模式
        /// <remarks>部分操作会主动更改MapGIS对象的数据结构用于刷新视图</remarks>
        /// </summary>
        Auto = 1,

        /// <summary>
        /// 半自动绘制渲染模式
        /// <remarks>部分操作会主动行通知但不修改MapGIS对象的数据结构用于刷新视图</remarks>
        /// <remarks>这种模式需要更改数据结构需要通过调用refresh方法来修改</remarks> 
        /// </summary>
        Modify = 2
    };
    #endregion

    //=====================================================

    #region -------------------三维图层类型-----------------

    /// <summary>
    /// 三维图层类型
    /// </summary>
    public enum G3DLayerType
    {
        /// <summary>
        /// The values are not in numeric order (Cloud is 5, Panorama is 6), so match by name or
        /// value and never by declaration position.
        /// </summary>
        Unknown=0,

        //矢量图层
        Vector=1,

        //模型图层
        Model=2,   

        //地形图层
        Terrain=3,

        //标签图层
        Label=4,    

        //全景图层
        Panorama=6, 

        //点云图层
        Cloud=5,  

        //地图中映射到三维
        MapRef=7,

        //服务器图层
        Server=8
    }
    #endregion

    //=====================================================

    #region -------------------符号类别类型-----------------

    /// <summary>
    /// 符号类别
    /// </summary>
    public enum ClassItemType
    {   
        ///未知类型
        Unknown=-1,

        ///单值
        UniqueTheme=1,

        ///分级
        RangeTheme=2,
    }
    #endregion

    //=====================================================

    #region -------------------色带归一化模式---------------

    /// <summary>
    /// 色带归一化模式
    /// </summary>
    public enum GradMode
    {   
        /// <summary>
        ///归一化方式： 正规化
        /// </summary>
        Nm=1,

        /// <summary>
        ///归一化方式： 对数化
        /// </summary>
        Log=2,

        /// <summary>
        ///归一化方式：按设定的参数进行统计
        /// </summary>
        Use=3,

        ///未知
        Unknow=-1
    }
    #endregion

    //=====================================================

    #region -------------------图形处理扩展参数-------------

    /// <summary>
    /// 图形处理扩展参数
    /// </summary>
    public enum GraduatedMode
    {   
        /// <summary>
        /// 未知的渐变方式
        /// </summary>
        Unknown=-1,

        /// <summary>
        ///  常数渐变方式
        /// </summary>
        Constant=0,

        /// <summary>
        ///  平方根渐变方式
        /// </summary>
        SquareRoot=1,

        /// <summary>
        ///  对数渐变方式
        /// </summary>
        Logarithm=2,       
    }
    #endregion

    //=====================================================

    #region -------------------图表图例-------------------

    /// <summary>
    /// 随图表组信息接口
    /// </summary>
    public interface ChartTeamInfo
    {
        ///随图表类型
        ChartType StatisticalChartType { get; }

        ///获取对象指针C++对象的指针
        IntPtr Handle { get; }
    }
    #endregion

    //=====================================================

    #region -------------------图元对象类型-----------------

    /// <summary>
    /// 图元对象类型
    /// </summary>
    public enum ElementType
    {   
        ///未知
        Unknown = -1,

        ///组 
        Group = 1, 

        ///地图
        Map = 2,

        ///图片
        Picture = 11, 

        ///比例尺 
        ScaleBar = 3,

        ///指北针 
        NorthArrow = 4,

        ///图例
        Legend = 6, 

        ///图表
        Chart = 5,

        ///标记
        Marker = 7,

        ///渐晕 
        Lace = 13, 

        ///多边形 
        Polygon = 9,
        
        //线
        Line = 8,

        ///文本 
        Text = 10, 

        ///随图表 
        Table = 12
    }
    #endregion

    //=====================================================

    #region -------------------文字对齐方式-----------------

    /// <summary>
    /// 文字水平对齐方式
    /// </summary>
    public enum BarVertPos
    {   
        ///文字下对齐
        VertBelow=3,

        ///文字中间对齐            
        VertOn=2,
        
        ///文字上对齐
        VertAbove=1
    }
    #endregion

    //=====================================================

    #region -------------------要素格式化方式---------------

    /// <summary>
    /// 要素格式化方式
    /// </summary>
    public enum CellFormatType
    {
        ///未知
        Unknown=-1,

        ///上边靠齐
        Top=0x0001<<3,

        ///下边靠齐
        Bottom=0x0001<<5,

        ///左边靠齐
        Left=0x0001<<0,

        ///右边靠齐
        Right=0x0001<<2,

        ///水平居中
        Center=0x0001<<1,

        ///垂直居中
        Vcenter=0x0001<<4
    }
    #endregion

    //=====================================================

    #region -------------------要素单元类型-----------------

    /// <summary>
    /// 要素单元类型
    /// </summary>
    public enum CellType
    {        
        ///未知单元
        Unknown=0,

        ///文本单元
        Label=1,

        ///图片单元
        Image=2,

        ///符号化单元
        Symbol=3,

        ///矩阵单元
        Matrix=4,

        ///转义符分割符
        Seperator=5,

        ///空白单元
        Blank=6
    }
    #endregion

    //=====================================================

    #region -------------------随图表布局类型---------------

    /// <summary>
    /// 随图表布局类型
    /// </summary>
    public enum ChartLayoutType
    {   
        ///用户自定义布局方式
        CustomType=0,

        ///结果在某一数据类型之左显示， 即比例尺在风玫瑰左侧时
        Left=1,

        ///结果在某一数据类型之右显示， 即比例尺在风玫瑰右侧时
        Rigth=2,

        ///结果在某一数据类型之上显示， 即比例尺在风玫瑰上侧时
        Top=3,

        ///结果在某一数据类型之下显示， 即比例尺在风玫瑰下侧时
        Bottom=4,
    }
    #endregion

    //=====================================================

    #region -------------------随图表标签格式---------------

    /// <summary>
    /// 随图表标签格式
    /// </summary>
    public enum ChartLabelFormat
    {   
        ///未知
        Unknown=-1,

        ///显示数值
        Value=1,

        ///显示百分比
        Percent=2
    }
    #endregion

    //=====================================================

    #region -------------------事件类型---------------------

    /// <summary>
    /// 事件类型
    /// </summary>
    public enum EventType
    {   
        ///在矢量渲染类的平铺渲染之前调用
        BeforeRenderVectorClass=22,

        ///在矢量渲染类的平铺渲染之后调用
        AfterRenderVectorClass=23,

        ///在矢量渲染类的专题渲染之前调用
        BeforeDrawLayerTheme=20,

        ///在矢量渲染类的专题渲染之后调用  
        AfterDrawLayerTheme=21,

        ///在矢量渲染类的渲染矢量要素集之前调用
        BeforeRenderCurrentVectorSet=24,

        ///在矢量渲染类的渲染矢量要素集之后调用        
        AfterRenderCurrentVectorSet=25,

        ///在矢量渲染类的渲染点要素类之前调用
        BeforeRenderPoints=26,

        ///在矢量渲染类的渲染点要素类之后调用        
        AfterRenderPoints=27,

        ///在矢量渲染类的渲染线要素类之前调用
        BeforeRenderLines=28,

        ///在矢量渲染类的渲染线要素类之后调用
        AfterRenderLines=29,

        ///在矢量渲染类的渲染区要素类之前调用
        BeforeRenderRegions=30,

        ///在矢量渲染类的渲染区要素类之后调用
        AfterRenderRegions=31,

        ///保存为文档之后
        SavedAsDocument = 49,

        ///保存文档之后
        SavedDocument=48,

        ///关闭文档之后
        ClosedDocument=47,

        ///关闭文档之前
        ClosingDocument=46,

        ///打开文档之后
        OpenedDocument=45,

        ///创建文档之后
        CreatedDocument=44,

        ///成功移动图层之后
        MoveLayer=43,

        ///成功删除图层之后
        RemoveLayer=42,

        ///成功插入图层之后
        InsertLayer=41,

        ///修改属性之后
        PropertyChange=40,

        ///修改图元的层次序之后
        ChangeElementOrder=39,

        ///移除图元之后
        PostRemoveElement=38,

        ///移除图元之前
        PreRemoveElement=37,

        ///在往文档中添加图元之后
        AddElement=36,

        ///在修改图元之后
        UpdateElement=50,

        ///在GeoDataViewCtrl更新之前
        BeforeLabelCurrentVectorSet=34,

        ///在GeoDataViewCtrl更新之后
        AfterLabelCurrentVectorSet=35,

        ///在注记GeoDataViewCtrl更新之前
        BeforeDrawLayerLabels=32,

        ///在注记GeoDataViewCtrl更新之后
        AfterDrawLayerLabels=33,

        ///数据视图滚动之前
        PreMoveMap =0,

        ///数据视图滚动之后
        PostMoveMap = 1,

        ///数据视图放大之前
        PreZoomInMap =2,

        ///数据视图放大之后
        PostZoomInMap=3,

        ///数据视图缩小之前
        PreZoomOutMap=4,

        ///数据视图缩小之后
        PostZoomOutMap=5,

        ///滚轮滚动
        DoingWheel=6,

        ///滚轮滚动之后
        PreFinishWheel=7,        

        ///刷新要素类工作环境对象GDataViewCtrl反馈信息
        RefreshWindow=8,

         ///开始绘制
        DataViewBeginDrawing=9,

        ///绘制结束
        DataViewFinishDrawing=10,

        ///数据视图绘制前；
        DataViewPreRefresh=11,

        ///数据视图绘制后
        DataViewPostRefresh=12,

        ///地图编辑绘制界面前
        LayoutViewPreRefresh=13,
       
        ///地图编辑绘制界面后
        LayoutViewPostRefresh=14,

        ///无效的事件类型
        EndDraw=15,
        
        ///刷新状态栏上显示比例尺不为整数值
        RefreshStateBarDisplayScale=16,

        ///文档视图刷新放缩倍数
        RefreshStateBarPositionDot=17,

        ///切换到数据视图
        ChangeToDataView=18,

        ///切换到编辑视图
        ChangeToLayoutView=19
    }

    /// <summary>
    /// 操作返回值
    /// </summary>
    public enum EventFiredCode
    {   
        ///操作失败
        Failed=0,

        ///操作成功
        Success=1
    }
    #endregion

    //=====================================================

    #region -------------------图元对齐方式-----------------

    /// <summary>
    /// 图元对齐方式
    /// </summary>
    public enum ElementAlignType
    {   
        ///左对齐           
        Left=1,

        ///右对齐
        Right=2,

        ///上对齐
        Top=3,

        ///下对齐                 
        Bottom=4,

        ///垂直居中对齐
        HorizontalCenter=5,

        ///水平居中对齐
        VerticalCenter=6
    }
    #endregion

    //=====================================================

    #region -------------------图元均匀分布-----------------

    /// <summary>
    /// 图元均匀分布
    /// </summary>
    public enum ElementDistributeType
    {   
        ///水平方向均匀分布
        Horizontally=2,

        ///垂直方向均匀分布      
        Vertically=1
    }
    #endregion

    //=====================================================

    #region -------------------图元大小设置-----------------

    /// <summary>
    /// 图元大小设置
    /// </summary>
    public enum ElementMakeSameType
    {   
        ///宽度与高度设置一致
        Size=1,

        ///宽度设置一致
        Width=2,

        ///高度设置一致
        Height=3    
    }
    #endregion

    //=====================================================

    #region -------------------箭头样式---------------------

    /// <summary>
    /// 箭头样式
    /// </summary>
    public enum ArcWordStyle
    {   
        ///56
        STYLE_56=56,

        ///55
        STYLE_55=55,

        ///54
        STYLE_54=54,

        ///53
        STYLE_53=53,

        ///52
        STYLE_52=52,

        ///51
        STYLE_51=51,

        ///46
        STYLE_46=46,

        ///45
        STYLE_45=45,

        ///44
        STYLE_44=44,

        ///43
        STYLE_43=43,

        ///42
        STYLE_42=42,

        ///41
        STYLE_41=41,

        ///36
        STYLE_36=36,

        ///35
        STYLE_35=35,

        ///34
        STYLE_34=34,

        ///33
        STYLE_33=33,

        ///32
        STYLE_32=32,

        ///31
        STYLE_31=31,

        ///26
        STYLE_26=26,

        ///25
        STYLE_25=25,

        ///24
        STYLE_24=24,

        ///23
        STYLE_23=23,

        ///22
        STYLE_22=22,

        ///21
        STYLE_21=21,

        ///16
        STYLE_16=16,

        ///15
        STYLE_15=15,            

        ///14
        STYLE_14=14,

        ///13
        STYLE_13=13,

        ///12
        STYLE_12=12,

        ///11
        STYLE_11=11
    }
    #endregion

    //=====================================================

    #region -------------------块尺寸调整方式---------------

    /// <summary>
    ///  块尺寸调整方式
    /// </summary>
    public enum BarAdjustMode
    {   
        ///根据每块的值对应地调整
        DivisionValue=1,

        ///根据每块的宽度(mm)来调整
        Width=2,

        ///根据将框调整为指定的段数
        Divisions=3
    }
    #endregion

    //=====================================================

    #region -------------------指北针设置类别-----------------

    /// <summary>
    /// 指北针设置类别
    /// </summary>
    public enum BarFrequency
    {   
        ///无格线
        None=1,

        ///首尾段
        Ends=2,

        ///网格线分段
        Divisions=3,

        ///网格线首段
        DivisionsAndFirstSubDivisions=4,

        ///网格线分段
        DivisionsAndSubDivisions=5,

        ///网格线首尾段
        DivisionsAndFirstMidPoint=6
    }
    #endregion

    //=====================================================

    #region -------------------服务器类型-----------------

    /// <summary>
    /// 服务器类型
    /// </summary>
    public enum MapServerType
    {
        //未知的服务器类型
        UnknownMapServer=0,

        //RalteTec6x的HTTP服务
        MapGISHDF=1,

        //RalteTec7x的HTTP服务
        MapGISIGServer=2,

        /// <summary>
        /// Google街道地图
        /// </summary>
        GoogleMap=100,

        /// <summary>
        /// Google卫星地图
        /// </summary>
        GoogleSatelliteMap=101,

        /// <summary>
        ///  Google混合地图
        /// </summary>
        GoogleHybridMap=102,

        /// <summary>
        /// Google地形地图
        /// </summary>
        GoogleTerrainMap=103,

        /// <summary>
        /// Google中国街道地图
        /// </summary>
        GoogleChinaMap=104,

        /// <summary>
        /// Google中国卫星地图
        /// </summary>
        GoogleChinaSatelliteMap=105,

        /// <summary>
        /// Google中国混合地图
        /// </summary>
        GoogleChinaHybridMap=106,

        /// <summary>
        /// Google中国地形地图
        /// </summary>
        GoogleChinaTerrainMap=107,

        /// <summary>
        /// 微软街道地图
        /// </summary>
        BingMap=200,

        /// <summary>
        /// 微软卫星地图
        /// </summary>
        BingSatelliteMap=201,

        /// <summary>
        /// 微软混合地图
        /// </summary>
        BingHybridMap=202,

        /// <summary>
        /// 雅虎街道地图
        /// </summary>
        YahooMap=301,

        /// <summary>
        /// 雅虎卫星地图
        /// </summary>
        YahooSatelliteMap=302,

        /// <summary>
        /// 雅虎混合地图
        /// </summary>
        YahooHybridMap=303,

        /// <summary>
        /// 天地图
        /// </summary>
        TianDiTu=400,

        /// <summary>
        /// OGC WMTS规范的
        /// </summary>
        OGCWMTS=500,

        /// <summary>
        /// OGC 空间数据访问标准
        /// </summary>
        OGCWMS=501
    };

    /// <summary>
    /// 地图服务器访问类型
    /// </summary>
    public enum MapServerAccessMode
    {   
        ///未知的访问模式
        Unknown=4,

        ///服务器服务和缓存服务
        ServerAndCache=1, 

        ///仅向服务器服务
        ServerOnly=2,  

        ///只有缓存方式
        CacheOnly=3  
    }

    /// <summary>
    ///  地图服务器图像切图类型
    /// </summary>
    public enum MapServerImageSizeType
    {   
        ///精灵图拼接的矩形块大小
        TileSize=1,

        ///任意大小
        AnySize=2
    }
    #endregion

    //=====================================================

    #region -------------------书签类型---------------------

    /// <summary>
    /// 书签类型
    /// </summary>
    public enum BookMarkType
    {
        ///未知
        Unknown = -1,

        ///地图书签
        Map = 1,

        ///版面书签
        Layout = 2
    }
    #endregion

    //=====================================================

    #region -------------------图片类型---------------------

    /// <summary>
    /// 图片拉伸方式
    /// </summary>
    public enum ImageStretchMode
    {
        ///按比例拉伸
        ByScale = 0,

        ///按宽度和高度拉伸
        ByWidthAndHeight = 1
    }

    /// <summary>
    /// 图片格式
    /// </summary>
    public enum ImgType
    {
        ///GIF格式
        GIF = 1,

        ///PNG格式
        PNG = 2,

        ///JPG格式
        JPG = 3,

        ///BMP格式
        BMP = 4,

        ///BIL格式
        BIL = 5,

        ///WMF格式
        WMF = 6,

        ///EMF格式
        EMF = 7
    }
    #endregion

    //=====================================================

    #region -------------------鼠标滚轮方向-----------------

    /// <summary>
    /// 鼠标滚轮方向
    /// </summary>
    public enum MouseWheelOrientation
    {
        ///向上
        Up = -1,

        ///向下
        Down = 1
    }
    #endregion

    //=====================================================

    #region -------------------图层渲染接口-----------------

    /// <summary>
    /// 图层渲染接口
    /// </summary>
    public interface ILayerRender
    {   
        /// <summary>
        /// 设置图层对象
        /// </summary>
        ///<returns>====== 成功-ture; 失败-false </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetLayer(MapLayer layer);

        /// <summary>
        /// 获取图层对象
        /// </summary>
        ///<returns>====== 成功-图层对象; 失败-null </returns>
        MapLayer GetLayer();

        /// <summary>
        /// 设置图层渲染参数
        /// </summary>
        ///<returns>====== 成功-ture; 失败-false </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetRenderInfo(ValueType[] info);

        /// <summary>
        /// 获取图层渲染参数
        /// </summary>
        ///<returns>====== 成功-图层渲染信息; 失败-null </returns>
        ValueType[] GetRenderInfo();

        //==================渲染接口相关==================

        /// <summary>
        /// 显示渲染参数设置UI
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="parentWnd">父窗口</param>
        /// <param name="infoWnd">设置渲染参数的窗口</param>
        ///<returns>====== 成功-ture; 失败-false </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool ShowRenderInfoUI(string title, ValueType parentWnd, ref ValueType infoWnd);

        /// <summary>
        /// 图层绘制前回调
        /// </summary>
        /// <param name="display">绘图接口对象</param>        
        /// <returns>不绘制该图层-ture; 绘制该图层-false </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool BeforeDrawLayer(Display display, ref short continueDraw);

        /// <summary>
        /// 图层绘制后回调
        /// </summary>
        /// <param name="display">绘图接口对象</param>      
        /// <returns>none </returns>  
        [return: MarshalAs(UnmanagedType.U1)]
        bool AfterDrawLayer(Display display);

        /// <summary>
        /// 要素类绘制前回调
        /// </summary>
        /// <param name="display">绘图接口对象</param>        
        /// <returns>不绘制该图层-ture; 绘制该图层-false </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool BeforeDrawXCls(Display display, RalteTec.GeoDataBase.IBasCls cls, RalteTec.GeoObjects.Geometry.Rect rc, ref short continueDraw);

        /// <summary>
        /// 要素类绘制后回调
        /// </summary>
        /// <param name="display">绘图接口对象</param> 
        /// <returns>none </returns> 
        [return: MarshalAs(UnmanagedType.U1)]
        bool AfterDrawXCls(Display display, RalteTec.GeoDataBase.IBasCls cls);

        /// <summary>
        /// 要素记录集绘制前回调
        /// </summary>
        /// <param name="display">绘图接口对象</param>        
        /// <returns>不绘制该图层-ture; 绘制该图层-false </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool BeforeDrawXID(Display display, RalteTec.GeoDataBase.RecordSet set, ref short continueDraw);

        /// <summary>
        /// 要素记录集绘制后回调
        /// </summary>
        /// <param name="display">绘图接口对象</param>    
        /// <returns>none </returns>   
        [return: MarshalAs(UnmanagedType.U1)]
        bool AfterDrawXID(Display display, RalteTec.GeoDataBase.RecordSet set);

        /// <summary>
        /// 图形对象绘制前回调
        /// </summary>
        /// <param name="display">绘图接口对象</param>   
        /// <returns>不绘制该图层-ture; 绘制该图层-false </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool BeforeDrawGeomBase(Display display, RalteTec.GeoObjects.Geometry.IGeometry geom, RalteTec.GeoObjects.Info.GeomInfo info, [MarshalAs(UnmanagedType.U1)] bool clip, RalteTec.GeoObjects.Geometry.Rect rc, ref short continueDraw);

        /// <summary>
        /// 图形对象绘制后回调
        /// </summary>
        /// <param name="display">绘图接口对象</param> 
        /// <returns>none </returns> 
        [return: MarshalAs(UnmanagedType.U1)]
        bool AfterDrawGeomBase(Display display, RalteTec.GeoObjects.Geometry.IGeometry geom, RalteTec.GeoObjects.Info.GeomInfo info, [MarshalAs(UnmanagedType.U1)] bool clip, RalteTec.GeoObjects.Geometry.Rect rc);

        /// <summary>
        /// 图层动态绘制前回调
        /// </summary>
        /// <param name="display">绘图接口对象</param>       
        /// <returns>不绘制该图层-ture; 绘制该图层-false </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool BeforeDynamicDrawLayer(Display display, ref short continueDraw);

        /// <summary>
        /// 图层动态绘制后回调
        /// </summary>
        /// <param name="display">绘图接口对象</param>  
        /// <returns>none </returns>   
        [return: MarshalAs(UnmanagedType.U1)]
        bool AfterDynamicDrawLayer(Display display);

        /// <summary>
        /// 注记绘制前回调
        /// </summary>
        /// <param name="display">绘图接口对象</param>     
        /// <returns>不绘制该图层-ture; 绘制该图层-false </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool BeforeLabelDrawCurrentSFeature(Display display, RalteTec.GeoDataBase.RecordSet set, RalteTec.GeoObjects.Geometry.Rect rc, ref short continueDraw);

        /// <summary>
        /// 注记绘制后回调
        /// </summary>
        /// <param name="display">绘图接口对象</param>    
        /// <returns>none </returns>    
        [return: MarshalAs(UnmanagedType.U1)]
        bool AfterLabelDrawCurrentSFeature(Display display, RalteTec.GeoDataBase.RecordSet set);
    }
    #endregion

    //=====================================================

    #region -------------------注记接口---------------------

    /// <summary>
    /// 注记通用接口
    /// </summary>
    public interface ILabel
    {   
        ///获取对象指针C++对象的指针
        IntPtr Handle { get; }

        ///注记类型只读获取方式
        LabelType Type { get; }            

        ///注记显示状态
        bool Visible
        {   
             //得到是否显示
            [return: MarshalAs(UnmanagedType.U1)] get;

            //设置是否显示
            [param: MarshalAs(UnmanagedType.U1)] set;
        }

        ///注记名称
        string Name { get; set; }           

        ///优先级
        int Priority { get; set; }
    }
    #endregion

    //=====================================================

    #region -------------------矩阵要素接口类---------------

    /// <summary>
    /// 矩阵要素接口
    /// </summary>
    public interface IMatrixCell
    {   
        ///获取对象指针C++对象的指针
        IntPtr Handle { get; }

        ///只读获取要素的类型
        CellType CellType { get; }

        ///要素格式化模式
        CellFormatType FormatType { get; set; }

        ///是否绘制要素边框
        bool IsDispCellFrame
        {
            //判断是否绘制要素边框
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            //设置是否绘制要素边框
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        ///要素边框的颜色
        int CellFrameClr { get; set; }

        ///要素边框的宽度
        double CellFrameWidth { get; set; }

        ///是否绘制要素内容
        bool IsDispCellInterior
        {
            
            //判断是否绘制要素内容
            [return: MarshalAs(UnmanagedType.U1)]
            get;

            //设置要素内容是否绘制
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        ///要素内容的颜色
        int CellInteriorClr { get; set; }

        ///只读获取父节点
        IMatrixCell Parent { get; }

        /// <summary>
        /// 设置C++对象的释放标志。
        /// </summary>
        /// <param name="autoFree">C++指针指向的对象是否由对象自己管理生命周期</param>
        void SetFreeFlag([MarshalAs(UnmanagedType.U1)]bool autoFree);
    }
    #endregion
}
