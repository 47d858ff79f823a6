/*
 * Stores the DataBase given to the constructor; the field is readonly, so it cannot be replaced.
 */
namespace RalteTec.GeoDataBase
{
    /** @class VersionMng
    *  @brief 版本及状态管理类
    *
    */
    public class VersionMng
    {
        public VersionMng(DataBase gdb)
        {
            m_gdb = gdb;
        }

        private readonly DataBase m_gdb;
    }
}
