using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// READ SCANNER DATA (0xE0) command block (10 bytes, vendor specific, laid out as READ). Data type 0x00 EnvironmentDataSize, 0x01 with qualifier 11 InformationIndicationK121Data/K129Data, 0x06 SensorKeyData, 0x07 DocumentWidthDetection, 0x08 DocumentFormatRead, 0x09 SensorKeyData1.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal class ReadScannerDataCommand
  {
    internal ReadScannerDataCommand(byte operationCode, byte dataTypeCode, ushort dataTypeQualifier, byte allocationLength)
    {
      OperationCode = operationCode;
      DataTypeCode = dataTypeCode;
      DataTypeQualifierMsb = (byte)(dataTypeQualifier >> 8);
      DataTypeQualifierLsb = (byte)dataTypeQualifier;
      TransferLengthLsb = allocationLength;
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
