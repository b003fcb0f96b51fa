namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// Unknown (0) and Undefined (1) differ. Undefined means no explicit corner is given, the
    /// stated default for images.
    /// </summary>
    public enum Corner
    {
        /// <summary>Not defined</summary>
        Unknown,

        /// <summary>
        /// No explicit corner settings are given. This is the default for images
        /// </summary>
        Undefined,

        /// <summary>Anchor is defined as the top left point</summary>
        TopLeft,

        /// <summary>Anchor is defined as the top right point</summary>
        TopRight,

        /// <summary>Anchor is defined as the bottom left point</summary>
        BottomLeft,

        /// <summary>Anchor is defined as the bottom right point</summary>
        BottomRight
    }
}
