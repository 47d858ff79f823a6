/*
 * Holds one native X_CLS_METALIB record in a MetaLibHandle and exposes it only as a raw block.
 * Load overwrites the record from bytes and Save copies it out, both with a fixed length of 166
 * bytes. ID, Name, Owner and DsID are constants here, 0 or empty, and their setters drop the
 * value. Dispose frees the record through the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace RalteTec.GeoDataBase
{
	public class MetaDBInfo : IXClsInfo, IDisposable
	{
		#region 属性、方法声明

		private readonly MetaLibHandle m_native;
        /// <summary>
        /// 描述：获取对象句柄；
        /// </summary>
        /// Handle 对象句柄；
        public IntPtr Handle
		{
			// IntPtr.Zero when no record is held, including after Dispose.
			get
			{
				unsafe
				{
					return (IntPtr)(X_CLS_METALIB*)m_native;
				}
			}
		}
		/// <summary>
		/// 描述：元数据库信息类型；
		/// </summary>
		/// Type 元数据库信息类型；
		public virtual XClsType Type
		{
			get
			{
				return XClsType.MTCAT;
			}
		}

		/// <summary>
		/// 描述：元数据库信息标识；
		/// </summary>
		/// ID 元数据库信息标识；
		public virtual int ID
		{
			// Not read from the record; always 0.
			get
			{
				int nValue = 0;
				return nValue;
			}
		}

		/// <summary>
		/// 描述：元数据库信息名称；
		/// </summary>
		/// Name 元数据库信息名称；
		public virtual string Name
		{
			get
			{

				{
					string name = string.Empty;
					return name;

				}
			}
			// The setter is empty: assignments have no effect, and Name keeps returning an empty
			// string.
			set
			{

			}
		}

		/// <summary>
		/// 描述：元数据库信息对应的数据用户，可以为空；
		/// </summary>
		/// Owner 元数据库信息对应的数据用户，可以为空；
		public virtual string Owner
		{
			get
			{

				{
					string value = string.Empty;

					return value;

				}
			}
			set
			{

			}
		}

		/// <summary>
		/// 描述：对象所在数据源标识；
		/// </summary>
		/// DsID 对象所在数据源标识；
		public virtual int DsID
		{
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
			if ((X_CLS_METALIB*)m_native == default(X_CLS_METALIB*) || b == null)
			{
				return false;
			}
			// Exceptions raised during copying are swallowed, so the result stays false.
			try
			{

				int nLen = b.Length;

				// Anything below 166 bytes is refused. A 200-byte array loads bytes 0–165, and the
				// remaining 34 are ignored.
				if (nLen < 166)
				{
					return false;
				}

				// The staging buffer is sized to the full array and freed right after memcpy
				// copies 166 bytes onto the record.
				pTemp = (sbyte*)Module1.Malloc((uint)nLen);

				if (pTemp == default(sbyte*))
				{
					return false;
				}

				IntPtr intPtr = new IntPtr(pTemp);
				Marshal.Copy(b, 0, intPtr, nLen);

				Module1.memcpy((X_CLS_METALIB*)m_native, pTemp, 166);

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
		/// <returns>返回元数据库信息字节数组</returns>
		public virtual unsafe byte[] Save()
		{
			sbyte* pTemp = default(sbyte*);
			byte[] b = null;
			int nLen = 0;

			if ((X_CLS_METALIB*)m_native == default(X_CLS_METALIB*))
			{
				return null;
			}
			b = null;
			try
			{
				// The snapshot is always 166 bytes. Null comes back if no record is attached or
				// the allocation fails.
				nLen = 166;
				pTemp = (sbyte*)Module1.Malloc((uint)nLen);

				if (pTemp == default(sbyte*))
				{
					return null;
				}

				Module1.memcpy(pTemp, (X_CLS_METALIB*)m_native, (uint)nLen);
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


		#endregion


		#region 重载方法

		/// <summary>
		/// 描述：元数据库信息对象的析构函数；
		/// </summary>
		/// ReleaseResources
		public void ReleaseResources()
		{

		}

		/// <summary>
		/// 描述：元数据库信息对象的实时回收，不会等待析构函数的触发；
		/// </summary>
		/// bool 是否实时回收；
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
		{
            if (b)
            {
				// The finally block disposes the handle even if ReleaseResources throws; a false
				// argument skips both.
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
		/// 描述：元数据库信息对象的实时回收，不会等待析构函数的触发；
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

        /// <summary>
        /// A new MetaDBInfo with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe MetaDBInfo()
        {
            this.m_native = new MetaLibHandle();
            // The handle owns the new record with _bFree true, so disposing this object deletes
            // it. A null from gdb_New leaves Load returning false and Save returning null.
            this.m_native.op_Assign(Module1.gdb_New<X_CLS_METALIB>());
        }
	}
}
