using System;
using System.Buffers.Binary;
using System.Runtime.InteropServices;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// Reply to READ SCANNER DATA type 0x06 (20 bytes): four bytes of key and sensor bits, named after
  /// the bits they hold, then the four roller pressure sensors (big-endian).
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal class SensorKeyData
  {
    internal Byte KB_KS;
    internal Byte DssL_DssR_DES_DS3_DS2_DS1;
    internal Byte RPS2_RPS1_Rsvd_HPS2_HPS1;
    internal Byte ILB_ILU;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] RollerPressureSensor1L = new Byte[4];
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] RollerPressureSensor1R = new Byte[4];
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] RollerPressureSensor2L = new Byte[4];
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
    internal Byte[] RollerPressureSensor2R = new Byte[4];

    internal (bool Valid, byte KB_KS, byte DssL_DssR_DES_DS3_DS2_DS1, byte RPS2_RPS1_Rsvd_HPS2_HPS1, byte ILB_ILU, uint RollerPressureSensor1L, uint RollerPressureSensor1R, uint RollerPressureSensor2L, uint RollerPressureSensor2R) Result
    {
      get
      {
        return (true, KB_KS, DssL_DssR_DES_DS3_DS2_DS1, RPS2_RPS1_Rsvd_HPS2_HPS1, ILB_ILU,
                BinaryPrimitives.ReadUInt32BigEndian(RollerPressureSensor1L), BinaryPrimitives.ReadUInt32BigEndian(RollerPressureSensor1R),
                BinaryPrimitives.ReadUInt32BigEndian(RollerPressureSensor2L), BinaryPrimitives.ReadUInt32BigEndian(RollerPressureSensor2R));
      }
    }

    internal static (bool Valid, byte KB_KS, byte DssL_DssR_DES_DS3_DS2_DS1, byte RPS2_RPS1_Rsvd_HPS2_HPS1, byte ILB_ILU, uint RollerPressureSensor1L, uint RollerPressureSensor1R, uint RollerPressureSensor2L, uint RollerPressureSensor2R) ResultEmpty()
    {
      return (false, 0, 0, 0, 0, 0, 0, 0, 0);
    }
  }
}
