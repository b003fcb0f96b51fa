using System;
using De.Lantavo.Scanner;

namespace De.Lantavo.RenteLor
{
    /// <summary>
    /// The gamma curve of a scanner description: value to the power 1/gamma over 0..1, limited by
    /// a straight line of the given slope through 0, so that dark values are not lifted too steeply.
    /// Gamma 1 with slope 1 is the identity.
    /// </summary>
    internal class LantavoScannerGamma : ILantavoSimpleCalculator
    {
        private readonly LantavoGammaType _method;
        private readonly double _gamma;
        private readonly double _slope;

        public LantavoScannerGamma(LantavoGammaType method, double gamma, double slope)
        {
            if (gamma <= 0)
            {
                throw new ArgumentException("Value is equal or smaller 0", nameof(gamma));
            }
            _method = method;
            _gamma = gamma;
            _slope = slope;
        }

        public double Calculate(double value)
        {
            value = Math.Max(0.0, Math.Min(1.0, value));
            var result = LantavoGammaHelper.PowerSimple(value, 1.0 / _gamma);
            // A slope of 0 or less means no linear part.
            if (_slope > 0)
            {
                result = Math.Min(result, _slope * value);
            }
            return result;
        }
    }
}
