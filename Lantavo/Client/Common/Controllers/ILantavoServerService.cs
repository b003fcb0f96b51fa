/*
 * Declares the server calls for the available scanners, the scan counter, and the scanner's
 * firmware version and serial number, with a get and an update call for each of the last three.
 */
using De.Lantavo.Common;
using JalroVel;

namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// The server's operations the scanner controller calls.
    /// </summary>
    public interface ILantavoServerService
    {
        LantavoScannerInfoNG[] ServiceGetAvailableScanners();

        LantavoScanCounter ServiceGetScanCounter();

        void ServiceUpdateScanCounter(LantavoScanCounter scanCounter);

        string ServiceGetScannerFirmware();

        void ServiceUpdateScannerFirmware(string firmwareVersion);

        string ServiceGetScannerSerialNumber();

        void ServiceUpdateScannerSerialNumber(string serialNumber);
    }
}
