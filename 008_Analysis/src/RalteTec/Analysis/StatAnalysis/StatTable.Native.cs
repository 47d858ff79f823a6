namespace RalteTec.Analysis.StatAnalysis
{
    using RalteTec.GeoDataBase;

    /// <summary>
    /// The part of StatTable that creates its native table and fills it from a class or a record
    /// set.
    /// </summary>
    public partial class StatTable
    {
        /// <summary>
        /// Creates the native statistics table that this object owns and frees on dispose.
        /// </summary>
        public unsafe StatTable()
        {
            m_native = new TablePointer();
            m_native.op_Assign((CMPStatTable*)Module1.@new((uint)sizeof(CMPStatTable)));
        }

        /// <summary>
        /// Appends the records of an object class, with the given fields, to the native table;
        /// returns the number appended.
        /// </summary>
        private unsafe int AppendToTable(CObjectCls* ocls, CATT_STRU* flds)
        {
            return Module1.statTable_AppendToTable((CMPStatTable*)m_native, ocls, flds);
        }

        /// <summary>
        /// Appends the records of a record set, with the given fields, to the native table; returns
        /// the number appended.
        /// </summary>
        private unsafe int AppendToTable(CObjectSet* oset, CATT_STRU* flds)
        {
            return Module1.statTable_AppendToTable((CMPStatTable*)m_native, oset, flds);
        }
    }
}
