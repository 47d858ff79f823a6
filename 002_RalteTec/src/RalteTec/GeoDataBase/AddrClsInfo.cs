/*
 * Wraps one native AddressBase_InfoStru record for managed callers. The constructor allocates it
 * through gdb_New and hands it to an AddressInfoHandle, whose Dispose later frees it. Each
 * property reads or writes one field through op_MemberSelection and falls back to 0, false, empty
 * or null when no record is attached. Load and Save move the record's first 240 bytes as a raw
 * block, so a Save result can be fed to Load on another instance to copy it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
	public class AddrClsInfo : IXClsInfo, IDisposable
	{
		#region 属性、方法声明

		private readonly AddressInfoHandle m_native;
		/// <summary>
		/// Raw address of the native record for native calls. It stays owned by this object and
		/// reads IntPtr.Zero once Dispose has cleared the handle.
		/// </summary>
		public IntPtr Handle
		{
			get
			{
				unsafe
				{
					return (IntPtr)(AddressBase_InfoStru*)m_native;
				}
			}
		}
		/// <summary>
		/// 描述：地址信息类型；
		/// </summary>
		/// Type 地址信息类型；
		public virtual XClsType Type
		{
			get
			{
				return XClsType.AddrBase;
			}
		}

		/// <summary>
		/// 描述：地址信息标识；
		/// </summary>
		/// ID 地址信息标识；
		public virtual unsafe int ID
		{
			get
			{
				int nID = 0;
				if ((AddressBase_InfoStru*)m_native != default(AddressBase_InfoStru*))
				{
					// Reads the sign field; 0 also means that no record exists.
					nID = (*AddressInfoHandle.op_MemberSelection(m_native)).sign;
				}
				return nID;
			}
		}

		/// <summary>
		/// 描述：地址信息名称；
		/// </summary>
		/// Name 地址信息名称；
		public virtual unsafe String Name
		{
			get
			{
				string name = string.Empty;
				string sRet = null;
				if ((AddressBase_InfoStru*)m_native == default(AddressBase_InfoStru*))
				{
					name = string.Empty;
				}
				else
				{
					// Builds the string from the bytes up to the first NUL in the name buffer.
					sRet = new String((sbyte*)(&(*AddressInfoHandle.op_MemberSelection(m_native)).name));
					if (sRet == null)
					{
						name = string.Empty;
					}
					else
					{
						name = sRet;
					}
				}

				return name;
			}

			set
			{
				sbyte* szValue = default(sbyte*);
				// Null and empty names are ignored, so this setter can never blank the stored
				// name.
				if ((AddressBase_InfoStru*)m_native == default(AddressBase_InfoStru*) || string.IsNullOrEmpty(value))
				{
					return;
				}
				szValue = Module1.ManagedString2UnmanagedStringA(value);
				if (szValue == default(sbyte*))
				{
					return;
				}

				// Copies at most 128 bytes into the name buffer; the temporary unmanaged copy is
				// deleted right after.
				Module1.strncpy((sbyte*)(&(*AddressInfoHandle.op_MemberSelection(m_native)).name), szValue, 128);

				if (szValue != default(sbyte*))
				{
					Module1.@delete(szValue);
					szValue = default(sbyte*);
				}
			}
		}

		/// <summary>
		/// 描述：地址信息对应的数据用户，可以为空；
		/// </summary>
		/// Owner 地址信息对应的数据用户，可以为空；
		public virtual unsafe String Owner
		{
			get
			{
				string value = string.Empty;
				string sRet = null;
				if ((AddressBase_InfoStru*)m_native == default(AddressBase_InfoStru*))
				{
					value = string.Empty;
				}
				else
				{
					sRet = new String((sbyte*)(&(*AddressInfoHandle.op_MemberSelection(m_native)).owner));
					if (sRet == null)
					{
						value = string.Empty;
					}
					else
					{
						value = sRet;
					}
				}

				return value;
			}
			set
			{
				sbyte* szValue = default(sbyte*);

				// Unlike Name, only null is rejected here; an empty string still goes through the
				// copy.
				if ((AddressBase_InfoStru*)m_native == default(AddressBase_InfoStru*) || value == null)
				{
					return;
				}

				szValue = Module1.ManagedString2UnmanagedStringA(value);
				if (szValue == default(sbyte*))
				{
					return;
				}

				// At most 30 bytes reach the owner buffer.
				Module1.strncpy((sbyte*)(&(*AddressInfoHandle.op_MemberSelection(m_native)).owner), szValue, 30);
				if (szValue != default(sbyte*))
				{
					Module1.@delete(szValue);
					szValue = default(sbyte*);
				}

			}
		}

		/// <summary>
		/// 描述：对象所在数据源标识；
		/// </summary>
		/// DsID 对象所在数据源标识；
		public virtual int DsID
		{
			// No data-source id is kept in the record: the getter returns 0 and the setter
			// discards its value.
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

			if ((AddressBase_InfoStru*)m_native == default(AddressBase_InfoStru*) || b == null)
			{
				return bRet;
			}
			// Any exception during the copy is swallowed, and Load then reports false.
			try
			{
				int nLen = b.Length;

				// Inputs shorter than 240 bytes are refused. Longer ones are accepted and only
				// their first 240 bytes are used; a 300-byte array loads bytes 0–239 and ignores
				// the last 60.
				if (nLen < 240)
				{
					return bRet;
				}

				// The whole array is staged in an unmanaged buffer first, then memcpy overwrites
				// the record with the buffer's first 240 bytes.
				pTemp = (sbyte*)Module1.Malloc((uint)nLen);

				if (pTemp == default(sbyte*))
				{
					bRet = false;
					return bRet;
				}

				IntPtr intPtr = new IntPtr(pTemp);
				Marshal.Copy(b, 0, intPtr, nLen);
				Module1.memcpy((AddressBase_InfoStru*)m_native, pTemp, 240);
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
		/// <returns>返回地址编码信息字节数组</returns>
		public virtual unsafe byte[] Save()
		{
			sbyte* pTemp = default(sbyte*);
			byte[] b = null;
			int nLen = 0;
			if ((AddressBase_InfoStru*)m_native == default(AddressBase_InfoStru*))
			{
				return b;
			}
			b = null;
			try
			{
				// The result is always a fixed 240-byte snapshot. Null comes back when no record
				// is attached or the staging allocation fails.
				nLen = 240;
				pTemp = (sbyte*)Module1.Malloc((uint)nLen);

				if (pTemp == default(sbyte*))
				{
					return null;
				}

				Module1.memcpy(pTemp, (AddressBase_InfoStru*)m_native, (uint)nLen);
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
		/// 描述：地址编码[0-8]；
		/// </summary>
		/// ClsNum 地址编码[0-8]；
		public unsafe Int32 ClsNum
		{
			get
			{
				int nValue = 0;

				if ((AddressBase_InfoStru*)m_native == default(AddressBase_InfoStru*))
				{
					return 0;
				}

				// cls_num is passed through with no range check in either direction.
				nValue = (*AddressInfoHandle.op_MemberSelection(m_native)).cls_num;
					   
				return nValue;
			}
			set
			{

				if ((AddressBase_InfoStru*)m_native == default(AddressBase_InfoStru*))
				{
					return;
				}

				(*AddressInfoHandle.op_MemberSelection(m_native)).cls_num = value;
			}
		}

		/// <summary>
		/// 描述：是否支持二级以上的地址分类；
		/// </summary>
		/// IsSplit 是否支持二级以上的地址分类；
		public unsafe Boolean IsSplit
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				Boolean value = false;

				if ((AddressBase_InfoStru*)m_native == default(AddressBase_InfoStru*))
				{
					return false;
				}

				// Any nonzero bSplit reads as true; the setter only ever writes 1 or 0.
				value = (*AddressInfoHandle.op_MemberSelection(m_native)).bSplit != 0;
												  
				return value;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (value)
				{
					(*AddressInfoHandle.op_MemberSelection(m_native)).bSplit = 1;
				}
				else
				{
					(*AddressInfoHandle.op_MemberSelection(m_native)).bSplit = 0;
				}
			}
		}

		/// <summary>
		/// 描述：地址编码中对应的别名表示；
		/// </summary>
		/// AliasIDF 地址编码中对应的别名表示；
		public unsafe List<int> AliasIDF
		{
			get
			{
				int i;
				List<int> value = null;
				if ((AddressBase_InfoStru*)m_native == default(AddressBase_InfoStru*))
				{
					return null;
				}
				value = new List<int>();

				if (value == null)
				{
					return null;
				}

				// Always exactly four entries, read from alias[0] to alias[3].
				for (i = 0; i < 4; i++)
				{
					int dwValue = (*AddressInfoHandle.op_MemberSelection(m_native)).alias[i];
					value.Add(dwValue);
				}

				return value;
			}
			set
			{


				if ((AddressBase_InfoStru*)m_native == default(AddressBase_InfoStru*) || value == null)
				{
					return;
				}

				// Copies min(Count, 4) values. A two-item list overwrites alias[0] and alias[1]
				// and keeps alias[2] and alias[3]; items past the fourth are ignored.
				for (int i = 0; i < value.Count && i < 4; i++)
				{
					(*AddressInfoHandle.op_MemberSelection(m_native)).alias[i] = value[i];
				}

			}
		}

		/// <summary>
		/// 描述：各层级字段聚焦等级； 
		/// </summary>
		/// AddrGrades 各层级字段聚焦等级；
		public unsafe List<int> AddrGrades
		{

			get
			{
				int i;
				List<int> value = null;

				if ((AddressBase_InfoStru*)m_native == default(AddressBase_InfoStru*))
				{
					return null;
				}
			
				value = new List<int>();


				if (value == null)
				{
					return null;
				}

				// Always twelve entries, one for each grades slot.
				for (i = 0; i < 12; i++)
				{
					int nValue = (*AddressInfoHandle.op_MemberSelection(m_native)).grades[i];
					value.Add(nValue);
				}

				return value;
			}
			set
			{
				if ((AddressBase_InfoStru*)m_native == default(AddressBase_InfoStru*) || value == null)
				{
					return;
				}

				// Same partial-copy rule as AliasIDF, with twelve slots: 15 values set grades[0]
				// to grades[11] and drop the last three.
				for (int i = 0; i < value.Count && i < 12; i++)
				{
					(*AddressInfoHandle.op_MemberSelection(m_native)).grades[i] = value[i];
				}
			}
		}
		#endregion


		#region 重载方法

		/// <summary>
		/// 描述：地址信息对象的析构函数；
		/// </summary>
		/// ReleaseResources
		public void ReleaseResources()
		{

		}

		/// <summary>
		/// 描述：地址信息对象的实时回收，不会等待析构函数的触发；
		/// </summary>
		/// bool 是否实时回收；
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
		{
            // Only an explicit Dispose does any work. The finally block makes sure the native
            // handle is freed even if ReleaseResources throws.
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
		/// 描述：地址信息对象的实时回收，不会等待析构函数的触发；
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

        /// <summary>
        /// A new AddrClsInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe AddrClsInfo()
        {
            this.m_native = new AddressInfoHandle();
            // The handle takes ownership with _bFree set, so disposing this object deletes the
            // record. If gdb_New returns null, Attach leaves the handle empty and every accessor
            // falls back to its default.
            this.m_native.op_Assign(Module1.gdb_New<AddressBase_InfoStru>());
        }
	}
}
