/*
 * Codes node kinds from 0 to 17 without gaps: Domain is 0, Rule is 1, and each Floder-suffixed
 * member takes 2 to 17.
 */
namespace RalteTec.GeoDataBase.MiddleWare
{
	public enum NodeType
	{
		Domain	= 0	,
		Rule	= 1	,
		
		DBLogFloder = 2,
		OPTFloder  = 3	,
		MTDBFloder =	4,
		MTDSFloder =  5,
		MapSetFloder = 6,
		FdsFloder =    7,
		SFCLSFloder  =	8,
		OCLSFloder =   9,
		ACLSFloder =  10,
		DRCLSFloder = 11,
		RCLSFloder =  12,
		NCLSFloder =  13,
		RcatFloder =  14,
		RdsFloder  =  15,
		DmnFloder  =  16,
		RuleFloder =  17,
	}
}
