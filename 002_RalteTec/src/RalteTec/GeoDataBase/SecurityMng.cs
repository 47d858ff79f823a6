namespace RalteTec.GeoDataBase
{
    /** @class SecurityMng
    *  @details 安全管理类
    *  @brief 安全管理类
    *
    */
    public class SecurityMng
    {
        /// <summary>
        /// Keeps the owning database; lives no longer than that database.
        /// </summary>
        public SecurityMng(DataBase gdb)
        {
            m_gdb = gdb;
        }

        private readonly DataBase m_gdb;
    }
}
