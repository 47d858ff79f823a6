#pragma warning disable 1591

namespace RalteTec.GeoObjects.Geometry
{
	using RalteTec.GeoObjects.Info;
	using RalteTec.GeoObjects.SpatialRef;
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	///	    ArcAnno类是弧标注对象，设有弧的起始角度、结束角度、线宽、半径、颜色等属性
	/// </summary>
	/// <version>1.0.0.0</version>
	/// <example> 如下代码演示...
	///		<code>
	///			初始化标注数据...略
	///			ArcAnno cs = new ArcAnno();
	///			cs.Color = RGB(255,0,0);
	///			cs.Font = new Font();
	///			cs.Radiu = 1.1;
	///			cs.BeginAngle = 2.1;
	///			cs.EndAngle = 3.1;
	///			cs.PenW = 5.2;
	///			cs.AnnTextString = "标注字符";
	///			cs.DispAngle = 12.1;
	///			Dot dot = new Dot();
	///			dot.X = 1.23;
	///			dot.Y = 3.43;
	///			cs.AnchorDot = dot;
	///			cs.Emboss = OutputRef.FontGap * 2.1;
	///			cs.LeadLen = OutputRef.FontGap * 2.1;
	///			bool bRes = cs.IsEmpty;
	///			MapDlg->AddGeometry(cs);
	///		</code> 
	///	</example>
	/// <seealso cref="GeoAnno"/>
	/// <seealso cref="AnnInfo"/>
	/// <seealso cref="DimInfo"/>
	public partial class ArcAnno : GeoAnno
	{
		/// <summary>
		/// Points into the native annotation's info block; every property checks it for null and
		/// falls back to 0 or false, so a wrapper around a null handle reads as defaults and
		/// ignores writes.
		/// </summary>
		unsafe ANN_ARC_INFO* m_pArcInfo;

		/// <summary>
		/// 构造函数：创建新的弧标注，本地数据由基类创建并由当前对象拥有
		/// </summary>
		public unsafe ArcAnno()
		{
			m_pArcInfo = (ANN_ARC_INFO*)Module1.gsv_GetANNINF(AnnDataHandle.op_MemberSelection(this.m_native));
		}

		/// <summary>
		/// 用非托管对象构造托管对象，构造后ArcAnno对象使用传入的非托管对象，不分配新内存
		/// handle的数据清理由上层托管对象处理
		/// </summary>
		/// <param name="handle">[in] CAnnDat对象非托管ID</param>
		public ArcAnno(System.IntPtr handle)
		{
			System.Boolean exceptionSucc = false;
			try
			{
				unsafe
				{
					m_pArcInfo = null;
					if ((CAnnDat*)m_native != null)
					{
						// Any native object already held is destroyed before the handle is
						// attached, so the wrapper never keeps two objects.
						m_native.Destroy();
					}
					this.m_native.op_Assign((CAnnDat*)handle.ToPointer());
					// The handle's memory belongs to the owning managed object, so this wrapper
					// must not free it on dispose.
					this.m_native.SetFreeFlag(false);
					// A null handle is accepted: construction succeeds with no info pointer and
					// the null checks in every member take over.
					if ((CAnnDat*)m_native == null)
					{
						exceptionSucc = true;
						return;
					}
					// The info block is cached here; it stays valid only while the native object
					// lives and SetAnnInfo does not replace it.
					m_pArcInfo = (ANN_ARC_INFO*)Module1.gsv_GetANNINF(AnnDataHandle.op_MemberSelection(m_native));
				}
				exceptionSucc = true;
			}
			finally
			{
				// Reached only when something above threw, so a half-built wrapper releases what
				// it holds.
				if (!exceptionSucc)
				{
					Dispose(true);
				}
			}
		}

		/// <summary>
		/// 返回地物类型
		/// </summary>
		/// <value>地物类型,弧标注为AnnType.Arc</value>
		public override RalteTec.GeoObjects.AnnType AnnType
		{
			get
			{
				return RalteTec.GeoObjects.AnnType.Arc;
			}
		}

		/// <summary>
		/// 弧线开始角度
		/// </summary>
		/// <value>开始角度(float)</value>
		public unsafe float BeginAngle
		{
			get
			{
				if (m_pArcInfo != null)
					return m_pArcInfo->BeginAngle;
				return 0;
			}
			set
			{
				if (m_pArcInfo != null)
					m_pArcInfo->BeginAngle = value;
			}
		}

		/// <summary>
		/// 弧线终止角度
		/// </summary>
		/// <value>终止角度(float)</value>
		public unsafe float EndAngle
		{
			get
			{
				if (m_pArcInfo != null)
					return m_pArcInfo->EndAngle;
				return 0;
			}
			set
			{
				if (m_pArcInfo != null)
					m_pArcInfo->EndAngle = value;
			}
		}

		/// <summary>
		/// 弧线的宽度
		/// </summary>
		/// <value>宽度(float)</value>
		public unsafe float PenW
		{
			get
			{
				if (m_pArcInfo != null)
					return m_pArcInfo->PenW;
				return 0;
			}
			set
			{
				if (m_pArcInfo != null)
					m_pArcInfo->PenW = value;
			}
		}

		/// <summary>
		/// 弧的半径
		/// </summary>
		/// <value>半径(double)</value>
		public unsafe Double Radiu
		{
			get
			{
				if (m_pArcInfo != null)
					return m_pArcInfo->Radiu;
				return 0;
			}
			set
			{
				if (m_pArcInfo != null)
					m_pArcInfo->Radiu = value;
			}
		}

		/// <summary>
		/// 获取或者设置弧的颜色
		/// </summary>
		/// <value>线的颜色 COLORREF 构成(0R&lt;&lt;16,0G,0B) </value>
		public unsafe Int32 Color
		{
			get
			{
				if (m_pArcInfo != null)
					return m_pArcInfo->Color;
				return 0;
			}
			set
			{
				if (m_pArcInfo != null)
					m_pArcInfo->Color = value;
			}
		}

		/// <summary>
		/// 判断弧线结构是否为空
		/// </summary>
		/// <value>boolean(True:表示为空结构，False:表示为非空结构)</value>
		public override unsafe System.Boolean IsEmpty
		{
			get
			{
				if ((CAnnDat*)m_native != null)
				{
					if (m_pArcInfo != null)
					{
						// An arc whose begin and end angles are equal is treated as empty, e.g.
						// 2.1 to 2.1; a wrapper with no native object reports false, not true.
						if (m_pArcInfo->BeginAngle == m_pArcInfo->EndAngle)
							return true;
						else
							return false;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// 获取弧线标注属性信息
		/// </summary>
		/// <returns>标注属性。AnnInfo或者null</returns>
		/// <remarks>
		/// 如果当前几何图初始化时传入NULL，那么返回NULL
	    /// </remarks>
		public unsafe virtual RalteTec.GeoObjects.Info.AnnInfo GetAnnInfo()
		{
			if ((CAnnDat*)m_native == null)
				return null;

			// The native block is wrapped and the wrapper is cloned, so the caller gets its own
			// copy and edits to it do not reach this label.
			System.IntPtr inf = new System.IntPtr(m_pArcInfo);
			RalteTec.GeoObjects.Info.ArcAnnInfo arc = new RalteTec.GeoObjects.Info.ArcAnnInfo(inf);
			return (RalteTec.GeoObjects.Info.AnnInfo)arc.Clone();
		}

		/// <summary>
		/// 设置标注属性信息
		/// </summary>
		/// <param name="newVal">[in] 当前几何图形要添加的标注属性,该属性类型为AnnInfo</param>
		public unsafe virtual void SetAnnInfo(RalteTec.GeoObjects.Info.AnnInfo newVal)
		{
			if ((CAnnDat*)m_native != null && newVal != null)
			{
				ANN_ARC_INFO* pInfo = null;
				System.IntPtr inf = newVal.Handle;
				pInfo = (ANN_ARC_INFO*)inf.ToPointer();
				// The native object is given the caller's info block, and the cached pointer below
				// is read back from the native object.
				Module1.gsv_SetANNINF(AnnDataHandle.op_MemberSelection(m_native), (sbyte*)pInfo);
				// The properties then read and write the native object's block, not newVal's memory.
				m_pArcInfo = (ANN_ARC_INFO*)Module1.gsv_GetANNINF(AnnDataHandle.op_MemberSelection(m_native));
			}
		}

		/// <summary>
		/// 清空标注属性信息
		/// </summary>
		/// <returns>是否清空标注属性信息成功或失败</returns>
		/// <remarks>
		/// 清空当前图形中的标注属性
		/// </remarks>
		public unsafe override System.Boolean Empty()
		{
			RalteTec.GeoObjects.Geometry.Dot pAncr = null;
			if ((CAnnDat*)m_native == null)
				return false;
			GeoAnno pThis = this;

			pAncr = new RalteTec.GeoObjects.Geometry.Dot();
			// Anchor coordinates are set to a very large negative value to mark the anchor as
			// unset.
			pAncr.X = -1.79769313486232e+307;
			pAncr.Y = -1.79769313486232e+307;
			pThis.AnchorDot = pAncr;

			if (m_pArcInfo != null)
			{
				// Zeroes the first 32 bytes of the info block, which makes BeginAngle equal
				// EndAngle so IsEmpty then returns true.
				Marshal.Copy(new byte[32], 0, new IntPtr(m_pArcInfo), 32);
			}

			return true;
		}

		/// <summary>
		/// 创建弧属性新对象,此方法只拷贝地物对象的弧属性数据，默认记录对象指针等不拷贝
		/// </summary>
		/// <returns>ArcAnno对象，如果当前对象为空，则返回null</returns>
		public unsafe override RalteTec.GeoObjects.Geometry.IGeometry Clone()
		{
			if ((CAnnDat*)m_native == null || m_pArcInfo == null)
				return null;
			System.Object pObj = null;
			GeoAnno pThis = this;
			ArcAnno pAncr = new ArcAnno();

			// Copies the native annotation data into a freshly built label; only the label data
			// and the anchor are carried over.
			Module1.gsv_CopyAnnDat((CAnnDat*)pAncr.m_native, (CAnnDat*)m_native);
			pAncr.AnchorDot = pThis.AnchorDot;
			pObj = pAncr;
			return (RalteTec.GeoObjects.Geometry.IGeometry)pObj;
		}

		/// <summary>
		/// 把当前标注对象的几何坐标从一套坐标系转换到另一套坐标系（椭球体转换）
		/// </summary>
		/// <param name="srsSref">[in] 原始空间参考坐标数据</param>
		/// <param name="desSref">[in] 目标空间参考坐标数据</param>
		/// <param name="param">[in] 椭球转换的参数，包含平移、旋转等参数信息</param>
		/// <returns>地物对象Geometry的派生类</returns>
		/// <seealso cref="SRefData"/>
		/// <seealso cref="ElpTransParam"/>
		public unsafe override RalteTec.GeoObjects.Geometry.IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref, RalteTec.GeoObjects.SpatialRef.ElpTransParam param)
		{
			if ((CAnnDat*)m_native == null || srsSref == null || desSref == null)
				return null;
			RalteTec.GeoObjects.Geometry.IGeometry pAncb = null;
			GeoAnno pThis = this;

			RalteTec.GeoObjects.Geometry.Dot pAnchorDot = pThis.AnchorDot;
			if (pAnchorDot == null)
				return null;
			// The transformed geometry is expected in pAncb; the Arc type tells the native call
			// how to read the info block.
			Module1.gma_TransSRS(pAnchorDot, (CAnnDat*)m_native, srsSref, desSref, param, RalteTec.GeoObjects.AnnType.Arc, ref pAncb);
			return pAncb;
		}

		/// <summary>
		/// 把当前标注对象的几何坐标从一套坐标系转换到另一套坐标系（投影变换）
		/// </summary>
		/// <param name="srsSref">[in] 原始空间参考坐标数据</param>
		/// <param name="desSref">[in] 目标空间参考坐标数据</param>
		/// <returns>地物对象Geometry的派生类</returns>
		/// <seealso cref="SRefData"/>
		public unsafe override RalteTec.GeoObjects.Geometry.IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref)
		{
			if ((CAnnDat*)m_native == null || srsSref == null || desSref == null)
				return null;
			RalteTec.GeoObjects.Geometry.IGeometry pAncb = null;
			GeoAnno pThis = this;

			RalteTec.GeoObjects.Geometry.Dot pAnchorDot = pThis.AnchorDot;
			if (pAnchorDot == null)
				return null;
			Module1.gma_TransSRS(pAnchorDot, (CAnnDat*)m_native, srsSref, desSref, RalteTec.GeoObjects.AnnType.Arc, ref pAncb);
			return pAncb;
		}
	};
}

#pragma warning restore 1591
