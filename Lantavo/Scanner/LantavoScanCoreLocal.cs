using De.Lantavo.Common;
using De.Lantavo.RenteLor;
using DORRELOR.BoundaryContracts.GraphicEngines;
using DORRELOR.BoundaryContracts.Presets;
using JalmeNix;
using JalroVel;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace De.Lantavo.Scanner
{
    /// <summary>
    ///     Handles the communication with the DORRELOR scanner.
    /// </summary>
    public sealed class LantavoScanCoreLocal : ILantavoScanService, IDisposable
    {
        /// <summary>
        ///     The original format.
        /// </summary>
        private const LantavoDorrelorOriginalFormat _OriginalFormat = LantavoDorrelorOriginalFormat.Pinned;

        /// <summary>
        ///     The paper system.
        /// </summary>
        private const LantavoPaperSystem _PaperSystem = LantavoPaperSystem.Original;

        /// <summary>
        ///     The value.
        /// </summary>
        private const byte _Brightness = 9;

        /// <summary>
        ///     The value.
        /// </summary>
        private const byte _Contrast = 4;

        /// <summary>
        ///     The value.
        /// </summary>
        private const byte _SharpnessLevel = 0;

        /// <summary>
        ///     The value.
        /// </summary>
        private const LantavoDorrelorOpticalAdjust _OpticalAdjust = LantavoDorrelorOpticalAdjust.Shade;

        /// <summary>
        ///     The value.
        /// </summary>
        private const int _PreviewWidthPixel = 1000;

        /// <summary>
        ///     The value.
        /// </summary>
        private const bool _SlowScan = false;

        /// <summary>
        ///     The value.
        /// </summary>
        private const bool _EjectAfterScan = true;

        /// <summary>
        ///     The value.
        /// </summary>
        private const bool _DoCenterX = true;

        /// <summary>
        ///     The value.
        /// </summary>
        private const bool _DoAutoWidth = true;

        /// <summary>
        ///     The value.
        /// </summary>
        private const bool _DoInvert = false;

        /// <summary>
        ///     The value.
        /// </summary>
        private const bool _DoHorizontalMirroring = false;

        /// <summary>
        ///     The value.
        /// </summary>
        private const uint _UpperLeftX = 0;

        /// <summary>
        ///     The value.
        /// </summary>
        private const uint _UpperLeftY = 0;

        /// <summary>
        ///     The firmware version unknown.
        /// </summary>
        private const string _FirmwareVersionUnknown = "?";

        /// <summary>
        ///     The serial number unknown.
        /// </summary>
        private const string _SerialNumberUnknown = "?";

        /// <summary>
        ///     The current full path of the scan file
        /// </summary>
        private string _currentFullPath = string.Empty;

        /// <summary>
        ///     The preview image information response
        /// </summary>
        private readonly LantavoPreviewInfoResponse _previewImageInfoResponse = new();

        /// <summary>
        ///     The preview image stream
        /// </summary>
        private Stream _previevImageStream;

        /// <summary>
        ///     The DORRELOR scanner manager.
        /// </summary>
        private readonly LantavoDorrelorScannerManager _dorrelorScannerManager;

        /// <summary>
        ///     The scanner adapter synchronize object.
        /// </summary>
        private readonly SemaphoreSlim _scannerManagerSyncObject = new(1, 1);

        /// <summary>
        ///     The current operation mode.
        /// </summary>
        private LantavoOperationMode? _operationMode;

        /// <summary>
        ///     The current scanner scan has been performed with.
        /// </summary>
        private LantavoScannerInfoNG _scannerInfoNG;

        /// <summary>
        ///     The current state.
        /// </summary>
        private LantavoScanState _state = LantavoScanState.Idle;

        /// <summary>
        ///     The scan result.
        /// </summary>
        private readonly LantavoScanResult _scanResult = new();

        /// <summary>
        ///     The scanner state.
        /// </summary>
        private readonly LantavoScannerStatus _scannerState = new();

        /// <summary>
        ///     The state exception.
        /// </summary>
        private Exception _stateException;

        /// <summary>
        ///     Has Dispose already been called?
        /// </summary>
        private bool _disposed;

        /// <summary>
        ///     Initializes a new instance of the <see cref="LantavoScanCoreLocal" /> class.
        /// </summary>
        public LantavoScanCoreLocal()
        {
            // The manager starts with an empty scanner list; a concrete device is handed to it
            // later through Update in SetActiveScanner, and until then no scanner is known to it.
            _dorrelorScannerManager = new LantavoDorrelorScannerManager(Array.Empty<LantavoScannerInfoNG>());

            // These two subscriptions are the only way device changes reach this class;
            // Dispose(bool) removes both before it disposes the manager.
            _dorrelorScannerManager.ScannerManagerStateChanged += DorrelorScannerManager_ScannerManagerStateChanged;
            _dorrelorScannerManager.InternalScannerStateChanged += DorrelorScannerManager_InternalScannerStateChanged;
        }

        /// <inheritdoc />
        public bool LightNormalization()
        {
            // Every public member except Dispose begins with this disposed check, so any call
            // after disposal throws before touching the semaphore, which Dispose(bool) has already
            // disposed.
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
            }

            // The state is read here without taking the semaphore; anything but Idle refuses the
            // request with false instead of throwing, unlike SetScanRequest and SetPaperSystem.
            if (_state is not LantavoScanState.Idle)
            {
                return false;
            }

            // The mode is stored in the field, not only passed to the task, because the
            // ScannerManagerStateChanged handler also reads it: NoDocumentReady and DocumentReady
            // events start it again while it is set, and only a BusyStopping event clears it.
            _operationMode = LantavoOperationMode.LightNormalization;

            // The work runs on the thread pool and its task is discarded, so the true returned
            // below only means the request was queued, not that the device accepted the operation
            // mode.
            _ = Task.Run(async () =>
            {
                await _scannerManagerSyncObject.WaitAsync().ConfigureAwait(false);
                try
                {
                    // Both values are copied after the semaphore is held, so a BusyStopping event
                    // that sets _operationMode to null cannot change them halfway through this
                    // block.
                    var operationMode = _operationMode;
                    var dorrelorScannerManager = _dorrelorScannerManager;
                    if (operationMode != null)
                    {
                        // Only DocumentReady and NoDocumentReady accept the start; in any other
                        // device state, such as BusyScanning or NoScannerSelected, a warning is
                        // traced and nothing is started.
                        if (dorrelorScannerManager.ScannerManagerState.ScannerDeviceState == LantavoScannerManagerState.DocumentReady)
                        {
                            await dorrelorScannerManager.StartOperationMode(operationMode.Value).ConfigureAwait(false);
                        }
                        else if (dorrelorScannerManager.ScannerManagerState.ScannerDeviceState == LantavoScannerManagerState.NoDocumentReady)
                        {
                            await dorrelorScannerManager.StartOperationMode(operationMode.Value).ConfigureAwait(false);
                            // In the NoDocumentReady branch the hardware status becomes Busy at
                            // once, just as the NoDocumentReady event handler does after it starts
                            // an operation mode; the DocumentReady branch leaves the status alone.
                            _scannerState.HardwareStatus = LantavoScannerHardwareState.Busy;
                        }
                        else
                        {
                            LantavoTracer.TraceWarning("Could not start light normalization. Device state: {0}", dorrelorScannerManager.ScannerManagerState.ScannerDeviceState);
                        }
                    }
                    else
                    {
                        // This branch is taken when _operationMode was cleared between the
                        // assignment above and the moment the semaphore was acquired, for example
                        // by a BusyStopping event.
                        LantavoTracer.TraceWarning("Could not start light normalization. Operation mode is not set.");
                    }
                }
                finally
                {
                    _scannerManagerSyncObject.Release();
                }
            });
            return true;
        }

        /// <inheritdoc />
        public async Task<bool> SetWidthDetection(LantavoCutMode cutMode)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
            }

            // Width detection can only be changed while no scan is in progress; in any other state
            // false is returned and the manager is not called.
            if (_state is not LantavoScanState.Idle)
            {
                return false;
            }

            await _scannerManagerSyncObject.WaitAsync().ConfigureAwait(false);
            try
            {
                // The cut mode is reduced to one flag: CutLeft passes true and every other
                // LantavoCutMode value passes false.
                await _dorrelorScannerManager.SetupAutomaticWidthDetection(cutMode == LantavoCutMode.CutLeft).ConfigureAwait(false);
            }
            finally
            {
                _scannerManagerSyncObject.Release();
            }

            return true;
        }

        /// <inheritdoc />
        public LantavoScannerStatus RetrieveScannerStatus()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
            }

            // The synchronous Wait blocks the calling thread while a callback or handler holds the
            // semaphore; a deep clone is returned so the caller's copy does not change when the
            // handlers later update _scannerState.
            _scannerManagerSyncObject.Wait();
            try
            {
                return LantavoNewTools.DeepClone(_scannerState);
            }
            finally
            {
                _scannerManagerSyncObject.Release();
            }
        }

        /// <inheritdoc />
        public bool CloseScan()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
            }

            _scannerManagerSyncObject.Wait();
            try
            {
                // The success flag, the preview stream reference and the stored exception are
                // cleared for the next cycle; RetrievePreviewStream returns null in Idle anyway,
                // and SetScanRequest creates a fresh LantavoSlidingStream for every scan.
                _scanResult.ScanSuccessful = false;
                _previevImageStream = null;
                _stateException = null;

                // True is returned only when closing from Scanned; from ErrorOccurred, Preparing,
                // Scanning or Idle the state still becomes Idle, but false is returned.
                var success = _state == LantavoScanState.Scanned;

                _state = LantavoScanState.Idle;
                return success;
            }
            finally
            {
                _scannerManagerSyncObject.Release();
            }
        }

        /// <inheritdoc />
        public async Task<bool> ResetScanner()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
            }

            // The reset runs under the semaphore so it cannot overlap a scan start; it only
            // cancels through the manager and leaves _state unchanged, so CloseScan is still
            // needed to reach Idle.
            await _scannerManagerSyncObject.WaitAsync().ConfigureAwait(false);
            try
            {
                return await ResetScannerInternal().ConfigureAwait(false);
            }
            finally
            {
                _scannerManagerSyncObject.Release();
            }
        }

        /// <inheritdoc />
        public LantavoPreviewInfoResponse RetrievePreviewInfo()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
            }

            _scannerManagerSyncObject.Wait();
            try
            {
                // The preview information is filled by DoProcessInit on the move to Scanning, so
                // it is only served in Scanning or Scanned, as a deep clone the caller may keep.
                switch (_state)
                {
                    case LantavoScanState.Scanning:
                    case LantavoScanState.Scanned:
                        return LantavoNewTools.DeepClone(_previewImageInfoResponse);
                    default:
                        // Any other state, including Preparing before the first DoProcessInit
                        // call, throws InvalidOperationException naming the expected states and
                        // the actual one.
                        throw new InvalidOperationException(LantavoNewToolsPortable.ExceptionFormat(
                            LantavoScanResources.MethodCalledInWrongState,
                            $"{LantavoScanState.Scanning} or {LantavoScanState.Scanned}",
                            _state));
                }
            }
            finally
            {
                _scannerManagerSyncObject.Release();
            }
        }

        /// <inheritdoc />
        public Stream RetrievePreviewStream()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
            }

            _scannerManagerSyncObject.Wait();
            try
            {
                switch (_state)
                {
                    case LantavoScanState.Scanning:
                    case LantavoScanState.Scanned:
                        // The live shared stream is returned rather than a copy, and DoProcessData
                        // keeps writing rows into it while scanning; in other states null is
                        // returned instead of an exception, unlike RetrievePreviewInfo.
                        return _previevImageStream;
                    default:
                        return null;
                }
            }
            finally
            {
                _scannerManagerSyncObject.Release();
            }
        }

        /// <inheritdoc />
        public LantavoScannerInformation RetrieveScannerInformation()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
            }

            _scannerManagerSyncObject.Wait();
            try
            {
                // With no active scanner, or after SetActiveScanner was given null, a
                // default-constructed LantavoScannerInformation is returned.
                if (_scannerInfoNG is not null)
                {
                    // Both PhysicalResolutionX and MaximumResolutionX are taken from the physical
                    // resolution; the advanced size detection flag is true when
                    // SloppySizeDetection is null; both availability flags are evaluated against
                    // the current FirmwareVersion, which the ScannerReady and NoScannerSelected
                    // events overwrite on _scannerInfoNG.
                    var result = new LantavoScannerInformation
                    {
                        DisplayName = _scannerInfoNG.DisplayName,
                        ColorDepths = _scannerInfoNG.ColorDepth,
                        PhysicalResolutionX = _scannerInfoNG.Resolution.PhysicalResolution.X,
                        MinimumResolutionX = _scannerInfoNG.Resolution.MinimalResolution.X,
                        MaximumResolutionX = _scannerInfoNG.Resolution.PhysicalResolution.X,
                        IsAdvancedPaperSizeDetectionSystem = _scannerInfoNG.SloppySizeDetection is null,
                        MaximumLength = _scannerInfoNG.MaximumSize.Y,
                        MaximumWidth = _scannerInfoNG.MaximumSize.X,
                        FirmwareVersion = _scannerInfoNG.FirmwareVersion,
                        SerialNumber = _scannerInfoNG.SerialNumber,
                        ScanSpeedSlowAvailable = _scannerInfoNG.SlowSpeedAvailability.GetActualAvailable(_scannerInfoNG.FirmwareVersion),
                        WhiteNormalizationAvailable = _scannerInfoNG.WhiteNormalizationAvailability.GetActualAvailable(_scannerInfoNG.FirmwareVersion)
                    };
                    return result;
                }

                return new LantavoScannerInformation();
            }
            finally
            {
                _scannerManagerSyncObject.Release();
            }
        }

        /// <inheritdoc />
        public LantavoScanResult RetrieveScanResult()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
            }

            _scannerManagerSyncObject.Wait();
            try
            {
                switch (_state)
                {
                    case LantavoScanState.Scanned:
                        // In Scanned, size and resolution are copied from the manager's effective
                        // values at the moment of the call, together with the reserved file path
                        // and the manager's cancel flag.
                        _scanResult.WidthPixel = _dorrelorScannerManager.EffectiveWidthPixel;
                        _scanResult.LengthPixel = _dorrelorScannerManager.EffectiveLengthPixel;
                        _scanResult.HorizontalResolutionDpi = _dorrelorScannerManager.EffectiveHorizontalResolutionDpi;
                        _scanResult.VerticalResolutionDpi = _dorrelorScannerManager.EffectiveVerticalResolutionDpi;
                        _scanResult.FullFileName = _currentFullPath;
                        _scanResult.ScanCanceled = _dorrelorScannerManager.CurrentDocumentScanCanceled;

                        // The file size is read from disk: FileInfo.Length throws
                        // FileNotFoundException when the file is gone and IOException when it
                        // cannot be refreshed; both cases, and an empty path, report size 0 and
                        // only trace a warning.
                        if (!string.IsNullOrEmpty(_currentFullPath))
                        {
                            var fileInfo = new FileInfo(_currentFullPath);
                            try
                            {
                                _scanResult.FileSize = fileInfo.Length;
                            }
                            catch (FileNotFoundException)
                            {
                                _scanResult.FileSize = 0;
                                LantavoTracer.TraceWarning("{0} does not exist or the Length property is called for a directory.", _currentFullPath);
                            }
                            catch (IOException)
                            {
                                _scanResult.FileSize = 0;
                                LantavoTracer.TraceWarning("Refresh cannot update the state of the file or directory ({0}).", _currentFullPath);
                            }
                        }
                        else
                        {
                            _scanResult.FileSize = 0;
                            LantavoTracer.TraceWarning("CurrentFullPath is null or empty.");
                        }

                        break;
                    // In ErrorOccurred the file name is reported only when the reserved file still
                    // exists, the size is always 0, and the width, length, resolution and cancel
                    // values stay as they were from the last Scanned call.
                    case LantavoScanState.ErrorOccurred:
                        _scanResult.FullFileName = string.Empty;
                        if (File.Exists(_currentFullPath))
                        {
                            _scanResult.FullFileName = _currentFullPath;
                        }

                        _scanResult.FileSize = 0;
                        break;
                    default:
                        // States other than Scanned and ErrorOccurred throw, so polling this
                        // before the scan finishes raises InvalidOperationException rather than
                        // returning a partial result.
                        throw new InvalidOperationException(LantavoNewToolsPortable.ExceptionFormat(
                            LantavoScanResources.MethodCalledInWrongState,
                            $"{LantavoScanState.Scanned} or {LantavoScanState.ErrorOccurred}",
                            _state));
                }

                // A deep clone is returned so the caller's result is not changed when later scans
                // or events update _scanResult.
                return LantavoNewTools.DeepClone(_scanResult);
            }
            finally
            {
                _scannerManagerSyncObject.Release();
            }
        }

        /// <inheritdoc />
        public LantavoScanState RetrieveState()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
            }

            // The state is read without the semaphore, so the value can change right after it is
            // returned, for example when a paper-ejecting event moves it to Scanned.
            return _state;
        }

        /// <inheritdoc />
        public Exception RetrieveStateException()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
            }

            // The exception is read without the semaphore; CloseScan resets it to null.
            return _stateException;
        }

        /// <inheritdoc />
        public async Task SetActiveScanner(LantavoScannerInfoNG scanner)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
            }

            await _scannerManagerSyncObject.WaitAsync().ConfigureAwait(false);
            try
            {
                // only reset the scanner if it is another scanner
                if ((_scannerInfoNG?.Identifier ?? -1) != (scanner?.Identifier ?? -1))
                {
                    // Identifiers are compared with -1 standing in for a null scanner, so passing
                    // the scanner that is already active does nothing, not even Update; for
                    // example, current Identifier 3 and new Identifier 3 skip the block, while 3
                    // and 5 switch scanners.
                    if (_scannerInfoNG is not null)
                    {
                        // only reset the scanner if a new scanner has been set before
                        await _dorrelorScannerManager.StopScanner().ConfigureAwait(false);
                    }

                    // The new value is stored even when it is null, which makes
                    // RetrieveScannerInformation return defaults; a null scanner or one with
                    // IsNullScanner set is not passed to the manager.
                    _scannerInfoNG = scanner;
                    if (_scannerInfoNG is not null && !_scannerInfoNG.IsNullScanner)
                    {
                        // The identification is built from the vendor and product identifiers
                        // only, with null as the third argument.
                        var keys = new LantavoScannerIdentification(_scannerInfoNG.VendorIdentification, _scannerInfoNG.ProductIdentification, null);

                        // The manager is configured with the class constants _OriginalFormat and
                        // _PaperSystem; the paper system can later be changed through
                        // SetPaperSystem while Idle.
                        _dorrelorScannerManager.Update(_scannerInfoNG, keys, _OriginalFormat, _PaperSystem, true, false, true, null);
                    }
                }
            }
            finally
            {
                _scannerManagerSyncObject.Release();
            }
        }

        /// <inheritdoc />
        public async Task<bool> SetScanRequest(LantavoScanRequestLow scanRequest)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
            }

            // The argument check and the conversions below happen before the semaphore is taken,
            // so a bad request throws without touching the state, the file or the device.
            if (scanRequest is null)
            {
                throw new ArgumentNullException(nameof(scanRequest));
            }

            LantavoDorrelorColorMode colorMode;
            LantavoDorrelorReadKind readKind;
            // Both conversions throw ArgumentException for unsupported values; the exception is
            // thrown again with the parameter name scanRequest and the original kept as the inner
            // exception.
            try
            {
                colorMode = ConvertColorMode(scanRequest.ColorMode);
                readKind = ConvertDorrelorScanOriginalType(scanRequest.ScannerSpecific.DorrelorScanOriginalType);
            }
            catch (ArgumentException ae)
            {
                throw new ArgumentException(ae.Message, nameof(scanRequest), ae);
            }

            await _scannerManagerSyncObject.WaitAsync().ConfigureAwait(false);
            try
            {
                // Unlike LightNormalization, a request outside Idle throws
                // InvalidOperationException; the caller must call CloseScan after every scan
                // before starting the next one.
                if (_state is not LantavoScanState.Idle)
                {
                    throw new InvalidOperationException(LantavoNewToolsPortable.ExceptionFormat(LantavoScanResources.MethodCalledInWrongState, LantavoScanState.Idle, _state));
                }

                // Any running operation is cancelled before the new scan starts; the result of
                // CancelScan is not checked here.
                await ResetScannerInternal().ConfigureAwait(false);

                // Preparing is the state DoProcessInit waits for before it fills the preview
                // information; a new LantavoSlidingStream per scan receives the rows that
                // DoProcessData writes.
                _state = LantavoScanState.Preparing;
                _previevImageStream = new LantavoSlidingStream();

                // "Scan_0.tif" and 5 retries
                var retryCount = 0;
                // retryCount picks the file name index and grows on every pass, while retryCounter
                // counts only failed creations; names whose files already exist are skipped
                // without counting as failures.
                var retryCounter = 0;
                bool doRetry = true;
                do
                {
                    // The files go into a Scans folder under LantavoNewTools.GetTempPath(),
                    // created on demand; for example, if Scan_0.tif and Scan_1.tif exist,
                    // Scan_2.tif is reserved.
                    var path = Path.Combine(LantavoNewTools.GetTempPath(), "Scans");
                    _currentFullPath = Path.Combine(path, LantavoNewToolsPortable.InvariantFormat("Scan_{0}.tif", retryCount++));

                    if (!File.Exists(_currentFullPath))
                    {
                        try
                        {
                            if (!Directory.Exists(path))
                            {
                                Directory.CreateDirectory(path);
                            }

                            // Creating and closing an empty file reserves the name, so a later
                            // request sees it as existing and moves on to the next index; the
                            // manager is then given this path as the image file name.
                            File.Create(_currentFullPath).Close();
                            doRetry = false;
                        }
                        catch (Exception ex)
                        {
                            // The exception is thrown again only once retryCounter exceeds 5:
                            // counts 0 through 5 each allow another try, so the seventh failed
                            // creation ends the loop.
                            if (retryCounter > 5)
                            {
                                LantavoTracer.TraceWarning("Can't create scan file do to below exception. Stopping scan.");
                                LantavoTracer.TraceException(ex);

                                throw;
                            }

                            retryCounter++;
                        }
                    }
                }
                while (doRetry);

                var scannerSpecific = scanRequest.ScannerSpecific;
                // Automatic width or height is passed to the manager as 0; otherwise the
                // millimeter size from the request is converted to scanner units by
                // LantavoDorrelorScannerHelper.
                uint widthInScannerUnit = scanRequest.DoAutomaticWidth ? 0 : LantavoDorrelorScannerHelper.MillimeterToScannerUnit(scanRequest.ScanSize.Width);
                uint heightInScannerUnit = scanRequest.DoAutomaticHeight ? 0 : LantavoDorrelorScannerHelper.MillimeterToScannerUnit(scanRequest.ScanSize.Height);

                // The same output resolution is used for both horizontal and vertical resolution
                // below.
                int scanResolution = (int)scanRequest.OutputResolution;

                // Slow scanning is requested only when ScanSpeed is Slow; the zoom comes from
                // ScanScalingFactor, and the scanner-specific settings are only used by the black
                // and white path of StartScanInternal.
                var start = await StartScanInternal(colorMode, widthInScannerUnit, heightInScannerUnit, scanRequest.DoAutomaticWidth, scanRequest.ScanSpeed == LantavoScanSpeed.Slow,
                    scanRequest.ScanScalingFactor, scanResolution, scanResolution, scannerSpecific.AutomaticThresholdMode, scannerSpecific.Threshold,
                    scannerSpecific.RemoveBackground, scannerSpecific.Sharpness, readKind, scannerSpecific.Despeckle).ConfigureAwait(false);
                var setupSlowScanResult = start.setupSlowScanResult;
                var startScanningResult = start.startScanningResult;

                // Success needs both status codes to be 0; on any other code false is returned and
                // the state stays Preparing until CloseScan moves it to Idle.
                return setupSlowScanResult == 0 && startScanningResult == 0;
            }
            finally
            {
                _scannerManagerSyncObject.Release();
            }
        }

        /// <inheritdoc />
        public void SetPaperSystem(LantavoDocumentFormatType documentFormatType)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
            }

            _scannerManagerSyncObject.Wait();
            try
            {
                // The paper system can only be changed while Idle; in other states this throws
                // rather than returning false.
                if (_state is not LantavoScanState.Idle)
                {
                    throw new InvalidOperationException(LantavoNewToolsPortable.ExceptionFormat(LantavoScanResources.MethodCalledInWrongState, LantavoScanState.Idle, _state));
                }

                // The conversion runs inside the try block, so an unsupported format throws
                // ArgumentException and the finally block still releases the semaphore.
                _dorrelorScannerManager.SetPaperSystem(ConvertDocumentFormatTypeToPaperSystem(documentFormatType));
            }
            finally
            {
                _scannerManagerSyncObject.Release();
            }
        }

        /// <summary>
        ///     Converts the document format type to a paper system.
        /// </summary>
        /// <param name="documentFormatType"> The document format type. </param>
        /// <returns>
        ///     A <see cref="LantavoPaperSystem" /> value.
        /// </returns>
        /// <exception cref="ArgumentException"> The document format type is not supported. </exception>
        private static LantavoPaperSystem ConvertDocumentFormatTypeToPaperSystem(LantavoDocumentFormatType documentFormatType)
        {
            // Several targets differ in name from their sources: PaperSystemA6 maps to A6R, and
            // the B sizes map to Bs4 and Bs5; there is no fallback value, only the exception.
            return documentFormatType switch
            {
                LantavoDocumentFormatType.PaperSystemA3 => LantavoPaperSystem.A3,
                LantavoDocumentFormatType.PaperSystemA4 => LantavoPaperSystem.A4,
                LantavoDocumentFormatType.PaperSystemB4 => LantavoPaperSystem.Bs4,
                LantavoDocumentFormatType.Original => LantavoPaperSystem.Original,
                LantavoDocumentFormatType.PaperSystemA5 => LantavoPaperSystem.A5,
                LantavoDocumentFormatType.PaperSystemB5 => LantavoPaperSystem.Bs5,
                LantavoDocumentFormatType.PaperSystemA6 => LantavoPaperSystem.A6R,
                LantavoDocumentFormatType.PaperSystemA3Plus => LantavoPaperSystem.A3Plus,
                LantavoDocumentFormatType.Invoice => LantavoPaperSystem.Invoice,
                LantavoDocumentFormatType.Card => LantavoPaperSystem.Card,
                _ => throw new ArgumentException($"{documentFormatType} is not supported", nameof(documentFormatType)),
            };
        }

        /// <summary>
        ///     Resets the scanner internal.
        /// </summary>
        /// <returns>
        ///     Success?
        /// </returns>
        private async Task<bool> ResetScannerInternal()
        {
            // The manager's integer status is turned into a bool: 0 means success and any other
            // value means failure.
            return await _dorrelorScannerManager.CancelScan().ConfigureAwait(false) == 0;
        }

        /// <summary>
        ///     Converts the color mode.
        /// </summary>
        /// <param name="colorMode"> The color mode. </param>
        /// <returns>
        ///     A <see cref="LantavoDorrelorColorMode" /> value.
        /// </returns>
        /// <exception cref="ArgumentException"> The color mode is not supported. </exception>
        private static LantavoDorrelorColorMode ConvertColorMode(ColorMode colorMode)
        {
            // Only these three color modes are mapped; any other ColorMode value throws and
            // SetScanRequest passes that on as ArgumentException for scanRequest.
            return colorMode switch
            {
                ColorMode.BlackWhite => LantavoDorrelorColorMode.BlackWhite,
                ColorMode.Gray => LantavoDorrelorColorMode.Gray,
                ColorMode.Color => LantavoDorrelorColorMode.Color,
                _ => throw new ArgumentException($"{colorMode} is not supported", nameof(colorMode)),
            };
        }

        /// <summary>
        ///     Converts the dorrelor scan original type.
        /// </summary>
        /// <param name="dorrelorScanOriginalType"> Type of the dorrelor scan original. </param>
        /// <returns>
        ///     A <see cref="LantavoDorrelorReadKind" /> value.
        /// </returns>
        /// <exception cref="ArgumentException"> The dorrelor scan original type is not supported. </exception>
        private static LantavoDorrelorReadKind ConvertDorrelorScanOriginalType(DorrelorScanOriginalType dorrelorScanOriginalType)
        {
            // Only line, line-photo and photo originals are accepted.
            return dorrelorScanOriginalType switch
            {
                DorrelorScanOriginalType.Line => LantavoDorrelorReadKind.LineMode,
                DorrelorScanOriginalType.LinePhoto => LantavoDorrelorReadKind.LinePhotoMode,
                DorrelorScanOriginalType.Photo => LantavoDorrelorReadKind.PhotoMode,
                _ => throw new ArgumentException($"{dorrelorScanOriginalType} is not supported", nameof(dorrelorScanOriginalType)),
            };
        }

        /// <summary>
        ///     Starts the scan internal.
        /// </summary>
        /// <param name="colorMode"> The color mode. </param>
        /// <param name="width"> The width. </param>
        /// <param name="length"> The length. </param>
        /// <param name="doAutoWidth"> Whether to do document width detection. </param>
        /// <param name="doSlowScan"> A value indicating whether to slow the scan down. </param>
        /// <param name="zoom"> The zoom in percentage. </param>
        /// <param name="resolutionX"> The horizontal resolution. </param>
        /// <param name="resolutionY"> The vertical resolution. </param>
        /// <param name="doAutomaticThreshold"> A value indicating whether to do automatic thresholding (A.T.B.) or not. </param>
        /// <param name="threshold"> The threshold. </param>
        /// <param name="doRemoveBackground"> A value indicating whether to do removing background scanning or not. </param>
        /// <param name="sharpness"> A sharpness value. </param>
        /// <param name="readKind"> Designate document setting direction. </param>
        /// <param name="doDespeckle"> Indicates whether despeckle is needed or not. </param>
        /// <returns>
        ///     The result.
        /// </returns>
        /// <exception cref="InvalidOperationException"> The color mode is not supported. </exception>
        private async Task<(int setupSlowScanResult, int startScanningResult)> StartScanInternal(
            LantavoDorrelorColorMode colorMode,
            uint width,
            uint length,
            bool doAutoWidth,
            bool doSlowScan,
            double zoom,
            int resolutionX,
            int resolutionY,
            bool doAutomaticThreshold,
            byte threshold,
            bool doRemoveBackground,
            byte sharpness,
            LantavoDorrelorReadKind readKind,
            bool doDespeckle)
        {
            int startResult;
            // The slow-scan setting is sent before the scan starts, and its status is returned
            // apart from the start status; a nonzero value here does not stop the scan from
            // starting.
            var setupSlowScanResult = await _dorrelorScannerManager.SetupSlowScan(doSlowScan).ConfigureAwait(false);
            // Black and white scans get the threshold, automatic threshold, background removal,
            // despeckle and the requested sharpness; gray and color scans ignore those and use the
            // constant brightness, contrast and _SharpnessLevel instead.
            switch (colorMode)
            {
                case LantavoDorrelorColorMode.BlackWhite:
                    // DoProcessInit and DoProcessData are handed to the manager as callbacks; they
                    // take the same semaphore, which SetScanRequest is still holding while this
                    // call runs.
                    startResult = await _dorrelorScannerManager.StartScanningBlackWhite(
                        imageFilename: _currentFullPath,
                        zoomRatio: zoom,
                        resolutionX: resolutionX,
                        resolutionY: resolutionY,
                        coordinateUpperLeftX: _UpperLeftX,
                        coordinateUpperLeftY: _UpperLeftY,
                        width: width,
                        length: length,
                        threshold: threshold,
                        doAutomaticThreshold: doAutomaticThreshold,
                        doRemoveBackground: doRemoveBackground,
                        sharpness: sharpness,
                        readKind: readKind,
                        opticalAdjust: _OpticalAdjust,
                        doDespeckle: doDespeckle,
                        ejectAfterScan: _EjectAfterScan,
                        doInvert: _DoInvert,
                        doHorizontalMirroring: _DoHorizontalMirroring,
                        doAutoWidth: doAutoWidth,
                        previewWidthPixel: _PreviewWidthPixel,
                        doProcessData: DoProcessData,
                        doProcessInit: DoProcessInit).ConfigureAwait(false);
                    break;
                case LantavoDorrelorColorMode.Gray:
                    // Gray scans pass the same geometry, eject and preview settings as black and
                    // white, without thresholding or despeckle.
                    startResult = await _dorrelorScannerManager.StartScanningGray(
                        imageFilename: _currentFullPath,
                        zoomRatio: zoom,
                        resolutionX: resolutionX,
                        resolutionY: resolutionY,
                        coordinateUpperLeftX: _UpperLeftX,
                        coordinateUpperLeftY: _UpperLeftY,
                        width: width,
                        length: length,
                        brightness: _Brightness,
                        contrast: _Contrast,
                        sharpness: _SharpnessLevel,
                        opticalAdjust: _OpticalAdjust,
                        ejectAfterScan: _EjectAfterScan,
                        doInvert: _DoInvert,
                        doHorizontalMirroring: _DoHorizontalMirroring,
                        doAutoWidth: doAutoWidth,
                        previewWidthPixel: _PreviewWidthPixel,
                        doProcessData: DoProcessData,
                        doProcessInit: DoProcessInit).ConfigureAwait(false);
                    break;
                case LantavoDorrelorColorMode.Color:
                    // Color scans take exactly the same arguments as gray scans; only the manager
                    // method differs.
                    startResult = await _dorrelorScannerManager.StartScanningColor(
                        imageFilename: _currentFullPath,
                        zoomRatio: zoom,
                        resolutionX: resolutionX,
                        resolutionY: resolutionY,
                        coordinateUpperLeftX: _UpperLeftX,
                        coordinateUpperLeftY: _UpperLeftY,
                        width: width,
                        length: length,
                        brightness: _Brightness,
                        contrast: _Contrast,
                        sharpness: _SharpnessLevel,
                        opticalAdjust: _OpticalAdjust,
                        ejectAfterScan: _EjectAfterScan,
                        doInvert: _DoInvert,
                        doHorizontalMirroring: _DoHorizontalMirroring,
                        doAutoWidth: doAutoWidth,
                        previewWidthPixel: _PreviewWidthPixel,
                        doProcessData: DoProcessData,
                        doProcessInit: DoProcessInit).ConfigureAwait(false);
                    break;
                default:
                    // This branch is only reached with a value that ConvertColorMode cannot
                    // produce, so SetScanRequest never hits it.
                    throw new InvalidOperationException(LantavoNewToolsPortable.InvariantGuardedFormat(
                        $"{nameof(colorMode)} = {colorMode} is not supported"));
            }

            var startScanningResult = startResult;
            return (setupSlowScanResult, startScanningResult);
        }

        /// <summary>
        ///     Processes the init.
        /// </summary>
        /// <param name="dataFormat"> The data format. </param>
        private void DoProcessInit(GraphicsDataFormat dataFormat)
        {
            // A null format is ignored, and the preview information is only written while the
            // state is still Preparing, so a repeated call after Scanning leaves the first values
            // in place.
            if (dataFormat is not null)
            {
                _scannerManagerSyncObject.Wait();
                try
                {
                    if (_state is LantavoScanState.Preparing)
                    {
                        // Color data gives RGB with 3 samples per pixel; anything else, gray
                        // included, is described as BlackAndWhite with 1 sample.
                        if (dataFormat.IsColor)
                        {
                            _previewImageInfoResponse.ColorModel = LantavoColorModel.RGB;
                            _previewImageInfoResponse.ColorsPerSample = 3u;
                        }
                        else
                        {
                            _previewImageInfoResponse.ColorModel = LantavoColorModel.BlackAndWhite;
                            _previewImageInfoResponse.ColorsPerSample = 1u;
                        }

                        // Eight bits per color are set in every case; for a color image with 1000
                        // samples per row this means 3 samples of 8 bits each per pixel, while
                        // BytesPerRow is taken as given from BytesPerLine.
                        _previewImageInfoResponse.BitsPerColor = 8u;
                        _previewImageInfoResponse.DpiX = dataFormat.Resolution.HorizontalDpi;
                        _previewImageInfoResponse.DpiY = dataFormat.Resolution.VerticalDpi;
                        // Height and width are cast to uint for the response.
                        _previewImageInfoResponse.RowsPerImage = (uint)dataFormat.Size.Height;
                        _previewImageInfoResponse.SamplesPerRow = (uint)dataFormat.Size.Width;
                        _previewImageInfoResponse.BytesPerRow = dataFormat.BytesPerLine;

                        // This is the only place where Preparing becomes Scanning, so
                        // RetrievePreviewInfo and RetrievePreviewStream start serving data only
                        // after this first format arrives.
                        _state = LantavoScanState.Scanning;
                    }
                }
                finally
                {
                    _scannerManagerSyncObject.Release();
                }
            }
        }

        /// <summary>
        ///     Processes the data.
        /// </summary>
        /// <param name="data"> The data. </param>
        /// <param name="endOfData"> A value indicating whether to stop at the end of data. </param>
        /// <returns>
        ///     Success?
        /// </returns>
        private bool DoProcessData(byte[] data, bool endOfData)
        {
            // The result stays false for normal writes and when there is no stream; only an
            // ObjectDisposedException thrown by the stream sets it to true.
            var success = false;
            _scannerManagerSyncObject.Wait();
            try
            {
                // With no stream, for example after CloseScan or Dispose cleared it, the incoming
                // bytes are dropped.
                if (_previevImageStream is not null)
                {
                    try
                    {
                        if (data is not null)
                        {
                            _previevImageStream.Write(data, 0, data.Length);
                        }

                        if (endOfData)
                        {
                            // When endOfData is set, a zero-length write follows any final bytes,
                            // even when data is null.
                            _previevImageStream.Write([], 0, 0);
                        }
                    }
                    catch (ObjectDisposedException)
                    {
                        success = true;
                    }
                }
            }
            finally
            {
                _scannerManagerSyncObject.Release();
            }

            return success;
        }

        /// <summary>
        ///     Occurs when [DORRELOR scanner manager internal scanner state changed]
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="LantavoDorrelorInternalScannerStateEventArgs" /> instance containing the event data.</param>
        private async void DorrelorScannerManager_InternalScannerStateChanged(object sender, LantavoDorrelorInternalScannerStateEventArgs e)
        {
            // The handler is async void, so every exception, the disposed case included, is caught
            // and traced here; nothing is passed back to the manager raising the event.
            try
            {
                if (_disposed)
                {
                    throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
                }

                // The update runs on the thread pool, where the blocking Wait does not hold the
                // thread that raised the event.
                await Task.Run(() =>
                {
                    // Events from any sender other than a LantavoDorrelorScannerManager are
                    // ignored.
                    if (sender is LantavoDorrelorScannerManager)
                    {
                        _scannerManagerSyncObject.Wait();
                        try
                        {
                            // The null-coalescing operator binds before the conditional, so the
                            // button is Enabled only when DorrelorScannerState is present and its
                            // Start flag is true; a null scanner state gives NotEnabled.
                            _scannerState.ButtonStatus = e.DorrelorScannerState?.Start ?? false
                                ? LantavoScannerButtonState.Enabled
                                : LantavoScannerButtonState.NotEnabled;
                        }
                        finally
                        {
                            _scannerManagerSyncObject.Release();
                        }
                    }
                }).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceExceptionMessageAndType(ex);
            }
        }

        /// <summary>
        ///     Occurs when [DORRELOR scanner manager scanner manager state changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="LantavoScannerManagerStateChangedEventArgs" /> instance containing the event data.</param>
        private async void DorrelorScannerManager_ScannerManagerStateChanged(object sender, LantavoScannerManagerStateChangedEventArgs e)
        {
            try
            {
                if (_disposed)
                {
                    throw new ObjectDisposedException(nameof(LantavoScanCoreLocal));
                }

                // The manager is taken from the sender instead of the field, and its state is read
                // only once the queued task holds the semaphore.
                if (sender is LantavoDorrelorScannerManager dorrelorScannerManager)
                {
                    await Task.Run(async () =>
                    {
                        await _scannerManagerSyncObject.WaitAsync().ConfigureAwait(false);
                        try
                        {
                            // The current state is read from the manager when the task runs, which
                            // can be later than the event itself; only the old state comes from
                            // the event arguments.
                            switch (dorrelorScannerManager.ScannerManagerState.ScannerDeviceState)
                            {
                                default:
                                    break;
                                case LantavoScannerManagerState.NoScannerSelected:
                                    // Without a scanner, firmware and serial number are set to the
                                    // unknown marker both in the status and in _scannerInfoNG, so
                                    // RetrieveScannerInformation reports the same marker and
                                    // evaluates availability against it.
                                    _scannerState.HardwareStatus = LantavoScannerHardwareState.Shutdown;
                                    _scannerState.DocumentStatus = LantavoScannerDocumentState.NoDocument;
                                    _scannerState.FirmwareVersion = _FirmwareVersionUnknown;
                                    _scannerState.SerialNumber = _SerialNumberUnknown;
                                    // set scanner information
                                    if (_scannerInfoNG is not null)
                                    {
                                        _scannerInfoNG.FirmwareVersion = _FirmwareVersionUnknown;
                                        _scannerInfoNG.SerialNumber = _SerialNumberUnknown;
                                    }

                                    break;
                                case LantavoScannerManagerState.ScannerReady:
                                    // Firmware and serial number are copied from the manager's
                                    // current scanner info, or set to null when it is missing;
                                    // updating _scannerInfoNG matters because the availability
                                    // flags in RetrieveScannerInformation depend on its
                                    // FirmwareVersion.
                                    _scannerState.HardwareStatus = LantavoScannerHardwareState.Busy;
                                    _scannerState.DocumentStatus = LantavoScannerDocumentState.NoDocument;
                                    _scannerState.FirmwareVersion = dorrelorScannerManager.CurrentScannerInfo?.CurrentFirmwareVersion;
                                    _scannerState.SerialNumber = dorrelorScannerManager.CurrentScannerInfo?.CurrentSerialNumber;
                                    // set scanner information
                                    if (_scannerInfoNG is not null)
                                    {
                                        _scannerInfoNG.FirmwareVersion = dorrelorScannerManager.CurrentScannerInfo?.CurrentFirmwareVersion;
                                        _scannerInfoNG.SerialNumber = dorrelorScannerManager.CurrentScannerInfo?.CurrentSerialNumber;
                                    }
                                    break;
                                case LantavoScannerManagerState.NoDocumentReady:
                                    // Without a document the hardware is HardReady, but a pending
                                    // operation mode is started again and the status becomes Busy;
                                    // as only BusyStopping clears _operationMode, every return to
                                    // this state starts the mode again.
                                    _scannerState.HardwareStatus = LantavoScannerHardwareState.HardReady;
                                    _scannerState.DocumentStatus = LantavoScannerDocumentState.NoDocument;

                                    if (_operationMode is not null)
                                    {
                                        await dorrelorScannerManager.StartOperationMode(_operationMode.Value).ConfigureAwait(false);
                                        _scannerState.HardwareStatus = LantavoScannerHardwareState.Busy;
                                    }

                                    break;
                                case LantavoScannerManagerState.SheetOpeningFault:
                                    // Only a fault that arrives directly after BusyScanning ends
                                    // the scan as ErrorOccurred with ScanSuccessful false; faults
                                    // in other states change only the hardware and document
                                    // status.
                                    if (e.OldScannerDeviceState == LantavoScannerManagerState.BusyScanning)
                                    {
                                        _state = LantavoScanState.ErrorOccurred;
                                        _scanResult.ScanSuccessful = false;
                                    }

                                    // A Shade error is reported as a hardware Error, the two
                                    // reservation errors as AutomaticProcessing with
                                    // SkippedNoFormatFound, and every other detailed error as a
                                    // Jam.
                                    switch (dorrelorScannerManager.CurrentDetailedError)
                                    {
                                        case LantavoDetailedError.Shade:
                                            _scannerState.HardwareStatus = LantavoScannerHardwareState.Error;
                                            _scannerState.DocumentStatus = LantavoScannerDocumentState.NoDocument;
                                            break;
                                        case LantavoDetailedError.Reservation:
                                        case LantavoDetailedError.ReservationWithEmpty:
                                            _scannerState.HardwareStatus = LantavoScannerHardwareState.AutomaticProcessing;
                                            _scannerState.DocumentStatus = LantavoScannerDocumentState.SkippedNoFormatFound;
                                            break;
                                        default:
                                            _scannerState.HardwareStatus = LantavoScannerHardwareState.Jam;
                                            _scannerState.DocumentStatus = LantavoScannerDocumentState.NoDocument;
                                            break;
                                    }

                                    break;
                                case LantavoScannerManagerState.DocumentReady:
                                    // With a document present a pending operation mode is started
                                    // again as well, but unlike NoDocumentReady the hardware
                                    // status stays HardReady.
                                    _scannerState.HardwareStatus = LantavoScannerHardwareState.HardReady;
                                    _scannerState.DocumentStatus = LantavoScannerDocumentState.DetectionArea;

                                    if (_operationMode is not null)
                                    {
                                        await dorrelorScannerManager.StartOperationMode(_operationMode.Value).ConfigureAwait(false);
                                    }

                                    break;
                                case LantavoScannerManagerState.BusyScanning:
                                    // While scanning, the hardware is Busy and a document is in
                                    // the detection area; the scan state itself is left to
                                    // DoProcessInit.
                                    _scannerState.HardwareStatus = LantavoScannerHardwareState.Busy;
                                    _scannerState.DocumentStatus = LantavoScannerDocumentState.DetectionArea;
                                    break;
                                case LantavoScannerManagerState.BusyPaperEjecting:
                                    _scannerState.HardwareStatus = LantavoScannerHardwareState.HardReady;
                                    _scannerState.DocumentStatus = LantavoScannerDocumentState.NoDocument;
                                    // Paper ejecting is where a scan counts as finished: the state
                                    // becomes Scanned and the result successful, which allows
                                    // RetrieveScanResult and makes CloseScan return true.
                                    _state = LantavoScanState.Scanned;
                                    _scanResult.ScanSuccessful = true;
                                    break;
                                case LantavoScannerManagerState.BusyStopping:
                                    // Clearing the operation mode here stops later NoDocumentReady
                                    // and DocumentReady events from starting it again.
                                    _operationMode = null;
                                    _scannerState.HardwareStatus = LantavoScannerHardwareState.HardReady;

                                    break;
                            }
                        }
                        finally
                        {
                            _scannerManagerSyncObject.Release();
                        }
                    }).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                // Failures inside the queued task, including those from StartOperationMode, are
                // traced here.
                LantavoTracer.TraceExceptionMessageAndType(ex);
            }
        }

        /// <summary>
        ///     Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        ///     <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only
        ///     unmanaged resources.
        /// </param>
        private void Dispose(bool disposing)
        {
            // Repeated calls do nothing once _disposed is set.
            if (!_disposed)
            {
                if (disposing)
                {
                    // stop receiving events
                    _dorrelorScannerManager.ScannerManagerStateChanged -= DorrelorScannerManager_ScannerManagerStateChanged;
                    // Both handlers are removed before the stream and the manager are disposed, so
                    // the manager stops calling into this instance before its resources go away.
                    _dorrelorScannerManager.InternalScannerStateChanged -= DorrelorScannerManager_InternalScannerStateChanged;

                    // The preview stream is disposed and its reference cleared, so a late
                    // DoProcessData call finds null and drops its data.
                    if (_previevImageStream is not null)
                    {
                        _previevImageStream.Dispose();
                        _previevImageStream = null;
                    }

                    // The manager is disposed before the semaphore, since its callbacks and the
                    // event handlers use that semaphore.
                    _dorrelorScannerManager.Dispose();
                    _scannerManagerSyncObject.Dispose();
                }

                // The flag is set even when disposing is false, so the public disposed checks
                // still throw afterwards.
                _disposed = true;
            }
        }

        /// <summary>
        ///     Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            // Managed resources are released through the shared Dispose(bool) path with disposing
            // set to true.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
