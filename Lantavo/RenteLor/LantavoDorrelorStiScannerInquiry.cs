/*
 * Sends an inquiry request to a still-image device through its Escape call and turns the
 * fixed-size reply into a vendor, product and revision tuple. Each call allocates unmanaged memory
 * for the command bytes and the reply buffer, and frees both before returning. The device is
 * locked around the escape and unlocked right after. A reply is parsed only when the reported size
 * equals the marshalled size of InquiryData; otherwise an invalid, empty tuple is returned.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using De.Lantavo.Common;

namespace De.Lantavo.RenteLor
{
  #region << Structures >>

  [StructLayout(LayoutKind.Sequential)]
  internal class InquiryCommand
  {
    internal InquiryCommand(byte operationCode, UInt16 allocationLength)
    {
      OperationCode = operationCode;
      // Bytes 3 and 4 carry the allocation length, high byte first, so a reply above 255 bytes
      // is asked for in full.
      Reserved2 = (Byte) (allocationLength >> 8);
      AllocationLength = (Byte) allocationLength;
    }

    internal Byte OperationCode;
    internal Byte Reserved1;
    internal Byte PageCode;
    internal Byte Reserved2;
    internal Byte AllocationLength;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
    internal String Reserved3;
  }

  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
  internal class InquiryData
  {
    internal UInt32 ActualDataSizeLength;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    internal String VendorIdentification;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    internal String ProductIdentification;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    internal String ProductRevisionIdentification;

    /// <summary>
    /// Trims the trailing padding from each field and always reports Valid as true, so validity
    /// rests entirely on the caller's size check.
    /// </summary>
    internal (bool Valid, String Vendor, String Product, String Revision) Result
    {
      get
      {
        return (true, VendorIdentification.TrimEnd(), ProductIdentification.TrimEnd(), ProductRevisionIdentification.TrimEnd());
      }
    }

    internal static (bool Valid, String Vendor, String Product, String Revision) ResultEmpty()
    {
      return (false, String.Empty, String.Empty, String.Empty);
    }
  }
  #endregion << Structures >>

  internal class LantavoDorrelorStiScannerInquiry
  {
    private readonly Object _synchronizingObject;
    private readonly IStiDevice _stiDevice;
    private readonly Int32 _timeOut;

    public LantavoDorrelorStiScannerInquiry(IStiDevice stiDevice, Int32 timeout, Object synchronizingObject)
    {
     _stiDevice = stiDevice ?? throw new ArgumentNullException(nameof(stiDevice));
     // A timeout of zero or less falls back to 5000.
     _timeOut = timeout > 0 ? timeout : 5000;
     // Without a shared object, each instance locks its own, so calls made on different instances
     // are not serialized against each other.
     _synchronizingObject = synchronizingObject ?? new Object();
    }

    public (Int32 StiResult, (Boolean Valid, String Vendor, String Product, String Revision) Result) Inquiry()
    {

      lock (_synchronizingObject)
      {
        // https://blogs.endjin.com/2013/12/adventures-with-p-invoke-memory-management-in-csharp/

        Int32 stiResult;
        Int32 lockStiResult;
        (Boolean Valid, String Vendor, String Product, String Revision) result;

        Int32 actualDataSize;
        // With Pack=1 and Unicode strings, the size is 4 + 3 × 64 × 2 = 388 bytes, which fits the
        // UInt16 cast below: high byte 1, low byte 132.
        Int32 dataSize = Marshal.SizeOf(typeof(InquiryData));

        IntPtr stiInquiryData = Marshal.AllocHGlobal(dataSize);

        InquiryCommand inquiryCommand = new InquiryCommand(0x12, (UInt16) dataSize);
        Int32 stiInquiryCommandSize = Marshal.SizeOf(inquiryCommand);
        IntPtr stiInquiryCommand = Marshal.AllocHGlobal(stiInquiryCommandSize);
        Marshal.StructureToPtr(inquiryCommand, stiInquiryCommand, false);

        lockStiResult = _stiDevice.LockDevice(_timeOut);
        if (lockStiResult == 0)
        {
          stiResult = _stiDevice.Escape(0x1002, stiInquiryCommand, stiInquiryCommandSize, stiInquiryData, dataSize, out actualDataSize);
          // This overwrites the lock status, so on this path the trace shows the unlock result.
          lockStiResult = _stiDevice.UnLockDevice();
        }
        else
        {
          // The lock failure is reported as the call's result, and a zero size forces the
          // empty-result branch below.
          stiResult = lockStiResult;
          actualDataSize = 0;
        }

        Marshal.FreeHGlobal(stiInquiryCommand);

        // The reply is read into strings only when the device filled the whole buffer.
        if (actualDataSize == dataSize)
        {
          result = ((InquiryData)Marshal.PtrToStructure(stiInquiryData, typeof(InquiryData))).Result;
        }
        else
        {
          LantavoTracer.TraceWarning("ActualDataSize invalid! Should be {0} but is {1}", dataSize, actualDataSize);
          result = InquiryData.ResultEmpty();
        }
        
        Marshal.FreeHGlobal(stiInquiryData);

        LantavoTracer.TraceDebug("StiResult: 0x{0:x8} [Valid={1}, Vendor={2}, Product={3}, Revision={4}] (lockStiResult: 0x{5:x8})", stiResult, result.Valid, result.Vendor, result.Product, result.Revision, lockStiResult);

        return (stiResult, result);
      }
    }
  }
}
