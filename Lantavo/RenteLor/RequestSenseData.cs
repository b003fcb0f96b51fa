using System;
using System.Buffers.Binary;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Fixed-format sense data (18 bytes), the reply to REQUEST SENSE. ErrorCode packs sense key,
  /// additional sense code and qualifier as DetailedErrorHelper does; Info is the information field,
  /// after a short read the residue (requested minus transferred bytes).
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal class RequestSenseData
  {
    internal Byte ValidResponseCode;
    internal Byte SegmentNumber;
    internal Byte FlagsSenseKey;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] Information = new Byte[4];
    internal Byte AdditionalSenseLength;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] CommandSpecificInformation = new Byte[4];
    internal Byte AdditionalSenseCode;
    internal Byte AdditionalSenseCodeQualifier;
    internal Byte FieldReplaceableUnitCode;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
    internal Byte[] SenseKeySpecific = new Byte[3];

    internal (bool Valid, bool EOM, bool ILI, uint ErrorCode, uint Info) Result
    {
      get
      {
        return ((ValidResponseCode & 0x80) != 0,
                (FlagsSenseKey & 0x40) != 0,
                (FlagsSenseKey & 0x20) != 0,
                ((uint)(FlagsSenseKey & 0x0F) << 16) | ((uint)AdditionalSenseCode << 8) | AdditionalSenseCodeQualifier,
                BinaryPrimitives.ReadUInt32BigEndian(Information));
      }
    }

    internal static (bool Valid, bool EOM, bool ILI, uint ErrorCode, uint Info) ResultEmpty()
    {
      return (false, false, false, 0, 0);
    }
  }
}
