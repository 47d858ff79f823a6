/*
 * Plain data objects with public fields and no behaviour. One holds a common-name fixed field with
 * its name and X/Y coordinates, one holds a road field with a type and left and right from/to
 * values, and one holds an address feature with a grade and a name. Their string fields start
 * empty rather than null.
 */
namespace RalteTec.GeoDataBase.Net
{
    /// <summary>
	//---------------------
	//标准级别的通名（道路）的固定字段
	//---------------------
    /// </summary>
    public class AddrFixedFld
    {
        public string AddrName; //地址名(通名)
        public double CoorX;    //x坐标
        public double CoorY;    //y坐标
        public AddrFixedFld()
        {
            AddrName = string.Empty;
        }
    }


    /// <summary>
	//---------------------
	//标准级别的道路（如果标准级别是楼阜级）的字段
	//---------------------
    /// </summary>
    public class AddrRoadFld
    {
        public int RoadType;    //道路类型
        public int LDPFrom;     //左边开始
        public int LDPTo;       //左边终止
        public int RDPFrom;     //右边开始
        public int RDPTo;       //右边终止
        public AddrRoadFld()
        {
        }
    }

    public class AddressFeature
    {
        public int Grade;           //级别
        public string Name;         //要素地址
        public AddressFeature()
        {
            Name = string.Empty;
        }
    }
}
