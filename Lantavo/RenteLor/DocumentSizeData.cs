using System;
using System.Buffers.Binary;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Reply to READ with data type 0x81 (16 bytes): the document sensors and the detected document
  /// in scanner units (1/1200 inch, big-endian). Byte 0: DExist (document present) 0x80, SST 0x40,
  /// AData (image data available) 0x20; byte 1: document guide width; byte 2: FUp 0x80, Board 0x40,
  /// Start (start button pressed) 0x20.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal class DocumentSizeData
  {
    internal Byte DocumentFlags;
    internal Byte DocGuideWidth;
    internal Byte OperationFlags;
    internal Byte Reserved;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] DocumentLength = new Byte[4];
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] DocumentLeftX = new Byte[4];
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] DocumentWidth = new Byte[4];

    internal (bool Valid, bool DExist, bool SST, bool AData, byte DocGuideWidth, bool FUp, bool Board, bool Start, uint DocumentLength, uint DocumentLeftX, uint DocumentWidth) Result
    {
      get
      {
        return (true, (DocumentFlags & 0x80) != 0, (DocumentFlags & 0x40) != 0, (DocumentFlags & 0x20) != 0, DocGuideWidth,
                (OperationFlags & 0x80) != 0, (OperationFlags & 0x40) != 0, (OperationFlags & 0x20) != 0,
                BinaryPrimitives.ReadUInt32BigEndian(DocumentLength), BinaryPrimitives.ReadUInt32BigEndian(DocumentLeftX), BinaryPrimitives.ReadUInt32BigEndian(DocumentWidth));
      }
    }

    internal static (bool Valid, bool DExist, bool SST, bool AData, byte DocGuideWidth, bool FUp, bool Board, bool Start, uint DocumentLength, uint DocumentLeftX, uint DocumentWidth) ResultEmpty()
    {
      return (false, false, false, false, 0, false, false, false, 0, 0, 0);
    }
  }
}
