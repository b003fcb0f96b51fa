using System;
using System.Threading;
using System.Threading.Tasks;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using De.Lantavo.Scanner;
using JalmeNix;

namespace De.Lantavo.Client.Common.Controllers
{
    /// <summary>
    /// The scan service side of the scan controller: preview transfer, scan result, scanner
    /// information and the status poll.
    /// </summary>
    public partial class LantavoScanControllerBase
    {
        private static readonly TimeSpan _stateRetryInterval = TimeSpan.FromMilliseconds(50);

        /// <summary>
        /// How long the scan service may take to report the end of a scan whose image data have all
        /// been transferred.
        /// </summary>
        private static readonly TimeSpan _scanEndTimeout = TimeSpan.FromSeconds(30);

        #region Preview

        /// <summary>
        /// Waits until the scan service scans, then hands the preview format and the preview lines to
        /// the preview manager until the service ends the preview stream. Returns at once if the scan
        /// fails before it starts.
        /// </summary>
        private async Task TransferImageDataAsync()
        {
            var state = ExecuteServiceProxyCall(() => ScanService.RetrieveState());
            while (state == LantavoScanState.Preparing)
            {
                await Task.Delay(_stateRetryInterval).ConfigureAwait(false);
                state = ExecuteServiceProxyCall(() => ScanService.RetrieveState());
            }
            if (state != LantavoScanState.Scanning && state != LantavoScanState.Scanned)
            {
                return;
            }

            _scanPreviewUpdateManager.StartPreview(ExecuteServiceProxyCall(() => ScanService.RetrievePreviewInfo()));
            var stream = ExecuteServiceProxyCall(() => ScanService.RetrievePreviewStream());
            if (stream != null)
            {
                var buffer = new byte[64 * 1024];
                int count;
                while ((count = await stream.ReadAsync(buffer, 0, buffer.Length).ConfigureAwait(false)) > 0)
                {
                    _scanPreviewUpdateManager.AddPreviewData(buffer, count);
                }
            }
            _scanPreviewUpdateManager.EndPreview();
        }

        /// <summary>
        /// Returns the scan service to Idle, so that the next scan can be requested; this also ends a
        /// scan that failed to start.
        /// </summary>
        private void CleanupImageTransfer()
        {
            try
            {
                ExecuteServiceProxyCall(() => ScanService?.CloseScan());
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceException(ex);
            }
        }

        #region Result

        /// <summary>
        /// Waits for the scan service to report the end of the scan and fetches its result; the
        /// scanned size is kept for the scan counter.
        /// </summary>
        private LantavoScanResult RetrieveScanResult()
        {
            var end = DateTime.UtcNow + _scanEndTimeout;
            var state = ExecuteServiceProxyCall(() => ScanService.RetrieveState());
            while (state != LantavoScanState.Scanned && state != LantavoScanState.ErrorOccurred && DateTime.UtcNow < end)
            {
                Thread.Sleep(_stateRetryInterval);
                state = ExecuteServiceProxyCall(() => ScanService.RetrieveState());
            }

            var scanResult = ExecuteServiceProxyCall(() => ScanService.RetrieveScanResult());
            if (scanResult.HorizontalResolutionDpi > 0 && scanResult.VerticalResolutionDpi > 0)
            {
                _latestScanSize = new LantavoMillimeterSizePlain
                {
                    Width = scanResult.WidthPixel * 25.4 / scanResult.HorizontalResolutionDpi,
                    Height = scanResult.LengthPixel * 25.4 / scanResult.VerticalResolutionDpi,
                };
            }
            return scanResult;
        }

        #endregion Result

        #endregion Preview

        #region Scanner Info

        private LantavoScannerInformation RetrieveScannerInformation()
        {
            return ExecuteServiceProxyCall(() => ScanService.RetrieveScannerInformation());
        }

        /// <summary>
        /// Polled by the status timer: takes over the scanner status, and the scanner information
        /// when the firmware version or serial number in the status has changed.
        /// </summary>
        private Task UpdateScannerStatusAsync(CancellationToken cancellationToken)
        {
            if (ScanService == null || ScanServiceConnectionStatus != ConnectionState.Connected || cancellationToken.IsCancellationRequested)
            {
                return Task.CompletedTask;
            }
            try
            {
                var status = ExecuteServiceProxyCall(() => ScanService.RetrieveScannerStatus());
                ScannerHardwareStatus = status.HardwareStatus;
                ScannerDocumentStatus = status.DocumentStatus;
                ScannerButtonStatus = status.ButtonStatus;
                ScannerStateInfo = new LantavoScannerStateInfo { HardwareStatus = status.HardwareStatus, DocumentStatus = status.DocumentStatus, ButtonStatus = status.ButtonStatus };
                if (status.FirmwareVersion != ScannerInformation.FirmwareVersion || status.SerialNumber != ScannerInformation.SerialNumber)
                {
                    ScannerInformation.Merge(RetrieveScannerInformation());
                }
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceExceptionMessageAndType(ex);
            }
            return Task.CompletedTask;
        }

        #endregion Scanner Info
    }
}
