using System;

namespace De.Lantavo.Scanner
{
    /// <summary>
    /// Raised by the scanner manager when its device state changes; the new state is the
    /// manager's ScannerManagerState.
    /// </summary>
    public class LantavoScannerManagerStateChangedEventArgs : EventArgs
    {
        public LantavoScannerManagerState OldScannerDeviceState { get; }

        public LantavoScannerManagerStateChangedEventArgs(LantavoScannerManagerState oldScannerDeviceState)
        {
            OldScannerDeviceState = oldScannerDeviceState;
        }
    }
}
