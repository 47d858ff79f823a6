/*
 * Keeps the DataBase given at construction in a readonly field.
 */
namespace RalteTec.GeoDataBase
{
    //空间参考管理类

    public class SpatialRefMng
    {
        public SpatialRefMng(DataBase gdb)
        {
            m_gdb = gdb;
        }

        private readonly DataBase m_gdb;
    }
}
