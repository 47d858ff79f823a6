/*
 * Declares the delegate signatures for the control's callbacks. Mouse, key, resize and paint
 * handlers take the WinForms sender and event arguments. Draw and focus hooks take no arguments.
 * The rest carry raw hot-key pointers, coordinate and name strings, a splash window with a level,
 * or a category library to return.
 */
using System.Windows.Forms;

namespace RalteTec.GISControl
{
	#region
	/// <summary>
	/// 按下左键 拖动  松开
	/// </summary>
	public delegate void OnMouseDown(System.Object sender, MouseEventArgs e);

	public delegate void OnMouseMove(System.Object sender, MouseEventArgs e);

	public delegate void OnMouseUp(System.Object sender, MouseEventArgs e);

	#endregion

	#region
	/// <summary>
	/// 按下任意键
	/// </summary>
	public delegate void OnKeyDown(System.Object sender, KeyEventArgs e);


	/// <summary>
	/// 按下一个键
	/// </summary>
	public delegate void OnKeyPress(System.Object sender, KeyEventArgs e);


	/// <summary>
	/// 释放按键
	/// </summary>
	public delegate void OnKeyUp(System.Object sender, KeyEventArgs e);

	#endregion

	#region
	public delegate void OnResize(object sender, System.EventArgs e);

	public delegate void OnDraw();

	public delegate void OnPaint(System.Object sender, PaintEventArgs e);

	public delegate void OnSetFocus();

	public delegate void OnKillFocus();
	#endregion

	#region
	/// <summary>
	/// Unsafe because the hot key arrives as a raw pointer; it defaults to null, so a handler has
	/// to cope with no hot key.
	/// </summary>
	public unsafe delegate void DropRolledUp(CGHotKey* qHotKey = null);

	public unsafe delegate void DropRolledDeploy(CGHotKey* qHotKey = null);

	/// <summary>
	/// Results come back only through pMapDataLOG, which every handler must assign before returning
	/// because it is an out parameter.
	/// </summary>
	public delegate void GetWorkRouteInfo(string x, string y, string name, string strdata, out string pMapDataLOG);

	public delegate void UpHelpBySearWord(System.Object sender, UpHelpBySearWordEvent e);

	public delegate void OnSplash(RalteTec.GISControl.CGSplashWnd Splash, string level);

	public delegate void SetForReadOnWhenOnlyOne();

	public delegate CGCategoryLib OnGetIconNameAfterSearchAtServer(CGCategoryLib pCategoryLib);
	#endregion


}
