namespace DORRELOR.BoundaryContracts.External
{
    /// <summary>
    ///   Basic image enhancement options.
    /// </summary>
    public enum ImageEnhancement
    {
        /// <summary>
        ///   Enhancement is switched off
        /// </summary>
        Off = 0,

        /// <summary>
        ///   Apply a weak enhancement
        /// </summary>
        Weak = 1,

        /// <summary>
        ///   Apply a standard or medium enhancement
        /// </summary>
        Standard = 2
    }
}
