namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// RGB clamping choices; Unknown is zero, and the others follow in order.
    /// </summary>
    public enum ClampRgb
    {
        /// <summary>Not defined</summary>
        Unknown,

        RgbSimple,
        RgbScale,
        RgbClip
    }
}
