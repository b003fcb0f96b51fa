/*
 * Static unit conversions between inches, millimetres, pixels at a given resolution, and a scanner
 * unit that the code fixes at 1200 per inch (127/6000 mm, which equals 25.4/1200). The
 * inch-to-pixel methods round with Math.Round, while the scanner-unit methods truncate through the
 * cast.
 */
using System;

namespace De.Lantavo.RenteLor
{
    public static class LantavoDorrelorScannerHelper
    {
        public static readonly uint PageSizeDelta = 5;

        #region Pixel - inch

        /// <summary>
        /// converts inch to millimeter
        /// 1 inch = 25,4mm
        /// 1mm = 1/25,4 = 10/254 inch
        /// </summary>
        /// <param name="value"></param>
        /// <returns>size in millimeter</returns>
        public static double InchToMillimeter(double value)
        {
            return (value * 254) / 10;
        }

        /// <summary>
        /// converts millimeter to inch
        /// 1 inch = 25,4mm
        /// 1mm = 1/25,4 = 10/254 inch
        /// </summary>
        /// <param name="value"></param>
        /// <returns>size in inch</returns>
        public static double MillimeterToInch(double value)
        {
            return (value * 10) / 254;
        }

        public static double PixelToInch(uint value, double dotsPerInch)
        {
            return value / dotsPerInch;
        }

        public static double PixelToMillimeter(uint value, double dotsPerInch)
        {
            // Equals PixelToInch followed by InchToMillimeter in one expression: the
            // uint-times-int product is a long, then divided as double, e.g. 600 px at 300 dpi
            // gives 152400/3000 = 50.8 mm.
            return (value * 254) / (dotsPerInch * 10);
        }

        public static double PixelToInch(int value, double dotsPerInch)
        {
            return value / dotsPerInch;
        }

        public static uint InchToPixel(double value, double dotsPerInch)
        {
            // Math.Round defaults to rounding halves to even, so 2.5 px becomes 2 and 3.5 px
            // becomes 4.
            return (uint)Math.Round(value * dotsPerInch);
        }

        public static int InchToPixelInt(double value, double dotsPerInch)
        {
            return (int)Math.Round(value * dotsPerInch);
        }

        #endregion

        #region DORRELOR ScannerUnit - others

        public static double ScannerUnitToMillimeter(uint value)
        {
            // Dividing by 6000.0 makes the division floating point; 1200 units give 152400/6000 =
            // 25.4 mm.
            return (value * 127) / 6000.0;
        }

        public static uint MillimeterToScannerUnit(double value)
        {
            // The cast truncates, e.g. 0.03 mm gives 180/127 ≈ 1.42 and becomes 1 unit.
            return (uint) ((value * 6000) / 127);
        }

        public static double ScannerUnitToInch(uint value)
        {
            return value / (double) 1200;
        }

        public static uint InchToScannerUnit(double value)
        {
            return ((uint)(value * 1200));
        }

        public static uint ScannerUnitToPixel(uint value, double dotsPerInch)
        {
            // Truncating: 1200 units at 300 dpi give 300 pixels, while 1 unit gives 0.25 and
            // becomes 0.
            return (uint)(value * dotsPerInch / 1200);
        }

        public static uint PixelToScannerUnit(uint value, double dotsPerInch)
        {
            return (uint)(value * 1200.0 / dotsPerInch);
        }

        #endregion
    }
}
