namespace DORRELOR.BoundaryContracts.GraphicEngines
{
    /// <summary>
    /// Used to normalize the density of lines.
    /// </summary>
    public enum HpglLineDitherMode
    {
        /// <summary>
        /// None is 0, the value an unset field holds.
        /// </summary>
        None,
        Medium,
        Fine
    }
}
