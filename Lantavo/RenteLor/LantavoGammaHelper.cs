/*
 * Builds byte lookup tables from a gamma calculator by sampling it evenly over 0..1 and scaling
 * the results to 0..255.
 */
using System;
using De.Lantavo.Scanner;

namespace De.Lantavo.RenteLor
{
    internal static class LantavoGammaHelper
    {
        public static byte[] CreateGammaTable(LantavoGammaType method, double gamma, double slope)
        {
            var correctionData = new byte[1024];
            CalculateGammaTable(new LantavoScannerGamma(method, gamma, slope), correctionData);
            return correctionData;
        }


        /// <summary>
        /// Index i maps to i/(n-1), so the first entry samples 0 and the last samples 1; with 1024
        /// entries, i=512 samples about 0.5005.
        /// </summary>
        public static void CalculateGammaTable(ILantavoSimpleCalculator gammaObject, byte[] correctionData)
        {
            for (var i = 0; i < correctionData.Length; i++)
            {
                var scaledValue = (double) i/(double) (correctionData.Length - 1);
                var correctedValue = gammaObject.Calculate(scaledValue);
                correctionData[i] = (byte) Math.Round(correctedValue*255);
            }
        }

        /// <summary>
        /// Computes x to the power y as e^(y·ln x) and returns 0 for x=0, where the logarithm is
        /// undefined; e.g. x=0.25, y=0.5 gives 0.5.
        /// </summary>
        public static double PowerSimple(double x, double y)
        {
            double result;
            if (x == 0.0)
            {
                result = 0.0;
            }
            else
            {
                result = Math.Pow(Math.E, y * Math.Log(x, Math.E));
            }

            return result;
        }
    }
}
