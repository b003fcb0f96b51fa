namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// NoMode is 0. AdaptiveSharpSmooth, described as the default, is 3.
    /// </summary>
    public enum SharpSmoothMode
    {
        /// <summary>No value</summary>
        NoMode,
        Sharp,
        Smooth,

        /// <summary>Classic Smooth/Sharp mode – default since all functionality since Release 6</summary>
        AdaptiveSharpSmooth
    }
}
