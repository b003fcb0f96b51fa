using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// RESERVE UNIT (0x16) command block (6 bytes).
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal class ReserveUnitCommand
  {
    internal ReserveUnitCommand(byte operationCode)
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
