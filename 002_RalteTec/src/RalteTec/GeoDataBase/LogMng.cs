/*
 * Stores the DataBase passed in; the readonly field never changes.
 */
namespace RalteTec.GeoDataBase
{
    //地理数据库日志管理类

    public class LogMng
    {
        public LogMng(DataBase gdb)
        {
            m_gdb = gdb;
        }

        private readonly DataBase m_gdb;
    }
}
