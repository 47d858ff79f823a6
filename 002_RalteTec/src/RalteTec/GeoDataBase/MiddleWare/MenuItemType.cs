/*
 * Codes menu node kinds 0 to 7 in hex; the comment groups interleave the values.
 */
namespace RalteTec.GeoDataBase.MiddleWare
{
	public enum MenuItemType
	{
		//DB中的6种节点
		GDB = 0x00,
		SDO = 0x02,
		ACLS = 0x03,
		FDS = 0x05,
		OCLS = 0x06,
		SFCLS = 0x07,

		//除DB中节点外的的节点
		DataSource = 0x01,
		FDSFolder = 0x04		
	}
}
