/*
 * Numbers the options a conversion can be given, from 0 to 37 with no gaps or repeats, listed from
 * highest to lowest. Most names start with OPT_ and a few with PROC_, but all share one numbering,
 * so the code alone identifies the option.
 */
using System;

namespace RalteTec.GeoDataBase.Convert
{
    /// <summary>
    /// 枚举类型ConvertOptionType
    /// </summary>
    public enum ConvertOptionType
    {
        OPT_GML_PARAM=37,
        OPT_GML_CVTMODE = 36,    //GML导出读取选项
        OPT_GML_VERSION = 35,    //导出的GML文件版本
        OPT_COORDS_ORDER = 34,    //坐标值顺序选项
        /// <summary>
        /// 导出字段是否包含几何对象
        /// </summary>
        OPT_INCLUDEGEOM = 33,
        OPT_TXT_PARAM = 32,//文本要素条数
        OPT_BATINSERT = 31,
        OPT_6TO7 = 30,
        /// <summary>
        /// 目标目录
        /// </summary>
        OPT_DIR = 29,
        OPT_ARCGEO = 28,
        OPT_SHPDB = 27,
        OPT_USESRCOID = 26,
        OPT_CHECK_STR = 25,
        OPT_GRAPHPARAM_CONFIG = 24,
        OPT_FLDUPDATE_RECALC_AREA = 23,
        /// <summary>
        /// The PROC_ members sit inside the OPT_ range at 20 to 22, so those codes are taken even
        /// though the prefix differs.
        /// </summary>
        PROC_INFO =22,
        PROC_STRU = 21,
        PROC_MPLAYER = 20,
        OPT_DGN_MAPFILE = 19,
        OPT_COV_INFO = 18,
        OPT_COV_MAPLAYER = 17,
        OPT_MIF_MAPFILE  = 16,
        OPT_SHP_PROCREGERROR = 15,
        OPT_DXF_BLKPROC =14,
        OPT_DXF_ADJUST_POS =13,
        OPT_DXF_ADJUST_FONT = 12,
        OPT_DXF_SHEIGHT=11,
        OPT_DXF_THICKNESS =10,
        OPT_DXF_MAPFILE=9,
        OPT_CONVTABLE_SETFLD = 8,
        OPT_CONVTABLE = 7,
        OPT_7XTO6XSRSID = 6,
        OPT_PROCRIGHTSTR = 5,
        OPT_KEEP6XSRS = 4,
        OPT_CVTLAYERINFO =3,
        OPT_CLUSTERNDX =2,
        OPT_GISENV6X=1,
        OPT_SREF_ID=0
    }
}
