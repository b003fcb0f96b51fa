using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// SCAN (0x1B) without window list, so the window set last is scanned (6 bytes).
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal class ScanCommand
  {
    internal ScanCommand(byte operationCode)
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
