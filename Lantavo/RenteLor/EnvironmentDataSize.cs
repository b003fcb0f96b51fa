using System;
using System.Buffers.Binary;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Reply to READ SCANNER DATA type 0x00 (4 bytes, big-endian): the size of the environment data
  /// chosen by the data type qualifier.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal class EnvironmentDataSize
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] DataSize = new Byte[4];

    internal (bool Valid, uint DataSize) Result
    {
      get
      {
        return (true, BinaryPrimitives.ReadUInt32BigEndian(DataSize));
      }
    }

    internal static (bool Valid, uint DataSize) ResultEmpty()
    {
      return (false, 0);
    }
  }
}
