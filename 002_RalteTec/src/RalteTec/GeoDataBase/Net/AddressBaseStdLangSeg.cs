/*
 * Plain data object with public fields: a grade, an address base ID and a language segment string
 * that starts empty rather than null.
 */
namespace RalteTec.GeoDataBase.Net
{
    /// <summary>
    //---------------------
	//地址库中普通标准级别的语言段
	//---------------------
    /// </summary>
    public class AddressBaseStdLangSeg
    {
        public int  Grade;         //级别
        public int  AddrBaseID;    //地址库ID
        public string LangeSeg;//语言段
        public AddressBaseStdLangSeg()
        {
            LangeSeg = string.Empty;
        }
    }
}
