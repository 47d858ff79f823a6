namespace RalteTec.Analysis.StatAnalysis
{
    /// <summary>
    /// The part of ClassInfo that creates its native block.
    /// </summary>
    public partial class ClassInfo
    {
        /// <summary>
        /// Creates the 520-byte native block, reset, with the mode in its byte 0, that this object
        /// owns and frees on dispose.
        /// </summary>
        public unsafe ClassInfo(StatClassMode mode)
        {
            m_native = new ClassInfoPointer();
            CLASS_INFO* info = Module1.ResetClassInfo((CLASS_INFO*)Module1.@new((uint)sizeof(CLASS_INFO)));
            *(sbyte*)info = (sbyte)mode;
            m_native.op_Assign(info);
            m_mode = mode;
        }
    }
}
