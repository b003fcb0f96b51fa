using System;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Window parameter header (8 bytes) of SET WINDOW / GET WINDOW: the length of the window
  /// descriptor that follows. Sent alone with length 0, it resets the window.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal class WindowHeaderData
  {
    internal WindowHeaderData(ushort windowDescriptorLength)
    {
      WindowDescriptorLengthMsb = (byte)(windowDescriptorLength >> 8);
      WindowDescriptorLengthLsb = (byte)windowDescriptorLength;
    }

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
    internal Byte[] Reserved = new Byte[6];
    internal Byte WindowDescriptorLengthMsb;
    internal Byte WindowDescriptorLengthLsb;
  }
}
