using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// SEND DIAGNOSTIC (0x1D) command block (6 bytes) asking for the device's self-test.
  /// </summary>
  [StructLayout(LayoutKind.Sequential)]
  internal class SendDiagnosticCommand
  {
    internal const Byte SELF_TEST = 0x04;

    internal SendDiagnosticCommand(byte operationCode)
    {
      OperationCode = operationCode;
      SelfTest = SELF_TEST;
    }

    internal Byte OperationCode;
    internal Byte SelfTest;
    internal Byte Reserved1;
    internal Byte ParameterListLengthMsb;
    internal Byte ParameterListLengthLsb;
    internal Byte Control;
  }
}
