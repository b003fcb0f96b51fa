using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Reply of a K121 to READ SCANNER DATA type 0x01, qualifier 11 (48 bytes): three version strings
  /// of 16 ASCII characters, padded with zero bytes.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
  internal class InformationIndicationK121Data
  {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    internal String Firmware;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    internal String Cpu;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    internal String Shading;

    internal (bool Valid, String Firmware, String Cpu, String Shading) Result
    {
      get
      {
        return (true, Firmware.TrimEnd(), Cpu.TrimEnd(), Shading.TrimEnd());
      }
    }

    internal static (bool Valid, String Firmware, String Cpu, String Shading) ResultEmpty()
    {
      return (false, String.Empty, String.Empty, String.Empty);
    }
  }
}
