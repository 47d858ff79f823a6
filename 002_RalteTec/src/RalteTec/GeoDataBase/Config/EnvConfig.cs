/*
 * Static queries against the engine's global configuration. GisEnv and both GetConfigInfo
 * overloads create a wrapper object and pass its native record to a cfg_ function to be filled.
 * They return the wrapper only when that call reports a positive result, and null otherwise.
 * GetConfigDirectory converts the string the engine returns for a directory type.
 */
namespace RalteTec.GeoDataBase.Config
{

	using SysDirType = RalteTec.GeoDataBase.Config.SysConfigDirType;
	using SysType = RalteTec.GeoDataBase.Config.SysConfigType;
	public class EnvConfig
	{
		///<summary>
		///MapGis系统当前使用的全局变量

		///</summary>
		public static unsafe GisEnv GisEnv
		{
			get
			{
				GisEnv value = null;
				value = new GisEnv();

				// value不会包含任何托管对象的引用
				GISENV* ptr = (GISENV*)value.Handle.ToPointer();
				// A zero or negative result gives null instead of the partly filled object.
				if (Module1.cfg_GetDirEnv(ptr) <= 0)
					return null;
				return value;
			}
		}
		///<summary>
		///获取MAPGIS数据引擎中配置的配置选项数量


		///</summary>
		public static int Count
		{
			get 
			{
				int value;
				value = Module1.cfg_GetOptionCount();
				
				return value;
			}
		}

		///<summary>
		///获取指定的配置选项信息


		///</summary>

		public static unsafe ConfigOption GetConfigInfo(string name)
		{
			if(string.IsNullOrEmpty(name))
				return null;

			ConfigOption value =null;
			
			value=null;
			int count =0;
			
			count = Module1.cfg_GetOptionCount();

			// Only a negative count stops here; a count of zero still goes on to the lookup by
			// name.
			if(count < 0)
				return null;
			sbyte* nameTmp =null ; 

			nameTmp = Module1.ManagedString2UnmanagedStringA(name);
			if(nameTmp==null)
				return null;

			value = new ConfigOption();
			CONFIG_OPTION* ptr = (CONFIG_OPTION*)value.Handle.ToPointer();
			int num = 0;
			num = Module1.cfg_GetOptionInfo(nameTmp, ptr);

			// The converted name is freed before the result check, on success and failure alike.
			Module1.dyb(nameTmp);
			if(num <= 0)
				return null;
			
			return value;
		}
		///<summary>
		///获取指定的配置选项信息


		///</summary>

		public static unsafe ConfigOption GetConfigInfo(SysType configType)
		{
			int cfgIndex;

			ConfigOption value = null;
			value = null;
			int count = 0;
			cfgIndex = -1;
			count = Module1.cfg_GetOptionCount();
			if(count < 0)
				return value;
			switch (configType)
			{
				case SysType.Cache_Pagepoolsize:
					cfgIndex = 0;
					break;
				case SysType.Graph_Cache:
					cfgIndex = 1;
					break;
				case SysType.Cache_Module:
					cfgIndex = 2;
					break;
				case SysType.MultiMedia_Directory:
					cfgIndex = 3;
					break;
				case SysType.Display_Field:
					cfgIndex = 4;
					break;
				case SysType.CLib6x_Directory:
					cfgIndex = 5;
					break;
				case SysType.SLib6x_Directory:
					cfgIndex = 6;
					break;
				default:
					cfgIndex = -1;
					break;
			}
			// The index must also be below the option count. With a count of 5, Display_Field (4)
			// is looked up but CLib6x_Directory (5) gives null. Unmapped values (-1) also give
			// null.
			if(cfgIndex < 0 || cfgIndex >= count)
				return value;

			value = new ConfigOption();
			CONFIG_OPTION* ptr = (CONFIG_OPTION*)value.Handle.ToPointer();

			if(Module1.cfg_GetOptionInfo(cfgIndex, ptr) <= 0)
				return null;
			
			return value;
		}

		///<summary>
		///获取指定类型的配置DIR信息


		///</summary>

		/// <param name="dirType"></param>
		public static unsafe string GetConfigDirectory (SysDirType dirType)
		{
			string tmp = Module1.UnManagedString2ManagedStringA(Module1.rt_GetConfigDir((short)dirType));
			return tmp;
		}

	};
}
