/*
 * Wraps one native GISENV record, allocated in the constructor and freed on Dispose through
 * NativeGisEnvHandle. Each directory property reads and writes an ANSI string at a fixed byte
 * offset in that record: Clib at 0, SysDirectory at 128, Cur at 256, Temp at 384 and Slib at 512.
 * Getters return an empty string when no record is held. Setters convert the text with
 * ManagedString2UnmanagedStringA, copy it in with lstrcpynA and release the converted copy with
 * Module1.dyb. EnvConfig.GisEnv fills a fresh instance through Handle.
 */
namespace RalteTec.GeoDataBase.Config
{
	using System;

	///<summary>
	///系统环境目录
	///</summary>
	public class GisEnv:IDisposable
	{
		/// <summary>
		/// Created once in the constructor and read by every property through its implicit
		/// conversion to GISENV*.
		/// </summary>
		private readonly NativeGisEnvHandle m_native;

		///<summary>
		///获得对应非托管结构的指针
		///</summary>
		public unsafe IntPtr Handle
		{
			get
			{
				// The record stays owned by this object, so callers must not free it or use it
				// after Dispose.
				return new IntPtr((void*)(GISENV*)m_native);
			}
		}

		///<summary>
		///Clib目录
		///</summary>
		public unsafe string Clib
		{
			get
			{
				string dir;
				if((GISENV*)m_native == null)
					dir = string.Empty;
				else
					dir = new string((sbyte*)(GISENV*)m_native);
				return dir;
			}
			set
			{
				// Null or empty text leaves the stored directory unchanged, so a directory cannot
				// be cleared this way.
				if((GISENV*)m_native == null || string.IsNullOrEmpty(value))
					return ;
				sbyte* tmp = Module1.ManagedString2UnmanagedStringA(value);
				if(tmp != null)
				{
					// strlen+1 copies the terminator too, so a path of 10 characters copies 11.
					Module1.lstrcpynA((sbyte*)(GISENV*)m_native, tmp, (int)Module1.strlen(tmp) + 1);

					Module1.dyb(tmp);
				}
			}
		}

		///<summary>
		///Slib目录
		///</summary>
		public unsafe string Slib
		{
			get
			{
				string dir;
				if((GISENV*)m_native == null)
					dir = string.Empty;
				else
					dir = new string((sbyte*)(GISENV*)m_native + 512);
				return dir;
			}
			set
			{
				if((GISENV*)m_native == null || string.IsNullOrEmpty(value))
					return ;
				sbyte* tmp = Module1.ManagedString2UnmanagedStringA(value);
				if(tmp != null)
				{
					Module1.lstrcpynA((sbyte*)(GISENV*)m_native + 512, tmp, (int)Module1.strlen(tmp) + 1);

					Module1.dyb(tmp);
				}
			}
		}

		///<summary>
		///临时目录
		///</summary>
		public unsafe string Temp
		{
			get
			{
				string dir;
				if((GISENV*)m_native == null)
					dir = string.Empty;
				else
					dir = new string((sbyte*)(GISENV*)m_native + 384);
				return dir;
			}
			set
			{
				if((GISENV*)m_native == null || string.IsNullOrEmpty(value))
					return ;
				sbyte* tmp = Module1.ManagedString2UnmanagedStringA(value);
				if(tmp != null)
				{
					Module1.lstrcpynA((sbyte*)(GISENV*)m_native + 384, tmp, (int)Module1.strlen(tmp) + 1);

					Module1.dyb(tmp);
				}
			}
		}

		///<summary>
		///当前目录
		///</summary>
		public unsafe string Cur
		{
			get
			{
				string dir;
				if((GISENV*)m_native == null)
					dir = string.Empty;
				else
					dir = new string((sbyte*)(GISENV*)m_native + 256);
				return dir;
			}
			set
			{
				if((GISENV*)m_native == null || string.IsNullOrEmpty(value))
					return ;
				sbyte* tmp = Module1.ManagedString2UnmanagedStringA(value);
				if(tmp != null)
				{
					Module1.lstrcpynA((sbyte*)(GISENV*)m_native + 256, tmp, (int)Module1.strlen(tmp) + 1);

					Module1.dyb(tmp);
				}
			}
		}

		///<summary>
		///系统目录
		///</summary>
		public unsafe string SysDirectory
		{
			get
			{
				string dir;
				if((GISENV*)m_native == null)
					dir = string.Empty;
				else
					dir = new string((sbyte*)(GISENV*)m_native + 128);
				return dir;
			}
			set
			{
				if((GISENV*)m_native == null || string.IsNullOrEmpty(value))
					return ;
				sbyte* tmp = Module1.ManagedString2UnmanagedStringA(value);
				if(tmp != null)
				{
					Module1.lstrcpynA((sbyte*)(GISENV*)m_native + 128, tmp, (int)Module1.strlen(tmp) + 1);

					Module1.dyb(tmp);
				}
			}
		}

        #region Dispose 模式
        /// <summary>
        /// 释放托管资源
        /// </summary>
        public void ReleaseResources()
        {
        }
        /// <summary>
        /// Only disposing=true does any work; with false nothing is released.
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            if (b)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    // Runs in finally, so the native record is deleted even if ReleaseResources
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
        /// A new GisEnv with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe GisEnv()
        {
            this.m_native = new NativeGisEnvHandle();
            this.m_native.op_Assign(Module1.gdb_New<GISENV>());
        }
	};
}
