/*
 * Keeps the DataBase given at construction for the whole lifetime of this manager.
 */
namespace RalteTec.GeoDataBase
{
    /** @class DomainMng
    *  @brief 属性域管理类
    *
    */
    public class DomainMng
    {
        public DomainMng(DataBase gdb)
        {
            m_gdb = gdb;
        }

        private readonly DataBase m_gdb;
    }
}
