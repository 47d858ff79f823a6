namespace RalteTec.GeoDataBase
{
    /** @brief 状态表Object ID*/
    public class STOID
    {
        /**
         * @brief 说明信息
         * @attention 目前第二位存储的是几何数据是否处于已编辑状态
         *           第三位存储是否是移走状态（即是否是动态退出所编辑的图层）
         */
        public int StateID;

        /**
         * @attention RowID = 0 ，则为基础表中记录
         *            RowID > 0，则为编辑中表记录，RowID为编辑中记录自然行
         *            RowID < 0，则为删除表记录,-RowID为删除表的当前行，OID则为基础表的ObjectID
         */
        public int RowID;

        /** @brief 基础表ObjectID*/
        public long OID;

        /** @brief 是否确定给出！今后该标识有意义时，就是确定属性给定*/
        public bool IsSure;

        /// <summary>
        /// StateID -1 marks no state set; RowID 0 refers to a base table record.
        /// </summary>
        public STOID()
        {
            StateID = -1;
            RowID = 0;
            OID = 0;
            IsSure = false;
        }
    }
}
