namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Rendering intent of color management.
    /// </summary>
    public enum LantavoRenderingIntent
    {
        /// <summary>
        /// Chosen by the engine
        /// </summary>
        Auto,
        /// <summary>
        /// Perceptual
        /// </summary>
        Perceptual,
        /// <summary>
        /// Relative colorimetric
        /// </summary>
        Relative,
        /// <summary>
        /// Saturation
        /// </summary>
        Saturation,
        /// <summary>
        /// Absolute colorimetric
        /// </summary>
        Absolute
    }
}
