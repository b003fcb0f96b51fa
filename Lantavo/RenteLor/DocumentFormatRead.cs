using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Reply to READ SCANNER DATA type 0x08 (4 bytes), laid out as DocumentFormatWrite: original
  /// format (0 ISO, 1 ANSI, 2 Synchro, 3 Joint) and the flags.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal class DocumentFormatRead
  {
    internal Byte OriginalFormat;
    internal Byte Flags;
    internal Byte Reserved1;
    internal Byte Reserved2;

    internal (bool Valid, byte OriginalFormat) Result
    {
      get
      {
        return (true, OriginalFormat);
      }
    }

    internal static (bool Valid, byte OriginalFormat) ResultEmpty()
    {
      return (false, 0);
    }
  }
}
