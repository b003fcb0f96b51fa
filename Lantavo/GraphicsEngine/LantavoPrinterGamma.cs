using System;

namespace De.Lantavo.GraphicsEngine
{
    /// <summary>
    /// Conversions of the printer's gamma values.
    /// </summary>
    public static class LantavoPrinterGamma
    {
        /// <summary>
        /// Converts a modified gamma, symmetric around 0, to a gamma: -1 gives 0.5, 0 gives 1 and 1 gives 2.
        /// </summary>
        /// <param name="modifiedGamma">The modified gamma.</param>
        /// <returns>The gamma.</returns>
        public static double ModifiedGamma2Gamma(double modifiedGamma)
        {
            return Math.Pow(2.0, modifiedGamma);
        }
    }
}
