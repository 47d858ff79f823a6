using System;
using System.Runtime.InteropServices;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects;
using RalteTec.GeoObjects.Geometry;
using RalteTec.GeoObjects.Info;
using Marshal = System.Runtime.InteropServices.Marshal;

namespace RalteTec.GeoMap
{       
    /// <summary>
    /// 参数连接表属性
    /// </summary>
	public class LinkTableInfo
	{
		/// <summary>
		/// 单元属性标识
		/// 0表示不存在 1表示有矩形单元属性
		/// </summary>
		public System.Byte Cell;
		/// <summary>
		/// 单元文本属性标识
		/// 0表示不存在 1表示有单元文本属性
		/// </summary>
		public System.Byte Text;
		/// <summary>
		/// 单元填充属性标识
		/// 0表示不存在 1表示有单元填充属性
		/// </summary>
		public System.Byte Fill;
		/// <summary>
		/// 最小行间距
		/// </summary>
		public System.Single CellHeiMin;
		/// <summary>
		/// 最大行间距
		/// </summary>
		public System.Single CellHeiMax;		
		/// <summary>
		/// 最小列间距
		/// </summary>
		public System.Single CellWidMin;		
		/// <summary>
		/// 最大列间距
		/// </summary>
		public System.Single CellWidMax;		
		/// <summary>
		/// 矩形单元属性：间距
		/// </summary>
		public System.Single CenterWid;		
		/// <summary>
		/// 矩形单元属性：线宽      
		/// </summary>
		public System.Single CenterHei;		
		/// <summary>
		/// 矩形单元属性：角度	  
		/// </summary>
		public System.Single FillAngle;		
		/// <summary>
		/// 矩形单元属性：端点延长线大小  
		/// </summary>
		public System.Single FillSpace;
		/// <summary>
		/// 文本X对齐方式
		/// </summary>
		public System.Byte TextAlignX;
		/// <summary>
		/// 文本Y对齐方式
		/// </summary>
		public System.Byte TextAlignY;
		/// <summary>
		/// 文本X间隔
		/// </summary>
		public System.Single TextGapX;
		/// <summary>
		/// 文本Y间隔
		/// </summary>
		public System.Single TextGapY;
		/// <summary>
		/// 文本间距
		/// </summary>
		public System.Single TextSpace;
		/// <summary>
		/// 成同记录注释符定义(不要求用户操作的字段)
		/// </summary>
		private RalteTec.GeoObjects.Info.TextAnnInfo m_textInfo;		//成同记录注释符定义
		/// <summary>
		/// 左边线属性定义(不要求用户操作的字段)
		/// </summary>
		private FullLineInfo m_LineInfo;		//左边线属性定义

        /// <summary>
        /// 获得文字注解信息
        /// </summary>
        /// <returns></returns>
        public TextAnnInfo GetTextInfo()
        {
            // Returns the stored reference itself, so changes made through it affect this object.
            // The result is null until SetTextInfo or PtrToStructure has assigned a value.
            return (null == m_textInfo) ? null : m_textInfo;
        }

        /// <summary>
        /// 设置文字注解信息
        /// </summary>
        /// <param name="info"></param>
        public void SetTextInfo(TextAnnInfo info)
        {
            // A null argument is ignored and the previous text info is kept, so this setter cannot
            // clear the field.
            if (null == info)
            {
                return;
            }
            m_textInfo = info;
        }

        /// <summary>
        /// 获得线信息
        /// </summary>
        /// <returns></returns>
        public FullLineInfo GetLineInfo()
        {
            // Returns the stored reference itself. The result is null until SetLineInfo or
            // PtrToStructure has run.
            return (null == m_LineInfo) ? null : m_LineInfo;
        }

        /// <summary>
        /// 设置线信息
        /// </summary>
        /// <param name="info"></param>
        public void SetLineInfo(FullLineInfo info)
        {
            // A null argument is ignored and the previous line info is kept.
            if (null == info)
            {
                return;
            }
            m_LineInfo = info;
        }
        /// <summary>
        /// Copies a native SGLinkTableInfo into this object. The pointer must address a complete
        /// structure of that layout and stay valid for the whole call. A zero pointer returns early
        /// and leaves every field unchanged.
        /// </summary>
        public unsafe void PtrToStructure(System.IntPtr ptr)
        {

			SGLinkTableInfo* structInfo = null;

            if (ptr == System.IntPtr.Zero) return;

			structInfo = (SGLinkTableInfo*)ptr.ToPointer();
			if (structInfo == null) return;

			// The byte casts keep only the low 8 bits if the native field is wider than a byte.
			Cell = (byte)structInfo->Cell;
			Text = (byte)structInfo->Text;
			Fill = (byte)structInfo->Fill;
			CellHeiMin = structInfo->CellHeiMin;
			CellHeiMax = structInfo->CellHeiMax;
			CellWidMin = structInfo->CellWidMin;
			CellWidMax = structInfo->CellWidMax;
			CenterWid = structInfo->CenterWid;
			CenterHei = structInfo->CenterHei;
			FillAngle = structInfo->FillAngle;
			FillSpace = structInfo->FillSpace;
			TextAlignX = (byte)structInfo->TextAlignX;
			TextAlignY = (byte)structInfo->TextAlignY;
			TextGapX = structInfo->TextGapX;
			TextGapY = structInfo->TextGapY;
			TextSpace = structInfo->TextSpace;

			// 成图记录注释符定义
			m_textInfo = new TextAnnInfo((IntPtr)(&structInfo->TextInfo)).Clone() as TextAnnInfo;

			// 左边线属性定义
            m_LineInfo = new FullLineInfo();
			// The nested line structure is read in place through its address inside the parent.
			// FullLineInfo then copies it into a new managed object. Any reference returned
			// earlier by GetLineInfo is not updated.
			IntPtr ptrLineInfo = (IntPtr)(&structInfo->LineInfo);
			m_LineInfo.PtrToStructure(ptrLineInfo);

        }

    }


    /// <summary>
    /// 比例尺信息
    /// </summary>
    public class ScaleBarInfo
    {
		#region 属性定义
		/// <summary>
		/// 比例尺类型
		/// </summary>
		public System.Byte Type;
		/// <summary>
		/// (类型为梯尺时)梯尺方向
		/// </summary>
		public System.Byte Layout;
		/// <summary>
		/// 图上距离单位
		/// </summary>
		public System.Byte Unit;
		/// <summary>
		/// 单位位置
		/// </summary>
		public System.Byte UnitPos;
		/// <summary>
		/// 分格数
		/// </summary>
		public System.Int32 Divs;
		/// <summary>
		/// 第一个分格的宽度(mm)
		/// </summary>
		public System.Single DivWid;
		/// <summary>
		/// 梯高(mm)
		/// </summary>
		public System.Single DivHei;
		/// <summary>
		/// 小分格数
		/// </summary>
		public System.Int32 DivSubs;
		/// <summary>
		/// 小分格显示方式
		/// </summary>
		public System.Byte DivSubType;
		/// <summary>
		/// 刻度线标志
		/// </summary>
		public System.Byte Grad;
		/// <summary>
		/// 刻度小线标志
		/// </summary>
		public System.Byte GradSub;
		/// <summary>
		/// 刻度线长(mm)
		/// </summary>
		public System.Single GradLen;
		/// <summary>
		/// 刻度线长(mm)
		/// </summary>
		public System.Single GradSubLen;
		/// <summary>
		/// 刻度小线标志
		/// </summary>
		public System.Byte LabelSub;
		/// <summary>
		/// 地面距离单位标志
		/// </summary>
		public System.Byte UnitType;
		/// <summary>
		/// 数值注记格式：整数位数
		/// </summary>
		public System.Int16 Digit;
		/// <summary>
		/// 数值注记格式：小数位数
		/// </summary>
		public System.Int16 DigitSub;
		/// <summary>
		/// 数字单位间隔
		/// </summary>
		public System.Single GapLabel;
		/// <summary>
		/// 距离单位间隔
		/// </summary>
		public System.Single GapUnit;
		/// <summary>
		/// 成同记录注释符定义(不要求用户操作的字段)
		/// </summary>
		private RalteTec.GeoObjects.Info.TextAnnInfo m_textInfo; // 成图记录注释符定义
		/// <summary>
		/// 左边线属性定义(不要求用户操作的字段) 
		/// </summary>
		private FullLineInfo m_LineInfo;		//左边线属性定义
		#endregion

        /// <summary>
        /// 获得文字注解信息
        /// </summary>
        /// <returns></returns>
        public TextAnnInfo GetTextInfo()
        {
            // Returns the stored reference. The result is null until SetTextInfo or PtrToStructure
            // has assigned a value.
            return (null == m_textInfo) ? null : m_textInfo;
        }

        /// <summary>
        /// 设置文字注解信息
        /// </summary>
        /// <param name="info"></param>
        public void SetTextInfo(TextAnnInfo info)
        {
            // A null argument is ignored and the previous text info is kept.
            if (null == info)
            {
                return;
            }
            m_textInfo = info;
        }

        /// <summary>
        /// 获得线信息
        /// </summary>
        /// <returns></returns>
        public FullLineInfo GetLineInfo()
        {
            // Returns the stored reference. The result is null until SetLineInfo or PtrToStructure
            // has run.
            return (null == m_LineInfo) ? null : m_LineInfo;
        }

        /// <summary>
        /// 设置线信息
        /// </summary>
        /// <param name="info"></param>
        public void SetLineInfo(FullLineInfo info)
        {
            // A null argument is ignored and the previous line info is kept.
            if (null == info)
            {
                return;
            }
            m_LineInfo = info;
        }
        /// <summary>
        /// Copies a native SGScaleBarInfo into this object. The pointer must address a full
        /// structure of that layout and stay valid for the whole call. A zero pointer leaves all
        /// fields unchanged.
        /// </summary>
        public unsafe void PtrToStructure(System.IntPtr ptr)
        {

			SGScaleBarInfo* structInfo = null;

            if (ptr == System.IntPtr.Zero) return;

			structInfo = (SGScaleBarInfo*)ptr.ToPointer();
			if (structInfo == null) return;

			// Byte casts keep only the low 8 bits of any wider native value.
			Type = (byte)structInfo->Type;
			Layout = (byte)structInfo->Layout;
			Unit = (byte)structInfo->Unit;
			UnitPos = (byte)structInfo->UnitPos;
			Divs = structInfo->Divs;
			DivWid = structInfo->DivWid;
			DivHei = structInfo->DivHei;
			DivSubs = structInfo->DivSubs;
			DivSubType = (byte)structInfo->DivSubType;
			Grad = (byte)structInfo->Grad;
			GradSub = (byte)structInfo->GradSub;
			GradLen = structInfo->GradLen;
			GradSubLen = structInfo->GradSubLen;
			LabelSub = (byte)structInfo->LabelSub;
			UnitType = (byte)structInfo->UnitType;
			Digit = structInfo->Digit;
			DigitSub = structInfo->DigitSub;
			GapLabel = structInfo->GapLabel;
			GapUnit = structInfo->GapUnit;

			// 成图记录注释符定义
			m_textInfo = new TextAnnInfo((IntPtr)(&structInfo->TextInfo)).Clone() as TextAnnInfo;

			// 左边线属性定义
            m_LineInfo = new FullLineInfo();
			// The nested line block is read from its offset inside the parent structure. A new
			// FullLineInfo replaces the old one, so earlier references taken through GetLineInfo
			// are not updated.
			IntPtr ptrLineInfo = (IntPtr)(&structInfo->LineInfo);
			m_LineInfo.PtrToStructure(ptrLineInfo);

        }

    }

    /// <summary>
    /// 坡度尺信息
    /// </summary>
    public class SlopeScaleInfo
    {
		#region 属性定义
		/// <summary>
		/// 比例尺
		/// </summary>
		public System.Int32 Scale;
		/// <summary>
		/// 等高距
		/// </summary>
		public System.Single Interval;
		/// <summary>
		/// 框内图形间隔
		/// </summary>
		public System.Single Space;
		/// <summary>
		/// 与外框间隔
		/// </summary>
		public System.Single OutSpaceSlope;
		/// <summary>
		/// 角度减小一半时的变宽值
		/// </summary>
		public System.Single OutSpaceSlopeTan;
		/// <summary>
		/// 坡度注释符定义(不要求用户操作的字段)
		/// </summary>
		private RalteTec.GeoObjects.Info.TextAnnInfo m_slopeInfo;
		/// <summary>
		/// 说明注释符定义(不要求用户操作的字段)
		/// </summary>
		private RalteTec.GeoObjects.Info.TextAnnInfo m_statementInfo;
		#endregion

        /// <summary>
        /// 获得文字注解信息
        /// </summary>
        /// <returns></returns>
        public TextAnnInfo GetSlopeInfo()
        {
            // Returns the stored reference. The result is null until SetSlopeInfo or
            // PtrToStructure has run.
            return (null == m_slopeInfo) ? null : m_slopeInfo;
        }

        /// <summary>
        /// 设置文字注解信息
        /// </summary>
        /// <param name="info"></param>
        public void SetSlopeInfo(TextAnnInfo info)
        {
            // A null argument is ignored and the current value stays.
            if (null == info)
            {
                return;
            }
            m_slopeInfo = info;
        }

        /// <summary>
        /// 获得文字注解信息
        /// </summary>
        /// <returns></returns>
        public TextAnnInfo GetStatementInfo()
        {
            // Returns the stored reference. The result is null until SetStatementInfo or
            // PtrToStructure has run.
            return (null == m_statementInfo) ? null : m_statementInfo;
        }

        /// <summary>
        /// 设置文字注解信息
        /// </summary>
        /// <param name="info"></param>
        public void SetStatementInfo(TextAnnInfo info)
        {
            // A null argument is ignored and the current value stays.
            if (null == info)
            {
                return;
            }
            m_statementInfo = info;
        }
        /// <summary>
        /// Copies a native SGSlopeScaleInfo, including two nested text definitions. A zero pointer
        /// leaves everything unchanged. The pointer must stay valid for the whole call.
        /// </summary>
        public unsafe void PtrToStructure(System.IntPtr ptr)
        {

			SGSlopeScaleInfo* structInfo = null;

            if (ptr == System.IntPtr.Zero) return;

			structInfo = (SGSlopeScaleInfo*)ptr.ToPointer();
			if (structInfo == null) return;

			Scale = structInfo->Scale;
			Interval = structInfo->Interval;
			Space = structInfo->Space;
			OutSpaceSlope = structInfo->OutSpaceSlope;
			OutSpaceSlopeTan = structInfo->OutSpaceSlopeTan;

			// 坡度注释符定义
			m_slopeInfo = new TextAnnInfo((IntPtr)(&structInfo->SlopeInfo)).Clone() as TextAnnInfo;

			// 说明注释符定义
			m_statementInfo = new TextAnnInfo((IntPtr)(&structInfo->StatementInfo)).Clone() as TextAnnInfo;
        }

    }


    /// <summary>
    /// 磁偏角图信息
    /// </summary>
    public class DeclinationDiagramInfo
    {
		#region 属性定义
		/// <summary>
		/// 磁偏角度数
		/// </summary>
		public System.Double DecMagnetic;
		/// <summary>
		/// 子午偏角度数
		/// </summary>
		public System.Double DecMeridian;
		/// <summary>
		/// 密位制单位
		/// </summary>
		public System.Byte Mil;
		/// <summary>
		/// 角度注释符定义(不要求用户操作的字段)
		/// </summary>
		private RalteTec.GeoObjects.Info.TextAnnInfo m_decInfo;
		/// <summary>
		/// 名称注释符定义(不要求用户操作的字段)
		/// </summary>
		private RalteTec.GeoObjects.Info.TextAnnInfo m_nameInfo;
		#endregion

        /// <summary>
        /// 获得文字注解信息
        /// </summary>
        /// <returns></returns>
        public TextAnnInfo GetDecInfo()
        {
            // Returns the stored reference. The result is null until SetDecInfo or PtrToStructure
            // has run.
            return (null == m_decInfo) ? null : m_decInfo;
        }

        /// <summary>
        /// 设置文字注解信息
        /// </summary>
        /// <param name="info"></param>
        public void SetDecInfo(TextAnnInfo info)
        {
            // A null argument is ignored and the current value stays.
            if (null == info)
            {
                return;
            }
            m_decInfo = info;
        }

        /// <summary>
        /// 获得文字注解信息
        /// </summary>
        /// <returns></returns>
        public TextAnnInfo GetNameInfo()
        {
            // Returns the stored reference. The result is null until SetNameInfo or PtrToStructure
            // has run.
            return (null == m_nameInfo) ? null : m_nameInfo;
        }

        /// <summary>
        /// 设置文字注解信息
        /// </summary>
        /// <param name="info"></param>
        public void SetNameInfo(TextAnnInfo info)
        {
            // A null argument is ignored and the current value stays.
            if (null == info)
            {
                return;
            }
            m_nameInfo = info;
        }
        /// <summary>
        /// Copies a native SGDeclinationDiagramInfo. The two angle values are doubles and are
        /// copied without conversion. A zero pointer leaves everything unchanged.
        /// </summary>
        public unsafe void PtrToStructure(System.IntPtr ptr)
        {

			SGDeclinationDiagramInfo* structInfo = null;

            if (ptr == System.IntPtr.Zero) return;

			structInfo = (SGDeclinationDiagramInfo*)ptr.ToPointer();
			if (structInfo == null) return;

			DecMagnetic = structInfo->DecMagnetic;
			DecMeridian = structInfo->DecMeridian;
			// The byte cast keeps only the low 8 bits of a wider native value.
			Mil = (byte)structInfo->Mil;

			// 角度注释符定义
			m_decInfo = new TextAnnInfo((IntPtr)(&structInfo->DecInfo)).Clone() as TextAnnInfo;

			// 名称注释符定义
			m_nameInfo = new TextAnnInfo((IntPtr)(&structInfo->NameInfo)).Clone() as TextAnnInfo;
        }

    }


    /// <summary>
    /// 图髙表信息
    /// </summary>
    public class HeightTableInfo
    {
		#region 属性定义
		/// <summary>
		/// 图幅髙程表类型
		/// </summary>
		public System.Byte Type;
		/// <summary>
		/// 图幅髙程表样式
		/// </summary>
		public System.Byte Style;
		/// <summary>
		/// 髙程排序方式
		/// </summary>
		public System.Byte Order;
		/// <summary>
		/// 图幅髙程表分段方式
		/// </summary>
		public System.Byte Division;
		/// <summary>
		/// 数值段块宽
		/// </summary>
		public System.Single BlockWidth;
		/// <summary>
		/// 数值段块高
		/// </summary>
		public System.Single BlockHeight;
		/// <summary>
		/// 标题间隔
		/// </summary>
		public System.Single OutSpaceTitle;
		/// <summary>
		/// 数值间隔
		/// </summary>
		public System.Single OutSpaceLabel;
		/// <summary>
		/// 标题注释符定义(不要求用户操作的字段)
		/// </summary>
		private RalteTec.GeoObjects.Info.TextAnnInfo m_titleInfo;
		/// <summary>
		/// 数值注释符定义(不要求用户操作的字段)
		/// </summary>
		private RalteTec.GeoObjects.Info.TextAnnInfo m_labelInfo;
		#endregion

        /// <summary>
        /// 获得文字注解信息
        /// </summary>
        /// <returns></returns>
        public TextAnnInfo GetTitleInfo()
        {
            // Returns the stored reference. The result is null until SetTitleInfo or
            // PtrToStructure has run.
            return (null == m_titleInfo) ? null : m_titleInfo;
        }

        /// <summary>
        /// 设置文字注解信息
        /// </summary>
        /// <param name="info"></param>
        public void SetTitleInfo(TextAnnInfo info)
        {
            // A null argument is ignored and the current value stays.
            if (null == info)
            {
                return;
            }
            m_titleInfo = info;
        }

        /// <summary>
        /// 获得文字注解信息
        /// </summary>
        /// <returns></returns>
        public TextAnnInfo GetLabelInfo()
        {
            // Returns the stored reference. The result is null until SetLabelInfo or
            // PtrToStructure has run.
            return (null == m_labelInfo) ? null : m_labelInfo;
        }

        /// <summary>
        /// 设置文字注解信息
        /// </summary>
        /// <param name="info"></param>
        public void SetLabelInfo(TextAnnInfo info)
        {
            // A null argument is ignored and the current value stays.
            if (null == info)
            {
                return;
            }
            m_labelInfo = info;
        }
        /// <summary>
        /// Copies a native SGHeightTableInfo, including its title and label text definitions. A
        /// zero pointer leaves everything unchanged.
        /// </summary>
        public unsafe void PtrToStructure(System.IntPtr ptr)
        {

			SGHeightTableInfo* structInfo = null;

            if (ptr == System.IntPtr.Zero) return;

			structInfo = (SGHeightTableInfo*)ptr.ToPointer();
			if (structInfo == null) return;

			Type = (byte)structInfo->Type;
			Style = (byte)structInfo->Style;
			Order = (byte)structInfo->Order;
			Division = (byte)structInfo->Division;
			BlockWidth = structInfo->BlockWidth;
			BlockHeight = structInfo->BlockHeight;
			OutSpaceTitle = structInfo->OutSpaceTitle;
			OutSpaceLabel = structInfo->OutSpaceLabel;

			// 标题注释符定义
			m_titleInfo = new TextAnnInfo((IntPtr)(&structInfo->TitleInfo)).Clone() as TextAnnInfo;

			// 数值注释符定义
			m_labelInfo = new TextAnnInfo((IntPtr)(&structInfo->LabelInfo)).Clone() as TextAnnInfo;
        }

    }



    /// <summary>
    /// 图廓公里网间隔注记信息
    /// </summary>
    public class SimpleTableInfo
    {
		#region 属性定义
		/// <summary>
		/// 最小行间距
		/// </summary>
		public System.Single CellHeiMin;
		/// <summary>
		/// 最大行间距
		/// </summary>
		public System.Single CellHeiMax;
		/// <summary>
		/// 最小列间距
		/// </summary>
		public System.Single CellWidMin;
		/// <summary>
		/// 最大列间距
		/// </summary>
		public System.Single CellWidMax;
		/// <summary>
		/// 显示注记标识
		/// </summary>
		public System.Byte Text;
		/// <summary>
		/// 文本X对齐方式
		/// </summary>
		public System.Byte TextAlignX;
		/// <summary>
		/// 文本Y对齐方式
		/// </summary>
		public System.Byte TextAlignY;
		/// <summary>
		/// 文本X间隔
		/// </summary>
		public System.Single TextGapX;
		/// <summary>
		/// 文本Y间隔
		/// </summary>
		public System.Single TextGapY;
		/// <summary>
		/// 文本间距
		/// </summary>
		public System.Single TextSpace;
		/// <summary>
		/// 标记线属性标识
		/// </summary>
		public System.Byte Line;
		/// <summary>
		/// 成同记录注释符定义(不要求用户操作的字段)
		/// </summary>
		private RalteTec.GeoObjects.Info.TextAnnInfo m_textInfo;
		/// <summary>
		/// 标记线属性(不要求用户操作的字段)
		/// </summary>
		private FullLineInfo m_lineInfo;
		#endregion

        /// <summary>
        /// 获得文字注解信息
        /// </summary>
        /// <returns></returns>
        public TextAnnInfo GetTextInfo()
        {
            // Returns the stored reference. The result is null until SetTextInfo or PtrToStructure
            // has run.
            return (null == m_textInfo) ? null : m_textInfo;
        }

        /// <summary>
        /// 设置文字注解信息
        /// </summary>
        /// <param name="info"></param>
        public void SetTextInfo(TextAnnInfo info)
        {
            // A null argument is ignored and the previous text info is kept.
            if (null == info)
            {
                return;
            }

            m_textInfo = info;
        }

        /// <summary>
        /// 获得线信息
        /// </summary>
        /// <returns></returns>
        public FullLineInfo GetLineInfo()
        {
            // Returns the stored reference. The result is null until SetLineInfo or PtrToStructure
            // has run.
            return (null == m_lineInfo) ? null : m_lineInfo;
        }

        /// <summary>
        /// 设置线信息
        /// </summary>
        /// <param name="info"></param>
        public void SetLineInfo(FullLineInfo info)
        {
            // A null argument is ignored and the previous line info is kept.
            if (null == info)
            {
                return;
            }
            m_lineInfo = info;
        }
        /// <summary>
        /// Copies a native SGSimpleTableInfo. The pointer must address a full structure of that
        /// layout. A zero pointer leaves every field unchanged.
        /// </summary>
        public unsafe void PtrToStructure(System.IntPtr ptr)
        {

			SGSimpleTableInfo* structInfo = null;

            if (ptr == System.IntPtr.Zero) return;

			structInfo = (SGSimpleTableInfo*)ptr.ToPointer();
			if (structInfo == null) return;

			CellHeiMin = structInfo->CellHeiMin;
			CellHeiMax = structInfo->CellHeiMax;
			CellWidMin = structInfo->CellWidMin;
			CellWidMax = structInfo->CellWidMax;
			Text = (byte)structInfo->Text;
			TextAlignX = (byte)structInfo->TextAlignX;
			TextAlignY = (byte)structInfo->TextAlignY;
			TextGapX = structInfo->TextGapX;
			TextGapY = structInfo->TextGapY;
			TextSpace = structInfo->TextSpace;
			Line = (byte)structInfo->Line;

			// 成图注释符定义
			m_textInfo = new TextAnnInfo((IntPtr)(&structInfo->TextInfo)).Clone() as TextAnnInfo;

			// Each call replaces the line object with a fresh instance filled from the nested
			// native block.
			m_lineInfo = new FullLineInfo();
			IntPtr ptrLineInfo = (IntPtr)(&structInfo->LineInfo);
			m_lineInfo.PtrToStructure(ptrLineInfo);
        }

    }

    /// <summary>
    /// 渐变色专题图分级图例信息
    /// </summary>
    public class ColorTableInfo
    {
		#region 属性定义
		/// <summary>
		/// 色块类型
		/// </summary>
		public System.Byte Type;
		/// <summary>
		/// 标题
		/// </summary>
		public System.Byte Title;
		/// <summary>
		/// 数值
		/// </summary>
		public System.Byte Label;
		/// <summary>
		/// 单位
		/// </summary>
		public System.Byte Unit;
		/// <summary>
		/// 色块宽
		/// </summary>
		public System.Single BlockWidth;
		/// <summary>
		/// 色块高
		/// </summary>
		public System.Single BlockHeight;
		/// <summary>
		/// 分级色块线条颜色
		/// </summary>
		public System.Int32 LineColor;
		/// <summary>
		/// 分级色块线条颜色
		/// </summary>
		public System.Int32 FrameColor;
		/// <summary>
		/// 标题间隔
		/// </summary>
		public System.Single OutSpaceTitle;
		/// <summary>
		/// 数值间隔
		/// </summary>
		public System.Single OutSpaceLabel;
		/// <summary>
		/// 标题注释符定义(不要求用户操作的字段)
		/// </summary>
		private RalteTec.GeoObjects.Info.TextAnnInfo m_titleInfo;
		/// <summary>
		/// 数值注释符定义(不要求用户操作的字段)
		/// </summary>
		private RalteTec.GeoObjects.Info.TextAnnInfo m_labelInfo;
		#endregion

        /// <summary>
        /// 获得文字注解信息
        /// </summary>
        /// <returns></returns>
        public TextAnnInfo GetTitleInfo()
        {
            // Returns the stored reference. The result is null until SetTitleInfo or
            // PtrToStructure has run.
            return (null == m_titleInfo) ? null : m_titleInfo;
        }

        /// <summary>
        /// 设置文字注解信息
        /// </summary>
        /// <param name="info"></param>
        public void SetTitleInfo(TextAnnInfo info)
        {
            // A null argument is ignored and the current value stays.
            if (null == info)
            {
                return;
            }
            m_titleInfo = info;
        }

        /// <summary>
        /// 获得文字注解信息
        /// </summary>
        /// <returns></returns>
        public TextAnnInfo GetLabelInfo()
        {
            // Returns the stored reference. The result is null until SetLabelInfo or
            // PtrToStructure has run.
            return (null == m_labelInfo) ? null : m_labelInfo;
        }

        /// <summary>
        /// 设置文字注解信息
        /// </summary>
        /// <param name="info"></param>
        public void SetLabelInfo(TextAnnInfo info)
        {
            // A null argument is ignored and the current value stays.
            if (null == info)
            {
                return;
            }
            m_labelInfo = info;
        }
        /// <summary>
        /// Copies a native SGColorTableInfo. The colours are copied as raw Int32 values with no
        /// conversion. A zero pointer leaves all fields unchanged.
        /// </summary>
        public unsafe void PtrToStructure(System.IntPtr ptr)
        {

			SGColorTableInfo* structInfo = null;

            if (ptr == System.IntPtr.Zero) return;

			structInfo = (SGColorTableInfo*)ptr.ToPointer();
			if (structInfo == null) return;

			Type = (byte)structInfo->Type;
			Title = (byte)structInfo->Title;
			Label = (byte)structInfo->Label;
			Unit = (byte)structInfo->Unit;
			BlockWidth = structInfo->BlockWidth;
			BlockHeight = structInfo->BlockHeight;
			LineColor = structInfo->LineColor;
			FrameColor = structInfo->FrameColor;
			OutSpaceTitle = structInfo->OutSpaceTitle;
			OutSpaceLabel = structInfo->OutSpaceLabel;
			

			// 标题注释符定义
			m_titleInfo = new TextAnnInfo((IntPtr)(&structInfo->TitleInfo)).Clone() as TextAnnInfo;

			// 数值注释符定义
			m_labelInfo = new TextAnnInfo((IntPtr)(&structInfo->LabelInfo)).Clone() as TextAnnInfo;
        }

    }

    /// <summary>
    /// 简易图例信息
    /// </summary>
    public class SimpleLegendInfo
    {
		#region 属性定义
		/// <summary>
		/// 符号表现形式
		/// </summary>
		public System.Byte Order;
		/// <summary>
		/// 有框无框
		/// </summary>
		public System.Byte Frame;
		/// <summary>
		/// 输出方式
		/// </summary>
		public System.Byte Restrict;
		/// <summary>
		/// 整个图例块宽度
		/// </summary>
		public System.Single BlockWidth;
		/// <summary>
		/// 整个图例块高度
		/// </summary>
		public System.Single BlockHeight;
		/// <summary>
		/// 块间隔方式
		/// </summary>
		public System.Byte OutSpaceType;
		/// <summary>
		/// 标题与块的间隔值
		/// </summary>
		public System.Single OutSpaceTitle;
		/// <summary>
		/// 标注与块的间隔值
		/// </summary>
		public System.Single OutSpaceLabel;
		/// <summary>
		/// 不等宽时行间距
		/// </summary>
		public System.Single OutSpaceRows;
		/// <summary>
		/// 不等高时列间距
		/// </summary>
		public System.Single OutSpaceColumns;
		/// <summary>
		/// 点图块标记标题位置特殊 
		/// </summary>
		public System.Byte TitlePos;
		/// <summary>
		/// 点图块标记标题位置特殊
		/// </summary>
		public System.Single TitlePosDx;
		/// <summary>
		/// 点图块标记标题位置特殊 
		/// </summary>
		public System.Single TitlePosDy;
		/// <summary>
		/// 图例与外框的间隔值
		/// </summary>
		public System.Single OutSpaceXFrame;
		/// <summary>
		/// 图例与外框的间隔值
		/// </summary>
		public System.Single OutSpaceYFrame;
		/// <summary>
		/// 标题注释符定义(不要求用户操作的字段)
		/// </summary>
		private RalteTec.GeoObjects.Info.TextAnnInfo m_titleInfo;
		/// <summary>
		/// 标注文字注释符定义(不要求用户操作的字段)
		/// </summary>
		private RalteTec.GeoObjects.Info.TextAnnInfo m_labelInfo;
		/// <summary>
		/// 块分界线属性(不要求用户操作的字段)
		/// </summary>
		private FullLineInfo m_blockBorderInfo;
		/// <summary>
		/// 匡边线属性(不要求用户操作的字段)
		/// </summary>
		private FullLineInfo m_frameBorderInfo;
		#endregion

        /// <summary>
        /// 获得文字注解信息
        /// </summary>
        /// <returns></returns>
        public TextAnnInfo GetTitleInfo()
        {
            // Returns the stored reference. The result is null until SetTitleInfo or
            // PtrToStructure has run.
            return (null == m_titleInfo) ? null : m_titleInfo;
        }

        /// <summary>
        /// 设置文字注解信息
        /// </summary>
        /// <param name="info"></param>
        public void SetTitleInfo(TextAnnInfo info)
        {
            // A null argument is ignored and the current value stays.
            if (null == info)
            {
                return;
            }
            m_titleInfo = info;
        }

        /// <summary>
        /// 获得文字注解信息
        /// </summary>
        /// <returns></returns>
        public TextAnnInfo GetLabelInfo()
        {
            // Returns the stored reference. The result is null until SetLabelInfo or
            // PtrToStructure has run.
            return (null == m_labelInfo) ? null : m_labelInfo;
        }

        /// <summary>
        /// 设置文字注解信息
        /// </summary>
        /// <param name="info"></param>
        public void SetLabelInfo(TextAnnInfo info)
        {
            // A null argument is ignored and the current value stays.
            if (null == info)
            {
                return;
            }
            m_labelInfo = info;
        }

        /// <summary>
        /// 获得线信息
        /// </summary>
        /// <returns></returns>
        public FullLineInfo GetBlockBorderInfo()
        {
            // Returns the stored reference. The result is null until SetBlockBorderInfo or
            // PtrToStructure has run.
            return (null == m_blockBorderInfo) ? null : m_blockBorderInfo;
        }

        /// <summary>
        /// 设置线信息
        /// </summary>
        /// <param name="info"></param>
        public void SetBlockBorderInfo(FullLineInfo info)
        {
            // A null argument is ignored and the current value stays.
            if (null == info)
            {
                return;
            }
            m_blockBorderInfo = info;
        }

        /// <summary>
        /// 获得线信息
        /// </summary>
        /// <returns></returns>
		public FullLineInfo GetFrameBorderInfo()
		{
            // Returns the stored reference. The result is null until SetFrameBorderInfo or
            // PtrToStructure has run.
            return (null == m_frameBorderInfo) ? null : m_frameBorderInfo;
		}

		/// <summary>
		/// 设置线信息
		/// </summary>
		/// <param name="info"></param>
		public void SetFrameBorderInfo(FullLineInfo info)
		{
            // A null argument is ignored and the current value stays.
            if (null == info)
            {
                return;
            }
            m_frameBorderInfo = info;
		}
        /// <summary>
        /// Copies a native SGSimpleLegendInfo, including two text definitions and two line
        /// definitions. A zero pointer leaves everything unchanged. The pointer must stay valid
        /// until the method returns.
        /// </summary>
        public unsafe void PtrToStructure(System.IntPtr ptr)
        {

			SGSimpleLegendInfo* structInfo = null;

            if (ptr == System.IntPtr.Zero) return;

			structInfo = (SGSimpleLegendInfo*)ptr.ToPointer();
			if (structInfo == null) return;

			Order = (byte)structInfo->Order;
			Frame = (byte)structInfo->Frame;
			Restrict = (byte)structInfo->Restrict;
			BlockWidth = structInfo->BlockWidth;
			BlockHeight = structInfo->BlockHeight;
			OutSpaceType = (byte)structInfo->OutSpaceType;
			OutSpaceTitle = structInfo->OutSpaceTitle;
			OutSpaceLabel = structInfo->OutSpaceLabel;
			OutSpaceRows = structInfo->OutSpaceRows;
			OutSpaceColumns = structInfo->OutSpaceColumns;

			TitlePos = (byte)structInfo->TitlePos;
			TitlePosDx = structInfo->TitlePosDx;
			TitlePosDy = structInfo->TitlePosDy;

			OutSpaceXFrame = structInfo->OutSpaceXFrame;
			OutSpaceYFrame = structInfo->OutSpaceYFrame;

			// 图例块标题注释符
			m_titleInfo = new TextAnnInfo((IntPtr)(&structInfo->TitleInfo)).Clone() as TextAnnInfo;


			// 注释符
			m_labelInfo = new TextAnnInfo((IntPtr)(&structInfo->LabelInfo)).Clone() as TextAnnInfo;

			// 样本块的分界线
			IntPtr ptrLineInfo = (IntPtr)(&structInfo->BlockBorderInfo);
			// The same local pointer is reused for both line blocks. Each new FullLineInfo must be
			// filled before ptrLineInfo is reassigned to the frame border.
			m_blockBorderInfo = new FullLineInfo();
			m_blockBorderInfo.PtrToStructure(ptrLineInfo);

			// 图例的匡
			ptrLineInfo = (IntPtr)(&structInfo->FrameBorderInfo);
			m_frameBorderInfo = new FullLineInfo();
			m_frameBorderInfo.PtrToStructure(ptrLineInfo);

        }

    }

    /// <summary>
    /// 等级图例信息
    /// </summary>
    public class GradeLegendInfo
    {
		#region 属性定义
		/// <summary>
		/// 图例类型
		/// </summary>
		public System.Int32 Type;
		/// <summary>
		/// 标注文字间隔值
		/// </summary>
		public System.Single OutSpaceLabel;
		/// <summary>
		/// 单位文字间隔值
		/// </summary>
		public System.Single OutSpaceUnit;
		/// <summary>
		/// 标题与块的间隔值
		/// </summary>
		public System.Single OutSpaceTitle;
		/// <summary>
		/// 图形区的间隔值
		/// </summary>
		public System.Single OutSpaceShape;
		/// <summary>
		/// 标题注释符定义(不要求用户操作的字段)
		/// </summary>
		private RalteTec.GeoObjects.Info.TextAnnInfo m_titleInfo;
		/// <summary>
		/// 标注文字注释符定义(不要求用户操作的字段)
		/// </summary>
		private RalteTec.GeoObjects.Info.TextAnnInfo m_labelInfo;
		#endregion

        /// <summary>
        /// 获得文字注解信息
        /// </summary>
        /// <returns></returns>
        public TextAnnInfo GetTitleInfo()
        {
            // Returns the stored reference. The result is null until SetTitleInfo or
            // PtrToStructure has run.
            return (null == m_titleInfo) ? null : m_titleInfo;
        }

        /// <summary>
        /// 设置文字注解信息
        /// </summary>
        /// <param name="info"></param>
        public void SetTitleInfo(TextAnnInfo info)
        {
            // A null argument is ignored and the current value stays.
            if (null == info)
            {
                return;
            }
            m_titleInfo = info;
        }

        /// <summary>
        /// 获得文字注解信息
        /// </summary>
        /// <returns></returns>
        public TextAnnInfo GetLabelInfo()
        {
            // Returns the stored reference. The result is null until SetLabelInfo or
            // PtrToStructure has run.
            return (null == m_labelInfo) ? null : m_labelInfo;
        }

        /// <summary>
        /// 设置文字注解信息
        /// </summary>
        /// <param name="info"></param>
        public void SetLabelInfo(TextAnnInfo info)
        {
            // A null argument is ignored and the current value stays.
            if (null == info)
            {
                return;
            }
            m_labelInfo = info;
        }

        /// <summary>
        /// Copies a native SGGradeLegendInfo. Type is copied as a full Int32, unlike the byte-cast
        /// type fields in the other settings classes. A zero pointer leaves everything unchanged.
        /// </summary>
        public unsafe void PtrToStructure(System.IntPtr ptr)
        {

			SGGradeLegendInfo* structInfo = null;

            if (ptr == System.IntPtr.Zero) return;

			structInfo = (SGGradeLegendInfo*)ptr.ToPointer();
			if (structInfo == null) return;

			Type = structInfo->Type;
			OutSpaceLabel = structInfo->OutSpaceLabel;
			OutSpaceUnit = structInfo->OutSpaceUnit;
			OutSpaceTitle = structInfo->OutSpaceTitle;
			OutSpaceShape = structInfo->OutSpaceShape;
			
			// 图例块标题注释符
			m_titleInfo = new TextAnnInfo((IntPtr)(&structInfo->TitleInfo)).Clone() as TextAnnInfo;

			// 注释符
			m_labelInfo = new TextAnnInfo((IntPtr)(&structInfo->LabelInfo)).Clone() as TextAnnInfo;
        }
    }


    /// <summary>
    /// 画布基类
    /// </summary>
    public abstract class Canvas: IDisposable
    {
        /// <remarks>Marshaling area.</remarks>
        protected unsafe GCanvas* m_native;

        /// <summary>Specify if the canvas was created without a native handle (<c>true</c>) or with a handle provided by the user (<c>false</c>).</summary>
        protected bool m_isFree;

        /// <summary>
        /// 画注记
        /// </summary>
        /// <param name="dot">画注点的坐标</param>
        /// <param name="text">注释文字内容</param>
        /// <param name="info">信息</param>
        /// <param name="tag">标识</param>
        /// <param name="reserve">保留,可以为null</param>
        /// <returns>成功添加要素类型到文档返回要素标识，否则返回-1</returns>
        public abstract long DrawAnn(Dot dot, string text, TextAnnInfo info, string tag, string reserve);
        
        /// <summary>
        /// 画点
        /// </summary>
        /// <param name="dot">画点的坐标</param>
        /// <param name="info">信息</param>
        /// <param name="tag">标识</param>
        /// <param name="reserve">保留,可以为null</param>
        /// <returns>成功添加要素类型到文档返回要素标识，否则返回-1</returns>
        public abstract long DrawPnt(Dot dot, PntInfo info, string tag, string reserve);

        /// <summary>
        /// 画面
        /// </summary>
        /// <param name="poly">有坐标的polygon</param>
        /// <param name="info">信息</param>
        /// <param name="tag">标识</param>
        /// <param name="reserve">保留,可以为null</param>
        /// <returns>成功添加要素类型到文档返回要素标识，否则返回-1</returns>
        public abstract long DrawReg(GeoPolygon poly, RegInfo info, string tag, string reserve);

        /// <summary>
        /// 画线
        /// </summary>
        /// <param name="line">有坐标数据的要线</param>
        /// <param name="info">信息</param>
        /// <param name="tag">标识</param>
        /// <param name="reserve">保留,可以为null</param>
        /// <returns>成功添加要素类型到文档返回要素标识，否则返回-1</returns>
        public abstract long DrawLin(GeoVarLine line, LinInfo info, string tag, string reserve);
 
        /// <summary>
        /// 在画布上画图片
        /// </summary>
        /// <param name="dot">画注点的坐标</param>
        /// <param name="filename">图片名称</param>
        /// <param name="info">图片属性</param>
        /// <param name="tag">标识</param>
        /// <param name="reserve">保留,可以为null</param>
        /// <returns>整型，成功添加要素类型到图形显示矩阵对应的文档返回要素标识，失败则返回－1</returns>
        public abstract long DrawImageFile(Dot dot, string filename, ImageAnnInfo info , string tag, string reserve);

 
        /// <summary>
        /// 创建一块画布
        /// </summary>
        /// <param name="handle">The canvas handler.</param>
		public unsafe Canvas(IntPtr handle)
        {
            // The handle is only stored, not copied or owned. The caller keeps the native canvas
            // alive for the lifetime of this object.
            m_native = (GCanvas*)handle.ToPointer();
            m_isFree = false;
        }

        /// <summary>
        /// 创建一块空画布
        /// </summary>
		public unsafe Canvas()
        {
            // A canvas built this way has no native pointer, so Handle returns IntPtr.Zero.
            m_native = null;
            m_isFree = true;
        }

	    private unsafe void FreeNative()
        {
			// Only the managed pointer is cleared; no native memory is released here. After this,
			// Handle returns IntPtr.Zero.
			m_native = null;
        }



        private void ReleaseNative()
        {
            FreeNative();
        }

        /// <summary>Native handle.</summary>
        public unsafe IntPtr Handle
        {
            // Wraps the raw pointer without adding any reference. The value is IntPtr.Zero for a
            // parameterless canvas or after Dispose.
            get { var ptr = new IntPtr(m_native); return ptr; }
        }


        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
			// Both branches end up clearing the pointer. The disposing flag only chooses which
			// path is taken.
			if (disposing)
            {
				ReleaseNative();
            }
            else
            {
                FreeNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // No finalizer is declared in this class. This call keeps the standard dispose pattern
            // intact for any subclass that adds one.
            GC.SuppressFinalize(this);
        }
    }

	/// <summary>
    /// 描述: 设备内存画布，可以用于打印等数据输出
    /// (接口基类 Canvas)
    /// </summary>
    public partial class DataCanvas : Canvas
    {
        /// <remarks>Marshaling area.</remarks>
        private unsafe CGDataCanvas* m_ptnative;

	    private void ReleaseNative()
        {
            FreeNative();
        }


        /// <summary>Native handle.</summary>
        public unsafe new IntPtr Handle
        {
			// Hides the base property but returns the same base pointer m_native. m_ptnative is
			// never exposed through it.
			get { var ptr = new IntPtr(m_native); return ptr; }
        }
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The finally block makes sure the base clears its pointer even if this class's
                // release step throws.
                try { ReleaseNative(); }
                finally { base.Dispose(true); }
            }
            else
            {
                try { FreeNative(); }
                finally { base.Dispose(false); }
            }
        }
    }
	/// <summary>
    /// 描述:显示画布，可以用于主窗口显示画布
    /// (接口基类 Canvas)
    /// </summary>
	public partial class DisplayCanvas : Canvas
    {
		private void ReleaseNative()
        {
            FreeNative();
        }

    /// <summary>Native handle.</summary>
	public new unsafe IntPtr Handle
    {
        // Hides the base property and returns the same base pointer.
        get { var ptr = new IntPtr(m_native); return ptr; }
    }
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
			// The base Dispose runs in finally, so the base pointer is cleared even if the local
			// release step throws.
			try { ReleaseNative(); }
            finally { base.Dispose(true); }
        }
        else
        {
            try { FreeNative(); }
            finally { base.Dispose(false); }
        }
    }
    }
}
