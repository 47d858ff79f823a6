/*
 * Plain data classes for display and identity settings. Each constructor fills in fixed defaults,
 * and the classes have no other behaviour.
 */
using System;
using System.Collections.Generic;
using System.Security;

namespace RalteTec.GeoMap
{
public class EdgeDispInfo
{
	public System.Int32 SFClsID;
	public System.Int32 DspState;
	public System.Boolean IsDspEdgeID;
	public System.Boolean IsDspDirect;
	public System.Boolean IsDspVertex;
	public System.Boolean BLayer;
	public System.Int32 LayerNum;
	public System.Collections.Generic.List<RalteTec.GeoMap.LayerInfo> LayerList;
	public RalteTec.GeoObjects.Info.LinInfo LinInf;
	public System.Boolean IsUseLinInf;
	public System.Boolean IsOrigalDsp;
	public System.Boolean IsFixSize;
	public System.Boolean IsFixPen;
	
	/// <summary>
	/// 默认构造函数
	/// </summary>
	public EdgeDispInfo()
	{
		SFClsID = 0;
		DspState = 1;
		IsDspEdgeID = false;
		IsDspDirect = false;
		IsDspVertex = false;
		BLayer = false;
		LayerNum = 0;
		
		IsUseLinInf = true;
		
		IsOrigalDsp = false;
		IsFixSize = true;
		IsFixPen = true;

        LinInf = new RalteTec.GeoObjects.Info.LinInfo();
		if(null != LinInf)
		{
			LinInf.LibID  = 0;
			LinInf.LinStyID = 514;
			// Writes indices 0 to 2 of OutPenW and OutClr, so a new LinInfo must provide these
			// arrays with at least three entries.
			LinInf.OutPenW[0] = 0.5f;
			LinInf.OutPenW[1] = 0.5f;
			LinInf.OutPenW[2] = 0.5f;
			LinInf.OutClr[0] = 245;
			LinInf.OutClr[1] = 6;
			LinInf.OutClr[2] = 5;
			LinInf.XScale	= 10;
			LinInf.YScale	= 10;
		}
		// 10 is only the initial capacity, so the list starts empty. LayerNum is set separately
		// and is not kept in step with the list here.
		LayerList = new System.Collections.Generic.List<RalteTec.GeoMap.LayerInfo>(10);
	}
};
public class DspSetting
{
	public RalteTec.GeoObjects.Info.PntInfo DirSUB;
	public System.Double DispPercID;
	public System.Double DispPercDir;
	/// <summary>
	/// The constructor never sets this field, so it keeps the default 0.
	/// </summary>
	public System.Int32 CacheSFCls;
	public System.Int32 DispEdgeIDClr;	/*!< 弧段ID注记颜色*/
	public System.Int32 DispEdgeIDSz;		/*!< 弧段ID注记大小*/
	public System.Int32 DispChainIDClr;	/*!< 链ID注记颜色*/
	public System.Int32 DispChainIDSz;	/*!< 链ID注记大小*/
	public System.Int32 DispNodIDClr;		/*!< 结点ID注记颜色*/
	public System.Int32 DispNodIDSz;		/*!< 结点ID注记大小*/
	public System.Int32 DispCNodIDClr;		/*!< 拓扑结点ID注记颜色*/
	public System.Int32 DispCNodIDSz;		/*!< 拓扑结点ID注记大小*/
	
	/// <summary>
	/// 默认构造函数
	/// </summary>
	public DspSetting()
	{
		DispPercID = 50;
		DispPercDir = 60;
		DispEdgeIDClr = 6;
		DispChainIDClr = 6;
		DispNodIDClr	 = 6;
		DispCNodIDClr	 = 6;
		DispEdgeIDSz	 = 12;
		DispChainIDSz	 = 12;
		DispNodIDSz	 = 12;
		DispCNodIDSz	 = 12;
		DirSUB = new RalteTec.GeoObjects.Info.PntInfo();
		DirSUB.Angle = 0;
		DirSUB.Height = 6;
		DirSUB.LibID = 0;
		// Needs OutClr and OutPenW on a new PntInfo to hold at least one entry.
		DirSUB.OutClr[0] = 6 ;
		DirSUB.OutPenW[0] = 2f ;
		DirSUB.SymID = 282;
		DirSUB.Width = 6f;
	}
};
public class NetElemGeometry
{
	public System.Int32 FclsID;/*!<特征类ID*/
	public System.Int32 FID;/*!<实体FID */
	public System.Int32 SubID;/*!< 第二标识*/
	
	/// <summary>
	/// 默认构造函数
	/// </summary>
	public NetElemGeometry()
	{
		FclsID = 0;
		FID = 0;
		SubID = 0;
	}
};
public class layerItem	{

	public System.Int32 LayerNo;
	public System.Boolean IsOnOrOff;

    /// <summary>
    /// A new item starts as layer 0 with IsOnOrOff true.
    /// </summary>
    public layerItem()
    {
	        LayerNo = 0;
	        IsOnOrOff = true;
	    
	}
	
};


}
