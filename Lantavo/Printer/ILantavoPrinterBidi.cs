using System;
using De.Lantavo.Common.Model;

namespace De.Lantavo.Printer
{
    /// <summary>
    /// Bidirectional access to printers: connects installed printers, keeps their live state,
    /// pushes the server's state to them and runs their functions.
    /// </summary>
    public interface ILantavoPrinterBidi : IDisposable
    {
        /// <summary>
        /// Raised when the state of a connected printer was read.
        /// </summary>
        event EventHandler<LantavoBidiChangedEventArgs> BidiChanged;

        /// <summary>
        /// Raised when a printer goes offline.
        /// </summary>
        event EventHandler<LantavoPrinterIsOfflineEventArgs> PrinterIsOffline;

        /// <summary>
        /// Raised when the bidirectional channel fails.
        /// </summary>
        event EventHandler<LantavoBidiFaultedEventArgs> BidiFaulted;

        ILantavoBidiHandle Connect(LantavoInstalledPrinter installedPrinter);

        void Close(ILantavoBidiHandle bidiHandle);

        LantavoPrinterStateInfo GetPrinterStateInfo(ILantavoBidiHandle bidiHandle);

        LantavoPrinterStateInfo GetPrinterStateInfoForDetection(ILantavoBidiHandle bidiHandle);

        void PropagatePrinterStateInfo(ILantavoBidiHandle bidiHandle, LantavoPrinterStateInfo printerStateInfo);

        void ExecuteHostPrinterFunction(ILantavoBidiHandle bidiHandle, LantavoOpenApiExecuteFunction requestedFunction, Int32 parameter);

        void ResetCounter(ILantavoBidiHandle bidiHandle, LantavoOpenApiCounters counter);

        LantavoPrintTaskStateInfo GetPrintTaskStateInfo(ILantavoBidiHandle bidiHandle, LantavoGraphicsCorePrintTaskId graphicsCorePrintTaskId);

        void CancelPrintTask(ILantavoBidiHandle bidiHandle, LantavoGraphicsCorePrintTaskId graphicsCorePrintTaskId);
    }
}
