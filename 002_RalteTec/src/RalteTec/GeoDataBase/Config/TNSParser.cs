/*
 * Owns a native CTNSInfo record, created in the constructor and deleted on Dispose, and passes it
 * to native routines. ParseFile and ParseSys hand it to Module1.dev and Module1.dew and turn their
 * results into a bool. Count reads Module1.cwj, and Reset calls Module1.dey.
 */
namespace RalteTec.GeoDataBase.Config
{
	using System;

	using TNS = RalteTec.GeoDataBase.Config.TNSDef;

	public class TNSParser:IDisposable
	{
        private readonly NativeTnsInfoHandle m_native;
        #region IDiposeable  成员
        private void DisposeManagedResources()
        {

        }

        protected virtual void Dispose(bool b)
        {
            
            if (b)
            {
                try
                {
                    DisposeManagedResources();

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
		///重置数据网络节点信息列表


		///</summary>

		public unsafe void Reset()
		{
			if((CTNSInfo*)m_native == null)
				return ;
			Module1.dey(m_native);
           
		}
		///<summary>
		///根据文件初始化tns列表


		///</summary>

		public unsafe bool ParseFile(string fileName)
		{
            
			if((CTNSInfo*)m_native == null)
				return false;
            // The using block releases the converted file name with Module1.dyb on every exit,
            // including the return from inside it.
            using (NativeStringHandle fileNameUnmanaged = new NativeStringHandle( Module1.ManagedString2UnmanagedStringA(fileName)))
            {
			    // Any non-zero result counts as success here, while ParseSys needs a positive one,
			    // so a result of -1 returns true here.
			    if(Module1.dev(m_native,fileNameUnmanaged.Get()) != 0)
				    return true;
            }
			
			return false;
		}
		///<summary>
		///根据系统文件初始化tns列表


		///</summary>

		public unsafe bool ParseSys()
		{
			if((CTNSInfo*)m_native == null)
				return false;
			
			int count = 0;

			count = Module1.dew(m_native);
			if(count > 0)
				return true;
	
			return false;
		}
		///<summary>
		///得到网络节点个数


		///</summary>

		public unsafe int Count
		{
			get
			{
				// Whatever Module1.cwj returns is passed through unchanged.
				int count =Module1.cwj(m_native);
				return count;
			} 
		}

        /// <summary>
        /// A new TNSParser with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe TNSParser()
        {
            this.m_native = new NativeTnsInfoHandle();
            this.m_native.op_Assign(Module1.gdb_New<CTNSInfo>());
        }
	};
}
