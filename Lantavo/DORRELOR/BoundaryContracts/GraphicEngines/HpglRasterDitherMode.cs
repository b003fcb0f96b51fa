namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// Used to smooth the rasterized features of a line/character/symbol.
    /// </summary>
    public enum HpglRasterDitherMode
    {
        /// <summary>
        /// None is 0, the value an unset field holds.
        /// </summary>
        None,
        Coarse,
        Medium,
        Fine
    }
}
