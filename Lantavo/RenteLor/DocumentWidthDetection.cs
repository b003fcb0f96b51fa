using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Reply to READ SCANNER DATA type 0x07 (4 bytes): whether a width was detected (0x80 in byte 0)
  /// and the detected width code.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal class DocumentWidthDetection
  {
    internal Byte Flags;
    internal Byte DocumentWidth;
    internal Byte Reserved1;
    internal Byte Reserved2;

    internal (bool Valid, bool ValidReturned, byte DocumentWidth) Result
    {
      get
      {
        return (true, (Flags & 0x80) != 0, DocumentWidth);
      }
    }

    internal static (bool Valid, bool ValidReturned, byte DocumentWidth) ResultEmpty()
    {
      return (false, false, 0);
    }
  }
}
