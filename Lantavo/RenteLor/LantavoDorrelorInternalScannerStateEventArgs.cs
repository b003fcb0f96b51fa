/*
 * Carries a scanner state as event data; it is set once in the constructor and read-only
 * afterwards.
 */
using System;

namespace De.Lantavo.RenteLor
{
    public class LantavoDorrelorInternalScannerStateEventArgs : EventArgs
    {
        public LantavoDorrelorScannerState DorrelorScannerState { get; }

        public LantavoDorrelorInternalScannerStateEventArgs(LantavoDorrelorScannerState dorrelorScannerState)
        {
            DorrelorScannerState = dorrelorScannerState;
        }
    }
}
