/*
 * Reports the result of a name check: 0 means no error, 1 to 7 are table-name errors and 8 to 15
 * are field-name errors. For example, 9 (ExportErr_Fld_LEN_LONGER) is a field error because it is
 * 8 or more.
 */
using System;

namespace RalteTec.GeoDataBase.Convert
{
    public enum RtnErrInfoType
    {
        ExportErr_Fld_FSTCHAR_NOT_LETTER = 15,
        ExportErr_Fld_FSTCHAR_NOT_LETTER_UNDERLINE_VALIDSYMBOL= 14,
        ExportErr_Fld_KEYWORD_CONFLICT =13,
        ExportErr_Fld_FSTCHAR_NOT_LETTER_UNDERLINE=12,
        ExportErr_Fld_HAS_SPECIAL_SIMBOL = 11,
        ExportErr_Fld_HAS_SPACE = 10,
        ExportErr_Fld_LEN_LONGER = 9,
        ExportErr_Fld_LEN_EMPTY = 8,
        ExportErr_Tb_FSTCHAR_NOT_LETTER =7,
        ExportErr_Tb_FSTCHAR_NOT_LETTER_UNDERLINE_VALIDSYMBOL = 6,
        ExportErr_Tb_KEYWORD_CONFLICT = 5,
        ExportErr_Tb_LEN_LONGER = 4,
        ExportErr_Tb_LEN_EMPTY = 3,
        ExportErr_Tb_FSTCHAR_NOT_LETTER_UNDERLINE=2,
        ExportErr_Tb_HAS_SPECIAL_SIMBOL = 1,
        Has_NoError=0
    }
}
