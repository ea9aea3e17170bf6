namespace SYMELOR.Desktop
{
    /// <summary>
    /// Figure kinds of the overlay dialog. 0 to 8 are the items of its figure list (線 ... 円), so
    /// LINE is 0 and NONE follows the last; BALLOON, the memo tab's result, lies past NONE.
    /// </summary>
    enum FigType
    {
        LINE = 0,
        NONE = 9,
        BALLOON = 10
    }

    /// <summary>
    /// The overlay dialog's tabs: vector figures, then icons (the memo tab is index 2).
    /// </summary>
    enum OverlayMode
    {
        VECTOR = 0,
        ICON = 1
    }

    /// <summary>
    /// Starting values of a new overlay figure; FillColor indexes Options.ColorList (16, red, as
    /// for overlay sheets that have no fill column).
    /// </summary>
    enum DefaultOvValue
    {
        FillColor = 16
    }
}
