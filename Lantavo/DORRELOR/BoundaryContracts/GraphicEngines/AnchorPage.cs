namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// Nine anchor positions on a page, top left to bottom right; values are implicit, so Unknown
    /// is zero.
    /// </summary>
    public enum AnchorPage
    {
        /// <summary>Not defined</summary>
        Unknown,

        TopLeft,
        TopCenter,
        TopRight,
        CenterLeft,
        Center,
        CenterRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
