/*
 * Looks up pooled native objects by URL. Each static method copies the URL to an unmanaged ANSI
 * string, asks an ObjectPool_* function, frees the string and wraps any non-zero result. Null or
 * empty URLs and zero results give false or null. The other classes are plain data for tile
 * pyramids; ImgFile fills LevelGridInfo from the native file and uses it to compute record
 * numbers.
 */
using RalteTec.GeoObjects.Geometry;
using System;
using System.IO;

namespace RalteTec.GeoDataBase
{
	//------------------------------------------------------------------------------------------
	/// <summary>
	/// 地理数据库资源路径解析管理帮助类
    /// Url：协议://[IP:PORT[/DBName]]
    /// 协议包括smdbs、smdb、sgdbs、sgdbs、ds:GDB、ds:File
    /// 实际使用过程中可能[IP:PORT[/DBName]]、[/DBName]可以不用
	/// </summary>
	//------------------------------------------------------------------------------------------
	public class GDBPUrlParse
	{
		/// <summary>
		/// 实时确定Xcls是否存在,注意判断Xcls，图幅图层的存在有可能在短时间内动态发生变化导致判断的不确定性
		/// 系统自动确保原数据库文件存在
		/// 图层存在由上层ImageStoreDB检查生成，对象层相应待加入
		/// </summary>
		/// <param name="url">传入的图层url值</param>
		/// <returns>存在返回true,否则返回false</returns>
		public static unsafe bool IsXclsExist(string url)
		{
			bool bRel = false;
            if (!string.IsNullOrEmpty(url))
			{
				sbyte* pStr = Module1.ManagedString2UnmanagedStringA(url);
				// Any positive native result counts as existing.
				bRel = Module1.ObjectPool_XClsIsExist(pStr) > 0 ? true : false;
				Module1.MemoryFree(pStr);
				pStr = null;
			}
			return bRel;
		}
		/// <summary>
		/// 获取服务器
		/// </summary>
		public static unsafe Server GetServer(string url)
		{
			Server rel = null;
			rel = null;
            if (!string.IsNullOrEmpty(url))
			{
				sbyte* pStr = Module1.ManagedString2UnmanagedStringA(url);
				// The native server comes back as an int: zero means not found, and any other
				// value becomes the IntPtr handed to Server.
				int pNativeServer = Module1.ObjectPool_GetGDBSvr(pStr);
				Module1.MemoryFree(pStr);
				pStr = null;

				if (pNativeServer != 0)
				{
					var dp = new IntPtr(pNativeServer);
					rel = new Server(dp);
				}
			}
			return rel;
		}

		/// <summary>
		/// 获取数据库
		/// </summary>
		public static unsafe DataBase GetDataBase(string url)
		{
			DataBase rel = null;
			rel = null;
            if (!string.IsNullOrEmpty(url))
			{
				sbyte* pStr = Module1.ManagedString2UnmanagedStringA(url);
				int pNativeDb = Module1.ObjectPool_GetGDB(pStr);
				Module1.MemoryFree(pStr);
				pStr = null;

				if (pNativeDb != 0)
				{
					var dp = new IntPtr(pNativeDb);
					rel = new DataBase(dp);
				}
			}
			return rel;
		}



	}


	#region 切片
	/// <summary>
	/// 瓦片头文件信息
	/// </summary>
	public class TileHeadInfo
	{
		/// <summary>
		/// ImgFile.GetTileHeadInfo sets only lTileWidth, lTileHeight and groupSize.
		/// GetIndexByRowCol divides groupSize by lTileWidth to get tiles per group edge, so
		/// 1024/256 gives 4.
		/// </summary>
		public int lTileHeight;				//	瓦片高度
		public int lTileWidth;					//	瓦片宽度
		public int lTileType;					//	构网方式 =0 逻辑规则构网 =1 瓦片在不规则矩形内构网
		public int lBeginLevel;				//	起始级数设为-1
		public int lEndLevel;					//	终止级数
		public double dOriginX;				//	逻辑构网点为瓦片原点
		public double dOriginY;
		public double xMin;
		public double yMin;
		public double xMax;
		public double yMax;
		public TileLevelInfo[] Levels;
		public int imgQuality;               //  图像质量标准
		public int gifTransparentFlag;		 //  gif图片透明标志
		public int jpgCompactRate;			 //	JPG压缩比
		public int bkClr;					 //	背景色
		public int qualityMode;				 //	质量模式
		public bool chgPal;                  //	改动调色板标志   GIF专用
		public int groupSize;                //  分组大小
		public string sTitle;
		public string sAuthor;
		public string sRemark;
	}

	/// <summary>
	/// 瓦片图文件每级信息结构
	/// </summary>
	public class TileLevelInfo
	{
		public Rect tileLogicRect;			//	瓦片逻辑范围
		public double dScale;					//	比例尺，为，宽/Height值
		public double dxTileLogic;				//	每个瓦片的宽与行数的商（即X方向每格代表的逻辑单位数）
		public double dyTileLogic;				//	每个瓦片的高与列数的商 	
		public int lBeginRow;				//	当前级各瓦片相对Y轴的起始逻辑行值（左上角的第1行值，方便整幅瓦片图逻辑值的确定
		public int lEndRow;					//	当前级各瓦片相对Y轴的终止逻辑行值 (左上角的第1行值，方便整幅瓦片图逻辑值的确定
	}


	/// <summary>
	/// 内部辅助类
	/// </summary>
	internal class LevelGridInfo
	{
		/// <summary>
		/// Record number of the level's first tile, the one row 0, column 0 maps to after the
		/// offsets are applied.
		/// </summary>
		public long baseIndex;
		/// <summary>
		/// Level size in tiles. GetIndexByRowCol compares row/group and col/group with these to
		/// find the last, possibly partial, group row and group column.
		/// </summary>
		public int row;
		public int col;
		/// <summary>
		/// Subtracted from the requested row and column so that indexing starts at the level's own
		/// origin.
		/// </summary>
		public int offsetRow;
		public int offsetCol;

	}
	#endregion
}
