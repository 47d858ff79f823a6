/*
 * Binds this manager to the DataBase supplied at construction; the binding is readonly.
 */
namespace RalteTec.GeoDataBase
{
    /** @class RuleMng
    *  @brief 拓扑规则库管理类
    *
    */
    public class RuleMng
    {
        public RuleMng(DataBase gdb)
        {
            m_gdb = gdb;
        }

        private readonly DataBase m_gdb;
    }
}
