/*
 * Marks an R-tree spatial index; its only state is the type fixed in the constructor.
 */
using System;

namespace RalteTec.GeoDataBase
{
    public class RTreeIndex : ISIndex
    {
        private SIndexType m_type;

        public RTreeIndex()
        {
            m_type = SIndexType.RTree;
        }

        public virtual SIndexType Type
        {
            get
            {
                return m_type;
            }
        }
    }
}
