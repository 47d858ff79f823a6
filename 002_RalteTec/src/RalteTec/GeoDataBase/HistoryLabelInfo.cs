/*
 * Carries a history label with its description and time; the constructor sets both strings to
 * empty, so neither starts out null.
 */
using System;

namespace RalteTec.GeoDataBase
{
    /** @class HistoryLabelInfo
    *  @brief 历史标签信息类
    *
    */
    public class HistoryLabelInfo
    {
        public HistoryLabelInfo()
        {
            this.Label = String.Empty;
            this.Des = String.Empty;
        }

        public string Label;
        public string Des;
        public DateTime Time;
    }
}
