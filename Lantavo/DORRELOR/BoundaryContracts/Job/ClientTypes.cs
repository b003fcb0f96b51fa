/*
 * Flag set of client kinds, one bit each, so several can be combined with bitwise OR.
 */
using System;

namespace DORRELOR.BoundaryContracts.Job
{
    [Flags]
    public enum ClientTypes
    {
        /// <summary>
        /// For example, CadClient | ScanClient gives 0x10 | 0x4000 = 0x4010; no member is zero, so
        /// an empty set prints as 0.
        /// </summary>
        AutoCadDriver = 0x0001,
        LantavoExternalInterfaceClient = 0x0002,
        ExternalInterfaceClient = 0x0004,
        WindowsPrinterDriver = 0x0008,
        CadClient = 0x0010,
        GraphicsClient = 0x0020,
        ImageClient = 0x0040,
        WebserverClient = 0x0080,
        SmartPrinting = 0x0100,
        HotFolderClient = 0x0200,
        TouchClient = 0x0400,
        RemoteServer = 0x0800,
        UpdateClient = 0x1000,
        MonitorClient = 0x2000,
        ScanClient = 0x4000,
        PrintServiceClient = 0x8000,
        AccountingCenter = 0x10000,
        TouchGuestClient = 0x20000,
    }
}
