using System;
using System.Buffers.Binary;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Reply to READ with data type 0x80 (16 bytes, big-endian): pixels per line (Hpel) and lines
  /// (Vpel) of the window set, and the same for the part delivered (Hdel, Vdel); 0 where the length
  /// is not known before the end of the document.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal class PixelSizeData
  {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] Hpel = new Byte[4];
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] Vpel = new Byte[4];
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] Hdel = new Byte[4];
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] Vdel = new Byte[4];

    internal (bool Valid, uint Hpel, uint Vpel, uint Hdel, uint Vdel) Result
    {
      get
      {
        return (true, BinaryPrimitives.ReadUInt32BigEndian(Hpel), BinaryPrimitives.ReadUInt32BigEndian(Vpel), BinaryPrimitives.ReadUInt32BigEndian(Hdel), BinaryPrimitives.ReadUInt32BigEndian(Vdel));
      }
    }

    internal static (bool Valid, uint Hpel, uint Vpel, uint Hdel, uint Vdel) ResultEmpty()
    {
      return (false, 0, 0, 0, 0);
    }
  }
}
