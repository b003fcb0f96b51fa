using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// READ (0x28) command block (10 bytes). The data type code selects what is read: 0x00 image
  /// data, 0x80 PixelSizeData, 0x81 DocumentSizeData, 0x93 EnvironmentInformationData.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal class ReadCommand
  {
    internal ReadCommand(byte operationCode, byte dataTypeCode, int transferLength)
    {
      OperationCode = operationCode;
      DataTypeCode = dataTypeCode;
      TransferLengthMsb = (byte)(transferLength >> 16);
      TransferLengthMid = (byte)(transferLength >> 8);
      TransferLengthLsb = (byte)transferLength;
    }

    internal Byte OperationCode;
    internal Byte Reserved1;
    internal Byte DataTypeCode;
    internal Byte Reserved2;
    internal Byte DataTypeQualifierMsb;
    internal Byte DataTypeQualifierLsb;
    internal Byte TransferLengthMsb;
    internal Byte TransferLengthMid;
    internal Byte TransferLengthLsb;
    internal Byte Control;
  }
}
