using System;
using System.IO;
using System.Threading.Tasks;
using De.Lantavo.Common;
using JalmeNix;
using JalroVel;

namespace De.Lantavo.Scanner
{
    /// <summary>
    /// The scan service a client drives: choose the scanner, request a scan, read the preview and
    /// the result. LantavoScanCoreLocal is the in-process implementation.
    /// </summary>
    public interface ILantavoScanService
    {
        bool LightNormalization();

        Task<bool> SetWidthDetection(LantavoCutMode cutMode);

        LantavoScannerStatus RetrieveScannerStatus();

        bool CloseScan();

        Task<bool> ResetScanner();

        LantavoPreviewInfoResponse RetrievePreviewInfo();

        Stream RetrievePreviewStream();

        LantavoScannerInformation RetrieveScannerInformation();

        LantavoScanResult RetrieveScanResult();

        LantavoScanState RetrieveState();

        Exception RetrieveStateException();

        Task SetActiveScanner(LantavoScannerInfoNG scanner);

        Task<bool> SetScanRequest(LantavoScanRequestLow scanRequest);

        void SetPaperSystem(LantavoDocumentFormatType documentFormatType);
    }
}
