/*
 * Wraps a native CImgFile and maps tile coordinates to record numbers. The write methods copy a
 * managed byte array into a MemoryMalloc buffer, pass it to a Module1.CImgFile_* call, free it,
 * and report success only for a positive result. GetIndexByRowCol picks one of two layouts. In the
 * paged layout, m_GridInfo.GridType selects the formula, and the square and rect variants read
 * level bases from BFID_TBALE, so the matching builder must have filled it first. In the tile
 * layout, GetTileHeadInfo loads the per-level grids on first use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoDataBase
{
	public partial class ImgFile : IDisposable
	{
		/// <summary>
		/// Owns the CImgFile; disposing it frees the native object.
		/// </summary>
		private readonly NativeImgFileHandle m_native;
		/// <summary>
		/// Borrowed pointer copied from the DataStore, valid only until that store is disposed.
		/// </summary>
		private  unsafe CDataStore* m_pStore;
		/// <summary>
		/// When true, Close, SaveBlankImg, SaveImg, Update, Delete and Compress return true at once
		/// without calling native code.
		/// </summary>
		private bool m_ver;
		private bool m_TitleHdfver;
		private TileHeadInfo m_TileHeadInfo;
		/// <summary>
		/// Indexed by level; a null entry marks a level whose grid could not be read.
		/// </summary>
		private LevelGridInfo[] m_LevelGridInfo;
		private ImageInfo m_GridInfo;
		/// <summary>
		/// Entry k holds the number of records in all levels below k, so it is the first record
		/// number of level k.
		/// </summary>
		private List<long> BFID_TBALE;         //  方形文件分幅表
		private List<long> normalSquareTable;  //  普通规则构网时的序列

		/// <summary>
		/// Finds the pyramid level of a record number in a quadtree where level i holds 4^i cells.
		/// The loop adds up level sizes until the total passes the ID, then steps back to that
		/// level's base. For ID 7 the totals are 1, 5, 21; level 2 has base 5, so nPower is 2 and
		/// nRow is (7-5)/4, truncated to 0. IDs of 357913941 or more run past level 14 and leave
		/// both outputs unchanged.
		/// </summary>
		private unsafe void CalculatePowerRowCol(long int64GridID, int* nPower, int* nRow)
		{
			int i = 0;
			long currentID = 0;
			for (; i <= 14; i++)
			{
				currentID += (long) Math.Pow((double) 4, (double) i);
				if ((currentID - 1) >= int64GridID)
				{
					currentID -= (long) Math.Pow((double) 4, (double) i);
					*nPower = i;
					*nRow = (int) ((int64GridID - currentID)/Math.Pow((double) 2, (double) i));
					break;
				}
			}
		}

		
		/// <summary>
		/// Rounds with a 0.001 tolerance so values a hair off a whole number snap to it: 2.9995
		/// floors to 3, and 3.0005 ceils to 3.
		/// </summary>
		private  int ToLong(double size, [MarshalAs(UnmanagedType.U1)] bool bCeil)
		{
			int size2;
			if (bCeil)
				size2 = (int) Math.Ceiling(size - 0.001);
			else
				size2 = (int) Math.Floor(size + 0.001);

			return size2;
		}

		/// <summary>
		/// Widens LogicRect outward to whole cells of dx by dy anchored at the origin, with X
		/// counted rightward and Y counted downward from dOriginY. Origin (0,100), cell size 10 and
		/// a rect of x 12..27, y 55..83 give x 10..30 and y 50..90.
		/// </summary>
		private unsafe int CalCacheGridRange(D_RECT* LogicRect, double dOriginX, double dOriginY, 
                                              double dx, double dy, D_RECT* CacheGridRect)
		{
			CacheGridRect->xmin = dOriginX + ToLong((LogicRect->xmin - dOriginX)/dx, false)*dx;
			CacheGridRect->xmax = dOriginX + ToLong((LogicRect->xmax - dOriginX)/dx, true)*dx;
			CacheGridRect->ymin = dOriginY - ToLong((dOriginY - LogicRect->ymin)/dy, true)*dy;
			CacheGridRect->ymax = dOriginY - ToLong((dOriginY - LogicRect->ymax)/dy, false)*dy;
			return 1;
		}

		/// <summary>
		/// Gives the record number in a 0-based pyramid where level L has 2^L cells per edge and
		/// starts at (4^L-1)/3. Once a level is at least BigMapSize/Pageheigth cells wide, it is
		/// stored in square blocks of that edge, block rows first and row-major inside each block.
		/// Example: level 3 (8 per edge, base 21), block edge 4, row 5, col 6 gives 21+1*8*4=53,
		/// then +1*16=69, then +1*4+2=75.
		/// </summary>
		private long i_IndexByRowColNormal(int lLevel, int lRow, int lCol)
		{
			// 表格序列
			if (lLevel < 0)
				return -1;
			long index = -1;
			long baseIndex = 0;
			int nGridPerEdge = 0;
			int BigMapGridPerEdge = 0;
			long nDirIndex = 0;
			long nGridIndex = 0;
			baseIndex = (long) ((Math.Pow(4, lLevel) - 1)/3);
			nGridPerEdge = (int) Math.Pow(2, lLevel);
			BigMapGridPerEdge = m_GridInfo.BigMapSize/m_GridInfo.Pageheigth;
			if (lRow >= nGridPerEdge || lCol >= nGridPerEdge)
				return -1;
			if (nGridPerEdge >= BigMapGridPerEdge)  // 按照二级目录模式存储
			{
				nDirIndex = baseIndex + lRow/BigMapGridPerEdge*nGridPerEdge*BigMapGridPerEdge;
				nGridIndex = nDirIndex + lCol/BigMapGridPerEdge*BigMapGridPerEdge*BigMapGridPerEdge;
				index = nGridIndex + lRow%BigMapGridPerEdge*BigMapGridPerEdge + lCol%BigMapGridPerEdge;
			}
			else
			{
				index = baseIndex + lRow*nGridPerEdge + lCol;
			}

			return index;
		}

		/// <summary>
		/// Uses the same block scheme as the normal layout, but levels count from Beginlevel:
		/// relative level k has 2^k cells per edge and starts at BFID_TBALE[k]. Levels outside
		/// Beginlevel..Endlevel, and negative or too-large rows and columns, give -1.
		/// </summary>
		private long i_IndexByRowColSquare(int lLevel, int lRow, int lCol)
		{
			if (lLevel < m_GridInfo.Beginlevel || lLevel > m_GridInfo.Endlevel) return -1;
			long index = -1;
			long currIndex = 0;
			int nGridPerEdge = 0;
			int BigMapGridPerEdge = 0;
			long nDirIndex = 0;
			long nGridIndex = 0;
			currIndex = BFID_TBALE[lLevel - m_GridInfo.Beginlevel];
			nGridPerEdge = (int) Math.Pow(2, lLevel - m_GridInfo.Beginlevel);
			BigMapGridPerEdge = m_GridInfo.BigMapSize/m_GridInfo.Pageheigth;
			if (lRow < 0 || lCol < 0 || lRow >= nGridPerEdge || lCol >= nGridPerEdge)
				return -1;
			if (nGridPerEdge >= BigMapGridPerEdge)  // 按照二级目录模式存储
			{
				nDirIndex = currIndex + lRow/BigMapGridPerEdge*nGridPerEdge*BigMapGridPerEdge;
				nGridIndex = nDirIndex + lCol/BigMapGridPerEdge*BigMapGridPerEdge*BigMapGridPerEdge;
				index = nGridIndex + lRow%BigMapGridPerEdge*BigMapGridPerEdge + lCol%BigMapGridPerEdge;
			}
			else
			{
				index = currIndex + lRow*nGridPerEdge + lCol;
			}
			return index;
		}

		/// <summary>
		/// Level L has 5*2^L rows and twice as many columns, and starts at BFID_TBALE[L]. When
		/// blocking applies, the full blocks come first, then the columns right of the last full
		/// block column row by row, then the rows below the last full block row at full width.
		/// Example: level 0 (5 by 10) with block edge 4. Row 2, col 5 gives 16+2*4+1=25; row 2, col
		/// 9 gives 32+2*2+1=37; row 4, col 3 gives 32+4*2+3=43.
		/// </summary>
		private long i_IndexByRowColRect(int lLevel, int lRow, int lCol)
		{
			if (lLevel < 0 || lLevel >= 20) return -1;
			long index = -1;
			var currIndex = BFID_TBALE[lLevel];
			int BigMapGridPerEdge = 0;
			double nRow;          //  所属级总行数
			double nColInLevel;   //  所属级总列数
			BigMapGridPerEdge = m_GridInfo.BigMapSize/m_GridInfo.Pageheigth;
			nRow = 180 * Math.Pow(2, lLevel) / 36;
			nColInLevel = 2 * nRow;
			long nDirIndex = 0;
			long nGridIndex = 0;
			if (lRow >= nRow || lCol >= nColInLevel)
				return -1;
			if (nRow >= BigMapGridPerEdge)// 按照二级目录模式存储
			{
				int k1 = (int) nRow/BigMapGridPerEdge;
				int k2 = (int) nColInLevel/BigMapGridPerEdge;
				long k = 0;
				int endrow = k1*BigMapGridPerEdge - 1;
				int endcol = k2*BigMapGridPerEdge - 1;
				if (lRow <= endrow && lCol <= endcol)
				{
					long x = (int) Math.Floor(((double) lRow/BigMapGridPerEdge));
					k = (int) Math.Floor((double) lCol/BigMapGridPerEdge);
					nDirIndex = currIndex + x*k2*BigMapGridPerEdge*BigMapGridPerEdge + k*BigMapGridPerEdge*BigMapGridPerEdge;
					nGridIndex = nDirIndex + (lRow%BigMapGridPerEdge)*BigMapGridPerEdge + (lCol%BigMapGridPerEdge);
				}
				else if (lRow <= endrow && lCol > endcol)
				{
					k = currIndex + (long) k1*k2*BigMapGridPerEdge*BigMapGridPerEdge;
					nGridIndex = k + lRow*(int) (nColInLevel - endcol - 1) + lCol - endcol - 1;
				}
				else
				{
					k = currIndex + (long) k1*k2*BigMapGridPerEdge*BigMapGridPerEdge;
					long x = k + ((endrow + 1)*(int) (nColInLevel - endcol - 1));
					nGridIndex = x + (lRow - endrow - 1)*(int) nColInLevel + lCol;
				}
			}
			else
			{
				nGridIndex = currIndex + lRow*(int) nColInLevel + lCol;
			}
			index = nGridIndex;
			return index;
		}

		/// <summary>
		/// GridType values other than 0, 1 and 2 give -1.
		/// </summary>
		private long IndexByRowCol(int lLevel, int lRow, int lCol)
		{
			long index = -1;
			if (m_GridInfo.GridType == 0)
				index = i_IndexByRowColNormal(lLevel, lRow, lCol);
			else if (m_GridInfo.GridType == 1)
				index = i_IndexByRowColSquare(lLevel, lRow, lCol);
			else if (m_GridInfo.GridType == 2)
				index = i_IndexByRowColRect(lLevel, lRow, lCol);
			return index;
		}

		#region 创建索引 
		// int介数10以内的前置相加，比如属于5级，则2个int相加组成int64
		private int i_CreateIndexTableSquare()
		{
			if (m_GridInfo.Beginlevel < 0 || m_GridInfo.Beginlevel > 20) return -1;
			long currID = 0;
			BFID_TBALE.Add(0);
			for (int i = m_GridInfo.Beginlevel; i <= 20; i++)
			{
				currID += (long) Math.Pow(4, i - m_GridInfo.Beginlevel);
				BFID_TBALE.Add(currID);
			}
			return 1;
		}

		/// <summary>
		/// Appends 0, then running totals of 5*2^(i-1) rows times twice that many columns for i
		/// from 1 to 20, giving 0, 50, 250, .... These match the level sizes i_IndexByRowColRect
		/// uses, and Beginlevel is only range-checked here.
		/// </summary>
		private int i_CreateIndexTableRect()
		{
			if (m_GridInfo.Beginlevel < 0 || m_GridInfo.Beginlevel > 20) return -1;
			long currID = 0;
			BFID_TBALE.Add(0);
			for (int i = 1; i <= 20; i++)
			{
				long nRow = (long) (180*Math.Pow(2, i - 1)/36);
				long nColInLevel = nRow*2;
				currID += nRow*nColInLevel;
				BFID_TBALE.Add(currID);
			}

			return 1;
		}

		/// <summary>
		/// Fills normalSquareTable with (4^i-1)/3 for levels 0 to 19: 0, 1, 5, 21, ....
		/// </summary>
		private int i_CreateIndexTableNormal()
		{
			//这个应该是基于0级的
			long currID = 0;
			for (int i = 0; i < 20; i++)
			{
				currID = (long) ((Math.Pow(4, i) - 1)/3);
				normalSquareTable.Add(currID);
			}

			return 1;
		}

		#endregion

		#region IDisposable Members

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Close()
		{
		   if ( (CImgFile*)m_native == null )
				return false;

             if(m_ver)
                return true;

			int iret = 0;
			iret = Module1.CImgFile_Close( m_native );
			return iret > 0 ? true : false;

		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SaveBlankImg(byte[] data)
		{
			if( (CImgFile*)m_native == null || data == null )
				return false;

            if (m_ver)
                return true;
			sbyte* pBuffer = null;
			int m_dwTmsLen = data.Length;
			// The bytes go into an unmanaged buffer that is freed right after the native call,
			// whatever its result.
			pBuffer = ( sbyte* )Module1.MemoryMalloc( ( uint )m_dwTmsLen );

			if( pBuffer == null )
				return false;

            IntPtr  ptr = (IntPtr)pBuffer;
			Marshal.Copy( data, 0, ptr, m_dwTmsLen );

			int iret = Module1.CImgFile_InsertBlank( m_native, pBuffer, m_dwTmsLen );
			Module1.MemoryFree( pBuffer );
			return iret > 0 ? true : false;
		}
		
		[return: MarshalAs( UnmanagedType.U1 )]
		public unsafe bool SaveImg( long id, byte[] data )
		{
			if( (CImgFile*)m_native == null || data == null )
				return false;

            if (m_ver)
                return true;

			sbyte* pBuffer = null;

			int m_dwTmsLen = data.Length;
			pBuffer = ( sbyte* )Module1.MemoryMalloc( ( uint )m_dwTmsLen );

			if( pBuffer == null )
				return false;

            IntPtr ptr = (IntPtr)pBuffer;
			Marshal.Copy( data, 0, ptr, m_dwTmsLen );

			int iret = Module1.CImgFile_Insert( m_native, id, pBuffer, m_dwTmsLen );

			Module1.MemoryFree( pBuffer );
			return iret > 0 ? true : false;
		}
		[return: MarshalAs( UnmanagedType.U1 )]
		public unsafe bool Update(long id, byte[] data)
		{
			if( (CImgFile*)m_native == null  || data == null )
				return false;

            if (m_ver)
                return true;

			sbyte* pBuffer = null;
			int m_dwTmsLen = data.Length;
			pBuffer = ( sbyte* )Module1.MemoryMalloc( ( uint )m_dwTmsLen );

			if( pBuffer == null )
				return false;

            IntPtr ptr = (IntPtr)pBuffer;
			Marshal.Copy( data, 0, ptr, m_dwTmsLen );

			int iret = Module1.CImgFile_Update( m_native, id, pBuffer, m_dwTmsLen );

			Module1.MemoryFree( pBuffer );
			return iret > 0 ? true : false;
		}

		//删除位图（号未必存在）
		[return: MarshalAs( UnmanagedType.U1 )]
		public unsafe bool Delete( long id )
		{
			if( (CImgFile*)m_native == null )
				return false;

            if (m_ver)
                return true;

			int iret = Module1.CImgFile_DeleteAt( m_native, id );
			return iret > 0 ? true : false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Compress()
		{
			if( (CImgFile*)m_native == null )
				return false;

            if (m_ver)
                return true;

            int iret = Module1.CImgFile_CompactImg(m_native);
			return iret > 0 ? true : false;
		}

		/// <summary>
		/// 判断是否是瓦片存储模式版本（V4断裂缝的版本）
		/// </summary>
		/// <returns>是返回true,否则返回false</returns>
		[return: MarshalAs( UnmanagedType.U1 )]
		public bool IsTileHDFVersion()
		{
			return m_TitleHdfver;
		}

		/// <summary>
		/// 返回某一级、某一行、某一列的记录号
		///   (对象内部自动判断是瓦片存储式还是普通方式)
		/// </summary>
		/// <param name="lLevel">级数 </param>
		/// <param name="lRow">行数 </param>
		/// <param name="lCol">列数</param>
		/// <returns>索引，返回记录序号，为-1表示无效</returns>
		public long GetIndexByRowCol(int lLevel, int lRow, int lCol)
		{
			// In the paged layout, missing grid info or a file flagged "Only For Images!" has no
			// tile grid, so the result is -1.
			if (!m_TitleHdfver)//原分页存储模式
			{
				if (m_GridInfo == null || m_GridInfo.Flag == "Only For Images!")
					return -1;

				long index = -1;
				if (m_GridInfo.GridType == 0)
					index = i_IndexByRowColNormal(lLevel, lRow, lCol);
				else if (m_GridInfo.GridType == 1)
					index = i_IndexByRowColSquare(lLevel, lRow, lCol);
				else if (m_GridInfo.GridType == 2)
					index = i_IndexByRowColRect(lLevel, lRow, lCol);
				return index;
			}
			else	//瓦片存储模式
			{
				// The tile head is loaded on first use. If the file has none, every call repeats
				// the attempt and returns -1.
				if (m_TileHeadInfo == null)
					GetTileHeadInfo();
				if (m_TileHeadInfo == null)
					return -1;
				if (m_LevelGridInfo == null || m_LevelGridInfo.Length == 0 || lLevel < 0 || lLevel >= m_LevelGridInfo.Length)
					return -1;
				LevelGridInfo LevelGridInfoLevel = m_LevelGridInfo[lLevel];
				if (LevelGridInfoLevel == null)
					return -1;
				lRow = lRow - m_LevelGridInfo[lLevel].offsetRow;
				lCol = lCol - m_LevelGridInfo[lLevel].offsetCol;
				long nGridID = -1;
				int BigMapGridSize = m_TileHeadInfo.groupSize/m_TileHeadInfo.lTileWidth;  //大瓦片包含的小瓦片个数
				int iRowBigGrid = lRow/BigMapGridSize;      //行索引属于第N个大瓦片
				int iColBigGrid = lCol/BigMapGridSize;      //列索引属于第N个大瓦片
				int offsetRow = lRow%BigMapGridSize;        //在大瓦片索引中需要的偏移量
				int offsetCol = lCol%BigMapGridSize;
				// Each full group row covers group-edge rows of col tiles, and each earlier group
				// in the same row covers group-edge squared tiles. Example: group edge 4, a 10 by
				// 10 level at base 0, row 5, col 9 lies in group (1,2) at 40+32=72. Group column 2
				// is the last, partial one, 2 tiles wide, so the result is 72+2*1+1=75. Row 9, col
				// 3 lies in the last group row and is simply 9*10+3=93.
				long currGridID = m_LevelGridInfo[lLevel].baseIndex + iRowBigGrid*BigMapGridSize*m_LevelGridInfo[lLevel].col + BigMapGridSize*BigMapGridSize*iColBigGrid;
				//如果行拖到尾,并且不是最后最后一个大瓦片,存在分组不满的情况
				//如果列拖到尾,行不在尾,存在中间的大瓦片分组不满的情况
				//如果列拖到尾,行在尾,最后一个大瓦片,此时是连续的,和第一种情况一致
				if (iColBigGrid == m_LevelGridInfo[lLevel].col/BigMapGridSize && iRowBigGrid != m_LevelGridInfo[lLevel].row/BigMapGridSize)
				{
					nGridID = currGridID + (m_LevelGridInfo[lLevel].col - iColBigGrid*BigMapGridSize)*offsetRow + offsetCol;
				}
				else if (iRowBigGrid == m_LevelGridInfo[lLevel].row/BigMapGridSize)
				{
					nGridID = m_LevelGridInfo[lLevel].baseIndex + lRow*m_LevelGridInfo[lLevel].col + lCol;
				}
				else
				{
					nGridID = currGridID + BigMapGridSize*offsetRow + offsetCol;
				}
				return nGridID;
			}
		}

		/// <summary>
		/// 建立层级瓦片图的前置索引
		/// </summary>
		/// <param name="size">分组文件大小</param>
		/// <returns>成功返回true，否则返回false 注意：建库时需调用该函数</returns>
		[return: MarshalAs( UnmanagedType.U1 )]
		public unsafe bool BuildLevelIndex( long size )
		{
			// Sizes below 1 are refused; the value is passed on as a uint.
			if( (CImgFile*)m_native == null || size < 1 )
				return false;

            int iret = Module1.CImgFile_BuildLevelIndex( m_native, ( uint )size );
			return iret > 0 ? true : false;
		}

		//函数名	： 	GetLastRecordNo
		//功能		：	returns the number record of the last bitmap that inserted
		//返回值	：	int64 .The record# 

		public unsafe long GetLastRecordNo()
		{
			if( (CImgFile*)m_native == null )
				return 0;

			long id = Module1.CImgFile_GetLastRecordNo( m_native );
			return id;
		}

		public void ReleaseResources()
		{

		}

		protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool b)
		{
			if (b) {
			   try {
                  ReleaseResources();
               } finally {
                  // Placed in finally so the CImgFile is freed even if ReleaseResources throws.
                  m_native.Dispose();
			   }
            }
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		/// <summary>
		/// An image file of the given data store; its native object is created here and freed with
		/// this object. The store is not freed with it.
		/// </summary>
		public unsafe ImgFile(DataStore store)
		{
			// The handle owns the new CImgFile from the start, because its constructor sets the
			// free flag.
			m_native = new NativeImgFileHandle(Module1.gdb_New<CImgFile>());
			m_pStore = (store == null) ? null : (CDataStore*)store.Handle.ToPointer();
			BFID_TBALE = new List<long>();
			normalSquareTable = new List<long>();
		}

		/// <summary>
		/// Reads the tile head and the grid of each level from the file; both stay null when the file
		/// holds no tile head.
		/// </summary>
		private unsafe void GetTileHeadInfo()
		{
			if ((CImgFile*)m_native == null)
				return;
			int tileWidth = 0, tileHeight = 0, groupSize = 0, levelCount = 0;
			// A failed query or a negative level count leaves both fields as they were.
			if (Module1.CImgFile_GetTileHead(m_native, &tileWidth, &tileHeight, &groupSize, &levelCount) <= 0 || levelCount < 0)
				return;
			TileHeadInfo head = new TileHeadInfo();
			head.lTileWidth = tileWidth;
			head.lTileHeight = tileHeight;
			head.groupSize = groupSize;
			// A level count of 0 gives an empty array, which GetIndexByRowCol treats as having no
			// levels and answers with -1.
			LevelGridInfo[] levels = new LevelGridInfo[levelCount];
			for (int i = 0; i < levelCount; i++)
			{
				long baseIndex = 0;
				int row = 0, col = 0, offsetRow = 0, offsetCol = 0;
				// A level whose grid query fails stays null, and lookups on it give -1.
				if (Module1.CImgFile_GetLevelGrid(m_native, i, &baseIndex, &row, &col, &offsetRow, &offsetCol) > 0)
				{
					LevelGridInfo level = new LevelGridInfo();
					level.baseIndex = baseIndex;
					level.row = row;
					level.col = col;
					level.offsetRow = offsetRow;
					level.offsetCol = offsetCol;
					levels[i] = level;
				}
			}
			m_TileHeadInfo = head;
			m_LevelGridInfo = levels;
		}
	}
	public class ImageInfo
	{
		public string Flag;
		public string Version;
		public int LastOpt;
		/// <summary>
		/// Divided by Pageheigth to get the block edge, in cells, that the paged formulas use.
		/// </summary>
		public int BigMapSize;
		public int StartfileID;
		public int LastfileID;
		public int Pageheigth;
		public int Pagewidth;
		public int Filetype;
		public int Pagesizeindex;
		public int Beginlevel;
		public int Endlevel;
		public int Beginfromrow;
		public int Begintorow;
		public int Endtorow;
		public int Fontquality;
		public int Jpgrate;
		public int Bkcolor;
		public bool BPalette;
		public string Title;
		public string Subject;
		public string Author;
		public string Sort;
		public string Keyword;
		public string Remark;
		public string Label;
		public double XMin;
		public double YMin;
		public double XMax;
		public double YMax;

		/// <summary>
		/// 0 selects the normal pyramid, 1 the square layout counted from Beginlevel, and 2 the
		/// rectangular layout that starts at 5 by 10.
		/// </summary>
		public int GridType;  //存储方式

		//	附加的信息与功能函数
		public int ImgHDFVersion;   //  0 or GE:GIS系列的gds, 1:V4.9切片索引系列的gds  2: 最大5G的版本
		public int ImgFormat;	    //	0-光栅影像RasterImage，1-光栅地图RasterMap

	}
}
