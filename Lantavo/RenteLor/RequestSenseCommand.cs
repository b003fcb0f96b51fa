using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// REQUEST SENSE (0x03) command block (6 bytes).
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal class RequestSenseCommand
  {
    internal RequestSenseCommand(byte operationCode, byte allocationLength)
    {
      OperationCode = operationCode;
      AllocationLength = allocationLength;
    }

    internal Byte OperationCode;
    internal Byte Reserved1;
    internal Byte Reserved2;
    internal Byte Reserved3;
    internal Byte AllocationLength;
    internal Byte Control;
  }
}
