/*
 * Exposes the result of an edge-join operation by reading and writing fields of a native CheckInf
 * structure reached through the CheckInfHolder field. Every property except Handle first casts the
 * holder to CheckInf* and checks it for null. On null, getters return null, 0, false or an empty
 * string, and setters do nothing. Line objects and the join point come back as new managed objects
 * built from the native fields. Native memory is released only by disposing the holder through
 * Dispose().
 */
using System;
using RalteTec.GeoDataBase;
using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoMap.EditUtility
{
	/// <summary>
	/// 接边操作返回的数据结构
	/// </summary>
	public class JoinEdgeInfo:IDisposable
	{
		/// <summary>
		/// 与本机交互的数据结构
		/// </summary>
		private readonly CheckInfHolder m_native;


		/// <summary>
		/// 获取本机数据指针
		/// </summary>
		public unsafe IntPtr Handle 
		{ 
			get
			{
				return new IntPtr ((CheckInf*)m_native);
			}
		}

		/// <summary>
		/// 能够接到的左侧线对象
		/// </summary>
		public unsafe SFeatureCls LeftLin
		{
			get
			{
				// A null native line pointer comes back as null rather than as a wrapper around a
				// null handle.
				if((CheckInf*)m_native == null || ((CheckInf*)m_native)->LeftLin == null)
					return null;
				return new SFeatureCls(new IntPtr( ((CheckInf*)m_native)->LeftLin));
			}
			set
			{
				if((CheckInf*)m_native == null)
					return;
				((CheckInf*)m_native)->LeftLin = value == null ? null : (CSFeatureCls*)value.Handle.ToPointer();
			}
		}

		/// <summary>
		/// 能够接到的右侧线对象
		/// </summary>
		public unsafe SFeatureCls RightLin
		{
			get
			{
				if ((CheckInf*)m_native == null || ((CheckInf*)m_native)->RightLin == null)
					return null;
				return new SFeatureCls(new IntPtr(((CheckInf*)m_native)->RightLin));
			}
			set
			{
				if ((CheckInf*)m_native == null)
					return;
				((CheckInf*)m_native)->RightLin = value == null ? null : (CSFeatureCls*)value.Handle.ToPointer();
			}
		}

		/// <summary>
		/// LeftLin的OID
		/// </summary>
		public unsafe int LeftOID
		{
			get
			{
				if ((CheckInf*)m_native == null)
					return 0;
				return (int)((CheckInf*)m_native)->iLeftId;
			}
			set
			{
				if ((CheckInf*)m_native == null)
					return;
				((CheckInf*)m_native)->iLeftId = value;
			}
		}

		/// <summary>
		/// RightLin的OID
		/// </summary>
		public unsafe int RightOID
		{
			get
			{
				if ((CheckInf*)m_native == null)
					return 0;
				return (int)((CheckInf*)m_native)->iRightId;
			}
			set
			{
				if ((CheckInf*)m_native == null)
					return;
				((CheckInf*)m_native)->iRightId = value;

			}
		}

		/// <summary>
		/// 矢量线接边点的坐标
		/// </summary>
		public unsafe Dot NearDot
		{
			get
			{
				if ((CheckInf*)m_native == null)
					return null;

				// Builds a new Dot from the stored x and y, so changing the returned Dot does not
				// change the native point.
				return new Dot(((CheckInf*)m_native)->gdNearDot.x, ((CheckInf*)m_native)->gdNearDot.y);
			}
			set
			{
				// A null value is ignored, so the stored point keeps its old coordinates.
				if ((CheckInf*)m_native == null || value == null)
					return ;

				((CheckInf*)m_native)->gdNearDot.x = value.X;
				((CheckInf*)m_native)->gdNearDot.y = value.Y;
			}
		}

		/// <summary>
		/// 线首尾顺序
		/// </summary>
		public unsafe bool FirstLeft 
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				if ((CheckInf*)m_native == null)
					return false;
				// Any non-zero native value reads as true; the setter writes only 1 or 0.
				return (((CheckInf*)m_native)->bFirstLeft != 0?(System.Byte)1:(System.Byte)0 )!=0;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				if ((CheckInf*)m_native == null)
					return;
				((CheckInf*)m_native)->bFirstLeft = value == true ? 1 : 0;
			}
		}

		/// <summary>
		/// 线首尾顺序
		/// </summary>
		public unsafe bool FirstRight
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				if ((CheckInf*)m_native == null)
					return false;
				return (((CheckInf*)m_native)->bFirstRight != 0?(System.Byte)1:(System.Byte)0 )!=0;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				if ((CheckInf*)m_native == null)
					return;
				((CheckInf*)m_native)->bFirstRight = value == true ? 1 : 0;
			}
		}

		/// <summary>
		/// 接边后的输出文字信息
		/// </summary>
		public unsafe string Description
		{
			get
			{
				if ((CheckInf*)m_native == null)
					return string.Empty;

				return Module1.UnManagedString2ManagedStringA(((CheckInf*)m_native)->c_Info);
			}
			set
			{
				if ((CheckInf*)m_native == null)
					return;
				// Clears the whole 128-byte buffer first, so no bytes from the previous text
				// remain after a shorter string.
				Module1.memset(((CheckInf*)m_native)->c_Info, 0, 128);
				if(value != null)
				{
					var szInfo = Module1.ManagedString2UnmanagedStringA(value);
					if (szInfo != null)
					{
						// Copies at most 127 bytes, leaving the last zeroed byte as the
						// terminator; a 200-byte string keeps only its first 127 bytes.
						var uiLenInfo = Math.Min(127u, Module1.strlen(szInfo));
						Module1.memcpy(((CheckInf*)m_native)->c_Info, (void*)szInfo, uiLenInfo);
					}
					// Frees the temporary unmanaged copy made by the conversion above.
					Module1.dic((void*)szInfo);
					szInfo = null;
				}
			}
		}
		
		#region Dispose

		/// <summary>
		/// 释放托管资源
		/// </summary>
		public void ReleaseManagedResources()
		{
		}

		/// <summary>
		/// Releases any unmanaged resources used by this instance.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c> [disposing].</param>
		protected  virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// The finalizer path returns here without touching the holder.
			if (!disposing)
			{
				return;
			}

			// get rid of managed resources
			try
			{
				ReleaseManagedResources();
			}
			finally
			{
				((IDisposable)m_native).Dispose();
			}
		}
		
		#region IDisposable 成员

		/// <summary>
		/// 终结器
		/// </summary>
		~JoinEdgeInfo()
		{
			Dispose(false);
		}

		/// <summary>
		/// Releases all resources used by this instance.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// After an explicit Dispose the finalizer is suppressed, so it will not call
			// Dispose(false) later.
			GC.SuppressFinalize(this);
		}
		#endregion

		#endregion
	}
}
