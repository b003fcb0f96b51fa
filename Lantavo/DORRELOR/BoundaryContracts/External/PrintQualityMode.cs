namespace DORRELOR.BoundaryContracts.External
{
    /// <summary>
    /// Generally defines combination of dither mode and clamp mode
    /// </summary>
    public enum PrintQualityMode
    {
        /// <summary>
        /// Values 1-9 form groups of three per content type (draft, normal, quality). 0 is Auto.
        /// </summary>
        Auto = 0,

        Lineart_Draft = 1,
        Lineart_Normal = 2,
        Lineart_Quality = 3,

        Graphics_Draft = 4,
        Graphics_Normal = 5,
        Graphics_Quality = 6,

        Photo_Draft = 7,
        Photo_Normal = 8,
        Photo_Quality = 9
    }
}
