namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// Values are implicit: Perceptual 1 through Embedded 5.
    /// </summary>
    public enum RenderingIntent
    {
        /// <summary>Not defined</summary>
        Unknown = 0,

        Perceptual,
        Absolute,
        Relative,
        Saturation,

        /// <summary>Rendering intention from the source profile is used (e.g. embedded in PDF files)</summary>
        Embedded
    }
}
