/*
 * Runs one scan at a time against an ILantavoScanService and exposes scanner state as properties
 * that raise change notifications. StartScanAsync turns a LantavoScanSetting into a
 * LantavoScanRequest and sends it through ExecuteServiceProxyCall. It then transfers image data
 * and fetches the result on pool threads, and finally writes an updated scan counter back to the
 * scanner controller. Change handlers connect three sources: this controller's own connection and
 * hardware status, the ScannerInformation object, and the scanner controller's active scanner. The
 * active scanner is sent to the service when the connection becomes Connected or when the active
 * scanner changes. ScanService is assigned by a derived class, and a timer started in the
 * constructor runs UpdateScannerStatusAsync.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using De.Lantavo.Scanner;
using DORRELOR.BoundaryContracts.GraphicEngines;
using DORRELOR.BoundaryContracts.Presets;
using JalmeNix;
using JalroVel;

namespace De.Lantavo.Client.Common.Controllers
{
    public partial class LantavoScanControllerBase : LantavoControllerBase, ILantavoScanController
    {
        #region BACKGROUND FIELDS

        /// <summary>
        /// Supplies the active scanner and holds the scan counter, firmware and serial number that
        /// this controller writes back.
        /// </summary>
        private readonly ILantavoScannerController _scannerController;
        private readonly ILantavoScanPreviewUpdateManager _scanPreviewUpdateManager;
        /// <summary>
        /// Started in the constructor and stopped in Dispose(bool); its callback is
        /// UpdateScannerStatusAsync.
        /// </summary>
        private readonly LantavoTimer _timerUpdateScannerStatus;
        /// <summary>
        /// After a successful scan, StartScanAsync adds this size's height to RunLength and its
        /// width times height to the color or mono area.
        /// </summary>
        private LantavoMillimeterSizePlain _latestScanSize;

        #endregion BACKGROUND FIELDS

        #region FIELDS

        #region ScanServiceConnectionStatus

        /// <summary>
        /// Passed to OnPropertyChanged and matched in This_PropertyChanged; the other PropertyName
        /// constants work the same way.
        /// </summary>
        public const string ScanServiceConnectionStatusPropertyName = "ScanServiceConnectionStatus";
        private ConnectionState _scanServiceConnectionStatus;

        #endregion ScanServiceConnectionStatus

        #region ScanInProgress

        public const string ScanInProgressPropertyName = "ScanInProgress";
        private bool _scanInProgress;

        #endregion ScanInProgress

        #region ScannerHardwareStatus

        public const string ScannerHardwareStatusPropertyName = "ScannerHardwareStatus";
        private LantavoScannerHardwareState _scannerHardwareStatus;

        #endregion ScannerHardwareStatus

        #region ScannerDocumentStatus

        public const string ScannerDocumentStatusPropertyName = "ScannerDocumentStatus";
        private LantavoScannerDocumentState _scannerDocumentStatus;

        #endregion ScannerDocumentStatus

        #region ScannerButtonStatus

        public const string ScannerButtonStatusPropertyName = "ScannerButtonStatus";
        private LantavoScannerButtonState _scannerButtonStatus;

        #endregion ScannerButtonStatus

        #region ScannerStateInfo

        public const string ScannerStateInfoPropertyName = "ScannerStateInfo";
        /// <summary>
        /// Starts as an empty instance rather than null, so the setter's first comparison goes
        /// through ValueEquals.
        /// </summary>
        private LantavoScannerStateInfo _scannerStateInfo = new LantavoScannerStateInfo();

        #endregion ScannerStateInfo

        /// <summary>
        /// Allows a single holder, so concurrent StartScanAsync calls run one after another; each
        /// call releases it in its finally block.
        /// </summary>
        private readonly LantavoSemaphore _scanServiceSemaphore = new LantavoSemaphore(1, 1);
        private bool _disposed;

        #endregion FIELDS

        #region PROPERTIES

        /// <summary>
        /// Not assigned in this class; derived classes assign it, as LantavoScanControllerInternal
        /// does in its constructor.
        /// </summary>
        protected ILantavoScanService ScanService { get; set; }

        public ConnectionState ScanServiceConnectionStatus
        {
            get => _scanServiceConnectionStatus;
            // Raises a change only when the value differs; a change to Connected makes
            // This_PropertyChanged send the active scanner to the service.
            protected set
            {
                if (_scanServiceConnectionStatus == value)
                    return;
                _scanServiceConnectionStatus = value;
                OnPropertyChanged(ScanServiceConnectionStatusPropertyName);
            }
        }

        public bool ScanInProgress
        {
            get => _scanInProgress;
            // StartScanAsync sets this to true only after the scan request is accepted and resets
            // it in its finally block.
            private set
            {
                if (_scanInProgress == value)
                    return;
                _scanInProgress = value;
                OnPropertyChanged(ScanInProgressPropertyName);
            }
        }

        public LantavoScannerHardwareState ScannerHardwareStatus
        {
            get => _scannerHardwareStatus;
            // A change to Open makes This_PropertyChanged merge freshly retrieved scanner
            // information.
            private set
            {
                if (_scannerHardwareStatus == value)
                    return;
                _scannerHardwareStatus = value;
                OnPropertyChanged(ScannerHardwareStatusPropertyName);
            }
        }

        public LantavoScannerDocumentState ScannerDocumentStatus
        {
            get => _scannerDocumentStatus;
            private set
            {
                if (_scannerDocumentStatus == value)
                    return;
                _scannerDocumentStatus = value;
                OnPropertyChanged(ScannerDocumentStatusPropertyName);
            }
        }

        public LantavoScannerButtonState ScannerButtonStatus
        {
            get => _scannerButtonStatus;
            private set
            {
                if (_scannerButtonStatus == value)
                    return;
                _scannerButtonStatus = value;
                OnPropertyChanged(ScannerButtonStatusPropertyName);
            }
        }

        public LantavoScannerInformation ScannerInformation { get; } = new LantavoScannerInformation();

        public LantavoScannerStateInfo ScannerStateInfo
        {
            get => _scannerStateInfo;
            // Skips the notification when the new value matches by ValueEquals or when old and new
            // are both null; every other assignment raises the change.
            private set
            {
                if (_scannerStateInfo != null && _scannerStateInfo.ValueEquals(value))
                    return;
                if (_scannerStateInfo == null && value == null)
                    return;
                _scannerStateInfo = value;
                OnPropertyChanged(ScannerStateInfoPropertyName);
            }
        }

        #endregion PROPERTIES

        #region CONSTRUCTOR

        /// <summary>
        /// Checks both dependencies, sets the starting states, subscribes the three change handlers
        /// and starts the status timer.
        /// </summary>
        public LantavoScanControllerBase(ILantavoScanPreviewUpdateManager scanPreviewUpdateManager, ILantavoScannerController scannerController) : base(async: true)
        {
            _scanPreviewUpdateManager = scanPreviewUpdateManager ?? throw new ArgumentNullException(nameof(scanPreviewUpdateManager));
            _scannerController = scannerController ?? throw new ArgumentNullException(nameof(scannerController));

            // Writing the fields instead of the properties raises no PropertyChanged before the
            // handlers are subscribed.
            _scanServiceConnectionStatus = ConnectionState.None;
            _scannerHardwareStatus = LantavoScannerHardwareState.Unknown;
            _scannerDocumentStatus = LantavoScannerDocumentState.Unknown;
            _scannerButtonStatus = LantavoScannerButtonState.Unknown;
            _scanInProgress = false;

            ScannerInformation.PropertyChanged += ScannerInformation_PropertyChanged;
            _scannerController.PropertyChanged += ScannerController_PropertyChanged;
            PropertyChanged += This_PropertyChanged;

            // Adding the instance hash code ties the timer's name to this controller.
            _timerUpdateScannerStatus = new LantavoTimer("UpdateScannerStatus" + GetHashCode().ToString(CultureInfo.InvariantCulture), 0, 1000, true, UpdateScannerStatusAsync);
            _timerUpdateScannerStatus.Start();
        }

        /// <summary>
        /// Forwards firmware and serial number changes to the scanner controller and ignores other
        /// names; exceptions are only traced, so they do not reach whoever raised the event.
        /// </summary>
        private void ScannerInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                switch (e.PropertyName)
                {
                    case nameof(ScannerInformation.FirmwareVersion):
                        _scannerController.SetScannerFirmware(ScannerInformation.FirmwareVersion);
                        LantavoTracer.TraceInfo("Firmware version changed to \"{0}\".", ScannerInformation.FirmwareVersion);
                        break;
                    case nameof(ScannerInformation.SerialNumber):
                        _scannerController.SetScannerSerialNumber(ScannerInformation.SerialNumber);
                        LantavoTracer.TraceInfo("Serial number changed to \"{0}\".", ScannerInformation.SerialNumber);
                        break;
                }
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceException(ex);
            }
        }

        /// <summary>
        /// Only the change to Connected or to Open does any work, and each is checked against the
        /// property's current value when the event is handled.
        /// </summary>
        private void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                switch (e.PropertyName)
                {
                    case ScanServiceConnectionStatusPropertyName when this.ScanServiceConnectionStatus == ConnectionState.Connected:
                        DoSetActiveScanner();
                        LantavoTracer.TraceInfo("DoSetActiveScanner called successfully (from scan-controller).");
                        break;
                    case ScannerHardwareStatusPropertyName when this.ScannerHardwareStatus == LantavoScannerHardwareState.Open:
                        // RetrieveScannerInformation runs synchronously here, on the thread that
                        // raised the change.
                        ScannerInformation.Merge(RetrieveScannerInformation());
                        break;
                }
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceException(ex);
            }
        }

        /// <summary>
        /// Compares the property name to a string literal, so every other change on the scanner
        /// controller is ignored.
        /// </summary>
        private void ScannerController_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName != "ActiveScanner")
                    return;
                DoSetActiveScanner();
                LantavoTracer.TraceInfo("DoSetActiveScanner called successfully (from scanner-controller).");
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceException(ex);
            }
        }

        #endregion CONSTRUCTOR

        #region DESTRUCTOR

        #endregion DESTRUCTOR

        #region METHODS
        /// <summary>
        /// Only a null scanSetting throws, and it does so before the semaphore is taken. A rejected
        /// request, an exception or a null result all return ScanSuccessful = false, and exceptions
        /// are traced rather than rethrown.
        /// </summary>
        public async Task<LantavoScanResult> StartScanAsync(LantavoScanSetting scanSetting
                                                      , bool isPreviewScan
                                                      , LantavoDocumentFormatType documentFormatType
                                                      , LantavoScanSpeed scanSpeed
                                                      , double resolutionFactor)
        {
            if (scanSetting == null)
                throw new ArgumentNullException(nameof(scanSetting));

            LantavoScanResult scanResult = null;

            // ConfigureAwait(true) resumes on the captured context, so the property notifications
            // raised later in this method happen there.
            await _scanServiceSemaphore.Semaphore.WaitAsync().ConfigureAwait(true);
            try
            {
                LantavoScanRequest scanRequest = new LantavoScanRequest();
                scanRequest.ScanSize.Width = scanSetting.ScanSize.Width;
                scanRequest.ScanSize.Height = scanSetting.ScanSize.Height;
                scanRequest.DoAutomaticHeight = scanSetting.AutomaticHeight;
                scanRequest.DoAutomaticWidth = scanSetting.AutomaticWidth;
                // Every cut mode other than AutomaticLength asks for the full scan length to be
                // ensured.
                scanRequest.DoEnsureScanLength = scanSetting.ScanMode != LantavoCutMode.AutomaticLength;

                // All three bitonal modes map to BlackWhite; an unknown mode only logs a warning
                // and leaves the request's own ColorMode value.
                switch (scanSetting.ColorMode)
                {
                    case LantavoColorMode.BitonalDither:
                        scanRequest.ColorMode = ColorMode.BlackWhite;
                        break;
                    case LantavoColorMode.Gray:
                        scanRequest.ColorMode = ColorMode.Gray;
                        break;
                    case LantavoColorMode.BitonalThreshold:
                        scanRequest.ColorMode = ColorMode.BlackWhite;
                        break;
                    case LantavoColorMode.Bitonal:
                        scanRequest.ColorMode = ColorMode.BlackWhite;
                        break;
                    case LantavoColorMode.Color:
                        scanRequest.ColorMode = ColorMode.Color;
                        break;
                    default:
                        LantavoTracer.TraceWarning("Unknown color mode.");
                        break;
                }

                scanRequest.OutputResolution = scanSetting.OutputResolution;
                scanRequest.ScanScalingFactor = scanSetting.ScanScalingFactor;
                // Post scaling is always sent as 1, whatever the setting holds.
                scanRequest.PostScalingFactor = 1d;
                scanRequest.DoDeskew = scanSetting.DoDeskew;
                scanRequest.DoHorizontalMirroring = scanSetting.Mirroring == LantavoMirroring.Mirrored;
                scanRequest.DoInvert = scanSetting.DoInvert;
                // Replaced by the monochrome Despeckle value when the color mode is
                // BitonalThreshold.
                scanRequest.ScannerSpecific.Despeckle = scanSetting.DoDespeckle;
                scanRequest.Margins.Right = scanSetting.Margins.Right;
                scanRequest.Margins.Left = scanSetting.Margins.Left;
                scanRequest.Margins.Top = scanSetting.Margins.Top;
                scanRequest.Margins.Bottom = scanSetting.Margins.Bottom;
                scanRequest.TopLabel = scanSetting.TopLabel;

                // When the preset or its ScannerSetting is null, the switch runs on the enum's
                // default value instead.
                switch (scanSetting.ScanQualityPreset?.ScannerSetting?.DorrelorScanOriginalType ?? default(LantavoDorrelorScanOriginalType))
                {
                    case LantavoDorrelorScanOriginalType.Bitonal:
                        scanRequest.ScannerSpecific.DorrelorScanOriginalType = DorrelorScanOriginalType.Line;
                        break;
                    case LantavoDorrelorScanOriginalType.Grayscale:
                        scanRequest.ScannerSpecific.DorrelorScanOriginalType = DorrelorScanOriginalType.Photo;
                        break;
                    case LantavoDorrelorScanOriginalType.Handdrawn:
                        scanRequest.ScannerSpecific.DorrelorScanOriginalType = DorrelorScanOriginalType.LinePhoto;
                        break;
                    case LantavoDorrelorScanOriginalType.Text:
                        scanRequest.ScannerSpecific.DorrelorScanOriginalType = DorrelorScanOriginalType.Line;
                        break;
                    default:
                        LantavoTracer.TraceWarning("Unknown DorrelorScanOriginalType.");
                        break;
                }

                // Bitonal and Text originals are both sent as Line; the threshold branch below
                // runs afterwards and can set the original type again from the monochrome settings.

                scanRequest.PreviewPixelWidth = 500;

                // Threshold mode takes brightness, contrast, despeckle, original type, background
                // removal, sharpness and threshold from ScannerSettingMonochrome, replacing values
                // set above.
                if (scanSetting.ColorMode == LantavoColorMode.BitonalThreshold)
                {
                    scanRequest.ScannerSpecific.AutomaticThresholdMode = scanSetting.ScannerSettingMonochrome.AutomaticThresholdMode;
                    scanRequest.ScannerSpecific.Brightness = scanSetting.ScannerSettingMonochrome.Brightness;
                    scanRequest.ScannerSpecific.Contrast = scanSetting.ScannerSettingMonochrome.Contrast;
                    scanRequest.ScannerSpecific.Despeckle = scanSetting.ScannerSettingMonochrome.Despeckle;

                    switch (scanSetting.ScannerSettingMonochrome.DorrelorScanOriginalType)
                    {
                        case LantavoDorrelorScanOriginalType.Bitonal:
                            scanRequest.ScannerSpecific.DorrelorScanOriginalType = DorrelorScanOriginalType.Line;
                            break;
                        case LantavoDorrelorScanOriginalType.Grayscale:
                            scanRequest.ScannerSpecific.DorrelorScanOriginalType = DorrelorScanOriginalType.Photo;
                            break;
                        case LantavoDorrelorScanOriginalType.Handdrawn:
                            scanRequest.ScannerSpecific.DorrelorScanOriginalType = DorrelorScanOriginalType.LinePhoto;
                            break;
                        case LantavoDorrelorScanOriginalType.Text:
                            scanRequest.ScannerSpecific.DorrelorScanOriginalType = DorrelorScanOriginalType.Line;
                            break;
                        default:
                            LantavoTracer.TraceWarning("Unknown DorrelorScanOriginalType.");
                            break;
                    }

                    scanRequest.ScannerSpecific.RemoveBackground = scanSetting.ScannerSettingMonochrome.RemoveBackground;
                    scanRequest.ScannerSpecific.Sharpness = scanSetting.ScannerSettingMonochrome.Sharpness;
                    scanRequest.ScannerSpecific.Threshold = scanSetting.ScannerSettingMonochrome.Threshold;
                }

                scanRequest.ScanSpeed = scanSpeed;

                // A positive factor scales the resolution, rounded and capped at the active
                // scanner's physical X resolution, or at 600 when that is unknown. For example,
                // 300 × 1.5 gives 450, and 300 × 3 gives 900, which is capped to 600 without a
                // known scanner. Zero or a negative factor leaves the resolution unchanged.
                if (resolutionFactor > 0)
                    scanRequest.OutputResolution = Math.Min(Math.Round(scanRequest.OutputResolution * resolutionFactor), _scannerController.ActiveScanner?.Resolution?.PhysicalResolution?.X ?? 600);

                // Set scan-request must be granted even if no preview-image should be transfered!
                if (await this.ExecuteServiceProxyCall(() => { this.ScanService.SetPaperSystem(documentFormatType); return this.ScanService.SetScanRequest(scanRequest); }))
                {
                    ScanInProgress = true;
                    // The image data transfer is awaited to completion before the result is
                    // retrieved.
                    await TransferImageDataThreadAsync().ConfigureAwait(true);

                    scanResult = await RetrieveScanResultAsync().ConfigureAwait(true);
                }
                else
                {
                    LantavoTracer.TraceWarning("ScanRequest failed!");
                }

                // The counter changes only for a successful result; a failed or missing result
                // leaves it as it was.
                if (scanResult?.ScanSuccessful == true)
                {
                    // Builds a new counter merged from the current one and passes it back through
                    // SetScanCounter. For example, a 600 by 900 color scan adds 900 to RunLength,
                    // 540000 to ColorArea, and 1 each to ColorCount and Count.
                    LantavoScanCounter newCounter = new LantavoScanCounter();
                    newCounter.Merge(_scannerController.ScanCounter);
                    newCounter.RunLength += this._latestScanSize.Height;
                    // Uses the mapped request ColorMode, so Gray and every bitonal mode count as
                    // mono.
                    if (scanRequest.ColorMode == ColorMode.Color)
                    {
                        newCounter.ColorArea += this._latestScanSize.Width * this._latestScanSize.Height;
                        newCounter.ColorCount++;
                    }
                    else
                    {
                        newCounter.MonoArea += this._latestScanSize.Width * this._latestScanSize.Height;
                        newCounter.MonoCount++;
                    }
                    newCounter.Count++;
                    _scannerController.SetScanCounter(newCounter);
                }
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceException(ex);
            }
            finally
            {
                // Runs on every exit path, so the transfer is cleaned up, ScanInProgress returns
                // to false and the next waiting scan can take the semaphore.
                CleanupImageTransfer();
                ScanInProgress = false;
                _scanServiceSemaphore.Semaphore.Release();
            }

            return scanResult ?? new LantavoScanResult { ScanSuccessful = false };
        }

        /// <summary>
        /// Sends the cut mode to the service without checking the returned value.
        /// </summary>
        public void UpdateWidthDetection(LantavoCutMode scanMode)
        {
            this.ExecuteServiceProxyCall(() => { return ScanService.SetWidthDetection(scanMode); });
        }

        /// <summary>
        /// Does nothing in this class; being virtual, it can be overridden by derived controllers
        /// to handle the service connection, as can StartScanService.
        /// </summary>
        public virtual void StopScanService()
        {
        }

        public virtual void StartScanService()
        {
        }

        #region Preview

        /// <summary>
        /// Task.Run starts TransferImageDataAsync on a pool thread, and the returned task completes
        /// when that asynchronous work finishes.
        /// </summary>
        private Task TransferImageDataThreadAsync()
        {
            return Task.Run(() => TransferImageDataAsync());
        }

        #region Result

        /// <summary>
        /// Moves the blocking RetrieveScanResult call to a pool thread and resumes on the captured
        /// context.
        /// </summary>
        private async Task<LantavoScanResult> RetrieveScanResultAsync()
        {
            return await Task.Run(() => RetrieveScanResult()).ConfigureAwait(true);
        }

        #endregion Result

        #endregion Preview

        #region Scanner Info

        private async Task<LantavoScannerInformation> RetrieveScanInformationAsync()
        {
            return await Task.Run(() => RetrieveScannerInformation()).ConfigureAwait(true);
        }

        #endregion Scanner Info

        /// <summary>
        /// Sets the display name and sends the active scanner to the service; with no active
        /// scanner, DisplayName becomes null and null is sent.
        /// </summary>
        protected void DoSetActiveScanner()
        {
            ScannerInformation.DisplayName = _scannerController.ActiveScanner?.DisplayName;

            LantavoScannerInfoNG scannerInfo = null;
            if (_scannerController.ActiveScanner != null)
                scannerInfo = LantavoNewTools.DeepCloneByXml<LantavoScannerInfoNG>(_scannerController.ActiveScanner);

            this.ExecuteServiceProxyCall(() => { return ScanService.SetActiveScanner(scannerInfo); });
        }

        /// <summary>
        /// Both overloads only invoke the delegate here. They are virtual so a derived class can
        /// wrap service calls, and the generic overload returns default for a null delegate.
        /// </summary>
        protected virtual void ExecuteServiceProxyCall(Action action)
        {
            action?.Invoke();
        }

        protected virtual TReturn ExecuteServiceProxyCall<TReturn>(Func<TReturn> func)
        {
            if (func == null)
                return default(TReturn);
            return func.Invoke();
        }

        /// <summary>
        /// The _disposed flag makes repeat calls do nothing, and with disposing false only the flag
        /// is set. Otherwise it unsubscribes all three handlers and stops and disposes the status
        /// timer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    PropertyChanged -= This_PropertyChanged;
                    _timerUpdateScannerStatus.Stop();
                    _timerUpdateScannerStatus?.Dispose();
                    if (_scannerController != null)
                        _scannerController.PropertyChanged -= ScannerController_PropertyChanged;
                    if (ScannerInformation != null)
                        ScannerInformation.PropertyChanged -= ScannerInformation_PropertyChanged;
                }

                _disposed = true;
            }
        }

        /// <summary>
        /// SuppressFinalize skips finalization because the managed cleanup has already run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion METHODS
    }
}
