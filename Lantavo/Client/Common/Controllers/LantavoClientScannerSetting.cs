/*
 * Holds the client's scanner choice, that scanner's firmware version and serial number, the scan
 * speed and the start button switch; each setter goes through Set, which notifies by property name
 * only on a real change.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using De.Lantavo.Common;
using De.Lantavo.Scanner;

namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// The client's scanner settings; each change is notified.
    /// </summary>
    public class LantavoClientScannerSetting : INotifyPropertyChanged
    {
        private int _currentScannerId;
        private string _currentScannerFirmwareVersion;
        private string _currentScannerSerialNumber;
        /// <summary>
        /// A new instance starts at standard speed with the start button enabled.
        /// </summary>
        private LantavoScanSpeed _scanSpeed = LantavoScanSpeed.Standard;
        private bool _startButtonEnabled = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public int CurrentScannerId
        {
            get => _currentScannerId;
            set => Set(ref _currentScannerId, value);
        }

        public string CurrentScannerFirmwareVersion
        {
            get => _currentScannerFirmwareVersion;
            set => Set(ref _currentScannerFirmwareVersion, value);
        }

        public string CurrentScannerSerialNumber
        {
            get => _currentScannerSerialNumber;
            set => Set(ref _currentScannerSerialNumber, value);
        }

        public LantavoScanSpeed ScanSpeed
        {
            get => _scanSpeed;
            set => Set(ref _scanSpeed, value);
        }

        public bool StartButtonEnabled
        {
            get => _startButtonEnabled;
            set => Set(ref _startButtonEnabled, value);
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name, e.g. "ScanSpeed" from the
        /// ScanSpeed setter.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // The static Equals accepts null on both sides, so assigning null to a null string
            // raises no notification.
            if (Equals(field, value))
            {
                return;
            }
            field = value;
            PropertyChanged.Raise(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
