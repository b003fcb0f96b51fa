/*
 * Holds the four K129 gamma tables and rejects any table that is not exactly TABLE_LENGTH bytes
 * when the object is built. With sequential layout and Pack = 1, the fields marshal back to back
 * into one block of four times TABLE_LENGTH bytes, in red, green, blue, black order.
 */
using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Payload of WRITE SCANNER DATA type 0x05 for a K129 (4096 bytes): one gamma table of
  /// TABLE_LENGTH entries per channel (Red, Green, Blue, Black).
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal class GammaCorrectionK129Data
  {
    internal const Int32 TABLE_LENGTH = 1024;

    /// <summary>
    /// The tables are checked in parameter order, so a bad red table throws before the others are
    /// looked at. The caller's arrays are stored as given, not copied.
    /// </summary>
    internal GammaCorrectionK129Data(byte[] red, byte[] green, byte[] blue, byte[] black)
    {
      RedGammaCorrectionData = CheckTable(red, nameof(red));
      GreenGammaCorrectionData = CheckTable(green, nameof(green));
      BlueGammaCorrectionData = CheckTable(blue, nameof(blue));
      BlackGammaCorrectionData = CheckTable(black, nameof(black));
    }

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = TABLE_LENGTH)]
    internal Byte[] RedGammaCorrectionData;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = TABLE_LENGTH)]
    internal Byte[] GreenGammaCorrectionData;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = TABLE_LENGTH)]
    internal Byte[] BlueGammaCorrectionData;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = TABLE_LENGTH)]
    internal Byte[] BlackGammaCorrectionData;

    /// <summary>
    /// A null table and a table of the wrong length both raise ArgumentException naming the
    /// parameter, so the marshalled size always matches the SizeConst of each field.
    /// </summary>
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
