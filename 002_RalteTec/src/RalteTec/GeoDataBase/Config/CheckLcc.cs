/*
 * Static pass-throughs to native _V70_ functions. Each method calls one and returns its result
 * unchanged, except GetMainFunNo, which casts the native result to int.
 */
namespace RalteTec.GeoDataBase.Config
{

	public class CheckLcc
	{
		public static int GetCardNo()
		{
			int value;
			value = Module1._V70_GetCardNo();
			return value;
		}

		public static int CheckFunCode(uint funkey)
		{
			int value;
			value = Module1._V70_CheckFunCode(funkey);
			return value;
		}

		public static int GetMainFunNo()
		{
			int value;
			value = (int)Module1._V70_GetMainFunNo();
			return value;
		}

		public static uint GetSubFunAny(uint index)
		{
            uint value;
            value = Module1._V70_GetSubFunAny(index);
			return value;
		}
	}
}
