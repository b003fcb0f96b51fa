/*
 * Turns a lightness factor from 0 to 1 into an 8x8 black-and-white print pattern, one bit per
 * cell, by comparing one scaled value against a fixed threshold table. The public methods check
 * the range, scale the factor to 0..64 and return the packed pattern as a 64-bit number or an
 * underscore-separated hex string.
 */
using System;

namespace De.Lantavo.GraphicsEngine
{
    public static class LantavoPrintPatternGenerator
    {
        /// <summary>
        /// Its 8 rows and 8 columns set both the pattern size of 8 bytes and the scale of 64 used
        /// by the public methods.
        /// </summary>
        private static readonly byte[][] _thresholdArray = new byte[][]
        {
            new byte[]{0, 48, 12, 60, 3, 51, 15, 63 },
            new byte[]{32, 16, 44, 28, 35, 19, 47, 31 },
            new byte[]{8, 56, 4, 52, 11, 59, 7, 55 },
            new byte[]{40, 24, 36, 20, 43, 27, 39, 23 },
            new byte[]{2, 50, 14, 62, 1, 49, 13, 61 },
            new byte[]{34, 18, 46, 30, 33, 17, 45, 29 },
            new byte[]{10, 58, 6, 54, 9, 57, 5, 53 },
            new byte[]{42, 26, 38, 22, 41, 25, 37, 21 }
        };

        private static byte[] GetPrintBWPattern(byte valueToCompare)
        {
            byte[] PrintPattern = new byte[_thresholdArray.Length * _thresholdArray[0].Length / 8];

            byte j;
            int k;
            for (int i = 0; i < _thresholdArray.Length; i++)
            {
                for (int n = 0; n < _thresholdArray[0].Length; n++)
                {
                    j = (byte)((valueToCompare <= _thresholdArray[i][n]) ? 1 : 0); //1= White/ 0= Black
                    k = i * _thresholdArray[0].Length + n;         //array iterator-> 64 elements, 8 elements per row, 8 columns
                    // k runs row by row, so row i fills byte i and column 0 lands in the most
                    // significant bit.
                    PrintPattern[k / 8] |= (byte)(j << (7 - (k % 8))); // j << (7 - (k % 8)) :  7,6,5,4,3,2,1,0 per byte
                }
            }

            return PrintPattern;
        }

        /// <summary>
        /// Example: 0.5 gives Math.Round(32) = 32, so the 32 cells with thresholds of 32 and up
        /// become 1; 0 sets all 64 bits, and 1 sets none.
        /// </summary>
        public static long GetPrintBWPattern(double lightnessFactor)
        {
            if ((lightnessFactor) < 0)
            {
                throw new ArgumentException("Value must be greater or equal 0!", "lightnessFactor");
            }

            if ((lightnessFactor) > 1)
            {
                throw new ArgumentException("Value must be less or equal 1!", "lightnessFactor");
            }

            // BitConverter reads the 8 row bytes in the machine's byte order, so on little-endian
            // systems row 0 becomes the lowest byte.
            return BitConverter.ToInt64(GetPrintBWPattern((byte)Math.Round(lightnessFactor * (_thresholdArray.Length * _thresholdArray[0].Length))), 0);
        }



        public static string GetPrintBWPatternAsString(double lightnessFactor)
        {
            if ((lightnessFactor) < 0)
            {
                throw new ArgumentException("Value must be greater or equal 0!", "lightnessFactor");
            }

            if ((lightnessFactor) > 1)
            {
                throw new ArgumentException("Value must be less or equal 1!", "lightnessFactor");
            }

            // The result is eight hex pairs with row 0 first, such as FF_FF_FF_FF_FF_FF_FF_FF for
            // a factor of 0.
            return BitConverter.ToString(GetPrintBWPattern((byte)Math.Round(lightnessFactor * (_thresholdArray.Length * _thresholdArray[0].Length)))).Replace("-", "_");
        }

    }
}
