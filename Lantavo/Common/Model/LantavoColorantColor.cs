namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// The colorants of a printer.
    /// </summary>
    public enum LantavoColorantColor
    {
        /// <summary>
        /// No colorant applies.
        /// </summary>
        NotApplicableColorant,

        /// <summary>
        /// Black.
        /// </summary>
        BlackColorant,

        /// <summary>
        /// Cyan.
        /// </summary>
        CyanColorant,

        /// <summary>
        /// Magenta.
        /// </summary>
        MagentaColorant,

        /// <summary>
        /// Yellow.
        /// </summary>
        YellowColorant,
    }
}
