/*
 * Drives one scanner at a time. Update chooses a scanner, initializes it and starts a one-shot
 * timer whose callback, Poll, reads the document sensors, publishes state and start-button
 * changes, and starts an armed scan once the document is ready. The StartScanning methods only
 * store a ScanJob through ArmScan. RunScan then runs Scan on a pool task. Scan sets the window,
 * reads image data in buffer-sized chunks, splits it into padded lines, and writes each line to a
 * TIFF file and to a scaled preview passed to the job's callbacks. _synchronizingObject guards the
 * scanner, the armed job and the flags, and each scanner command runs under it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BitMiracle.LibTiff.Classic;
using De.Lantavo.Common;
using De.Lantavo.Scanner;
using DORRELOR.BoundaryContracts.GraphicEngines;
using JalroVel;

namespace De.Lantavo.RenteLor
{
    /// <summary>
    /// Drives the active scanner: creates the high-level scanner for the description's device type,
    /// polls it and reports its state, and runs a requested scan once a document is ready, writing
    /// the image to a TIFF file and a downscaled preview to the callbacks.
    /// StartScanning* only arms the scan and returns; the scan itself and the callbacks run on a
    /// task of their own.
    /// </summary>
    public sealed class LantavoDorrelorScannerManager : IDisposable
    {
        /// <summary>
        /// Used when the description gives no positive polling time.
        /// </summary>
        private const int _defaultPollingTimeInMilliseconds = 500;
        /// <summary>
        /// Used when the description's BufferSizeInKilobyte is not positive; Scan multiplies it by
        /// 1024.
        /// </summary>
        private const int _defaultBufferSizeInKilobyte = 64;
        /// <summary>
        /// After a scan, RunScan waits the larger of this and the polling time before the next
        /// poll.
        /// </summary>
        private const int _ejectTimeInMilliseconds = 1500;

        /// <summary>
        /// The contrast a black-and-white window is sent with (the scanner's normal contrast).
        /// </summary>
        private const byte _contrastNormal = 4;

        /// <summary>
        /// Never null, because a null array from the constructor becomes an empty one; Update's
        /// lookup then finds nothing.
        /// </summary>
        private readonly IList<LantavoScannerInfoNG> _scanners;
        /// <summary>
        /// Poll, RunScan, Scan and the public methods take this lock around scanner commands and
        /// around changes to the fields below.
        /// </summary>
        private readonly object _synchronizingObject = new object();
        /// <summary>
        /// Every Change call uses Infinite as the period, so each tick must be rearmed explicitly
        /// by Update, Poll or RunScan.
        /// </summary>
        private readonly Timer _pollTimer;

        private ILantavoScannerHighLevel _scanner;
        /// <summary>
        /// Infinite until Update sets a real polling time.
        /// </summary>
        private int _pollingTimeInMilliseconds = Timeout.Infinite;
        /// <summary>
        /// The armed scan. Poll clears it when it starts the scan; CancelScan and
        /// StopScannerInternal also clear it.
        /// </summary>
        private Func<Task> _pendingScan;
        /// <summary>
        /// Set by Poll when it hands a job to a task and cleared by RunScan. While it is set, Poll
        /// returns at once and ArmScan refuses new jobs.
        /// </summary>
        private bool _scanRunning;
        /// <summary>
        /// Scan checks this before each ReadImageData call and leaves its read loop when it is set.
        /// </summary>
        private bool _cancelRequested;
        /// <summary>
        /// The start-button state from the last poll, so that InternalScannerStateChanged fires
        /// only on a change.
        /// </summary>
        private bool _lastStart;
        private bool _disposed;

        /// <summary>
        /// Raised whenever <see cref="ScannerManagerState" /> changes.
        /// </summary>
        public event EventHandler<LantavoScannerManagerStateChangedEventArgs> ScannerManagerStateChanged;

        /// <summary>
        /// Raised when the scanner's own state (its start button) changes.
        /// </summary>
        public event EventHandler<LantavoDorrelorInternalScannerStateEventArgs> InternalScannerStateChanged;

        public LantavoScannerManagerStateInfo ScannerManagerState { get; } = new LantavoScannerManagerStateInfo();

        public LantavoScannerInfoNG CurrentScannerInfo { get; private set; }

        /// <summary>
        /// Without an active scanner this reports NoSense.
        /// </summary>
        public LantavoDetailedError CurrentDetailedError => _scanner?.GetCurrentDetailedError() ?? LantavoDetailedError.NoSense;

        /// <summary>
        /// Set when Scan's read loop stops because of a cancel request or a replaced scanner.
        /// ArmScan resets it.
        /// </summary>
        public bool CurrentDocumentScanCanceled { get; private set; }

        /// <summary>
        /// These four values are set at the end of Scan, also after a cancelled read loop, but not
        /// when ReadImageData reports an error. The resolutions stored are the requested ones, not
        /// the zoomed scan resolutions.
        /// </summary>
        public uint EffectiveWidthPixel { get; private set; }

        public uint EffectiveLengthPixel { get; private set; }

        public double EffectiveHorizontalResolutionDpi { get; private set; }

        public double EffectiveVerticalResolutionDpi { get; private set; }

        /// <param name="scanners">The known scanner descriptions; Update looks a scanner up here when it is given none.</param>
        public LantavoDorrelorScannerManager(LantavoScannerInfoNG[] scanners)
        {
            // Substitutes an empty array for null, so the lookup in Update needs no null check.
            _scanners = scanners ?? Array.Empty<LantavoScannerInfoNG>();
            // The timer is created stopped; Update starts it once a scanner is active.
            _pollTimer = new Timer(_ => Poll(), null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Makes the described scanner the active one: the runtime flags are set on the
        /// description, the high-level scanner is created and initialized, and polling starts.
        /// </summary>
        public void Update(LantavoScannerInfoNG scannerInfo, LantavoScannerIdentification identification, LantavoDorrelorOriginalFormat originalFormat, LantavoPaperSystem paperSystem, bool doEjectAfterScan, bool doSlowScan, bool doAutomaticWidthDetection, object synchronizingObject)
        {
            // Without a description, the first known description whose vendor and product
            // identification both equal the given ones is used.
            scannerInfo ??= _scanners.FirstOrDefault(x => x.VendorIdentification == identification?.VendorIdentification && x.ProductIdentification == identification?.ProductIdentification);
            lock (_synchronizingObject)
            {
                // The previous scanner is stopped and disposed first, even when no description is
                // found. In that case the state stays NoScannerSelected and no polling is
                // scheduled.
                StopScannerInternal();
                if (scannerInfo == null)
                {
                    return;
                }

                // An original format already set in the description wins over the argument.
                if (!scannerInfo.OriginalFormatSpecified)
                {
                    scannerInfo.OriginalFormat = originalFormat;
                }
                scannerInfo.PaperSystem = paperSystem;
                scannerInfo.DoEjectAfterScan = doEjectAfterScan;
                scannerInfo.DoSlowScan = doSlowScan;
                scannerInfo.DoAutomaticWidthDetection = doAutomaticWidthDetection;
                // The reported firmware starts as the description's value and is replaced below
                // when the scanner returns a non-empty version string.
                scannerInfo.CurrentFirmwareVersion = scannerInfo.FirmwareVersion;
                scannerInfo.CurrentSerialNumber = scannerInfo.SerialNumber;
                CurrentScannerInfo = scannerInfo;

                // For K121 and K129 this inquires STI devices until one matches. When none matches
                // it returns null, CurrentScannerInfo stays set, and no polling starts.
                _scanner = CreateScannerHighLevel(scannerInfo, synchronizingObject);
                if (_scanner == null)
                {
                    LantavoTracer.TraceWarning("No scanner for device type {0}.", scannerInfo.DorrelorDeviceType);
                    return;
                }

                // Even after a failed Initialize the timer is started below, so the next
                // successful poll replaces the fault state.
                var (err, _) = _scanner.Initialize();
                if (err != 0)
                {
                    LantavoTracer.TraceWarning("Initialize returned {0}.", err);
                    SetState(LantavoScannerManagerState.SheetOpeningFault);
                }
                else
                {
                    // The error codes of the default gamma write and of the information read are
                    // not checked, apart from the conditions on the firmware string below.
                    _scanner.WriteGammaCorrectionData();
                    var information = _scanner.ReadInformationIndication();
                    // Item1 is the error code, Item2.Item1 the valid flag and Item2.Item2 the
                    // first version string.
                    if (information.Item1 == 0 && information.Item2.Item1 && !string.IsNullOrEmpty(information.Item2.Item2))
                    {
                        scannerInfo.CurrentFirmwareVersion = information.Item2.Item2;
                    }
                    SetState(LantavoScannerManagerState.ScannerReady);
                }

                // For example, a polling time of 0 in the description gives 500 ms.
                _pollingTimeInMilliseconds = scannerInfo.PollingTimeInMilliseconds > 0 ? scannerInfo.PollingTimeInMilliseconds : _defaultPollingTimeInMilliseconds;
                // Only the first tick is scheduled here; Poll rearms the timer after each run.
                _pollTimer.Change(_pollingTimeInMilliseconds, Timeout.Infinite);
            }
        }

        /// <summary>
        /// The STI devices of the host's Still Image system (on Windows the devices that
        /// IStillImage::GetDeviceList lists, opened with CreateDevice); none unless the host sets it.
        /// </summary>
        public static Func<IEnumerable<IStiDevice>> StiDevices { get; set; } = Enumerable.Empty<IStiDevice>;

        /// <summary>
        /// The STI device whose inquiry answers the description's vendor and product identification.
        /// </summary>
        private static IStiDevice FindStiDevice(LantavoScannerInfoNG scannerInfo, object synchronizingObject)
        {
            // Devices are inquired in order with the default time-out. The first device whose
            // inquiry succeeds, is valid, and matches both the vendor and the product
            // identification is returned.
            return StiDevices().FirstOrDefault(stiDevice =>
            {
                var (stiResult, inquiry) = new LantavoDorrelorStiScannerInquiry(stiDevice, LantavoDorrelorStiScannerLowLevel.TIME_OUT_DEFAULT, synchronizingObject).Inquiry();
                return stiResult == 0 && inquiry.Valid && inquiry.Vendor == scannerInfo.VendorIdentification && inquiry.Product == scannerInfo.ProductIdentification;
            });
        }

        /// <summary>
        /// The demo scanner needs no device. An unknown device type, or a K121 or K129 without a
        /// matching device, yields null.
        /// </summary>
        private static ILantavoScannerHighLevel CreateScannerHighLevel(LantavoScannerInfoNG scannerInfo, object synchronizingObject)
        {
            switch (scannerInfo.DorrelorDeviceType)
            {
                case LantavoDorrelorStiDeviceType.DemoScanner:
                    return new LantavoDemoScannerHighLevel(scannerInfo, synchronizingObject);
                case LantavoDorrelorStiDeviceType.K121:
                case LantavoDorrelorStiDeviceType.K129:
                    var stiDevice = FindStiDevice(scannerInfo, synchronizingObject);
                    return stiDevice == null ? null : new LantavoDorrelorStiScannerHighLevel(stiDevice, scannerInfo, synchronizingObject);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Runs synchronously and always returns a completed task with 0.
        /// </summary>
        public Task<int> StopScanner()
        {
            lock (_synchronizingObject)
            {
                StopScannerInternal();
            }
            return Task.FromResult(0);
        }

        /// <summary>
        /// Drops an armed scan, flags a running scan so that its read loop stops, and asks the
        /// scanner to cancel its scan mode. The result is the scanner's error code, or 0 without a
        /// scanner.
        /// </summary>
        public Task<int> CancelScan()
        {
            return Task.Run(() =>
            {
                lock (_synchronizingObject)
                {
                    _pendingScan = null;
                    if (_scanRunning)
                    {
                        _cancelRequested = true;
                    }
                    return _scanner?.CancelScanMode() ?? 0;
                }
            });
        }

        /// <summary>
        /// The flag is stored on the description whenever there is one. The scanner is told only
        /// when one is active; otherwise the result is 0.
        /// </summary>
        public Task<int> SetupSlowScan(bool doSlowScan)
        {
            return Task.Run(() =>
            {
                lock (_synchronizingObject)
                {
                    if (CurrentScannerInfo != null)
                    {
                        CurrentScannerInfo.DoSlowScan = doSlowScan;
                    }
                    return _scanner?.SetScanMode(doSlowScan) ?? 0;
                }
            });
        }

        /// <summary>
        /// Unlike SetupSlowScan, nothing is stored when there is no scanner. The current original
        /// format is sent along with the new flag.
        /// </summary>
        public Task<int> SetupAutomaticWidthDetection(bool doAutomaticWidthDetection)
        {
            return Task.Run(() =>
            {
                lock (_synchronizingObject)
                {
                    if (CurrentScannerInfo == null || _scanner == null)
                    {
                        return 0;
                    }
                    CurrentScannerInfo.DoAutomaticWidthDetection = doAutomaticWidthDetection;
                    return _scanner.WriteDocumentFormat(CurrentScannerInfo.OriginalFormat, doAutomaticWidthDetection);
                }
            });
        }

        /// <summary>
        /// Only stored on the description; no command is sent to the scanner.
        /// </summary>
        public void SetPaperSystem(LantavoPaperSystem paperSystem)
        {
            lock (_synchronizingObject)
            {
                if (CurrentScannerInfo != null)
                {
                    CurrentScannerInfo.PaperSystem = paperSystem;
                }
            }
        }

        /// <summary>
        /// Light normalization is the scanner's white level correction.
        /// </summary>
        public Task<int> StartOperationMode(LantavoOperationMode operationMode)
        {
            return Task.Run(() =>
            {
                lock (_synchronizingObject)
                {
                    if (_scanner == null)
                    {
                        return 0;
                    }
                    // The state becomes BusyStopping whatever the command returned; the next poll
                    // replaces it with a document state.
                    var result = _scanner.StartOperationMode(operationMode == LantavoOperationMode.LightNormalization ? LantavoOperationMode.WhiteLevelCorrection : operationMode);
                    SetState(LantavoScannerManagerState.BusyStopping);
                    return result;
                }
            });
        }

        /// <summary>
        /// The threshold goes into the job's brightness slot, and the contrast is fixed to
        /// _contrastNormal.
        /// </summary>
        public Task<int> StartScanningBlackWhite(string imageFilename, double zoomRatio, int resolutionX, int resolutionY, uint coordinateUpperLeftX, uint coordinateUpperLeftY, uint width, uint length, byte threshold, bool doAutomaticThreshold, bool doRemoveBackground, byte sharpness, LantavoDorrelorReadKind readKind, LantavoDorrelorOpticalAdjust opticalAdjust, bool doDespeckle, bool ejectAfterScan, bool doInvert, bool doHorizontalMirroring, bool doAutoWidth, int previewWidthPixel, Func<byte[], bool, bool> doProcessData, Action<GraphicsDataFormat> doProcessInit)
        {
            return ArmScan(new ScanJob(imageFilename, zoomRatio, resolutionX, resolutionY, coordinateUpperLeftX, coordinateUpperLeftY, width, length, threshold, _contrastNormal, LantavoDorrelorColorMode.BlackWhite, doAutomaticThreshold, doRemoveBackground, sharpness, readKind, opticalAdjust, doDespeckle, ejectAfterScan, doInvert, doHorizontalMirroring, doAutoWidth, previewWidthPixel, doProcessData, doProcessInit));
        }

        /// <summary>
        /// Gray and colour scans always use photo mode, with no automatic threshold, background
        /// removal or despeckle.
        /// </summary>
        public Task<int> StartScanningGray(string imageFilename, double zoomRatio, int resolutionX, int resolutionY, uint coordinateUpperLeftX, uint coordinateUpperLeftY, uint width, uint length, byte brightness, byte contrast, byte sharpness, LantavoDorrelorOpticalAdjust opticalAdjust, bool ejectAfterScan, bool doInvert, bool doHorizontalMirroring, bool doAutoWidth, int previewWidthPixel, Func<byte[], bool, bool> doProcessData, Action<GraphicsDataFormat> doProcessInit)
        {
            return ArmScan(new ScanJob(imageFilename, zoomRatio, resolutionX, resolutionY, coordinateUpperLeftX, coordinateUpperLeftY, width, length, brightness, contrast, LantavoDorrelorColorMode.Gray, false, false, sharpness, LantavoDorrelorReadKind.PhotoMode, opticalAdjust, false, ejectAfterScan, doInvert, doHorizontalMirroring, doAutoWidth, previewWidthPixel, doProcessData, doProcessInit));
        }

        public Task<int> StartScanningColor(string imageFilename, double zoomRatio, int resolutionX, int resolutionY, uint coordinateUpperLeftX, uint coordinateUpperLeftY, uint width, uint length, byte brightness, byte contrast, byte sharpness, LantavoDorrelorOpticalAdjust opticalAdjust, bool ejectAfterScan, bool doInvert, bool doHorizontalMirroring, bool doAutoWidth, int previewWidthPixel, Func<byte[], bool, bool> doProcessData, Action<GraphicsDataFormat> doProcessInit)
        {
            return ArmScan(new ScanJob(imageFilename, zoomRatio, resolutionX, resolutionY, coordinateUpperLeftX, coordinateUpperLeftY, width, length, brightness, contrast, LantavoDorrelorColorMode.Color, false, false, sharpness, LantavoDorrelorReadKind.PhotoMode, opticalAdjust, false, ejectAfterScan, doInvert, doHorizontalMirroring, doAutoWidth, previewWidthPixel, doProcessData, doProcessInit));
        }

        /// <summary>
        /// Returns 1 when no scanner is active or a scan is running, else 0. A new job replaces an
        /// earlier armed one. The job only runs once Poll finds a document ready, so the returned
        /// task says nothing about the scan itself.
        /// </summary>
        private Task<int> ArmScan(ScanJob job)
        {
            lock (_synchronizingObject)
            {
                if (_scanner == null || _scanRunning)
                {
                    return Task.FromResult(1);
                }
                CurrentDocumentScanCanceled = false;
                _cancelRequested = false;
                _pendingScan = () => RunScan(job);
            }
            return Task.FromResult(0);
        }

        /// <summary>
        /// Reads the document state, reports it and starts an armed scan once a document is ready
        /// (and, with the start button enabled, the button is pressed).
        /// </summary>
        private void Poll()
        {
            // Exceptions are traced and not rethrown, because an exception escaping a timer
            // callback would end the process.
            try
            {
                lock (_synchronizingObject)
                {
                    if (_scanner == null || _scanRunning || _disposed)
                    {
                        return;
                    }

                    // Item2 is DExist (a document is present) and Item8 is Start (the button is
                    // pressed). A failed read also skips the scan start below.
                    var (err, documentSize) = _scanner.ReadDocumentSizeData();
                    if (err != 0)
                    {
                        SetState(LantavoScannerManagerState.SheetOpeningFault);
                        return;
                    }

                    var documentExists = documentSize.Item2;
                    if (documentSize.Item8 != _lastStart)
                    {
                        _lastStart = documentSize.Item8;
                        InternalScannerStateChanged.Raise(this, new LantavoDorrelorInternalScannerStateEventArgs(new LantavoDorrelorScannerState { Start = _lastStart }));
                    }
                    SetState(documentExists ? LantavoScannerManagerState.DocumentReady : LantavoScannerManagerState.NoDocumentReady);

                    // With the start button enabled, a scan needs both a document and a pressed
                    // button; otherwise a document alone is enough. The job is taken out under the
                    // lock, so it starts only once.
                    if (_pendingScan != null && documentExists && (!CurrentScannerInfo.StartButtonIsEnabled || documentSize.Item8))
                    {
                        var scan = _pendingScan;
                        _pendingScan = null;
                        _scanRunning = true;
                        // The task is not awaited; RunScan clears _scanRunning and reschedules
                        // polling itself.
                        Task.Run(scan);
                    }
                }
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceExceptionMessageAndType(ex);
            }
            finally
            {
                // Rearms the timer only when no scan was started, including after a failed read.
                // While a scan runs, RunScan rearms it instead.
                lock (_synchronizingObject)
                {
                    if (!_disposed && _scanner != null && !_scanRunning)
                    {
                        _pollTimer.Change(_pollingTimeInMilliseconds, Timeout.Infinite);
                    }
                }
            }
        }

        /// <summary>
        /// Scan runs on a further pool task. An exception there is traced and counts as a failed
        /// scan.
        /// </summary>
        private async Task RunScan(ScanJob job)
        {
            var success = false;
            try
            {
                success = await Task.Run(() => Scan(job)).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceExceptionMessageAndType(ex);
            }

            // The preview stream always gets its end, so that its reader never waits for good.
            job.DoProcessData(null, true);

            lock (_synchronizingObject)
            {
                _scanRunning = false;
                // Ejects only after a successful scan that asked for it; the result of the eject
                // is not checked.
                if (success && job.EjectAfterScan)
                {
                    _scanner?.ObjectPositionIfDocumentExist(false);
                }
                // A cancelled scan is reported like a successful one, as BusyPaperEjecting.
                SetState(success || CurrentDocumentScanCanceled ? LantavoScannerManagerState.BusyPaperEjecting : LantavoScannerManagerState.SheetOpeningFault);
                // The page takes a moment to leave the scanner; the end state is kept that long.
                if (!_disposed && _scanner != null)
                {
                    _pollTimer.Change(Math.Max(_pollingTimeInMilliseconds, _ejectTimeInMilliseconds), Timeout.Infinite);
                }
            }
        }

        /// <summary>
        /// Sets the window, scans and reads the image data line by line into the TIFF file and the
        /// preview. The device is only locked for each command, never while a callback runs.
        /// </summary>
        private bool Scan(ScanJob job)
        {
            // The scanner is captured under the lock, so the read loop can notice when Update,
            // StopScanner or Dispose has replaced it.
            ILantavoScannerHighLevel scanner;
            uint upperLeftX;
            uint width;
            (int, (bool, uint, uint, uint, uint)) pixelSize;
            // The window uses the zoomed resolution; for example 300 dpi at zoom 0.5 gives 150.
            // The file and preview keep the requested resolution.
            int scanResolutionX = (int)Math.Round(job.ResolutionX * job.ZoomRatio);
            int scanResolutionY = (int)Math.Round(job.ResolutionY * job.ZoomRatio);
            lock (_synchronizingObject)
            {
                scanner = _scanner;
                if (scanner == null)
                {
                    return false;
                }
                SetState(LantavoScannerManagerState.BusyScanning);

                (upperLeftX, width) = GetWindowX(scanner, job);
                // Shade is sent to the scanner as PerformIfNeeded.
                var opticalAdjust = job.OpticalAdjust == LantavoDorrelorOpticalAdjust.Shade ? LantavoDorrelorOpticalAdjust.PerformIfNeeded : job.OpticalAdjust;
                // A length of 0 selects the synchro document type; the preview then marks its
                // height as uncertain.
                var err = scanner.SetWindow(scanResolutionX, scanResolutionY, upperLeftX, job.UpperLeftY, width, job.Length, job.Brightness, job.Contrast, job.ColorMode, job.Length == 0 ? LantavoDorrelorStiScannerHighLevel.WINDOW_DOCUMENT_TYPE_SYNCHRO : (byte)0, 0, 0, job.DoAutomaticThreshold, job.DoRemoveBackground, job.Sharpness, job.ReadKind, opticalAdjust, job.EjectAfterScan, false, job.DoDespeckle);
                if (err == 0)
                {
                    err = scanner.Scan();
                }
                if (err != 0)
                {
                    LantavoTracer.TraceWarning("Scan could not be started ({0}).", err);
                    return false;
                }
                // Read under the same lock right after Scan, so no other command runs between
                // them.
                pixelSize = scanner.ReadPixelSizeData();
            }

            // The width computed from the window is only a fallback; a valid, non-zero pixel width
            // from the scanner wins.
            var widthPixel = (int)LantavoDorrelorScannerHelper.ScannerUnitToPixel(width, scanResolutionX);
            if (pixelSize.Item1 == 0 && pixelSize.Item2.Item1 && pixelSize.Item2.Item2 > 0)
            {
                widthPixel = (int)pixelSize.Item2.Item2;
            }
            // For example, 2550 black-and-white pixels take (2550 + 7) / 8 = 319 bytes, padded to
            // 320. In colour, 2550 × 24 bits take 7650 bytes, which is already even.
            var bitsPerPixel = job.ColorMode == LantavoDorrelorColorMode.BlackWhite ? 1 : job.ColorMode == LantavoDorrelorColorMode.Gray ? 8 : 24;
            var bytesPerPixelLine = ((widthPixel * bitsPerPixel) + 7) / 8;
            // The scanner pads each line to an even number of bytes.
            var bytesPerLine = ((bytesPerPixelLine + 1) / 2) * 2;

            // The buffer holds a whole number of lines. For example, 64 KiB with 320-byte lines
            // gives 204 lines, or 65280 bytes. A line longer than the buffer size gets a buffer of
            // exactly one line.
            var bufferSize = (CurrentScannerInfo.BufferSizeInKilobyte > 0 ? CurrentScannerInfo.BufferSizeInKilobyte : _defaultBufferSizeInKilobyte) * 1024;
            var buffer = new byte[Math.Max(bytesPerLine, bufferSize / bytesPerLine * bytesPerLine)];

            // The preview width is kept between 1 and the image width.
            var previewWidth = Math.Max(1, Math.Min(job.PreviewWidthPixel, widthPixel));
            var preview = new LantavoImageScaling(job.ColorMode, widthPixel, previewWidth);
            // Colour rows carry three bytes per pixel; gray and black-and-white rows carry one
            // byte per pixel, matching GetPreviewRow.
            var format = new GraphicsDataFormat
            {
                IsColor = job.ColorMode == LantavoDorrelorColorMode.Color,
                BytesPerLine = (uint)(job.ColorMode == LantavoDorrelorColorMode.Color ? preview.DestinationBytesPerLine : preview.DestinationWidth),
                HeightUncertain = job.Length == 0,
            };
            format.Size.Width = previewWidth;
            // Converts the length from scanner units to inches, times the vertical resolution,
            // divided by the reduction; a length of 0 gives height 0.
            format.Size.Height = (long)Math.Round(LantavoDorrelorScannerHelper.ScannerUnitToInch(job.Length) * job.ResolutionY / preview.ReductionFactor);
            format.Resolution.HorizontalDpi = job.ResolutionX / preview.ReductionFactor;
            format.Resolution.VerticalDpi = job.ResolutionY / preview.ReductionFactor;
            job.DoProcessInit(format);

            var rows = 0;
            var line = new byte[bytesPerLine];
            var lineFill = 0;
            var lineBytes = new byte[bytesPerPixelLine];
            // The image length is not known in advance, so IMAGELENGTH starts at 0 and each
            // WriteScanline with the next row number extends the uncompressed image.
            using (var tiff = Tiff.Open(job.ImageFilename, "w"))
            {
                tiff.SetField(TiffTag.IMAGEWIDTH, widthPixel);
                tiff.SetField(TiffTag.IMAGELENGTH, 0);
                tiff.SetField(TiffTag.SAMPLESPERPIXEL, job.ColorMode == LantavoDorrelorColorMode.Color ? 3 : 1);
                tiff.SetField(TiffTag.BITSPERSAMPLE, bitsPerPixel == 1 ? 1 : 8);
                tiff.SetField(TiffTag.ORIENTATION, Orientation.TOPLEFT);
                tiff.SetField(TiffTag.XRESOLUTION, (double)job.ResolutionX);
                tiff.SetField(TiffTag.YRESOLUTION, (double)job.ResolutionY);
                tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                // A set bit of a black-and-white line is dark.
                tiff.SetField(TiffTag.PHOTOMETRIC, job.ColorMode == LantavoDorrelorColorMode.BlackWhite ? Photometric.MINISWHITE : job.ColorMode == LantavoDorrelorColorMode.Gray ? Photometric.MINISBLACK : Photometric.RGB);
                tiff.SetField(TiffTag.COMPRESSION, Compression.NONE);

                var endOfData = false;
                while (!endOfData)
                {
                    (bool, int, int, bool) read;
                    lock (_synchronizingObject)
                    {
                        // Checked under the lock before every read. Breaking out keeps the rows
                        // already written and still flushes the preview below.
                        if (_cancelRequested || _scanner != scanner)
                        {
                            CurrentDocumentScanCanceled = true;
                            break;
                        }
                        read = scanner.ReadImageData(buffer);
                    }
                    // A read error returns false at once; the preview is not flushed, but RunScan
                    // still sends the end of the stream.
                    if (read.Item2 != 0)
                    {
                        LantavoTracer.TraceWarning("ReadImageData returned {0}.", read.Item2);
                        return false;
                    }
                    endOfData = read.Item4;

                    // Chunks are gathered into padded lines, and a line may span two reads. A
                    // partial line left when the data ends is dropped.
                    for (var i = 0; i < read.Item3; i++)
                    {
                        line[lineFill++] = buffer[i];
                        if (lineFill < bytesPerLine)
                        {
                            continue;
                        }
                        lineFill = 0;
                        // The padding bytes are dropped before inverting, mirroring, writing the
                        // file and building the preview.
                        Array.Copy(line, lineBytes, bytesPerPixelLine);
                        if (job.DoInvert)
                        {
                            for (var k = 0; k < lineBytes.Length; k++)
                            {
                                lineBytes[k] = (byte)~lineBytes[k];
                            }
                        }
                        if (job.DoHorizontalMirroring)
                        {
                            MirrorLine(lineBytes, widthPixel, bitsPerPixel);
                        }
                        tiff.WriteScanline(lineBytes, rows++);
                        // AddSourceRow reports when enough source rows have arrived for a finished
                        // preview row.
                        if (preview.AddSourceRow(lineBytes))
                        {
                            job.DoProcessData(GetPreviewRow(preview, job.ColorMode), false);
                        }
                    }
                }
                // Finalize yields the preview rows still held back, one per call.
                while (preview.Finalize())
                {
                    job.DoProcessData(GetPreviewRow(preview, job.ColorMode), false);
                }
            }

            EffectiveWidthPixel = (uint)widthPixel;
            EffectiveLengthPixel = (uint)rows;
            EffectiveHorizontalResolutionDpi = job.ResolutionX;
            EffectiveVerticalResolutionDpi = job.ResolutionY;
            // Returns false after a cancel, so RunScan skips the eject.
            return !CurrentDocumentScanCanceled;
        }

        /// <summary>
        /// The window's left edge and width in scanner units: the detected document with automatic
        /// width, else the requested width centred on the document.
        /// </summary>
        private (uint, uint) GetWindowX(ILantavoScannerHighLevel scanner, ScanJob job)
        {
            // On a read error, or when the scanner reports width 0, the description's width is
            // used instead, with the left edge at 0.
            var (err, documentSize) = scanner.ReadDocumentSizeData();
            var documentLeftX = err == 0 ? documentSize.Item10 : 0;
            var documentWidth = err == 0 ? documentSize.Item11 : 0;
            if (documentWidth == 0)
            {
                documentWidth = LantavoDorrelorScannerHelper.MillimeterToScannerUnit(CurrentScannerInfo.WidthInMillimeter);
            }

            // For example, a document at 1200 with width 10200 has its centre at 6300. With a
            // requested width of 4800, the left edge is 6300 − 2400 = 3900. UpperLeftX shifts the
            // centre, and a left edge that would be negative is clamped to 0.
            if (job.DoAutoWidth || job.Width == 0)
            {
                var detectedWidth = GetPaperSystemWidth(documentWidth);
                var left = documentLeftX + (documentWidth / 2);
                return (left > detectedWidth / 2 ? left - (detectedWidth / 2) : 0, detectedWidth);
            }

            var center = documentLeftX + (documentWidth / 2) + job.UpperLeftX;
            return (center > job.Width / 2 ? center - (job.Width / 2) : 0, job.Width);
        }

        /// <summary>
        /// Snaps a detected width to the paper system: the nearest of the description's source
        /// widths stands for the width at the same place in the paper system's table.
        /// </summary>
        private uint GetPaperSystemWidth(uint detectedWidth)
        {
            // The width is returned unchanged when there is no table, the paper system is
            // Original, or either width list is missing or empty.
            var sloppySizeDetection = CurrentScannerInfo.SloppySizeDetection;
            var sourceWidths = sloppySizeDetection?.SourceWidths?.WidthsInMillimeter;
            var destinationWidths = sloppySizeDetection?.DestinationWidthsTable?.FirstOrDefault(x => x.PaperSystem == sloppySizeDetection.PaperSystem)?.WidthsInMillimeter;
            if (sloppySizeDetection == null || sloppySizeDetection.PaperSystem == LantavoPaperSystem.Original || sourceWidths == null || sourceWidths.Count == 0 || destinationWidths == null)
            {
                return detectedWidth;
            }
            var detectedMillimeter = LantavoDorrelorScannerHelper.ScannerUnitToMillimeter(detectedWidth);
            // Picks the source width nearest to the detected one; on a tie, the first of the equal
            // candidates in list order.
            var index = sourceWidths.IndexOf(sourceWidths.OrderBy(x => Math.Abs(x - detectedMillimeter)).First());
            // If the destination list is shorter than the index, the detected width is kept.
            return index < destinationWidths.Count ? LantavoDorrelorScannerHelper.MillimeterToScannerUnit(destinationWidths[index]) : detectedWidth;
        }

        /// <summary>
        /// Colour rows are cloned, so the callback gets its own array. A gray row takes the first
        /// byte of each three-byte destination pixel.
        /// </summary>
        private static byte[] GetPreviewRow(LantavoImageScaling preview, LantavoDorrelorColorMode colorMode)
        {
            var row = preview.ImageRowDestination;
            if (colorMode == LantavoDorrelorColorMode.Color)
            {
                return (byte[])row.Clone();
            }
            var gray = new byte[preview.DestinationWidth];
            for (var i = 0; i < gray.Length; i++)
            {
                gray[i] = row[i * 3];
            }
            return gray;
        }

        /// <summary>
        /// Black-and-white lines are packed with the most significant bit first; for example, with
        /// 10 pixels bit 0 and bit 9 swap places, and the padding bits end up cleared. Other modes
        /// swap whole pixels of one or three bytes.
        /// </summary>
        private static void MirrorLine(byte[] line, int widthPixel, int bitsPerPixel)
        {
            var bytesPerPixel = bitsPerPixel / 8;
            if (bitsPerPixel == 1)
            {
                var bits = new bool[widthPixel];
                for (var i = 0; i < widthPixel; i++)
                {
                    bits[i] = (line[i / 8] & (0x80 >> (i % 8))) != 0;
                }
                Array.Clear(line, 0, line.Length);
                for (var i = 0; i < widthPixel; i++)
                {
                    if (bits[widthPixel - 1 - i])
                    {
                        line[i / 8] |= (byte)(0x80 >> (i % 8));
                    }
                }
                return;
            }
            for (int left = 0, right = widthPixel - 1; left < right; left++, right--)
            {
                for (var k = 0; k < bytesPerPixel; k++)
                {
                    (line[(left * bytesPerPixel) + k], line[(right * bytesPerPixel) + k]) = (line[(right * bytesPerPixel) + k], line[(left * bytesPerPixel) + k]);
                }
            }
        }

        /// <summary>
        /// The event fires only on a real change, and its arguments carry the old state.
        /// </summary>
        private void SetState(LantavoScannerManagerState newState)
        {
            var oldState = ScannerManagerState.ScannerDeviceState;
            if (oldState == newState)
            {
                return;
            }
            ScannerManagerState.ScannerDeviceState = newState;
            ScannerManagerStateChanged.Raise(this, new LantavoScannerManagerStateChangedEventArgs(oldState));
        }

        /// <summary>
        /// Callers hold the lock. A running scan notices the missing scanner at its next read and
        /// stops as cancelled.
        /// </summary>
        private void StopScannerInternal()
        {
            _pollTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _pendingScan = null;
            if (_scanRunning)
            {
                _cancelRequested = true;
            }
            (_scanner as IDisposable)?.Dispose();
            _scanner = null;
            CurrentScannerInfo = null;
            SetState(LantavoScannerManagerState.NoScannerSelected);
        }

        /// <summary>
        /// Raises no state change. A running scan sees the scanner gone at its next read and stops
        /// as cancelled; RunScan then skips rearming the disposed timer.
        /// </summary>
        public void Dispose()
        {
            lock (_synchronizingObject)
            {
                if (_disposed)
                {
                    return;
                }
                _disposed = true;
                _pollTimer.Dispose();
                (_scanner as IDisposable)?.Dispose();
                _scanner = null;
            }
        }

        /// <summary>
        /// The parameters of one requested scan.
        /// </summary>
        private sealed record ScanJob(string ImageFilename, double ZoomRatio, int ResolutionX, int ResolutionY, uint UpperLeftX, uint UpperLeftY, uint Width, uint Length, byte Brightness, byte Contrast, LantavoDorrelorColorMode ColorMode, bool DoAutomaticThreshold, bool DoRemoveBackground, byte Sharpness, LantavoDorrelorReadKind ReadKind, LantavoDorrelorOpticalAdjust OpticalAdjust, bool DoDespeckle, bool EjectAfterScan, bool DoInvert, bool DoHorizontalMirroring, bool DoAutoWidth, int PreviewWidthPixel, Func<byte[], bool, bool> DoProcessData, Action<GraphicsDataFormat> DoProcessInit);
    }
}
