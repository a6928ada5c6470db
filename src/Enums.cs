namespace WindowSwitcher
{
    /// <summary>Where a zone draws its program's icon.</summary>
    public enum IconDisplayFormat { None, TopLeftMedium, TopLeftSmall }

    /// <summary>The order of the thumbnails inside a zone.</summary>
    public enum InternalArrangement { CreationTime, Alphabetical, Frecency, Frequency, Recency }

    /// <summary>Where and how large the switcher shows.</summary>
    public enum DisplayMode { FullScreen, Cursor, ScreenCenter, Groups }

    /// <summary>What a zone's title strip shows while the mouse is over a thumbnail.</summary>
    public enum ZoomType { None, Caption }

    /// <summary>How the zones are laid out on the form.</summary>
    public enum ZoneArrangement { Grid, Spiral, Squarified }

    /// <summary>What a left click on a zone's background does.</summary>
    public enum ZoneClickAction { None, Hide, OpenWindow }

    /// <summary>Which programs get a zone: every one found, or only those included by hand.</summary>
    public enum AppRegisterMode { AutoDetect, ManualInclude }

    /// <summary>How the selected thumbnail is marked.</summary>
    public enum WindowHighlightMode { None, Rectangle, Pulse }
}
