/*
 * Keeps the DataBase given at construction; the readonly field cannot be reassigned afterwards.
 */
namespace RalteTec.GeoDataBase
{
    /** @class HistoryMng
    *  @brief 历史归档管理类
    *
    */
    public class HistoryMng
    {
        public HistoryMng(DataBase gdb)
        {
            m_gdb = gdb;
        }

        private readonly DataBase m_gdb;
    }
}
