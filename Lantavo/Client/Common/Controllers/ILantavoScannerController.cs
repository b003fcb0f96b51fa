/*
 * Declares the scanner state a client observes through INotifyPropertyChanged: the active scanner
 * and the scan counter.
 */
using System.ComponentModel;
using De.Lantavo.Common;
using JalroVel;

namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// The client's scanner selection and scan counter.
    /// </summary>
    public interface ILantavoScannerController : INotifyPropertyChanged
    {
        LantavoScannerInfoNG ActiveScanner { get; }

        LantavoScanCounter ScanCounter { get; }

        /// <summary>
        /// The properties have only getters, so callers change this state through these Set
        /// methods.
        /// </summary>
        void SetScanCounter(LantavoScanCounter scanCounter);

        void SetScannerFirmware(string firmwareVersion);

        void SetScannerSerialNumber(string serialNumber);
    }
}
