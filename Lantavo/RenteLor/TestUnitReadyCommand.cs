/*
 * Holds a command block whose byte fields marshal in declaration order; the constructor sets only
 * the operation code, so the four reserved bytes and Control stay zero.
 */
using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// TEST UNIT READY (0x00) command block (6 bytes).
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal class TestUnitReadyCommand
  {
    internal TestUnitReadyCommand(byte operationCode)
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
