/*
 * Exposes one native RdsClsStruct record to managed code. The constructor allocates it through
 * gdb_New into a RdsNativeHandle, properties read and write its fields through op_MemberSelection,
 * and Dispose frees it. Strings are stored as ANSI C buffers: they are converted with
 * ManagedString2UnmanagedStringA and copied with lstrcpynA. Load and Save move the record as 722
 * raw bytes. CreateTime and ModifyTime pack month, day and hour into a shared 16-bit bitfield.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
	public class RdsInfo : IXClsInfo, IDisposable
	{
		#region 属性、方法声明

		/// <summary>
		/// Assigned only in the constructor, so the same wrapper serves the whole lifetime of this
		/// object.
		/// </summary>
		private readonly RdsNativeHandle m_native; //指向C++类的指针

		/// <summary>
		/// 描述：获取对象句柄；
		/// </summary>
		/// Handle 对象句柄；
		public IntPtr Handle
		{
			// Raw record address for native calls; the record remains owned by this object.
			get
			{
				unsafe
				{
					return (IntPtr)(RdsClsStruct*)m_native;
				}
			}
		}
		/// <summary>
		/// 描述：图区信息类型；
		/// </summary>
		/// Type 图区信息类型；
		public virtual XClsType Type
		{
			get
			{
				return XClsType.Rds;
			}
		}

		/// <summary>
		/// 描述：图区标识；
		/// </summary>
		/// ID 图区标识；
		public virtual unsafe int ID
		{
			get
			{
				int nID = 0;
				if ((RdsClsStruct*)m_native != default(RdsClsStruct*))
				{
					// 0 is returned both for a zero sign and when no record exists.
					nID = (*RdsNativeHandle.op_MemberSelection(m_native)).sign;
				}
				return nID;
			}
		}

		/// <summary>
		/// 描述：图区名称；
		/// </summary>
		/// Name 图区名称；
		public virtual unsafe String Name
		{
			get
			{
				string name = string.Empty;

				if ((RdsClsStruct*)m_native != default(RdsClsStruct*))
				{
					name = new String((sbyte*)(&(*RdsNativeHandle.op_MemberSelection(m_native)).name));
				}

				return name;
			}
			set
			{
				sbyte* szValue = default(sbyte*);
				// Null and empty names are skipped, so this setter cannot blank Name.
				if ((RdsClsStruct*)m_native != default(RdsClsStruct*) && !string.IsNullOrEmpty(value))
				{
					szValue = Module1.ManagedString2UnmanagedStringA(value);
					if (szValue != default(sbyte*))
					{
						// lstrcpynA copies count−1 characters and then a NUL, with count capped at
						// 128. "abc" passes a count of 4 and is copied whole, while a
						// 300-character name keeps its first 127 characters.
						Module1.lstrcpynA((sbyte*)(&(*RdsNativeHandle.op_MemberSelection(m_native)).name), szValue, Math.Min((int)Module1.strlen(szValue) + 1, 128));
						Module1.Free(szValue);
					}
				}
			}
		}

		/// <summary>
		/// 描述：图区对应的数据用户，可以为空；
		/// </summary>
		/// Owner 图区对应的数据用户，可以为空；
		public virtual unsafe String Owner
		{
			get
			{
				string value = string.Empty;

				if ((RdsClsStruct*)m_native != default(RdsClsStruct*))
				{
					value = new String((sbyte*)(&(*RdsNativeHandle.op_MemberSelection(m_native)).owner));
				}

				return value;
			}
			set
			{
				sbyte* szValue = default(sbyte*);
				// Only null is rejected; an empty string is still copied.
				if ((RdsClsStruct*)m_native != default(RdsClsStruct*) && value != null)
				{
					szValue = Module1.ManagedString2UnmanagedStringA(value);
					if (szValue != default(sbyte*))
					{
						// The cap of 30 keeps at most 29 owner characters plus the terminator.
						Module1.lstrcpynA((sbyte*)(&(*RdsNativeHandle.op_MemberSelection(m_native)).owner), szValue, Math.Min((int)Module1.strlen(szValue) + 1, 30));
						Module1.Free(szValue);
					}
				}
			}
		}

		/// <summary>
		/// 描述：对象所在数据源标识；
		/// </summary>
		/// DsID 对象所在数据源标识；
		public virtual int DsID
		{
			// Not kept in the record: it reads 0, and writes are dropped.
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

			if ((RdsClsStruct*)m_native == default(RdsClsStruct*) || b == null)
			{
				return false;
			}

			// Exceptions during the copy are swallowed, and Load returns false.
			try
			{
				int nLen = b.Length;
				// Arrays shorter than 722 bytes are refused; a longer array contributes only its
				// first 722 bytes.
				if (nLen < 722)
				{
					return false;
				}

				// The array is staged whole in unmanaged memory. memcpy then overwrites the record
				// with the first 722 bytes, and the staging buffer is freed.
				pTemp = (sbyte*)Module1.Malloc((uint)nLen);
				if (pTemp == default(sbyte*))
				{
					return false;
				}

				IntPtr intPtr = new IntPtr(pTemp);
				Marshal.Copy(b, 0, intPtr, nLen);
				Module1.memcpy((RdsClsStruct*)m_native, pTemp, 722);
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
		/// <returns>返回图区信息字节数组</returns>
		public virtual unsafe byte[] Save()
		{
			sbyte* pTemp = default(sbyte*);
			byte[] b = null;
			int nLen = 0;

			if ((RdsClsStruct*)m_native == default(RdsClsStruct*))
			{
				return null;
			}

			b = null;
			try
			{
				// Fixed 722-byte snapshot; null comes back when there is no record or the staging
				// allocation fails.
				nLen = 722;
				pTemp = (sbyte*)Module1.Malloc((uint)nLen);
				if (pTemp == default(sbyte*))
				{
					return null;
				}

				Module1.memcpy(pTemp, (RdsClsStruct*)m_native, (uint)nLen);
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
				if ((RdsClsStruct*)m_native != default(RdsClsStruct*))
				{
					nValue = (*RdsNativeHandle.op_MemberSelection(m_native)).srID;
				}
				return nValue;
			}
			set
			{
				// Negative ids are ignored; unlike MapSetInfo.SrID, zero is accepted here.
				if ((RdsClsStruct*)m_native == default(RdsClsStruct*) || value < 0)
				{
					return;
				}
				(*RdsNativeHandle.op_MemberSelection(m_native)).srID = value;
			}
		}

		/// <summary>
		/// 描述：类型标识；
		/// </summary>
		/// RcatID 类型标识；
		public unsafe int RcatID
		{
			get
			{
				int nValue = 0;
				if ((RdsClsStruct*)m_native != default(RdsClsStruct*))
				{
					nValue = (*RdsNativeHandle.op_MemberSelection(m_native)).rcatID;
				}
				return nValue;
			}
			set
			{
				// Negative category ids are ignored; zero and positive values are stored.
				if ((RdsClsStruct*)m_native == default(RdsClsStruct*) || value < 0)
				{
					return;
				}

				(*RdsNativeHandle.op_MemberSelection(m_native)).rcatID = value;
			}
		}

		/// <summary>
		/// 描述：别名；
		/// </summary>
		/// AliasName 别名；
		public unsafe String AliasName
		{
			get
			{
				string name = string.Empty;
				if ((RdsClsStruct*)m_native != default(RdsClsStruct*))
				{
					name = new String((sbyte*)(&(*RdsNativeHandle.op_MemberSelection(m_native)).alias));
				}
				return name;
			}
			set
			{
				sbyte* szValue = default(sbyte*);
				if ((RdsClsStruct*)m_native != default(RdsClsStruct*) && value != null)
				{
					szValue = Module1.ManagedString2UnmanagedStringA(value);
					if (szValue != default(sbyte*))
					{
						// The count is strlen+1, so lstrcpynA copies the entire string and its
						// terminator.
						Module1.lstrcpynA((sbyte*)(&(*RdsNativeHandle.op_MemberSelection(m_native)).alias), szValue, (int)Module1.strlen(szValue) + 1);
						Module1.Free(szValue);
					}
				}
			}
		}

		/// <summary>
		/// 描述：贴图模式；
		/// </summary>
		/// ModelName 贴图模式；
		public unsafe String ModelName
		{
			get
			{
				string name = string.Empty;
				if ((RdsClsStruct*)m_native != default(RdsClsStruct*))
				{
					name = new String((sbyte*)(&(*RdsNativeHandle.op_MemberSelection(m_native)).map_mode));
				}
				return name;
			}
			set
			{
				sbyte* szValue = default(sbyte*);
				if ((RdsClsStruct*)m_native != default(RdsClsStruct*) && value != null)
				{
					szValue = Module1.ManagedString2UnmanagedStringA(value);
					if (szValue != default(sbyte*))
					{
						// Same full-length copy as AliasName, into the map_mode buffer.
						Module1.lstrcpynA((sbyte*)(&(*RdsNativeHandle.op_MemberSelection(m_native)).map_mode), szValue, (int)Module1.strlen(szValue) + 1);
						Module1.Free(szValue);
					}
				}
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
				if ((RdsClsStruct*)m_native != default(RdsClsStruct*))
				{
					name = new String((sbyte*)(&(*RdsNativeHandle.op_MemberSelection(m_native)).desc));
				}
				return name;
			}
			set
			{

				sbyte* szValue = default(sbyte*);
				if ((RdsClsStruct*)m_native != default(RdsClsStruct*) && value != null)
				{
					szValue = Module1.ManagedString2UnmanagedStringA(value);
					if (szValue != default(sbyte*))
					{
						// Same full-length copy, into desc.
						Module1.lstrcpynA((sbyte*)(&(*RdsNativeHandle.op_MemberSelection(m_native)).desc), szValue, (int)Module1.strlen(szValue) + 1);
						Module1.Free(szValue);
					}
				}
			}
		}

		/// <summary>
		/// 描述：创建时间；
		/// </summary>
		/// DateTime 创建时间；
		public unsafe DateTime CreateTime
		{

			// Write-only: there is no getter, and nothing is written when no record exists.
			set
			{
				if ((RdsClsStruct*)m_native == default(RdsClsStruct*))
				{
					return;
				}

				(*RdsNativeHandle.op_MemberSelection(m_native)).create_t.year = (Int16)value.Year;
				// Points one year-sized step past the year field, at a 16-bit word holding month
				// in bits 0–3, day in bits 4–9 and hour in bits 10–15. Each masked write clears
				// one range and ORs in the new value. For month 7, day 15 and hour 13, the results
				// are 0x7, 0xF0 and 0x3400, so the word becomes 0x34F7. Minute and second then go
				// into single signed bytes.
				ushort* pBits = (ushort*)(&(*RdsNativeHandle.op_MemberSelection(m_native)).create_t.year + 1);
				*pBits = (ushort)((*pBits & 0xFFF0) | (value.Month & 0x0F));
				*pBits = (ushort)((*pBits & 0xFC0F) | ((value.Day & 0x3F) << 4));
				*pBits = (ushort)((*pBits & 0x03FF) | ((value.Hour & 0x3F) << 10));
				(*RdsNativeHandle.op_MemberSelection(m_native)).create_t.min = (sbyte)value.Minute;
				(*RdsNativeHandle.op_MemberSelection(m_native)).create_t.sec = (sbyte)value.Second;
			}
		}

		/// <summary>
		/// 描述：修改时间；
		/// </summary>
		/// DateTime 修改时间；
		public unsafe DateTime ModifyTime
		{
			set
			{
				if ((RdsClsStruct*)m_native == default(RdsClsStruct*))
				{
					return;
				}
				(*RdsNativeHandle.op_MemberSelection(m_native)).modify_t.year = (Int16)value.Year;
				// Same packing as CreateTime, applied to modify_t. The word after year takes
				// month, day and hour in bits 0–3, 4–9 and 10–15, and minute and second go to
				// their own byte fields.
				ushort* pBits = (ushort*)(&(*RdsNativeHandle.op_MemberSelection(m_native)).modify_t.year + 1);
				*pBits = (ushort)((*pBits & 0xFFF0) | (value.Month & 0x0F));
				*pBits = (ushort)((*pBits & 0xFC0F) | ((value.Day & 0x3F) << 4));
				*pBits = (ushort)((*pBits & 0x03FF) | ((value.Hour & 0x3F) << 10));
				(*RdsNativeHandle.op_MemberSelection(m_native)).modify_t.min = (sbyte)value.Minute;
				(*RdsNativeHandle.op_MemberSelection(m_native)).modify_t.sec = (sbyte)value.Second;
			}
		}
		#endregion


		#region 重载方法

		/// <summary>
		/// 描述：图区信息对象的析构函数；
		/// </summary>
		/// ReleaseResources
		public void ReleaseResources()
		{

		}

		/// <summary>
		/// 描述：图区信息对象的实时回收，不会等待析构函数的触发；
		/// </summary>
		/// b 是否实时回收；
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
		{
			// Only explicit disposal releases anything. The finally block makes sure the handle is
			// disposed even if ReleaseResources throws.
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
		/// 描述：图区信息对象的实时回收，不会等待析构函数的触发；
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

        /// <summary>
        /// A new RdsInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe RdsInfo()
        {
            this.m_native = new RdsNativeHandle();
            // Every accessor checks the handle's pointer for null before use. A null from gdb_New
            // therefore leaves getters at their defaults and setters doing nothing.
            this.m_native.op_Assign(Module1.gdb_New<RdsClsStruct>());
        }
	}
}
