using System;

namespace RalteTec.GeoMap
{
	/// <summary>
	/// 三维符号库,对于三维库，符号库本身是一个容器，所谓的容器指的是以文件形式、数据库形式，按树状结构组织的容器。
	/// 符号库中的子记录包括子符号、参数化参数等，我们统称之为三维资源，即Resource3D。
	/// Resource3Ds代表三维资源集合，它可以来自于符号库，或者可能来自订制，因此，可以通过GetResource3DLibrary函数，
	/// 查询此对象是否来自于符号库，即，是否隶属于符号库。
	/// </summary>
	public partial class Resource3DLibrary:IDisposable
	{
		/// <summary>
		/// 与本机交互的对象指针
		/// </summary>
		protected unsafe CGResource3DLibrary* m_native;
		/// <summary>
		/// 是否释放对象
		/// </summary>
		protected bool m_bfree;

		/// <summary>
		/// 初始化Resource3DLibrary的新实例
		/// </summary>
		/// <param name="handle">与本机交互的对象句柄</param>
		public unsafe Resource3DLibrary(IntPtr handle)
		{
			m_native = (CGResource3DLibrary*)handle.ToPointer();
			// Starts as not owning the native library.
			m_bfree = false;
		}

		/// <summary>
		/// Deletes the native library only when this wrapper owns it (m_bfree); the pointer is
		/// cleared, so a second call does nothing.
		/// </summary>
		private unsafe void DisposeNative()
		{{
			if (m_bfree && m_native != null)
			{{
				Module1.delete(m_native);
			}}
			m_native = null;
		}}

		/// <summary>
		/// 释放托管资源
		/// </summary>
		private void ReleaseManagedResources()
		{
			DisposeNative();
		}

		/// <summary>
		/// 获取本机数据指针
		/// </summary>
		public unsafe IntPtr Handle
		{
			get
			{
				return new IntPtr(m_native);
			}
		}


		/// <summary>
		/// 打开或创建新的三维库        
		/// </summary>
		/// <param name="strPath">要打开或创建的三维库的路径</param>
		/// <returns>成功：1         失败：0</returns>
		public unsafe int Open(string strPath)
		{
			if (m_native == null)
			{
				return 0;
			}

			// The path is converted to ANSI, so characters outside the system code page may not
			// survive.
			sbyte* szPath = Module1.ManagedString2UnmanagedStringA(strPath);
			if (szPath == null)
			{
				return 0;
			}
			int n = Module1.fxl(m_native, szPath);
			// The converted path is freed whatever the result of Open.
			Module1.dic(szPath);
			return n;
		}

		/// <summary>
		/// 获得三维符号库的文件路径       
		/// </summary>
		/// <returns>成功：文件路径         失败：空字符串</returns>
		public unsafe string GetPath()
		{
			if (m_native == null)
			{
				return string.Empty;
			}

			sbyte* res = Module1.fxk(m_native);
			if (res == null)
			{
				return string.Empty;
			}

			// The native path string is copied into a managed string.
			return new string(res);
		}

		/// <summary>
		/// 关闭当前打开的三维符号库
		/// </summary>
		/// <returns>1 - 成功，0 - 失败</returns>
		public unsafe int Close()
		{
			if (m_native == null)
			{
				return 0;
			}

			return Module1.fxj(m_native);
		}

		/// <summary>
		/// 三维符号库的写回
		/// </summary>
		/// <returns>1 - 成功；0 - 失败</returns>
		public unsafe int Save()
		{
			if (m_native == null)
			{
				return 0;
			}

			return Module1.fxi(m_native);
		}

		/// <summary>
		/// 在符号库资源和关系表的指定位置添加新Resource3D
		/// </summary>
		/// <param name="lNo">指定位置</param>
		/// <param name="resource">指定Resource3D对象</param>
		/// <returns>成功，服号码；失败，返回0</returns>
		public unsafe int AddResource(int lNo, Resource3D resource)
		{
			if (m_native == null)
			{
				return 0;
			}

			// A wrapper with a null handle counts as failure and returns 0.
			CGResource3D* res = (CGResource3D*)resource.Handle;
			if (res == null)
			{
				return 0;
			}
			// Inserts at position lNo. The return value is the assigned number, or 0 on failure.
			return Module1.fxh(m_native, lNo, res);
		}

		/// <summary>
		/// 在符号库资源和关系表的最后添加新Resource3D
		/// </summary>
		/// <param name="resource">Resource3D对象</param>
		/// <returns>成功，服号码；失败，返回0</returns>
		public unsafe int AddResource(Resource3D resource)
		{
			if (m_native == null)
			{
				return 0;
			}

			CGResource3D* res = (CGResource3D*)resource.Handle;
			if (res == null)
			{
				return 0;
			}
			// Appends at the end. The return value is the assigned number, or 0 on failure.
			return Module1.fxh(m_native, res);
		}

		/// <summary>
		/// 根据Resource3D的对象更新库内资源
		/// </summary>
		/// <param name="resource">指定Resource3D对象</param>
		/// <returns>1 - 成功，0 - 失败</returns>
		public unsafe int UpdateResourceA(Resource3D resource)
		{
			if (m_native == null)
			{
				return 0;
			}

			CGResource3D* res = (CGResource3D*)resource.Handle;
			if (res == null)
			{
				return 0;
			}
			return Module1.fxf(m_native, res);
		}

		/// <summary>
		/// 根据Resource3D类型和服号码删除库内符号资源        
		/// </summary>
		/// <param name="type">指定Resource3D类型</param>
		/// <param name="lNo">指定服号码</param>
		/// <returns>1-成功，0-失败</returns>
		public unsafe int DeleteResource(Resource3DType type, int lNo)
		{
			if (m_native == null)
			{
				return 0;
			}

			// Returns 1 if the resource was deleted and 0 otherwise.
			return Module1.fxe(m_native, (global::Resource3DType)type, lNo);
		}

		/// <summary>
		/// 删除符合一定条件的符号资源
		/// </summary>
		/// <param name="strClassName">分类服名</param>
		/// <param name="type">Resource3D类型</param>
		/// <returns>指定分类，删除的数量；失败，返回0</returns>
		public unsafe int DeleteResources(string strClassName, Resource3DType type)
		{
			if (m_native == null)
			{
				return 0;
			}

			sbyte* szClassName = Module1.ManagedString2UnmanagedStringA(strClassName);
			if (szClassName == null)
			{
				return 0;
			}
			// Returns the number of resources deleted in the given class.
			int n = Module1.fxd(m_native, szClassName, (global::Resource3DType)type);
			// The class-name copy is freed after the native call has used it.
			Module1.dic(szClassName);
			return n;
		}

		/// <summary>
		/// 获得Resource3DClasses对象        
		/// </summary>
		/// <returns>成功：Resource3DClasses对象        失败：null</returns>
		public unsafe Resource3DClasses GetResource3DClasses()
		{
			if (m_native == null)
			{
				return null;
			}

			CGResource3DClasses* res = Module1.fwz(m_native);
			if (res == null)
			{
				return null;
			}

			return new Resource3DClasses(new IntPtr(res));
		}

		/// <summary>
		/// 根据分类服名查联集合
		/// </summary>
		/// <param name="strClassName">分类服名</param>
		/// <param name="type">Resource3D类型</param>
		/// <param name="resources">Resource3D集合</param>
		/// <returns>如果返回0，则表示失败或者没有符合条件的符号资源</returns>
		public unsafe int SelectResource3DByClassName(string strClassName, Resource3DType type, ref Resource3Ds resources)
		{
			if (m_native == null)
			{
				resources = null;
				return 0;
			}

			sbyte* szClassName = Module1.ManagedString2UnmanagedStringA(strClassName);
			if (szClassName == null)
			{
				resources = null;
				return 0;
			}
			// The output collection is created before the call so the native side has something to
			// fill.
			resources = new Resource3Ds();
			CGResource3Ds* res = resources==null?null:(CGResource3Ds*)resources.Handle;
			int n = Module1.fxc(m_native, szClassName, (global::Resource3DType)type, res);
			Module1.dic(szClassName);
			// On zero or a negative count the collection is disposed and the output set to null,
			// so callers only ever get a non-empty result.
			if (n <= 0)
			{
				if (resources != null)
				{
					resources.Dispose();
				}
				resources = null;
				return 0;
			}
			return n;
		}

		/// <summary>
		/// 刷新库内符号，使三维符号库的修改生效，如果库没有修改，不影响符号编号
		/// </summary>
		public unsafe int Refresh()
		{
			if (m_native == null)
			{
				return 0;
			}

			return Module1.fxb(m_native);
		}

		/// <summary>
		/// 根据资源类型和参数生成Resource3D
		/// </summary>
		/// <param name="resPath">资源类型</param>
		/// <param name="myIntArray">参数数据</param>
		/// <param name="len">参数数据长度</param>
		/// <param name="res">输出参数，创建的Resource3D</param>
		/// <returns>成功返回大于0的值，失败返回0</returns>
		public unsafe int FormResource(string resPath, byte[] myIntArray, int len, ref Resource3D res)
		{
			if (m_native == null)
			{
				res = null;
				return 0;
			}

			sbyte* szPath = Module1.ManagedString2UnmanagedStringA(resPath);
			if (szPath == null)
			{
				res = null;
				return 0;
			}
			// Allocates a native buffer of len bytes for the parameters.
			byte* szParam = (byte*)Module1.dqh((uint)len);
			if (len > 0)
			{
				for (int i = 0; i < len; i++)
				{
					// Copies the first len bytes. len must not exceed myIntArray.Length, or
					// indexing throws.
					szParam[i] = (byte)myIntArray[i];
				}
			}
			else
			{
				// With len 0 or less, the native call receives a null parameter pointer.
				szParam = null;
			}
			// The output resource is created before the call so the native side can fill it. It is
			// disposed and set to null on failure.
			res = new RalteTec.GeoMap.Resource3D();
			CGResource3D* resou = res==null?null:(CGResource3D*)res.Handle;
			int n = Module1.fxa(m_native, szPath, szParam, len, resou);
			// The path copy is freed after use, whatever the result.
			Module1.dic(szPath);
			if (szParam != null)
			{
				Module1.dic((sbyte*)szParam);
			}
			if (n <= 0)
			{
				if (res != null)
				{
					res.Dispose();
				}
				res = null;
				return 0;
			}
			return n;
		}

		#region IDisposable 成员

		/// <summary>
		/// 销毁资源
		/// </summary>
		/// <param name="disposing">是否执行托管资源清理</param>
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// get rid of managed resources
			if (disposing)
			{
				ReleaseManagedResources();
			}
			else
			{
				DisposeNative();
			}
		}

		/// <summary>
		/// 终结器
		/// </summary>
		~Resource3DLibrary()
		{
			Dispose(false);
		}

		/// <summary>
		/// Releases all resources used by this instance.
		/// </summary>
        public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
