using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Payload of WRITE SCANNER DATA type 0x06 (4 bytes, reserved): the operation mode itself travels
  /// as the data type qualifier of the command.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal class OperationModeData
  {
    internal Byte Reserved1;
    internal Byte Reserved2;
    internal Byte Reserved3;
    internal Byte Reserved4;
  }
}
