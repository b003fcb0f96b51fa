/*
 * Lays out the window parameter list as single bytes and fixed-size byte arrays, marshalled in
 * declaration order with no padding: 8 header bytes plus 40 descriptor bytes plus 8 vendor bytes
 * give 56. The parameterless constructor leaves every byte zero, including the descriptor length.
 * The other constructor sets the descriptor length, writes resolutions, position and size into
 * their arrays big-endian, copies the vendor bytes and packs six booleans into Flags. Fields it
 * takes no argument for, such as WindowIdentifier, Threshold, halftone, padding, bit ordering and
 * compression, stay zero.
 */
using System;
using System.Buffers.Binary;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// SET WINDOW / GET WINDOW parameter list (56 bytes): the 8-byte header and one window descriptor
  /// of 48 bytes, bytes 0-39 as the SCSI scanner window descriptor, 40-47 vendor specific.
  /// Positions and sizes are in scanner units (1/1200 inch), multi-byte fields big-endian.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal class WindowData
  {
    /// <summary>
    /// A Byte, so it goes straight into the low length byte of the header; 48 is the 40 standard
    /// descriptor bytes plus the 8 vendor bytes.
    /// </summary>
    internal const Byte WINDOW_DESCRIPTOR_LENGTH = 48;
    internal const Byte FLAG_AUTOMATIC_THRESHOLD = 0x80;
    internal const Byte FLAG_REMOVE_BACKGROUND = 0x40;
    internal const Byte FLAG_GAMMA_VALID = 0x20;
    internal const Byte FLAG_UNLOAD = 0x10;
    internal const Byte FLAG_START_MD = 0x08;
    internal const Byte FLAG_DESPECKLE = 0x04;

    internal WindowData()
    {
    }

    internal WindowData(ushort xResolution, ushort yResolution, uint upperLeftX, uint upperLeftY, uint width, uint length, byte brightness, byte contrast, byte imageComposition, byte bitPerPixel, byte documentType, byte documentSize, byte documentANSISize, bool automaticThreshold, bool removeBackground, byte sharpnessLevel, byte readKind, bool gammaValid, byte opticalAdjust, bool unload, bool startMd, byte gammaCorrection, bool despeckle)
    {
      // Only the low byte is set; 48 fits in it, so the high byte keeps its zero and the header
      // reads 0x00 0x30.
      WindowDescriptorLengthLsb = WINDOW_DESCRIPTOR_LENGTH;
      // Writes into the 2-byte array that the field initializer created, high byte first, so 600
      // dpi becomes 0x02 0x58; an array shorter than 2 bytes would make the call throw.
      BinaryPrimitives.WriteUInt16BigEndian(XResolution, xResolution);
      BinaryPrimitives.WriteUInt16BigEndian(YResolution, yResolution);
      // Four bytes, high byte first: one inch of 1200 units becomes 0x00 0x00 0x04 0xB0.
      BinaryPrimitives.WriteUInt32BigEndian(UpperLeftX, upperLeftX);
      BinaryPrimitives.WriteUInt32BigEndian(UpperLeftY, upperLeftY);
      BinaryPrimitives.WriteUInt32BigEndian(Width, width);
      BinaryPrimitives.WriteUInt32BigEndian(Length, length);
      Brightness = brightness;
      Contrast = contrast;
      ImageComposition = imageComposition;
      BitsPerPixel = bitPerPixel;
      DocumentType = documentType;
      DocumentSize = documentSize;
      DocumentAnsiSize = documentANSISize;
      // Each true argument sets its own bit, and the bits are ORed together: automaticThreshold
      // and despeckle alone give 0x80 | 0x04 = 0x84. The two lowest bits are never set.
      Flags = (byte)((automaticThreshold ? FLAG_AUTOMATIC_THRESHOLD : 0) | (removeBackground ? FLAG_REMOVE_BACKGROUND : 0) | (gammaValid ? FLAG_GAMMA_VALID : 0) | (unload ? FLAG_UNLOAD : 0) | (startMd ? FLAG_START_MD : 0) | (despeckle ? FLAG_DESPECKLE : 0));
      SharpnessLevel = sharpnessLevel;
      ReadKind = readKind;
      OpticalAdjust = opticalAdjust;
      GammaCorrection = gammaCorrection;
    }

    // Header
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    internal Byte[] HeaderReserved = new Byte[6];
    /// <summary>
    /// No constructor writes this byte, so it always stays zero, which limits the announced
    /// descriptor length to 255.
    /// </summary>
    internal Byte WindowDescriptorLengthMsb;
    internal Byte WindowDescriptorLengthLsb;

    // Window descriptor
    internal Byte WindowIdentifier;
    internal Byte Reserved1;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    internal Byte[] XResolution = new Byte[2];
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    internal Byte[] YResolution = new Byte[2];
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] UpperLeftX = new Byte[4];
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] UpperLeftY = new Byte[4];
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] Width = new Byte[4];
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] Length = new Byte[4];
    internal Byte Brightness;
    /// <summary>
    /// Neither constructor sets this byte, so it is always sent as zero.
    /// </summary>
    internal Byte Threshold;
    internal Byte Contrast;
    internal Byte ImageComposition;
    internal Byte BitsPerPixel;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    internal Byte[] HalftonePattern = new Byte[2];
    internal Byte PaddingType;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
    internal Byte[] BitOrdering = new Byte[2];
    internal Byte CompressionType;
    internal Byte CompressionArgument;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    internal Byte[] Reserved2 = new Byte[6];

    // Vendor specific
    internal Byte DocumentType;
    internal Byte DocumentSize;
    internal Byte DocumentAnsiSize;
    internal Byte Flags;
    internal Byte SharpnessLevel;
    internal Byte ReadKind;
    internal Byte OpticalAdjust;
    internal Byte GammaCorrection;

    /// <summary>
    /// TBD: the reply is not decoded yet; Valid tells a full reply from a rejected one.
    /// </summary>
    internal (bool Valid, bool TBD) Result
    {
      get
      {
        return (true, false);
      }
    }

    internal static (bool Valid, bool TBD) ResultEmpty()
    {
      return (false, false);
    }
  }
}
