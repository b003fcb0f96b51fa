using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// SET SCAN MODE (0xC0) command block (6 bytes, vendor specific). The mode byte holds the flags
  /// that GET SCAN MODE returns in ScanModeData.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal class SetScanModeCommand
  {
    internal const Byte SCAN_MODE_HIL = 0x01;
    internal const Byte SCAN_MODE_SLOW = 0x02;

    internal SetScanModeCommand(byte operationCode, bool hil, bool slow)
    {
      OperationCode = operationCode;
      ScanMode = (byte)((hil ? SCAN_MODE_HIL : 0) | (slow ? SCAN_MODE_SLOW : 0));
    }

    internal Byte OperationCode;
    internal Byte Reserved1;
    internal Byte ScanMode;
    internal Byte Reserved2;
    internal Byte Reserved3;
    internal Byte Control;
  }
}
