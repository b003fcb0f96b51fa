using System;
using System.Buffers.Binary;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Reply to READ with data type 0x93 (8 bytes): memory size (big-endian), automatic start mode and
  /// waiting time, document format type and one reserved byte.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal class EnvironmentInformationData
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] TotalMemorySize = new Byte[4];
    internal Byte AutoStartMode;
    internal Byte AutoStartWaitingTime;
    internal Byte DocumentFormatType;
    internal Byte Reserved;

    internal (bool Valid, uint TotalMemorySize, byte AutoStartMode, byte AutoStartWaitingTime, byte DocumentFormatType, byte) Result
    {
      get
      {
        return (true, BinaryPrimitives.ReadUInt32BigEndian(TotalMemorySize), AutoStartMode, AutoStartWaitingTime, DocumentFormatType, Reserved);
      }
    }

    internal static (bool Valid, uint TotalMemorySize, byte AutoStartMode, byte AutoStartWaitingTime, byte DocumentFormatType, byte) ResultEmpty()
    {
      return (false, 0, 0, 0, 0, 0);
    }
  }
}
