namespace RalteTec.GeoDataBase
{
    /// <summary>
    /// 拓扑错误
    /// </summary>
    public class RuleError
    {
        /// <summary>
        /// 对象OID
        /// </summary>
        public long OID;

        /// <summary>
        /// 引用拓扑错误规则
        /// </summary>
        public uint ruleID;
        /// <summary>
        /// 图层类型
        /// </summary>
        public RuleClsIDType clsIDType;
    }
}
