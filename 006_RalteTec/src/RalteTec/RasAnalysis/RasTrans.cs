/*
 * Declares a class that has only an empty constructor and no state or behaviour.
 */
namespace RalteTec.RasAnalysis
{
	public class RasTrans
	{
		public RasTrans()
		{  }
	}
}
