using System;

namespace De.Lantavo.Printer
{
    /// <summary>
    /// Tells that the bidirectional channel to a printer failed.
    /// </summary>
    public class LantavoBidiFaultedEventArgs : EventArgs
    {
    }
}
