/*
 * Managed face of a native data store. The constructor allocates a CDataStore into a
 * NativeDataStoreHandle, and each method checks that pointer, forwards to a Module1.CDataStore_*
 * call and reports true only when the int result is positive. String arguments are copied to
 * unmanaged ANSI strings that are freed right after the call. After Dispose the handle holds null,
 * so Handle yields zero.
 */
using System;

namespace RalteTec.GeoDataBase
{
	public unsafe class DataStore : IDisposable
	{
		// 获取本地句柄
		public IntPtr Handle
		{
			get
			{
				// Goes through the handle's implicit pointer conversion. ImgFile keeps this raw
				// pointer, so it is only meaningful while this object is not disposed.
				IntPtr ret = new IntPtr ((void*)(CDataStore*)m_native);
                return ret;
			}
		}

		/// <summary>
		/// 打开本地数据库
		/// </summary>
		/// <param name="path">文件路径名</param>
		/// <returns>成功返回true，否则返回false</returns> 
		public bool Open( string path )
		{
			// A null or empty path, or a missing native object, returns false without calling
			// native code.
			if( (path == null || path == "") || (CDataStore*)m_native == null )
				return false;

			sbyte* pPath;
			int iret;
			pPath = null;
			iret = 0;

			pPath = Module1.ManagedString2UnmanagedStringA( path );

			iret = Module1.CDataStore_Open( m_native, pPath ); 
            if (pPath != null)
            {
                Module1.MemoryFree((void*)pPath);
                pPath = null;
            }

			return iret > 0 ? true : false;
		}

		/// <summary>
		/// 关闭数据库
		/// </summary>
		/// <returns>成功返回true，否则返回false</returns>
		public bool Close()
		{
			if( (CDataStore*)m_native == null )
				return false;

			int iret = 0;
			iret = Module1.CDataStore_Close( m_native ); 
			return iret > 0 ? true : false;

		}

		/// <summary>
		/// 删除数据库指定的数据库文件（索引文件＋空间文件）
		/// </summary>
		/// <returns>成功返回true，失败返回false</returns>
		public bool Remove()
		{
			if( (CDataStore*)m_native == null )
				return false;

			int iret = 0;
			iret = Module1.CDataStore_Remove( m_native );
			return iret > 0 ? true : false;

		}

		/// <summary>
		/// 删除指定的hdf文件
		/// </summary>
		/// <param name="hdfName">hdf文件名称</param>
		/// <returns>成功返回true，否则返回false</returns>
		public bool DelHDFile(string hdfName)
		{
			if( (CDataStore*)m_native == null || hdfName == null || hdfName == "")
				return false;

			sbyte* pName;
			int iret;
			pName = null;
			iret = 0;

			pName = Module1.ManagedString2UnmanagedStringA( hdfName );
			iret = Module1.CDataStore_DelHDFile( m_native, pName );
            if (pName != null)
            {
                Module1.MemoryFree((void*)pName);
                pName = null;
            }
			return iret > 0 ? true : false;

		}

		/// <summary>
		/// 删除指定的hdf文件
		/// </summary>
		/// <param name="hdfNo">hdf文件编号</param>
		/// <returns>成功返回true，否则返回false</returns>
		public bool DelHDFile(int hdfNo)
		{
			if( (CDataStore*)m_native == null )
				return false;

			int iret;
			// The number is narrowed to short without a check, so for example 40000 reaches native
			// code as -25536.
			iret = Module1.CDataStore_DelHDFile( m_native, (short)hdfNo );
			return iret > 0 ? true : false;

		}

		/// <summary>
		/// 空间压缩
		/// </summary>
		/// <returns>成功返回true，否则返回false</returns>
		public bool Compress()
		{
			if( (CDataStore*)m_native == null )
				return false;

			int iret = 0;
			// Compression is carried out by CDataStore_SetSpace.
			iret = Module1.CDataStore_SetSpace( m_native );
			return iret > 0 ? true : false;
		}

		/// <summary>
		/// 设置是否写日志的标志
		/// </summary>
		/// <value>true: 写日志文件；false：不写日志文件</value>
		public bool LogFlag
		{
			set
			{
				// With no native object the value is silently dropped, and there is no getter to
				// read it back.
				if( (CDataStore*)m_native != null )
                     Module1.CDataStore_SetLogFlag(m_native, value == true ? (sbyte)1 : (sbyte)0);
			}
		}
		/// <summary>
		/// 获取服务ID
		/// </summary>
		/// <returns>服务ID，无本地对象时返回0</returns>
		public uint GetServiceID()
		{
			if ((CDataStore*)m_native == null)
				return 0;
			else
				return Module1.CDataStore_GetServerID(m_native);
		}
		/// <summary>
		/// Readonly and set once in the constructor; disposing it is what frees the native store.
		/// </summary>
		private readonly NativeDataStoreHandle m_native;

		#region IDisposable 成员

		public void ReleaseResources()
		{
		}

		protected virtual void Dispose(bool b)
		{
			if (b) {
			   try {
                  ReleaseResources();
               } finally {
                  // Placed in finally so the native store is freed even if ReleaseResources
                  // throws.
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
        /// A new DataStore with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe DataStore()
        {
            this.m_native = new NativeDataStoreHandle();
            // The handle starts empty, so Attach frees nothing before taking ownership of the new
            // object.
            this.m_native.op_Assign(Module1.gdb_New<CDataStore>());
        }
	}
}
