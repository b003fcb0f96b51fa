using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// GET SCAN MODE (0xC2) command block (6 bytes, vendor specific); the reply is ScanModeData.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal class GetScanModeCommand
  {
    internal GetScanModeCommand(byte operationCode, byte allocationLength)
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
