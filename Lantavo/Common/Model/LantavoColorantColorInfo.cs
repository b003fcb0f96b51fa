namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Colour of a colorant cartridge.
    /// </summary>
    public class LantavoColorantColorInfo
    {
        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public LantavoColorantColor Color { get; set; }
    }
}
