using System;

namespace De.Lantavo.Printer
{
    /// <summary>
    /// Tells that a printer went offline.
    /// </summary>
    public class LantavoPrinterIsOfflineEventArgs : EventArgs
    {
    }
}
