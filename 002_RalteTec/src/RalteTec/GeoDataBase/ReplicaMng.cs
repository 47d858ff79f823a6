/*
 * Holds the DataBase given to its constructor in a field that is never reassigned.
 */
namespace RalteTec.GeoDataBase
{
    /** @class ReplicaMng
    *  @brief 地理数据库副本管理类
    *
    */
    public class ReplicaMng
    {
        public ReplicaMng(DataBase gdb)
        {
            m_gdb = gdb;
        }

        private readonly DataBase m_gdb;
    }
}
