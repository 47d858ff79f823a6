/*
 * Marks a cache spatial index; its only state is the type, fixed to SIndexType.Cache in the
 * constructor.
 */
using System;

using RalteTec.GeoObjects.Geometry;

namespace RalteTec.GeoDataBase
{
    public class CacheIndex : ISIndex
    {
        private SIndexType m_type;

        public CacheIndex()
        {
            m_type = SIndexType.Cache;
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
