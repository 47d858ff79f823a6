/*
 * CircleAnno wraps a native CAnnDat annotation record and exposes its circle fields through a
 * cached pointer to the record's info block. The pointer is fetched from the native object after
 * construction, and again after SetAnnInfo replaces the block. Each property reads or writes
 * through it and falls back to zero or false when it is null. The handle constructor borrows an
 * existing native record without owning it, while the default constructor uses data the base
 * creates. Clone, Empty and both TransSRS overloads act on the whole record together with the
 * anchor dot kept by GeoAnno.
 */
#pragma warning disable 1591

namespace RalteTec.GeoObjects.Geometry
{
	using RalteTec.GeoObjects.Info;
	using RalteTec.GeoObjects.SpatialRef;
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	///	CircleAnno类是圆标注对象，设有颜色属性用于支持标注的颜色属性
	/// </summary>
	/// <version>1.0.0.0</version>
	/// <example> 如下代码演示...
	///		<code>
	///			初始化标注数据...略
	///			CircleAnno cs = new CircleAnno();
	///			cs.Color = RGB(255,0,0);
	///			cs.Font = new Font();
	///			cs.Radiu = 1.2;
	///			cs.AnnTextString = "标注字符";
	///			cs.FillColor = RGB(255,255,0);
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
	///</example>
	/// <seealso cref="GeoAnno"/>
	/// <seealso cref="AnnInfo"/>
	/// <seealso cref="DimInfo"/>
	public partial class CircleAnno : GeoAnno
	{
		/// <summary>
		/// Points into the native record's info block, not into managed memory; it is null when the
		/// handle constructor received a null pointer and must be re-read whenever the block is
		/// replaced.
		/// </summary>
		unsafe ANN_CIRCLE_INFO* m_pCirInfo;

		/// <summary>
		/// 构造函数：创建新的圆标注，本地数据由基类创建并由当前对象拥有
		/// </summary>
		public unsafe CircleAnno()
		{
			m_pCirInfo = (ANN_CIRCLE_INFO*)Module1.gsv_GetANNINF(AnnDataHandle.op_MemberSelection(this.m_native));
		}

		/// <summary>
		/// 用非托管对象构造托管对象，构造后CircleAnno对象使用传入的非托管对象，不分配新内存
		/// handle的数据清理由上层托管对象处理
		/// </summary>
		/// <param name="handle">[in] CAnnDat对象非托管ID</param>
		public unsafe CircleAnno(System.IntPtr handle)
		{
			// Stays false if any step throws, so the finally block disposes the half-built object;
			// every normal exit, including the null-handle return, sets it to true first.
			System.Boolean exceptionSucc = false;
			try
			{
				// A record already set up by the base is destroyed before the borrowed one is
				// attached in its place.
				if ((CAnnDat*)m_native != null)
				{
					m_native.Destroy();
				}
				m_native.op_Assign((CAnnDat*)handle.ToPointer());
				// With the free flag off, this object does not delete the caller's record, so the
				// caller keeps responsibility for releasing it.
				m_native.SetFreeFlag(false);
				// A null handle leaves m_pCirInfo null, so every getter returns its default and
				// every setter does nothing.
				if ((CAnnDat*)m_native == null)
				{
					exceptionSucc = true;
					return;
				}
				m_pCirInfo = (ANN_CIRCLE_INFO*)Module1.gsv_GetANNINF(AnnDataHandle.op_MemberSelection(m_native));
				exceptionSucc = true;
			}
			finally
			{
				if (!exceptionSucc)
				{
					Dispose(true);
				}
			}
		}

		/// <summary>
		/// 返回地物类型
		/// </summary>
		/// <value>返回地物类型,圆标注为AnnType.CirCle</value>
		public override RalteTec.GeoObjects.AnnType AnnType
		{
			get
			{
				return RalteTec.GeoObjects.AnnType.CirCle;
			}
		}

		/// <summary>
		/// Color属性,获取或者设置圆的颜色
		/// </summary>
		/// <value>Int32(COLORREF 构成(0R&lt;&lt;16,0G,0B))</value>
		public unsafe Int32 Color
		{
			get
			{
				if (m_pCirInfo != null)
					return m_pCirInfo->Color;
				return 0;
			}
			set
			{
				if (m_pCirInfo != null)
					m_pCirInfo->Color = value;
			}
		}

		/// <summary>
		/// 获取或设置圆的填充颜色
		/// </summary>
		/// <value>Int32(COLORREF 构成(0R&lt;&lt;16,0G,0B))</value>
		public unsafe Int32 FillColor
		{
			get
			{
				if (m_pCirInfo != null)
					return m_pCirInfo->FillColor;
				return 0;
			}
			set
			{
				if (m_pCirInfo != null)
					m_pCirInfo->FillColor = value;
			}
		}

		/// <summary>
		/// 获取或设置圆是否被填充
		/// </summary>
		/// <value>boolean(True:圆被填充，False:圆不被填充)</value>
		public unsafe System.Boolean IsFilled
		{
			get
			{
				// Stored as a signed byte: the setter writes 1 for true, and only 1 reads back as
				// true, so a stored 2 reads as false.
				if (m_pCirInfo != null)
					return m_pCirInfo->IsFilled == 1;
				return false;
			}
			set
			{
				if (m_pCirInfo != null)
					m_pCirInfo->IsFilled = (sbyte)(value ? 1 : 0);
			}
		}

		/// <summary>
		/// 获取或设置圆的边线的线宽
		/// </summary>
		/// <value>float(圆的边线的线宽)</value>
		public unsafe float PenW
		{
			get
			{
				if (m_pCirInfo != null)
					return m_pCirInfo->PenW;
				return 0;
			}
			set
			{
				if (m_pCirInfo != null)
					m_pCirInfo->PenW = value;
			}
		}

		/// <summary>
		/// 获取或设置圆的半径
		/// </summary>
		/// <value>double(圆的半径)</value>
		public unsafe Double Radiu
		{
			get
			{
				if (m_pCirInfo != null)
					return m_pCirInfo->Radiu;
				return 0;
			}
			set
			{
				if (m_pCirInfo != null)
					m_pCirInfo->Radiu = value;
			}
		}

		/// <summary>
		/// 获取标注属性信息
		/// </summary>
		/// <returns>标注属性</returns>
		public unsafe virtual RalteTec.GeoObjects.Info.AnnInfo GetAnnInfo()
		{
			// The result is the Clone of a CircleAnnInfo built over the live block, not that
			// wrapper itself.
			if ((CAnnDat*)m_native == null)
				return null;
			System.IntPtr inf = new System.IntPtr(m_pCirInfo);
			RalteTec.GeoObjects.Info.CircleAnnInfo circle = new RalteTec.GeoObjects.Info.CircleAnnInfo(inf);
			return (RalteTec.GeoObjects.Info.AnnInfo)circle.Clone();
		}

		/// <summary>
		/// 设置标注属性信息
		/// </summary>
		/// <param name="newVal">[in] 当前几何图形要添加的标注属性,该属性类型为AnnInfo</param>
		public unsafe virtual void SetAnnInfo(RalteTec.GeoObjects.Info.AnnInfo newVal)
		{
			if ((CAnnDat*)m_native != null && newVal != null)
			{

				ANN_CIRCLE_INFO* pInfo = null;
				System.IntPtr inf = newVal.Handle;
				pInfo = (ANN_CIRCLE_INFO*)inf.ToPointer();
				// The native object takes the caller's block here, which is why m_pCirInfo is
				// fetched again on the next line.
				Module1.gsv_SetANNINF(AnnDataHandle.op_MemberSelection(m_native), (sbyte*)pInfo);
				// The cached pointer is read back from the native object, so it does not depend on
				// newVal's memory.
				m_pCirInfo = (ANN_CIRCLE_INFO*)Module1.gsv_GetANNINF(AnnDataHandle.op_MemberSelection(m_native));
			}
		}

		/// <summary>
		/// 判段圆是否为空
		/// </summary>
		/// <value>boolean(True:圆为空，False:圆不为空)</value>
		public override unsafe System.Boolean IsEmpty
		{
			get
			{
				if ((CAnnDat*)m_native != null)
				{
					if (m_pCirInfo != null)
					{
						// A zero or negative radius counts as empty, so Radiu -1.5 gives true; a
						// null record or null block reports false rather than empty.
						if (m_pCirInfo->Radiu <= 0.0)
							return true;
						else
							return false;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// 清空标注属性信息
		/// </summary>
		/// <returns>是否清空标注属性信息成功或失败</returns>
		public unsafe override System.Boolean Empty()
		{
			RalteTec.GeoObjects.Geometry.Dot pAncr = null;
			// Only a null record yields false; with a null info block the anchor is still reset
			// and true is returned.
			if ((CAnnDat*)m_native == null)
				return false;
			GeoAnno pThis = this;

			pAncr = new RalteTec.GeoObjects.Geometry.Dot();
			// Both coordinates of the anchor are set to the same fixed large negative value.
			pAncr.X = -1.79769313486232e+307;
			pAncr.Y = -1.79769313486232e+307;
			pThis.AnchorDot = pAncr;

			if (m_pCirInfo != null)
			{
				// Writes 32 zero bytes starting at the cached block address, clearing the circle
				// fields in place.
				Marshal.Copy(new byte[32], 0, new IntPtr(m_pCirInfo), 32);
			}

			return true;
		}

		/// <summary>
		/// 创建圆环属性新对象
		/// </summary>
		/// <returns>CircleAnno对象，如果当前对象为空，则返回null</returns>
		public unsafe override RalteTec.GeoObjects.Geometry.IGeometry Clone()
		{
			if ((CAnnDat*)m_native == null || m_pCirInfo == null)
				return null;
			System.Object pObj = null;
			GeoAnno pThis = this;
			// The new object owns a fresh native record; gsv_CopyAnnDat then copies this record
			// into it, and the anchor dot is assigned separately afterwards.
			CircleAnno pAncr = new CircleAnno();

			Module1.gsv_CopyAnnDat((CAnnDat*)pAncr.m_native, (CAnnDat*)m_native);
			pAncr.AnchorDot = pThis.AnchorDot;
			pObj = pAncr;
			return (RalteTec.GeoObjects.Geometry.IGeometry)pObj;
		}

		/// <summary>
		/// 把当前标注对象的几何坐标从一套坐标系转换到另一套坐标系
		/// </summary>
		/// <param name="srsSref">[in] 原始空间参考坐标数据</param>
		/// <param name="desSref">[in] 目标空间参考坐标数据</param>
		/// <param name="param">[in] 椭球转换的参数，包含平移、旋转等参数信息</param>
		/// <returns>地物对象Geometry的派生类</returns>
		public unsafe override RalteTec.GeoObjects.Geometry.IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref, RalteTec.GeoObjects.SpatialRef.ElpTransParam param)
		{
			// Null is returned when the record, either spatial reference or the anchor dot is
			// missing; otherwise the result is whatever gma_TransSRS places in pAncb, which stays
			// null if the call sets nothing.
			if ((CAnnDat*)m_native == null || srsSref == null || desSref == null)
				return null;
			RalteTec.GeoObjects.Geometry.IGeometry pAncb = null;
			GeoAnno pThis = this;

			RalteTec.GeoObjects.Geometry.Dot pAnchorDot = pThis.AnchorDot;
			if (pAnchorDot == null)
				return null;
			// This overload forwards the ellipsoid parameters together with AnnType.CirCle to the
			// shared native routine.
			Module1.gma_TransSRS(pAnchorDot, (CAnnDat*)m_native, srsSref, desSref, param, RalteTec.GeoObjects.AnnType.CirCle, ref pAncb);

			return pAncb;
		}

		/// <summary>
		/// 把当前标注对象的几何坐标从一套坐标系转换到另一套坐标系（投影变换）
		/// </summary>
		/// <param name="srsSref">[in] 原始空间参考坐标数据</param>
		/// <param name="desSref">[in] 目标空间参考坐标数据</param>
		/// <returns>地物对象Geometry的派生类</returns>
		public unsafe override RalteTec.GeoObjects.Geometry.IGeometry TransSRS(RalteTec.GeoObjects.SpatialRef.SRefData srsSref, RalteTec.GeoObjects.SpatialRef.SRefData desSref)
		{
			// Runs the same checks as the ellipsoid overload; the only difference is that no
			// transformation parameters are passed to gma_TransSRS.
			if ((CAnnDat*)m_native == null || srsSref == null || desSref == null)
				return null;
			RalteTec.GeoObjects.Geometry.IGeometry pAncb = null;
			GeoAnno pThis = this;

			RalteTec.GeoObjects.Geometry.Dot pAnchorDot = pThis.AnchorDot;
			if (pAnchorDot == null)
				return null;
			Module1.gma_TransSRS(pAnchorDot, (CAnnDat*)m_native, srsSref, desSref, RalteTec.GeoObjects.AnnType.CirCle, ref pAncb);

			return pAncb;
		}
	};
}

#pragma warning restore 1591
