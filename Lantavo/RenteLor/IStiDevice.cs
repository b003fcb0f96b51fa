using System;

namespace De.Lantavo.RenteLor
{
  /// <summary>
  /// The three members of the Windows Still Image device interface (IStiDevice) that the STI
  /// scanner classes call. The host opens the device and hands it in.
  /// </summary>
  public interface IStiDevice
  {
    /// <summary>
    /// Locks the device for this caller; 0 on success.
    /// </summary>
    Int32 LockDevice(Int32 timeOut);

    /// <summary>
    /// Releases the lock taken by LockDevice; 0 on success.
    /// </summary>
    Int32 UnLockDevice();

    /// <summary>
    /// Sends a raw command to the device. 0x1002 reads: the command block is in inData and the reply
    /// goes to outData. 0x2001 writes command block, two zero bytes and payload from inData; 0x1001
    /// writes the command block from inData and the payload from outData. actualData is the number of
    /// reply bytes. 0x00040202 means the command failed and REQUEST SENSE tells why.
    /// </summary>
    Int32 Escape(Int32 escapeFunction, IntPtr inData, Int32 inDataSize, IntPtr outData, Int32 outDataSize, out Int32 actualData);
  }
}
