using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Reply of a K129 to READ SCANNER DATA type 0x01, qualifier 11 (48 bytes): three version strings
  /// of 16 ASCII characters, padded with zero bytes.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
  internal class InformationIndicationK129Data
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    internal String USBControllerFirmware;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    internal String ScannerControlSoftware;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    internal String FPGA;

    internal (bool Valid, String USBControllerFirmware, String ScannerControlSoftware, String FPGA) Result
    {
      get
      {
        return (true, USBControllerFirmware.TrimEnd(), ScannerControlSoftware.TrimEnd(), FPGA.TrimEnd());
      }
    }

    internal static (bool Valid, String USBControllerFirmware, String ScannerControlSoftware, String FPGA) ResultEmpty()
    {
      return (false, String.Empty, String.Empty, String.Empty);
    }
  }
}
