namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Minimum feature size of PostScript rendering.
    /// </summary>
    public enum LantavoPostscriptMinFeatureSize
    {
        /// <summary>
        /// The engine default
        /// </summary>
        Default,
        /// <summary>
        /// 25 micrometers
        /// </summary>
        _25um,
        /// <summary>
        /// 50 micrometers
        /// </summary>
        _50um,
        /// <summary>
        /// 75 micrometers
        /// </summary>
        _75um
    }
}
