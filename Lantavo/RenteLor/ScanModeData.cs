using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Reply to GET SCAN MODE (4 bytes): the mode byte set by SET SCAN MODE (SetScanModeCommand flags).
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal class ScanModeData
  {
    internal Byte ScanMode;
    internal Byte Reserved1;
    internal Byte Reserved2;
    internal Byte Reserved3;

    internal (bool Valid, byte ScanMode) Result
    {
      get
      {
        return (true, ScanMode);
      }
    }

    internal static (bool Valid, byte ScanMode) ResultEmpty()
    {
      return (false, 0);
    }
  }
}
