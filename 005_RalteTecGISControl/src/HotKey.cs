/*
 * Holds one hot-key binding: group and function names with display texts, key, two modifiers.
 */
using System.Windows.Forms;

namespace RalteTec.GISControl
{
	public class HotKey
	{
		public string GroupName;

		public string GroupText;

		public string FuncName;

		public string FuncText;

		public Keys Key;

		public Keys Modifiers1;

		public Keys Modifiers2;
	}
}
