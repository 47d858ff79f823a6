/*
 * Owns a native CSQLSvrInfo record, allocated in the constructor and deleted on Dispose, and
 * forwards each call on it to a native routine. Parse reports success when Module1.dip returns a
 * positive count, Count returns Module1.diq, and Reset calls Module1.dis. Without a record the
 * three give false, 0 or nothing.
 */
namespace RalteTec.GeoDataBase.Config
{
	using System;

	using SqlDef = RalteTec.GeoDataBase.Config.SQLSvrInfo;

	public class SQLSvrParser:IDisposable
	{
        private readonly NativeSqlSvrInfoHandle m_native;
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
                    // Runs in finally, so the native record is deleted even if the managed cleanup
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

		///<summary>
		///得到Sql信息个数


		///</summary>

		public unsafe int Count
		{
			get
			{
				int count =0;
				if((CSQLSvrInfo*)m_native == null)
					return 0;
				count =Module1.diq(m_native);
				return count;
			} 
		}
		///<summary>
		///解析数据中心配置文件中的Sql信息


		///</summary>

		public unsafe bool Parse()
		{
			if((CSQLSvrInfo*)m_native == null)
				return false;
			
			int count =0;

			count = Module1.dip(m_native);
			// A result of zero counts as failure, just like a negative one.
			if(count > 0)
				return true;
			
			return false;
		}

		///<summary>
		///释放Sql信息列表


		///</summary>

		public unsafe void Reset()
		{
			if((CSQLSvrInfo*)m_native == null)
				return ;

			Module1.dis(m_native);
			
		}

        /// <summary>
        /// A new SQLSvrParser with its own zeroed native record, freed with this object.
        /// </summary>
        public unsafe SQLSvrParser()
        {
            this.m_native = new NativeSqlSvrInfoHandle();
            this.m_native.op_Assign(Module1.gdb_New<CSQLSvrInfo>());
        }
	};
}
