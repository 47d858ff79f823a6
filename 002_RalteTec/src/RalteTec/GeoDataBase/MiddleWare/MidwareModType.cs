/*
 * Codes three module kinds from 1 to 3; no member has the default value 0.
 */
namespace RalteTec.GeoDataBase.MiddleWare
{
	public enum MidwareModType
	{
		Module_Type_Mng  =1,
		Module_Type_Ctl  =2,
		Module_Type_Cfg  =3

	}
}
