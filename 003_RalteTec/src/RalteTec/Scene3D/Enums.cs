/*
 * Define 16-bit codes for billboard anchoring and billboard type, which ParticleRenderInfo stores
 * as shorts.
 */
namespace RalteTec.Scene3D
{
	public enum BillBoardOrigin : short
	{
		/// <summary>
		/// Origin codes run 0 to 8 row by row over a three-by-three grid, from Top_Left to
		/// Bottom_Right.
		/// </summary>
		Center = 4,
		Bottom_Right = 8,
		Bottom_Center = 7,
		Bottom_Left = 6,
		Center_Right = 5,
		Center_Left = 3,
		Top_Right = 2,
		Top_Center = 1,
		Top_Left = 0
	}
	
	public enum BillBoardType : short
	{
		Perpendicluar_Self = 4,
		Perpendicluar_Common = 3,
		Orientrd_Self = 2,
		Orientrd_Commom = 1,
		Type_Point = 0
	}
}
