namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Color space of color management. The upper case names are the same values under the spelling of the ICC settings.
    /// </summary>
    public enum LantavoColorManagementColorSpace
    {
        /// <summary>
        /// The unknown color space
        /// </summary>
        Unknown,
        /// <summary>
        /// RGB
        /// </summary>
        Rgb,
        /// <summary>
        /// CMYK
        /// </summary>
        Cmyk,
        /// <summary>
        /// Lab
        /// </summary>
        Lab,
        /// <summary>
        /// Grey
        /// </summary>
        Grey,
        /// <summary>
        /// The color space is taken from the file
        /// </summary>
        SearchFileColorSpace,
        /// <summary>
        /// RGB
        /// </summary>
        RGB = Rgb,
        /// <summary>
        /// CMYK
        /// </summary>
        CMYK = Cmyk,
        /// <summary>
        /// Lab
        /// </summary>
        LAB = Lab,
        /// <summary>
        /// Grey
        /// </summary>
        GRAY = Grey
    }
}
