/*
 * Wraps one native CONFIG_OPTION record, allocated in the constructor and freed on Dispose through
 * NativeConfigOptionHandle. Properties work on the record at raw byte offsets: the name at the
 * start, the value at 32, a type code byte at 160 that decides how the value is read and written,
 * and the description at 161. Text goes in by converting it with ManagedString2UnmanagedStringA,
 * copying it with lstrcpynA and releasing the converted copy with Module1.dyb.
 * EnvConfig.GetConfigInfo passes Handle to the engine to fill the record.
 */
namespace RalteTec.GeoDataBase.Config
{
	using System;
	using System.Runtime.InteropServices;

	public class ConfigOption:IDisposable
	{
		private readonly NativeConfigOptionHandle m_native;

        #region Dispose 模式 
        /// <summary>
        /// 释放托管资源
        /// </summary>
        public void ReleaseResources()
        {
        }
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

		///<summary>
		///获得对应非托管类的指针

		///</summary>

		public unsafe IntPtr Handle
		{
			get
			{
				return new IntPtr((void*)(CONFIG_OPTION*)m_native);
			}
		}
		///<summary>
		///配置选项名称

		///</summary>

		public unsafe string Name
		{
			get
			{
				string name;
				
				if((CONFIG_OPTION*)m_native == null)
					name =string.Empty;
				else
					name = Marshal.PtrToStringAnsi((IntPtr)(sbyte*)(CONFIG_OPTION*)m_native);

				return name;
			}
			set
			{
				// Null and empty names are ignored, so the stored name cannot be cleared through
				// this setter.
				if((CONFIG_OPTION*)m_native == null || string.IsNullOrEmpty(value))
					return ;
				sbyte* name = Module1.ManagedString2UnmanagedStringA(value);
				if(name != null)
				{
					// The count strlen+1 copies the whole string plus its terminator; for "abc"
					// that is 4 characters.
					Module1.lstrcpynA((sbyte*)(CONFIG_OPTION*)m_native, name, (int)Module1.strlen(name) + 1);

					Module1.dyb(name);
				}
			}
		}
		///<summary>
		///配置选项值

		///</summary>

		public unsafe object Value
		{
			get
			{
				object value = null;
				value = null;
				object obj;
				if ((CONFIG_OPTION*)m_native == null)
				{
					obj=null;
				}
				else
				{
					sbyte* option = (sbyte*)(CONFIG_OPTION*)m_native;
					// The type code chooses how offset 32 is read: 0 reads a string, 4 an int and
					// 7 a double. Any other code gives null.
					switch (*(option + 160))
					{
						case 0:
							value = new string(option + 32);
							break;
						case 4:
							value = *(int*)(option + 32);
							break;
						case 7:
							value = *(double*)(option + 32);
							break;
						default:
							value = null;
							break;
					}
					obj=value;
				}
				return obj;
			}
			set
			{
				// A null value is ignored. For codes 4 and 7 the value goes through Convert, so
				// "12" becomes 12. For code 0 the value must be a string, or the cast throws
				// InvalidCastException. Other codes write nothing.
				if((CONFIG_OPTION*)m_native == null || value==null)
					return ;
				sbyte* option = (sbyte*)(CONFIG_OPTION*)m_native;
				int type = *(option + 160);

				if(type == 4)
				{
					*(int*)(option + 32) = System.Convert.ToInt32(value);
				}
					// 字符串
				else if(type == 0)
				{
					sbyte* tmp =  Module1.ManagedString2UnmanagedStringA((string)value);

					if(tmp != null)
					{
						Module1.lstrcpynA(option + 32, tmp, (int)Module1.strlen(tmp) + 1);

						Module1.dyb(tmp);
					}
				}
				else if(type == 7)
				{
					*(double*)(option + 32) = System.Convert.ToDouble(value);
				}
			}
		}
		///<summary>
		///配置选项描述


		///</summary>

		public unsafe string Description
		{
			get
			{
				string desc;
				if((CONFIG_OPTION*)m_native == null)
					desc =string.Empty;
				else
					desc = Marshal.PtrToStringAnsi((IntPtr)((sbyte*)(CONFIG_OPTION*)m_native + 161));

				return desc;
			}
			set
			{
				if((CONFIG_OPTION*)m_native == null || value==null)
					return ;
				string desc = value;

				sbyte* name = Module1.ManagedString2UnmanagedStringA(desc);
				if(name != null)
				{
					Module1.lstrcpynA((sbyte*)(CONFIG_OPTION*)m_native + 161, name, (int)Module1.strlen(name) + 1);

					Module1.dyb(name);
				}

			}
		}
		///<summary>
		///保留字段
		
		///</summary>

		public string Reserve
        {
        
            get
            {
                // Nothing is stored: reads return an empty string and writes are dropped.
                return string.Empty;
            }

            set
            {
            }
            

        }

        /// <summary>
        /// A new ConfigOption with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe ConfigOption()
        {
            this.m_native = new NativeConfigOptionHandle();
            this.m_native.op_Assign(Module1.gdb_New<CONFIG_OPTION>());
        }
	};
}
