using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// SET WINDOW (0x24) command block (10 bytes); the parameter list (WindowHeaderData or WindowData)
  /// follows with the transfer length given here.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal class SetWindowCommand
  {
    internal SetWindowCommand(byte operationCode, int transferLength)
    {
      OperationCode = operationCode;
      TransferLengthMsb = (byte)(transferLength >> 16);
      TransferLengthMid = (byte)(transferLength >> 8);
      TransferLengthLsb = (byte)transferLength;
    }

    internal Byte OperationCode;
    internal Byte Reserved1;
    internal Byte Reserved2;
    internal Byte Reserved3;
    internal Byte Reserved4;
    internal Byte Reserved5;
    internal Byte TransferLengthMsb;
    internal Byte TransferLengthMid;
    internal Byte TransferLengthLsb;
    internal Byte Control;
  }
}
