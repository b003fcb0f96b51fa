using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// OBJECT POSITION (0x31) command block (10 bytes): position type 1 loads the document, 0
  /// unloads (ejects) it.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal class ObjectPositionCommand
  {
    internal const Byte POSITION_TYPE_UNLOAD = 0x00;
    internal const Byte POSITION_TYPE_LOAD = 0x01;

    internal ObjectPositionCommand(byte operationCode, bool loading)
    {
      OperationCode = operationCode;
      PositionType = loading ? POSITION_TYPE_LOAD : POSITION_TYPE_UNLOAD;
    }

    internal Byte OperationCode;
    internal Byte PositionType;
    internal Byte CountMsb;
    internal Byte CountMid;
    internal Byte CountLsb;
    internal Byte Reserved1;
    internal Byte Reserved2;
    internal Byte Reserved3;
    internal Byte Reserved4;
    internal Byte Control;
  }
}
