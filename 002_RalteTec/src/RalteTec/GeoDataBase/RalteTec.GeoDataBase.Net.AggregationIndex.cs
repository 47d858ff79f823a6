/*
 * Describes an aggregation spatial index by its fixed type and a list of field IDs.
 */
using System;
using System.Collections.Generic;
using RalteTec.GeoObjects.Att;

namespace RalteTec.GeoDataBase
{
    public class AggregationIndex : ISIndex
    {
        private SIndexType m_type;
        /// <summary>
        /// Null until FieldIDs is set; the getter hands back this same list, so changes made
        /// through it change the index.
        /// </summary>
        private List<int> m_fldList;

        public AggregationIndex()
        {
            m_type = SIndexType.Aggregation;
        }

        public virtual SIndexType Type
        {
            get
            {
                return m_type;
            }
        }

        /// <summary>
        /// 聚集字段的“字段ID”属性的集合。当前版本中只支持单字段聚集索引，所以此ID集合的UBound（数字最大下标）为0。
        /// </summary>
        public virtual List<int> FieldIDs
        {
            get
            {
                return m_fldList;
            }
            set
            {
                m_fldList = value;
            }
        }
    }
}
