using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// WRITE SCANNER DATA (0xE1) command block (10 bytes, vendor specific, laid out as SEND). Data type 0x05 GammaCorrectionK121Data/K129Data, 0x06 OperationModeData with the mode as qualifier, 0x08 DocumentFormatWrite.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal class WriteScannerDataCommand
  {
    internal WriteScannerDataCommand(byte operationCode, byte dataTypeCode, ushort dataTypeQualifier, int transferLength)
    {
      OperationCode = operationCode;
      DataTypeCode = dataTypeCode;
      DataTypeQualifierMsb = (byte)(dataTypeQualifier >> 8);
      DataTypeQualifierLsb = (byte)dataTypeQualifier;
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
