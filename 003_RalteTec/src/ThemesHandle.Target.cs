// Glue of the GeoMap classes S-Z and EditUtility: members their callers use that no other file holds.

/// <summary>
/// The theme list handle as Themes reads it: Target_ is the raw pointer (null once detached).
/// </summary>
internal partial class ThemesHandle
{
    internal unsafe CGThemes* Target_
    {
        get { return this._ptr; }
    }
}
