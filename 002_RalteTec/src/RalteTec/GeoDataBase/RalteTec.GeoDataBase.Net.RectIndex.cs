/*
 * Marks a rectangle spatial index whose type is fixed to SIndexType.UnionRect in the constructor.
 */
using System;

namespace RalteTec.GeoDataBase
{
    public class RectIndex : ISIndex
    {
        private SIndexType m_type;

        public RectIndex()
        {
            m_type = SIndexType.UnionRect;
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
