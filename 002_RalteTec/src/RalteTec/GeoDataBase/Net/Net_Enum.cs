namespace RalteTec.GeoDataBase.Net
{
	public enum ModeType
	{
		CommonType	=1,
		ZipType		=2
	}
	/// <summary>
	///NodEdgeState 表示一个资源网络中，网络元素（边或点）的工作状态
	/// </summary>
	public enum NodEdgeState
	{
		/// <summary>
		///可用 表示资源网络中网络元素可用
		/// </summary>
		ENABLE		= 0x0,
		/// <summary>
		///不可用 表示资源网络中网元素暂时不可用
		/// </summary>
		DISABLE		= 0x1,
		/// <summary>
		///异常不可用  表示资源网络中网元素损坏
		/// </summary>
		DELETED = 2
	}

	/// <summary>
	///WgtDataType表示权重属性字段的数据类型
	/// </summary>
	public enum WgtDataType
	{
		/// <summary>
		/// WgtUnknown is -1 and nothing is 0, so a default-initialised value matches no member.
		/// </summary>
		WgtUnknown  =-1,
		WgtLong		=1,
		WgtShort	=2,
		WgtFloat	=3,
		WgtDouble	=4,
		WgtBit		=5,
		WgtBool		= 6
	}
    public enum WgtUsedType
    {
        UsedNod =1,
        UsedDownedge=2,
        UsedUpedge =3,
        UsedTurn=4,
        UsedLength=5,
        UsedSpeed=6,
        UsedCharge=7,
        UsedGrade= 8
    }

	public enum NetBuildMode
	{
		GeomMode = 1, 
		AttMode = 2
	}

	public enum ResElemType //网络元素类型,源或汇
	{
		/// <summary>
		/// CenterFlag shares the value 5 with ElemType.CenterElem. SourceFlag and SinkFlag do not
		/// match ElemType's SourceElem (13) and SinkElem (21).
		/// </summary>
		SourceFlag=14, 
		SinkFlag =15,
		CenterFlag=5
	}

	public enum ElemType
	{
		NodeElem =1, 
		EgdeElem =2, 
		CNodElem =3, 
		ChainElem=4, 
		CenterElem=5,
		SourceElem=13, 
		SinkElem =21
	}	//结点类型

	public enum PathFlowType
	{ 
		FlowDownPath = 0, 
		FlowUpPath = 1
	}

	public enum FormType
	{
		FixUp = 1, 
		Combine = 2
	}

	public enum FieldFunctionType
	{
		EnableField =-1,
		DemandField =-3,
		FlowField =-2
	}	


	public enum LenOrFldType
	{Len,Fld}

	public enum MatchStateType
	{
		UnMatched = 0,
		Matched = 1,
		Tied = 2
	}

	public enum RouteType
	{
		MValPnt =0, 
		MValLin=1
	}

	public enum CodeType
	{
		China =1, 
		Foreign=2
	}

	public enum DirectType
	{
		/// <summary>
		/// No explicit values, so DirectDown is 0 and DirectNotInitial is 5. A default-initialised
		/// value therefore reads as downstream, not as uninitialised.
		/// </summary>
		DirectDown,  
		DirectUp,
		DirectBoth,
		DirectNotConnect,
		DirectIndeter,
		DirectNotInitial
	}

	public enum TraceType
	{
		DIGITAL	=1 ,
		INDICATE_FLD=2, 
		FLOW	=3
	}

	public enum TraceDir
	{
		/// <summary>
		/// UP is 0, so it is the default direction.
		/// </summary>
		UP, 
		DOWN,
		BOTH
	}

	public enum TraceMethod
	{
		DEPTH  = 1,
		BREADTH = 2
	}

	public enum PathAnalyRtn{
		/// <summary>
		/// Zero means success and every failure is negative, so a result below zero marks an error.
		/// </summary>
		SUCCESS = 0,
		IMPROPER_START_FLG = -1,
		IMPROPER_END_FLG =-2,
		MEM_NOT_ENOUGH = -3,
		BAD_TOPO       = -4,
		FLGS_NOT_CONNECT = -5,
		NOT_FOUND_TOUR = -6
	}

	public enum PathMode
	{
		UserDefine = 0,
		/// <summary>
		/// Each system mode is one more than a power of two (17 = 16+1, 33 = 32+1, up to 513 =
		/// 512+1), so all share the low bit and differ in one high bit. The VRP values 100 and 101
		/// do not follow this pattern.
		/// </summary>
		SystemMode_MinDis = 17,
		SystemMode_MinTime = 33,
		SystemMode_MinCost = 65,
		Anylyze_Vrp_TotalWgt_Min = 100,
		Anylyze_Vrp_MaxWgt_Min = 101,
		SystemMode_HighWay_Prefer = 129,
		SystemMode_CommOnWay_Prefer = 257,
		SystemMode_SysRecommed = 513
	}

	//分配类型
	public enum ResAllocType
	{
		/// <summary>
		///压头
		/// </summary>
		AllocSource = 1,
		/// <summary>
		///阻尼
		/// </summary>
		AllocSink = 2

	}

	/// <summary>
	///网络辨识计算结果类型
	/// </summary>
	public enum ResultType
	{
		/// <summary>
		///无效
		/// </summary>
		Invalid = -1,
		/// <summary>
		///可编辑
		/// </summary>
		Edit,
		/// <summary>
		///冲突
		/// </summary>
		Conflict,
		/// <summary>
		///预编辑
		/// </summary>
		PreEdit
	}
	/// <summary>
	///ComplexType ：考虑线结点类型
	/// </summary>
	public enum ComplexType
	{
		/// <summary>
		/// NONE is -1 and nothing is 0, so a default-initialised value is neither NONE nor a valid
		/// type.
		/// </summary>
		NONE = -1,
        //复杂结点/共用结点
		ComplexNode=1,
        //复杂段
		ComplexEdge = 2
	}
	/// <summary>
	///ComplexTypeExt：考虑线结点类型
	/// </summary>
	public enum ComplexTypeExt
    {
        /// <summary>
        /// Members after NONE are implicit, HonerNode being 0 through VertexSnapEdge 4, so
        /// inserting one renumbers the rest. ComplexNode is 1 here, as in ComplexType.
        /// </summary>
        NONE = -1,
        /// <summary>
        /// 共用结点/简单结点
        /// </summary>
		HonerNode,
        /// <summary>
        /// 复合结点/复杂结点
        /// </summary>
		ComplexNode,
        /// <summary>
        /// 覆盖结点
        /// </summary>
		OverRideNode,
        /// <summary>
        /// 复合段/接到中间点(线结点落到线中间形成的)
        /// </summary>
		EndPntSnapEdge, 
        /// <summary>
        ///接到顶点(线结点落到线顶点形成的)
        /// </summary>
		VertexSnapEdge
	}

	public enum WgtType
	{
		Ratio	=1, 
		Absolute=2
	}
   
    public enum CooPriorityType
    {
		/// <summary>
		/// LeftBottom is 0, so it is the default priority.
		/// </summary>
		LeftBottom	=0,
		LeftTop		=1,
		RightBottom	=2,
		RightTop	=3
	}
}
