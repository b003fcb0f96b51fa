using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Payload of WRITE SCANNER DATA type 0x08 (4 bytes): original format (0 ISO, 1 ANSI, 2 Synchro,
  /// 3 Joint) and the flags, 0x01 switching the automatic width detection off.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal class DocumentFormatWrite
  {
    internal const Byte FLAG_AUTOMATIC_WIDTH_DETECTION_OFF = 0x01;

    internal DocumentFormatWrite(byte originalFormat, bool automaticWidthDetectionOff)
    {
      OriginalFormat = originalFormat;
      Flags = automaticWidthDetectionOff ? FLAG_AUTOMATIC_WIDTH_DETECTION_OFF : (byte)0;
    }

    internal Byte OriginalFormat;
    internal Byte Flags;
    internal Byte Reserved1;
    internal Byte Reserved2;
  }
}
