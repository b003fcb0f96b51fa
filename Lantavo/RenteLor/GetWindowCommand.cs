using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// GET WINDOW (0x25) command block (10 bytes) for the single window 0; the reply is WindowData.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal class GetWindowCommand
  {
    internal const Byte SINGLE = 0x01;

    internal GetWindowCommand(byte operationCode, byte allocationLength)
    {
      OperationCode = operationCode;
      Single = SINGLE;
      TransferLengthLsb = allocationLength;
    }

    internal Byte OperationCode;
    internal Byte Single;
    internal Byte Reserved1;
    internal Byte Reserved2;
    internal Byte Reserved3;
    internal Byte WindowIdentifier;
    internal Byte TransferLengthMsb;
    internal Byte TransferLengthMid;
    internal Byte TransferLengthLsb;
    internal Byte Control;
  }
}
