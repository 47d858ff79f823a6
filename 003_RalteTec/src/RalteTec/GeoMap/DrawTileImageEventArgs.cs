/*
 * Exposes the data of a tile-drawing event: the zoom level, the tile count as a long, and the row
 * and column totals. Each getter converts m_native to its CGDrawTileImageEventArgs pointer and
 * calls its own Module1 accessor, so values are read fresh on every get and nothing is cached.
 * With no pointer every getter returns 0, so a 0 can mean either no data or a real zero. Dispose
 * forwards to the handle.
 */
using System;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// 缓存切片事件参数
	/// </summary>
	public class DrawTileImageEventArgs : IDisposable
	{
		private readonly DrawTileImageEventArgsHandle m_native;
		private void ReleaseManagedState()
		{
		}

		/// <summary><para>当前正在获取的切片的地图层级。</para></summary>
		public unsafe int Zoom
		{
			get
			{
				int result;
				if ((CGDrawTileImageEventArgs*)this.m_native == null)
				{
					result = 0;
				}
				else
				{
					result = Module1.gda(DrawTileImageEventArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
		}

		/// <summary><para>当前层级的切片数量。</para></summary>
		public unsafe long TileCount
		{
			get
			{
				long result;
				// TileCount is the only long here; Row and Col come back as int from their own
				// accessors and are not combined with it.
				if ((CGDrawTileImageEventArgs*)this.m_native == null)
				{
					result = 0;
				}
				else
				{
					result = Module1.gcz(DrawTileImageEventArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
		}

		/// <summary><para>总的行数。</para></summary>
		public unsafe int Row
		{
			get
			{
				int result;
				if ((CGDrawTileImageEventArgs*)this.m_native == null)
				{
					result = 0;
				}
				else
				{
					result = Module1.gcy(DrawTileImageEventArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
		}

		/// <summary><para>总的列数。</para></summary>
		public unsafe int Col
		{
			get
			{
				int result;
				if ((CGDrawTileImageEventArgs*)this.m_native == null)
				{
					result = 0;
				}
				else
				{
					result = Module1.gcx(DrawTileImageEventArgsHandle.op_MemberSelection(this.m_native));
				}
				return result;
			}
		}

		/// <summary>
		/// ReleaseManagedState is private and empty. The finally still makes m_native.Dispose run
		/// when disposing is true, and a false argument releases nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseManagedState();
				}
				finally
				{
					this.m_native.Dispose();
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
