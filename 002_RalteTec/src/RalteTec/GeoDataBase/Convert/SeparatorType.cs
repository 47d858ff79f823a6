using System;

namespace RalteTec.GeoDataBase.Convert
{
	/// <summary>
	///  枚举类型SepartorType
	/// </summary>
	public enum SeparatorType
	{
        /// <summary>
        /// 逗号
        /// </summary>
		CommaSeparator,
        /// <summary>
        /// 分号
        /// </summary>
		SemicolonSeparator,
        /// <summary>
        /// tab制表符
        /// </summary>
		TabSeparator,
        /// <summary>
        /// 空格
        /// </summary>
		Blank
	}
}
