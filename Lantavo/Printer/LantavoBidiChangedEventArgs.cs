using System;
using De.Lantavo.Common.Model;

namespace De.Lantavo.Printer
{
    /// <summary>
    /// Tells that the state of a connected printer was read.
    /// </summary>
    public class LantavoBidiChangedEventArgs : EventArgs
    {
        public LantavoBidiChangedEventArgs(ILantavoBidiHandle bidiHandle, LantavoPrinterStateInfo printerStateInfo)
        {
            BidiHandle = bidiHandle;
            PrinterStateInfo = printerStateInfo;
        }

        /// <summary>
        /// Gets the connection of the printer.
        /// </summary>
        public ILantavoBidiHandle BidiHandle { get; private set; }

        /// <summary>
        /// Gets the printer's state.
        /// </summary>
        public LantavoPrinterStateInfo PrinterStateInfo { get; private set; }
    }
}
