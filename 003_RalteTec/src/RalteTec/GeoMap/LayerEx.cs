namespace RalteTec.GeoMap
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using RalteTec.GeoDataBase;
    using RalteTec.GeoObjects.Info;


	/// <summary>
	/// 选择集结构信息
	/// </summary>
        public class SelectSetItem:IDisposable
        {
  private Boolean m_isFree;
  private MapLayer m_player;
  private System.Collections.Generic.List<long> m_ids;
            /// <summary>
            /// RalteTec.GeoMap.SelectSetItem 构造
            /// </summary>
        public SelectSetItem()
        {
			m_player = null;
			m_ids = null;
        }

        private void Destroy()
        {
            delete();
        }
			/// <summary>
			/// Dispose only clears references; the list is emptied in place, so any caller holding
			/// the same list sees it cleared too.
			/// </summary>
			private   void delete()
			{
				m_player = null;
				if (m_ids != null)
				m_ids.Clear();
			}

		/// <summary>
		/// 图层指针对象
		/// </summary>
        [SettingsBindable(true)]
        public MapLayer Layer
		{
			get
			{
				return m_player; 
			}
			set
			{
				m_player = value; 
			}
		}

			/// <summary>
			/// 要素编号列表
			/// </summary>
        public System.Collections.Generic.List< System.Int64> IDList
        {
            get
            {
                return m_ids;
            }
            set
            {
                // Assigning null is ignored and keeps the current list, so IDList is null only
                // until a list is first assigned.
                if (value == null)
                   {}
                   else
				m_ids = value;
            }
        }


        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
			    Destroy();
            }
            else
            {
                delete();
            }

        }

        public void Dispose()
        {
			Dispose(true);
			System.GC.SuppressFinalize(this);
        }
    }


	/// <summary>
	/// 选择集结构信息
	/// </summary>
        public class SelectOption
	{
		/// <summary>
		/// 选择图层控制
		/// </summary>
        public SelectLayerControl LayerCtrl;
		/// <summary>
		/// 数据类型选择
		/// </summary>
        public SelectDataType DataType;
		/// <summary>
		/// 选择方式
		/// </summary>
        public SelectMode SelMode;
		/// <summary>
		/// 选择集和方式
		/// </summary>
        public UnionMode UnMode;
	}


	/// <summary>
	/// 自由子图中使用的图层状态
	/// </summary>

        public class LayerInfo
	{
		/// <summary>
		/// 图层状态定议
		/// </summary>
        public int LayerNo;
		/// <summary>
		/// 层开关状态
		/// </summary>
        public int LaySwitch;
		/// <summary>
		/// 层象素颜色
		/// </summary>
        public int LayColor;
		/// <summary>
		/// 最小可见比例号
		/// </summary>
        public double RateMin;
		/// <summary>
		/// 最大可见比例号
		/// </summary>
        public double RateMax;

		/// <summary>
		/// RalteTec.GeoMap.LayerInfo 构造
		/// </summary>
        public LayerInfo()
		{
			LayerNo = 0;
			LaySwitch = 0;
			// The default pixel colour is index 7, while other defaults are zero.
			LayColor = 7;
			RateMin = 0;
			RateMax = 0;
		}
	}


	/// <summary>
	/// 自由子图展示类型信息
	/// </summary>
        public class SNodeDispInfo
	{
		/// <summary>
		/// ISql_Field的从属类型
		/// </summary>
		public int SFClsID;
		/// <summary>
		/// 是否显示
		/// </summary>
		public int DspState;
		/// <summary>
		/// 是否显示节点编号
		/// </summary>
		public Boolean IsDspNodeID;
		/// <summary>
		/// 显示比例
		/// </summary>
		public double DspPercent;
		/// <summary>
		/// 是否使用子图层开关
		/// </summary>
		public Boolean BLayer;
		/// <summary>
		/// 子图层数量
		/// </summary>
		public int LayerNum;
		/// <summary>
		/// 子图层状态的数组
		/// </summary>
                public System.Collections.Generic.List<LayerInfo> LayerList;
		/// <summary>
		/// 点状态符号
		/// </summary>
                public PntInfo PntInf;
		/// <summary>
		/// 是否使用点状态符号
		/// </summary>
		public Boolean IsUsePntInf;
		/// <summary>
		/// 是否使用原始符号
		/// </summary>
		public Boolean IsOrigalDsp;
		/// <summary>
		/// 是否使用点的指定大小
		/// </summary>
		public Boolean IsFixSize;
		/// <summary>
		/// 是否使用点的固定笔宽
		/// </summary>
		public Boolean IsFixPen;

		/// <summary>
		/// RalteTec.GeoMap.SNodeDispInfo 构造
		/// </summary>
        public SNodeDispInfo()
		{
			SFClsID = 0;
			// Nodes are shown by default (1), at full scale (DspPercent 1).
			DspState = 1;
			IsDspNodeID = false;
			DspPercent = 1;
			BLayer = false;
			LayerNum = 0;
			IsUsePntInf = true;
			IsOrigalDsp = false;
			IsFixSize = true;
			IsFixPen = true;
			// Default point symbol 73 at size 1x1 with three 0.5 pen widths; CNodeDispInfo uses
			// the same values but different outline colours.
			PntInf = new PntInfo();
			if (PntInf != null)
			{
				PntInf.SymID = 73;
				PntInf.Height = 1;
				PntInf.Width = 1;
				PntInf.OutPenW[0] = 0.5f;
				PntInf.OutPenW[1] = 0.5f;
				PntInf.OutPenW[2] = 0.5f;
				PntInf.OutClr[0] = 1;
				PntInf.OutClr[1] = 6;
				PntInf.OutClr[2] = 3;
			}

			// LayerList starts empty with capacity 10 and is not kept in step with LayerNum.
			LayerList = new  System.Collections.Generic.List< LayerInfo > (10);
		}
	}


	/// <summary>
	/// 管线管点展示类型信息
	/// </summary>
        public class CNodeDispInfo
	{
		/// <summary>
		/// ISql_Field的从属类型
		/// </summary>
		public int SFClsID;
		/// <summary>
		/// 是否显示
		/// </summary>
		public int DspState;
		/// <summary>
		/// 是否显示节点编号
		/// </summary>
		public Boolean IsDspNodeID;
		/// <summary>
		/// 是否显示窨井图像中的管线
		/// </summary>
		public Boolean IsDspPipeInWell;
		/// <summary>
		/// 显示比例
		/// </summary>
		public double DspPercent;
		/// <summary>
		/// 是否使用子图层开关
		/// </summary>
		public Boolean BLayer;
		/// <summary>
		/// 子图层数量
		/// </summary>
		public int LayerNum;
		/// <summary>
		/// 子图层状态的数组
		/// </summary>
                public System.Collections.Generic.List<LayerInfo> LayerList;
		/// <summary>
		/// 点状态符号
		/// </summary>
                public PntInfo PntInf;
		/// <summary>
		/// 是否使用点状态符号
		/// </summary>
		public Boolean IsUsePntInf;
		/// <summary>
		/// 是否使用原始符号
		/// </summary>
		public Boolean IsOrigalDsp;
		/// <summary>
		/// 是否使用点的指定大小
		/// </summary>
		public Boolean IsFixSize;
		/// <summary>
		/// 是否使用点的固定笔宽
		/// </summary>
		public Boolean IsFixPen;

		/// <summary>
		/// RalteTec.GeoMap.CNodeDispInfo 构造
		/// </summary>
        public CNodeDispInfo()
		{
			SFClsID = 0;
			DspState = 1;
			IsDspNodeID = false;
			IsDspPipeInWell = false;
			DspPercent = 1;
			BLayer = false;
			LayerNum = 0;
			IsUsePntInf = true;
			IsOrigalDsp = false;
			IsFixSize  = true;
			IsFixPen   = true;
			PntInf = new PntInfo();
			if (PntInf != null)
			{
				PntInf.SymID     = 73;
				PntInf.Height    = 1;
				PntInf.Width     = 1;
				PntInf.OutPenW[0] = 0.5f;
				PntInf.OutPenW[1] = 0.5f;
				PntInf.OutPenW[2] = 0.5f;
				// The outline colours 6, 5 and 3 differ from SNodeDispInfo's 1, 6 and 3, which
				// keeps the two node kinds apart.
				PntInf.OutClr[0] = 6;
				PntInf.OutClr[1] = 5;
				PntInf.OutClr[2] = 3;
			}

			LayerList = new  System.Collections.Generic.List< LayerInfo > (10);
		}
	}
}
