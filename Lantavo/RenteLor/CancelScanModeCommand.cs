using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// CANCEL SCAN MODE (0xC1) command block (6 bytes, vendor specific).
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal class CancelScanModeCommand
  {
    internal CancelScanModeCommand(byte operationCode)
    {
      OperationCode = operationCode;
    }

    internal Byte OperationCode;
    internal Byte Reserved1;
    internal Byte Reserved2;
    internal Byte Reserved3;
    internal Byte Reserved4;
    internal Byte Control;
  }
}
