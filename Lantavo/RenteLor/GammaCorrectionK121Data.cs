using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Payload of WRITE SCANNER DATA type 0x05 for a K121 (3072 bytes): one gamma table of
  /// TABLE_LENGTH entries per channel (Red, Green, Blue).
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal class GammaCorrectionK121Data
  {
    internal const Int32 TABLE_LENGTH = 1024;

    internal GammaCorrectionK121Data(byte[] red, byte[] green, byte[] blue)
    {
      RedGammaCorrectionData = CheckTable(red, nameof(red));
      GreenGammaCorrectionData = CheckTable(green, nameof(green));
      BlueGammaCorrectionData = CheckTable(blue, nameof(blue));
    }

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = TABLE_LENGTH)]
    internal Byte[] RedGammaCorrectionData;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = TABLE_LENGTH)]
    internal Byte[] GreenGammaCorrectionData;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = TABLE_LENGTH)]
    internal Byte[] BlueGammaCorrectionData;

    private static byte[] CheckTable(byte[] table, string parameterName)
    {
      if (table == null || table.Length != TABLE_LENGTH)
      {
        throw new ArgumentException("Table length must be " + TABLE_LENGTH, parameterName);
      }
      return table;
    }
  }
}
