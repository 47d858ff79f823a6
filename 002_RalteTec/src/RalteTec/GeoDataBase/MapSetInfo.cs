/*
 * Presents one native MAPSET_INFO record to managed code through a MapSetInfoHandle, which the
 * constructor creates and Dispose frees. Getters read fields through op_MemberSelection and fall
 * back to 0 or an empty string when there is no record; setters then do nothing. Load and Save
 * exchange the record as a fixed 294-byte block.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
	public class MapSetInfo : IXClsInfo, IDisposable
	{
		#region 属性、方法声明

		private readonly MapSetInfoHandle m_native;
		/// <summary>
		/// Raw record pointer for native APIs; it is IntPtr.Zero whenever no record is held.
		/// </summary>
		public IntPtr Handle
		{
			get
			{
				unsafe
				{
					return (IntPtr)(MAPSET_INFO*)m_native;
				}
			}
		}
		/// <summary>
		/// 描述：图幅信息类型；
		/// </summary>
		/// Type 图幅信息类型；
		public virtual XClsType Type
		{
			get
			{
				return XClsType.MapSet;
			}
		}

		/// <summary>
		/// 描述：图幅信息标识；
		/// </summary>
		/// ID 图幅信息标识；
		public virtual unsafe int ID
		{
			get
			{
				int nID = 0;
				if ((MAPSET_INFO*)m_native != default(MAPSET_INFO*))
				{
					
					nID = (*MapSetInfoHandle.op_MemberSelection(m_native)).sign;
				}

				return nID;
			}
		}

		/// <summary>
		/// 描述：图幅信息名称；
		/// </summary>
		/// Name 图幅信息名称；
		public virtual unsafe String Name
		{
			get
			{
				string name = string.Empty;
				if ((MAPSET_INFO*)m_native != default(MAPSET_INFO*))
				{
					// Reads the name buffer up to its first NUL byte.
					name = new String((sbyte*)(&(*MapSetInfoHandle.op_MemberSelection(m_native)).name));
				}

				return name;
			}
			set
			{

				if ((MAPSET_INFO*)m_native != default(MAPSET_INFO*))
				{
					sbyte* szValue = Module1.ManagedString2UnmanagedStringA(value);

					if (szValue != default(sbyte*))
					{
						// lstrcpynA copies count−1 characters and always adds a NUL. A
						// 200-character name therefore keeps its first 127 characters, while
						// shorter names are copied whole with their terminator.
						Module1.lstrcpynA((sbyte*)(&(*MapSetInfoHandle.op_MemberSelection(m_native)).name), szValue, Math.Min((int)Module1.strlen(szValue) + 1, 128));
						// The record keeps its own copy of the bytes, so the converted string can
						// be released right away.
						Module1.Free(szValue);
					}
				}
			}
		}

		/// <summary>
		/// 描述：图幅信息对应的数据用户，可以为空；
		/// </summary>
		/// Owner 图幅信息对应的数据用户，可以为空；
		public virtual unsafe String Owner
		{
			// Owner has only a getter here.
			get
			{
				string value = string.Empty;

				if ((MAPSET_INFO*)m_native != default(MAPSET_INFO*))
				{
										
					value = new String((sbyte*)(&(*MapSetInfoHandle.op_MemberSelection(m_native)).owner));
				}

				return value;
			}
		}

		/// <summary>
		/// 描述：对象所在数据源标识；
		/// </summary>
		/// DsID 对象所在数据源标识；
		public virtual int DsID
		{
			// Not stored in the record: it always reads 0, and assignments are dropped.
			get
			{
				int nValue = 0;
				return nValue;
			}
			set
			{
			}
		}

		/// <summary>
		/// 描述：对象加载；
		/// </summary>
		/// b 字节；
		/// bool 是否加载成功；
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe Boolean Load(byte[] b)
		{
			sbyte* pTemp = default(sbyte*);
			Boolean bRet = false;

			if ((MAPSET_INFO*)m_native == default(MAPSET_INFO*) || b == null)
			{
				return bRet;
			}

			try
			{
				int nLen = b.Length;

				// Shorter arrays are refused. A longer one loads only its first 294 bytes, so a
				// 400-byte array leaves 106 bytes unused.
				if (nLen < 294)
				{
					return bRet;
				}

				// The array is copied whole into an unmanaged staging buffer, then memcpy moves
				// the first 294 bytes onto the record.
				pTemp = (sbyte*)Module1.Malloc((uint)nLen);

				if (pTemp == default(sbyte*))
				{
					return bRet;
				}

				IntPtr intPtr = new IntPtr(pTemp);
				Marshal.Copy(b, 0, intPtr, nLen);

				Module1.memcpy((MAPSET_INFO*)m_native, pTemp, 294);
				Module1.Free(pTemp);
				pTemp = default(sbyte*);
				bRet = true;

			}
			catch (System.Exception)
			{
				
			}

			return bRet;
		}

		/// <summary>
		/// 描述：对象保存为字节；
		/// </summary>
		/// <returns>返回图幅信息字节数组</returns>
		public virtual unsafe byte[] Save()
		{
			sbyte* pTemp = default(sbyte*);
			byte[] b = null;
			int nLen = 0;

			if ((MAPSET_INFO*)m_native == default(MAPSET_INFO*))
			{
				return null;
			}

			b = null;
			try
			{
				// Returns a fresh 294-byte array, or null when there is no record or the staging
				// allocation fails. Exceptions are swallowed.
				nLen = 294;
				pTemp = (sbyte*)Module1.Malloc((uint)nLen);

				if (pTemp == default(sbyte*))
				{
					return null;
				}

				Module1.memcpy(pTemp, (MAPSET_INFO*)m_native, (uint)nLen);

				b = new byte[nLen];
				if (b != null)
				{
					IntPtr intPtr = new IntPtr(pTemp);
					Marshal.Copy(intPtr, b, 0, nLen);
				}

				Module1.Free(pTemp);
				pTemp = default(sbyte*);
			}
			catch (System.Exception)
			{
			}

			return b;
		}

		/// <summary>
		/// 描述：空间参考标识；
		/// </summary>
		/// SrID 空间参考标识；
		public unsafe int SrID
		{
			get
			{
				int nValue = 0;

				if ((MAPSET_INFO*)m_native == default(MAPSET_INFO*))
				{
					return 0;
				}

				nValue = (*MapSetInfoHandle.op_MemberSelection(m_native)).srID;
				
				return nValue;
			}
			set
			{
				// Zero and negative ids are ignored, so the stored srID stays as it was.
				if (value <= 0 || (MAPSET_INFO*)m_native == default(MAPSET_INFO*))
				{
					return;
				}

				(*MapSetInfoHandle.op_MemberSelection(m_native)).srID = value;
			}
		}

		/// <summary>
		/// 描述：描述信息；
		/// </summary>
		/// Description 描述信息；
		public unsafe String Description
		{
			get
			{
				string name = string.Empty;
				if ((MAPSET_INFO*)m_native != default(MAPSET_INFO*))
				{
					name = new String((sbyte*)(&(*MapSetInfoHandle.op_MemberSelection(m_native)).desc));
				}

				return name;
			}
			set
			{
				if ((MAPSET_INFO*)m_native != default(MAPSET_INFO*))
				{

					sbyte* szValue = Module1.ManagedString2UnmanagedStringA(value);

					if (szValue != default(sbyte*))
					{
						// The count is strlen+1, so lstrcpynA copies the full string plus its NUL
						// terminator.
						Module1.lstrcpynA((sbyte*)(&(*MapSetInfoHandle.op_MemberSelection(m_native)).desc), szValue, (int)Module1.strlen(szValue) + 1);
						Module1.Free(szValue);
					}
				}
			}
		}


		#endregion


		#region 重载方法

		/// <summary>
		/// 描述：图幅信息对象的析构函数；
		/// </summary>
		/// ReleaseResources
		public void ReleaseResources()
		{

		}

		/// <summary>
		/// 描述：图幅信息对象的实时回收，不会等待析构函数的触发；
		/// </summary>
		/// bool 是否实时回收；
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
		{
			// Work happens only on explicit disposal. The finally block guarantees the handle
			// frees the record even if ReleaseResources throws.
			if (b)
			{
				try
				{
					ReleaseResources();
				}
				finally
				{
					((IDisposable)m_native).Dispose();
				}
			}

		}

		/// <summary>
		/// 描述：图幅信息对象的实时回收，不会等待析构函数的触发；
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

        /// <summary>
        /// A new MapSetInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe MapSetInfo()
        {
            this.m_native = new MapSetInfoHandle();
            // Ownership passes to the handle with _bFree true. A null result from gdb_New leaves
            // the handle empty and every property at its default.
            this.m_native.op_Assign(Module1.gdb_New<MAPSET_INFO>());
        }
	}
}
