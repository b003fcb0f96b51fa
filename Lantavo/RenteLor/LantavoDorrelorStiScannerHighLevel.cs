/*
 * Wraps a low-level STI scanner object for two device types, K121 and K129, adding argument
 * checks, a shared lock, retries on busy errors, and bookkeeping of settings, last scan time and
 * the last detailed error. Most public operations first check that Initialize succeeded, then take
 * the lock and call either the low-level object or a private Internal method that assumes the lock
 * is already held. Device commands run in a loop that asks CheckScannerError whether to retry; for
 * queue, in-use and failed-command codes it calls RequestSense, which caches the detailed error
 * that GetCurrentDetailedError maps to an enum. Values the device accepts are written back into
 * the settings object passed to the constructor, and values given before initialization are stored
 * there so Initialize can send them. Static helpers clamp window parameters into the same ranges
 * that SetWindow enforces by throwing.
 */
using De.Lantavo.Common;
using De.Lantavo.Scanner;
using System;
using System.Threading;

namespace De.Lantavo.RenteLor
{
    internal class LantavoDorrelorStiScannerHighLevel : ILantavoScannerHighLevel
    {
        /// <summary>
        /// Retry budget. CheckScannerError receives the counter before the post-decrement, so
        /// starting at 10 a busy device gets 11 attempts and 10 sleeps before the retry turns into
        /// an error.
        /// </summary>
        private const int RETRY_COUNT_DOWN_VALUE = 10;
        /// <summary>
        /// Pause in milliseconds between retries. A command that stays busy therefore blocks the
        /// caller for about 10 seconds (10 sleeps of 1000 ms) while the lock is held.
        /// </summary>
        private const int RETRY_SLEEP_VALUE = 1000;
        /// <summary>
        /// In SetWindow, PerformIfNeeded requests an optical adjustment only when more than this
        /// many minutes have passed since the last successful Scan.
        /// </summary>
        private const double OPTICAL_ADJUST_INTERVAL_MINUTES = 30.0;

        /// <summary>
        /// Resolution range in DPI. SetWindow throws outside 100..600, and
        /// BringWindowParameterIntoRange clamps into it.
        /// </summary>
        public const int RESOLUTION_MIN = 100;      //100 DPI
        public const int RESOLUTION_MAX = 600;      //600 DPI
        public const int RESOLUTION_OPTICAL = 600;  //600 DPI
        public const uint UPPERLEFT_X_PIXEL_MIN = 0;
        /// <summary>
        /// Equal to WIDTH_PIXEL_MAX minus 1 (21600 - 1); the Y start limit below is likewise one
        /// less than the length limit.
        /// </summary>
        public const uint UPPERLEFT_X_PIXEL_MAX = 2 * (4800 + 6000) - 1;     //21599
        public const uint UPPERLEFT_Y_PIXEL_MIN = 0;
        public const uint UPPERLEFT_Y_PIXEL_MAX = uint.MaxValue - 2;                //4294967293
        public const uint WIDTH_PIXEL_MIN = 1;
        public const uint WIDTH_PIXEL_MAX = 2 * (4800 + 6000);                          //21600
        public const uint LENGTH_PIXEL_MIN = 1;
        public const uint LENGTH_PIXEL_MAX = uint.MaxValue - 1;                         //4294967294
        /// <summary>
        /// Horizontal limits in scanner units. SetWindow and BringWindowParameterIntoRange keep
        /// upperLeftX + width within 0..43200, e.g. width 40000 leaves upperLeftX 0..3200.
        /// </summary>
        public const uint HORIZONTAL_SCANNER_UNIT_MIN = 0;
        public const uint HORIZONTAL_SCANNER_UNIT_MAX = 43200;
        /// <summary>
        /// Vertical counterpart: upperLeftY may be at most VERTICAL_SCANNER_UNIT_MAX minus length.
        /// </summary>
        public const uint VERTICAL_SCANNER_UNIT_MIN = 0;
        public const uint VERTICAL_SCANNER_UNIT_MAX = uint.MaxValue - 1;                //4294967294
        public const int CONTRAST_MIN = 1;
        public const int CONTRAST_MAX = 7;
        /// <summary>
        /// The normal value 4 is the middle of 1..7; brightness 9 and sharpness 2 below are
        /// likewise the midpoints of their ranges.
        /// </summary>
        public const int CONTRAST_NORMAL = 4;
        public const int BRIGHTNESS_MIN = 1;
        public const int BRIGHTNESS_MAX = 2 * 8 + 1;    //17
        public const int BRIGHTNESS_NORMAL = 9;
        public const int SHARPNESS_MIN = 0;
        public const int SHARPNESS_MAX = 4;
        public const int SHARPNESS_NORMAL = 2;
        public const byte WINDOW_DOCUMENT_TYPE_ISO = 0;
        public const byte WINDOW_DOCUMENT_TYPE_ANSI = 1;
        /// <summary>
        /// With this document type, SetWindow and BringWindowParameterIntoRange skip the length
        /// checks and clamps.
        /// </summary>
        public const byte WINDOW_DOCUMENT_TYPE_SYNCHRO = 128;
        public const byte WINDOW_DOCUMENT_SIZE_A0 = 0;
        public const byte WINDOW_DOCUMENT_SIZE_A1 = 1;
        public const byte WINDOW_DOCUMENT_SIZE_A2 = 2;
        public const byte WINDOW_DOCUMENT_SIZE_A3 = 3;
        public const byte WINDOW_DOCUMENT_SIZE_A4 = 4;
        public const byte WINDOW_DOCUMENT_SIZE_B1 = 6;
        public const byte WINDOW_DOCUMENT_SIZE_B2 = 7;
        public const byte WINDOW_DOCUMENT_SIZE_B3 = 8;
        public const byte WINDOW_DOCUMENT_SIZE_B4 = 9;
        /// <summary>
        /// The inch-size codes are written as sums and differences. They evaluate to 14 for 36
        /// inch, 15, 16, 17, 18, 19, 20, 21 and 22 for 34 down to 11 inch, 23 for 8.5 inch and 24
        /// for 9 inch; AUTO is 31.
        /// </summary>
        public const byte WINDOW_DOCUMENT_SIZE_36_INCH = 36 - 22;
        public const byte WINDOW_DOCUMENT_SIZE_AUTO = 31;
        public const byte WINDOW_DOCUMENT_SIZE_34_INCH = 34 - 19;
        public const byte WINDOW_DOCUMENT_SIZE_30_INCH = 30 - 14;
        public const byte WINDOW_DOCUMENT_SIZE_24_INCH = 24 - 7;
        public const byte WINDOW_DOCUMENT_SIZE_22_INCH = 22 - 4;
        public const byte WINDOW_DOCUMENT_SIZE_18_INCH = 18 + 1;
        public const byte WINDOW_DOCUMENT_SIZE_17_INCH = 17 + 3;
        public const byte WINDOW_DOCUMENT_SIZE_12_INCH = 12 + 9;
        public const byte WINDOW_DOCUMENT_SIZE_11_INCH = 11 + 11;
        public const byte WINDOW_DOCUMENT_SIZE_8_5_INCH = 23;
        public const byte WINDOW_DOCUMENT_SIZE_9_INCH = 9 + 15;
        /// <summary>
        /// The ANSI codes evaluate to 11, 12 and 13 for 48, 44 and 42 inch. They continue with the
        /// same bytes 14..24 as the ISO inch sizes of the same name, and add 25..27 for the
        /// millimetre sizes.
        /// </summary>
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_48_INCH = 48 - 37;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_44_INCH = 44 - 32;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_42_INCH = 42 - 29;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_36_INCH = 14;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_34_INCH = 15;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_30_INCH = 30 - 14;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_24_INCH = 24 - 7;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_22_INCH = 18;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_18_INCH = 19;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_17_INCH = 20;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_12_INCH = 21;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_11_INCH = 22;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_8_5_INCH = 23;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_9_INCH = 24;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_900_MM = 25;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_891_MM = 26;
        public const byte WINDOW_DOCUMENT_ANSI_SIZE_880_MM = 27;

        /// <summary>
        /// Lock taken by the public operations; the Internal methods, RequestSense and
        /// CheckScannerError rely on the caller already holding it. A caller-supplied object lets
        /// other code serialize with this instance.
        /// </summary>
        readonly object _synchronizingObject;
        readonly LantavoDorrelorStiScannerLowLevel _dorrelorStiScannerLowLevel;
        /// <summary>
        /// Copied from the settings at construction. The constructor admits only K121 and K129, so
        /// every "== K121 … else" branch below means K129.
        /// </summary>
        readonly LantavoDorrelorStiDeviceType _dorrelorDeviceType;
        /// <summary>
        /// Settings object from the caller. Document format and gamma are read from it, and values
        /// are written back after the device accepts them or when they are given before
        /// initialization.
        /// </summary>
        readonly JalroVel.LantavoScannerInfoNG _dorrelorStiScannerSettings;
        /// <summary>
        /// Set only when Initialize's readiness test and document-format write both return 0. Most
        /// operations throw InvalidOperationException until then, and Initialize throws once it is
        /// set.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Time of the last successful Scan. Initialize resets it to DateTime.MinValue, which makes
        /// the elapsed time far exceed 30 minutes, so the first PerformIfNeeded window requests an
        /// adjustment.
        /// </summary>
        private DateTime _lastScanDateTime;
        /// <summary>
        /// Last detailed error cached by RequestSense. CheckScannerError clears it on a 0 result,
        /// RequestSense clears it when sense data is invalid or unreadable, and other error codes
        /// leave it unchanged. GetCurrentDetailedError reads it without locking.
        /// </summary>
        private uint _currentDetailedError;
        /// <summary>
        /// Rejects a null device or null settings with ArgumentNullException, and any device type
        /// other than K121 and K129 with ArgumentException. A null synchronizingObject is replaced
        /// by a new lock object private to this instance.
        /// </summary>
        public LantavoDorrelorStiScannerHighLevel(IStiDevice stiDevice, JalroVel.LantavoScannerInfoNG dorrelorStiScannerSetting, object synchronizingObject)
        {
            if (stiDevice == null)
            {
                throw new ArgumentNullException("stiDevice");
            }
            if (dorrelorStiScannerSetting == null)
            {
                throw new ArgumentNullException("dorrelorStiScannerSetting");
            }
            switch (dorrelorStiScannerSetting.DorrelorDeviceType)
            {
                case LantavoDorrelorStiDeviceType.K121:
                case LantavoDorrelorStiDeviceType.K129:
                    break;
                default:
                    throw new ArgumentException("Invalid value", "dorrelorStiScannerSetting");
            }
            _synchronizingObject = synchronizingObject ?? new object();
            _dorrelorStiScannerSettings = dorrelorStiScannerSetting;
            _dorrelorDeviceType = dorrelorStiScannerSetting.DorrelorDeviceType;
            _dorrelorStiScannerLowLevel = new LantavoDorrelorStiScannerLowLevel(stiDevice, dorrelorStiScannerSetting.InterfaceVersion, 5000, synchronizingObject);
        }

        #region ILantavoScannerHighLevel
        #region Status Other

        /// <summary>
        /// Compares the cached code with four known detailed errors; any other code becomes Other.
        /// It neither locks nor requires initialization.
        /// </summary>
        public LantavoDetailedError GetCurrentDetailedError()
        {
            uint detailedError = _currentDetailedError;
            if (detailedError == DetailedErrorHelper.NO_SENSE)
            {
                return LantavoDetailedError.NoSense;
            }
            if (detailedError == DetailedErrorHelper.DOCUMENT_COVER_OPEN)
            {
                return LantavoDetailedError.DocumentCoverOpen;
            }
            if (detailedError == DetailedErrorHelper.SKEW_ERROR)
            {
                return LantavoDetailedError.SkewError;
            }
            if (detailedError == DetailedErrorHelper.JAMMING_AT_DOCUMENT_FEED)
            {
                return LantavoDetailedError.JammingAtDocumentFeed;
            }
            return LantavoDetailedError.Other;
        }

        /// <summary>
        /// Under the lock, tests readiness and then sends the document format and width detection
        /// stored in the settings, so values set earlier through WriteDocumentFormat take effect
        /// here. Returns the first nonzero error or 0, and the second element is false in every
        /// path. After a failure the instance stays uninitialized, so Initialize may be called
        /// again.
        /// </summary>
        public (int, bool) Initialize()
        {
            if (_initialized)
            {
                throw new InvalidOperationException("Instance already initialized");
            }
            bool overwrite = false;
            int err;
            lock (_synchronizingObject)
            {
                _lastScanDateTime = DateTime.MinValue;
                err = TestUnitReadyInternal();
                if (err == 0)
                {
                    err = WriteDocumentFormatInternal(_dorrelorStiScannerSettings.OriginalFormat, _dorrelorStiScannerSettings.DoAutomaticWidthDetection);
                }
                _initialized = (err == 0);
            }
            return (err, overwrite);
        }
        #endregion
        #region Common operations

        /// <summary>
        /// Picks the K121 or K129 read by device type. Unlike most reads here, it is sent once,
        /// without the retry loop.
        /// </summary>
        public (int, (bool, string, string, string)) ReadInformationIndication()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Instance not initialized");
            }
            lock (_synchronizingObject)
            {
                if (_dorrelorDeviceType == LantavoDorrelorStiDeviceType.K121)
                {
                    return _dorrelorStiScannerLowLevel.ReadScannerData_EnvironmentData_InformationIndicationK121Data();
                }
                return _dorrelorStiScannerLowLevel.ReadScannerData_EnvironmentData_InformationIndicationK129Data();
            }
        }

        /// <summary>
        /// A single readiness test under the lock, without retries.
        /// </summary>
        public int TestUnitReady()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Instance not initialized");
            }
            lock (_synchronizingObject)
            {
                return TestUnitReadyInternal();
            }
        }

        public int CancelScanMode()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Instance not initialized");
            }
            lock (_synchronizingObject)
            {
                return CancelScanModeInternal();
            }
        }

        /// <summary>
        /// Retried through SetScanModeInternal; DoSlowScan in the settings changes only when the
        /// device accepts the mode.
        /// </summary>
        public int SetScanMode(bool slowScan)
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Instance not initialized");
            }
            lock (_synchronizingObject)
            {
                return SetScanModeInternal(slowScan);
            }
        }

        /// <summary>
        /// Retried through ResetScanWindowInternal, which sends the low-level window reset.
        /// </summary>
        public int ResetScanWindow()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Instance not initialized");
            }
            lock (_synchronizingObject)
            {
                return ResetScanWindowInternal();
            }
        }

        /// <summary>
        /// Before initialization nothing is sent: the values go into the settings, 0 is returned,
        /// and Initialize sends them later. After initialization the format is sent with retries,
        /// and the settings change only on success.
        /// </summary>
        public int WriteDocumentFormat(LantavoDorrelorOriginalFormat originalFormat, bool automaticWidthDetection)
        {
            lock (_synchronizingObject)
            {
                if (_initialized)
                {
                    return WriteDocumentFormatInternal(originalFormat, automaticWidthDetection);
                }
                _dorrelorStiScannerSettings.OriginalFormat = originalFormat;
                _dorrelorStiScannerSettings.DoAutomaticWidthDetection = automaticWidthDetection;
                return 0;
            }
        }

        /// <summary>
        /// Retried read of the document size data through ReadDocumentSizeDataInternal.
        /// </summary>
        public (int, (bool, bool, bool, bool, byte, bool, bool, bool, uint, uint, uint)) ReadDocumentSizeData()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Instance not initialized");
            }
            lock (_synchronizingObject)
            {
                return ReadDocumentSizeDataInternal();
            }
        }

        /// <summary>
        /// Repeats the read while CheckScannerError asks for a retry. The tuple returned is the one
        /// from the last attempt, whatever its error code.
        /// </summary>
        public (int, (bool, bool, byte)) ReadDocumentWidthDetection()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Instance not initialized");
            }
            (int, (bool, bool, byte)) tResult;
            int retryCountDown = RETRY_COUNT_DOWN_VALUE;
            lock (_synchronizingObject)
            {
                int dorrelorErr;
                do
                {
                    tResult = _dorrelorStiScannerLowLevel.ReadScannerData_DocumentWidthDetection();
                    dorrelorErr = tResult.Item1;
                }
                while (CheckScannerError(dorrelorErr, retryCountDown--) == LantavoErrorHandling.Retry);
            }
            return tResult;
        }

        /// <summary>
        /// Sends the gamma method, value and slope stored in the settings. With the overload below,
        /// values can be set first and sent once the device is initialized.
        /// </summary>
        public int WriteGammaCorrectionData()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Instance not initialized");
            }
            lock (_synchronizingObject)
            {
                return WriteGammaCorrectionDataInternal(_dorrelorStiScannerSettings.Gamma.Method, _dorrelorStiScannerSettings.Gamma.Value, _dorrelorStiScannerSettings.Gamma.Slope);
            }
        }

        /// <summary>
        /// Only stores the three gamma values in the settings and returns 0, without contacting the
        /// device or checking initialization. The parameterless overload must be called afterwards
        /// to send them.
        /// </summary>
        public int WriteGammaCorrectionData(LantavoGammaType method, double gamma, double slope)
        {
            lock (_synchronizingObject)
            {
                _dorrelorStiScannerSettings.Gamma.Method = method;
                _dorrelorStiScannerSettings.Gamma.Value = gamma;
                _dorrelorStiScannerSettings.Gamma.Slope = slope;
                return 0;
            }
        }

        /// <summary>
        /// The mode is converted before the lock, so an unsupported mode throws ArgumentException
        /// without sending any command.
        /// </summary>
        public int StartOperationMode(LantavoOperationMode operationMode)
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Instance not initialized");
            }
            int err;
            ushort dorrelorOperationMode = ConvertOperationMode(operationMode);
            int retryCountDown = RETRY_COUNT_DOWN_VALUE;
            lock (_synchronizingObject)
            {
                do
                {
                    err = _dorrelorStiScannerLowLevel.WriteScannerData_OperationModeData(dorrelorOperationMode);
                }
                while (CheckScannerError(err, retryCountDown--) == LantavoErrorHandling.Retry);
            }
            return err;
        }

        /// <summary>
        /// Only a scan that ends with error 0 updates _lastScanDateTime, which drives
        /// PerformIfNeeded in SetWindow.
        /// </summary>
        public int Scan()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Instance not initialized");
            }
            int err;
            int retryCountDown = RETRY_COUNT_DOWN_VALUE;
            lock (_synchronizingObject)
            {
                do
                {
                    err = _dorrelorStiScannerLowLevel.Scan();
                }
                while (CheckScannerError(err, retryCountDown--) == LantavoErrorHandling.Retry);
                if (err == 0)
                {
                    _lastScanDateTime = DateTime.Now;
                }
            }
            return err;
        }

        /// <summary>
        /// Retried read of pixel size data; the last attempt's tuple is returned.
        /// </summary>
        public (int, (bool, uint, uint, uint, uint)) ReadPixelSizeData()
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Instance not initialized");
            }
            (int, (bool, uint, uint, uint, uint)) tResult;
            int retryCountDown = RETRY_COUNT_DOWN_VALUE;
            lock (_synchronizingObject)
            {
                int dorrelorErr;
                do
                {
                    tResult = _dorrelorStiScannerLowLevel.Read_PixelSizeData();
                    dorrelorErr = tResult.Item1;
                }
                while (CheckScannerError(dorrelorErr, retryCountDown--) == LantavoErrorHandling.Retry);
            }
            return tResult;
        }

        /// <summary>
        /// Reads image data into the caller's buffer in a single attempt, without the retry loop.
        /// Returns the command-error flag, the error code, the byte count and a document-error
        /// flag; for error 262658 the sense data may change the last three.
        /// </summary>
        public (bool, int, int, bool) ReadImageData(byte[] imageData)
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Instance not initialized");
            }
            lock (_synchronizingObject)
            {
                bool documentErrorFlag = false;
                (bool, int, int) tResult = _dorrelorStiScannerLowLevel.Read_ImageData(imageData);
                bool errorInCommand = tResult.Item1;
                int dorrelorErr = tResult.Item2;
                int numberOfbytes = tResult.Item3;
                if (errorInCommand && dorrelorErr != 0)
                {
                    // The same failed-command code that CheckScannerError handles. Here the
                    // low-level RequestSense is called directly, so _currentDetailedError is not
                    // updated on this path.
                    if (dorrelorErr == 262658)
                    {
                        (int, (bool, bool, bool, uint, uint)) tResultS = _dorrelorStiScannerLowLevel.RequestSense();
                        if (tResultS.Item1 == 0)
                        {
                            (bool, bool, bool, uint, uint) tResultRS = tResultS.Item2;
                            bool validFlag = tResultRS.Item1;
                            if (validFlag)
                            {
                                bool endOfMediumFlag = tResultRS.Item3;
                                if (endOfMediumFlag)
                                {
                                    // When the sense data sets its third flag, Item5 is subtracted
                                    // from the reported count, e.g. 65536 reported with 4096 in
                                    // Item5 yields 61440.
                                    numberOfbytes -= (int)tResultRS.Item5;
                                }
                                if (tResultRS.Item2)
                                {
                                    documentErrorFlag = true;
                                }
                                uint detailedError = tResultRS.Item4;
                                // A detailed error of NO_SENSE turns the result code into 0, while
                                // errorInCommand stays true.
                                if (detailedError == DetailedErrorHelper.NO_SENSE)
                                {
                                    dorrelorErr = 0;
                                }
                            }
                        }
                    }
                }
                return (errorInCommand, dorrelorErr, numberOfbytes, documentErrorFlag);
            }
        }

        /// <summary>
        /// Under the lock, delegates to ObjectPositionIfDocumentExistInternal and returns its error
        /// and document-present flag.
        /// </summary>
        public (int, bool) ObjectPositionIfDocumentExist(bool loading)
        {
            if (!_initialized)
            {
                throw new InvalidOperationException("Instance not initialized");
            }
            lock (_synchronizingObject)
            {
                return ObjectPositionIfDocumentExistInternal(loading);
            }
        }
        /// <summary>
        /// Validates every parameter before taking the lock and throws ArgumentException naming the
        /// offending one; it does not check initialization. Start, width and length are first
        /// checked in pixels, converted with the resolution of the same axis, and then checked as a
        /// window in scanner units.
        /// </summary>
        public int SetWindow(int resolutionX, int resolutionY, uint upperLeftX, uint upperLeftY, uint width, uint length, int brightness, int contrast, LantavoDorrelorColorMode colorMode, byte documentType, byte documentSize, byte documentANSISize, bool automaticThreshold, bool removeBackground, int sharpnessLevel, LantavoDorrelorReadKind readKind, LantavoDorrelorOpticalAdjust opticalAdjust, bool unload, bool startMd, bool despeckle)
        {
            int err;
            int retryCountDown = RETRY_COUNT_DOWN_VALUE;
            if (!CheckRange(resolutionX, RESOLUTION_MIN, RESOLUTION_MAX))
            {
                throw new ArgumentException("Value is out of range", "resolutionX");
            }
            if (!CheckRange(resolutionY, RESOLUTION_MIN, RESOLUTION_MAX))
            {
                throw new ArgumentException("Value is out of range", "resolutionY");
            }
            if (!CheckRange(LantavoDorrelorScannerHelper.ScannerUnitToPixel(upperLeftX, resolutionX), UPPERLEFT_X_PIXEL_MIN, UPPERLEFT_X_PIXEL_MAX))
            {
                throw new ArgumentException("Value is out of range", "upperLeftX");
            }
            if (!CheckRange(LantavoDorrelorScannerHelper.ScannerUnitToPixel(upperLeftY, resolutionY), UPPERLEFT_Y_PIXEL_MIN, UPPERLEFT_Y_PIXEL_MAX))
            {
                throw new ArgumentException("Value is out of range", "upperLeftY");
            }
            if (!CheckRange(LantavoDorrelorScannerHelper.ScannerUnitToPixel(width, resolutionX), WIDTH_PIXEL_MIN, WIDTH_PIXEL_MAX))
            {
                throw new ArgumentException("Value is out of range", "width");
            }
            // With the synchro document type the length is not checked in pixels.
            if (documentType != WINDOW_DOCUMENT_TYPE_SYNCHRO &&
                !CheckRange(LantavoDorrelorScannerHelper.ScannerUnitToPixel(length, resolutionY), LENGTH_PIXEL_MIN, LENGTH_PIXEL_MAX))
            {
                throw new ArgumentException("Value is out of range", "length");
            }
            // Testing width first keeps HORIZONTAL_SCANNER_UNIT_MAX - width from wrapping around
            // as uint; e.g. width 43200 forces upperLeftX to 0.
            if (width > HORIZONTAL_SCANNER_UNIT_MAX || !CheckRange(upperLeftX, HORIZONTAL_SCANNER_UNIT_MIN, HORIZONTAL_SCANNER_UNIT_MAX - width))
            {
                throw new ArgumentException("Value is out of range (2)", "upperLeftX");
            }
            // upperLeftY plus length must not exceed VERTICAL_SCANNER_UNIT_MAX.
            if (!CheckRange(upperLeftY, VERTICAL_SCANNER_UNIT_MIN, VERTICAL_SCANNER_UNIT_MAX - length))
            {
                throw new ArgumentException("Value is out of range (2)", "upperLeftY");
            }
            if (!CheckRange(brightness, BRIGHTNESS_MIN, BRIGHTNESS_MAX))
            {
                throw new ArgumentException("Value is out of range", "brightness");
            }
            if (!CheckRange(contrast, CONTRAST_MIN, CONTRAST_MAX))
            {
                throw new ArgumentException("Value is out of range", "contrast");
            }
            if (!CheckRange(sharpnessLevel, SHARPNESS_MIN, SHARPNESS_MAX))
            {
                throw new ArgumentException("Value is out of range", "sharpnessLevel");
            }
            // LantavoDorrelorColorMode and LantavoDorrelorReadKind must be 0..2. The cast to uint also rejects
            // negative enum values.
            if ((uint)colorMode > 2u)
            {
                throw new ArgumentException("Value is out of range", "colorMode");
            }
            if ((uint)readKind > 2u)
            {
                throw new ArgumentException("Value is out of range", "readKind");
            }
            // Device byte for the adjustment choice: 0 if possible, 1 always, 2 never.
            byte dorrelorOpticalAdjustKind;
            switch (opticalAdjust)
            {
                case LantavoDorrelorOpticalAdjust.PerformIfPossible:
                    dorrelorOpticalAdjustKind = 0;
                    break;
                case LantavoDorrelorOpticalAdjust.PerformAlways:
                    dorrelorOpticalAdjustKind = 1;
                    break;
                case LantavoDorrelorOpticalAdjust.PerformNever:
                    dorrelorOpticalAdjustKind = 2;
                    break;
                case LantavoDorrelorOpticalAdjust.PerformIfNeeded:
                    // PerformIfNeeded picks 1 when more than 30 minutes have passed since the last
                    // successful Scan, otherwise 2. A scan 45 minutes ago gives 1, one 10 minutes
                    // ago gives 2, and no scan since Initialize gives 1.
                    dorrelorOpticalAdjustKind = ((!((DateTime.Now - _lastScanDateTime).TotalMinutes > OPTICAL_ADJUST_INTERVAL_MINUTES)) ? ((byte)2) : ((byte)1));
                    break;
                default:
                    throw new ArgumentException("Value is out of range", "opticalAdjust");
            }
            lock (_synchronizingObject)
            {
                do
                {
                    // The narrowing casts keep their values, because the checks above hold
                    // resolutions within 100..600 and brightness, contrast and sharpness within
                    // 0..17.
                    err = _dorrelorStiScannerLowLevel.SetWindow((ushort)resolutionX, (ushort)resolutionY, upperLeftX, upperLeftY, width, length, (byte)brightness, (byte)contrast, colorMode, documentType, documentSize, documentANSISize, automaticThreshold, removeBackground, (byte)sharpnessLevel, (byte)readKind, dorrelorOpticalAdjustKind, unload, startMd, despeckle);
                }
                while (CheckScannerError(err, retryCountDown--) == LantavoErrorHandling.Retry);
                return err;
            }
        }

        #endregion
        #endregion


        #region internal Scanner operations (without locking)
        /// <summary>
        /// K121 and K129 use separate low-level gamma writes. The stored gamma values change only
        /// after the device accepts them.
        /// </summary>
        private int WriteGammaCorrectionDataInternal(LantavoGammaType method, double gamma, double slope)
        {
            int err;
            int retryCountDown = RETRY_COUNT_DOWN_VALUE;
            do
            {
                if (_dorrelorDeviceType == LantavoDorrelorStiDeviceType.K121)
                {
                    err = _dorrelorStiScannerLowLevel.WriteScannerData_GammaCorrectionK121Data(method, gamma, slope);
                }
                else
                {
                    err = _dorrelorStiScannerLowLevel.WriteScannerData_GammaCorrectionK129Data(method, gamma, slope);
                }
            }
            while (CheckScannerError(err, retryCountDown--) == LantavoErrorHandling.Retry);
            if (err == 0)
            {
                _dorrelorStiScannerSettings.Gamma.Method = method;
                _dorrelorStiScannerSettings.Gamma.Value = gamma;
                _dorrelorStiScannerSettings.Gamma.Slope = slope;
            }
            return err;
        }

        /// <summary>
        /// The first argument to SetScanMode is true for K121 and false for K129.
        /// </summary>
        private int SetScanModeInternal(bool slowScan)
        {
            int err;
            int retryCountDown = RETRY_COUNT_DOWN_VALUE;
            do
            {
                if (_dorrelorDeviceType == LantavoDorrelorStiDeviceType.K121)
                {
                    err = _dorrelorStiScannerLowLevel.SetScanMode(true, slowScan);
                }
                else
                {
                    err = _dorrelorStiScannerLowLevel.SetScanMode(false, slowScan);
                }
            }
            while (CheckScannerError(err, retryCountDown--) == LantavoErrorHandling.Retry);
            if (err == 0)
            {
                _dorrelorStiScannerSettings.DoSlowScan = slowScan;
            }
            return err;
        }

        /// <summary>
        /// The automatic width flag is sent inverted, so true here is passed down as false. The
        /// settings change only when the write succeeds.
        /// </summary>
        private int WriteDocumentFormatInternal(LantavoDorrelorOriginalFormat originalFormat, bool automaticWidthDetection)
        {
            int err;
            byte dorrelorDocumentFormat = DorrelorOriginalFormatToByte(originalFormat);
            int retryCountDown = RETRY_COUNT_DOWN_VALUE;
            do
            {
                err = _dorrelorStiScannerLowLevel.WriteScannerData_DocumentFormat(dorrelorDocumentFormat, !automaticWidthDetection);
            }
            while (CheckScannerError(err, retryCountDown--) == LantavoErrorHandling.Retry);
            if (err == 0)
            {
                _dorrelorStiScannerSettings.OriginalFormat = originalFormat;
                _dorrelorStiScannerSettings.DoAutomaticWidthDetection = automaticWidthDetection;
            }
            return err;
        }

        /// <summary>
        /// Retried cancel; returns the last attempt's code.
        /// </summary>
        private int CancelScanModeInternal()
        {
            int err;
            int retryCountDown = RETRY_COUNT_DOWN_VALUE;
            do
            {
                err = _dorrelorStiScannerLowLevel.CancelScanMode();
            }
            while (CheckScannerError(err, retryCountDown--) == LantavoErrorHandling.Retry);
            return err;
        }

        private int ResetScanWindowInternal()
        {
            int err;
            int retryCountDown = RETRY_COUNT_DOWN_VALUE;
            do
            {
                err = _dorrelorStiScannerLowLevel.SetWindowReset();
            }
            while (CheckScannerError(err, retryCountDown--) == LantavoErrorHandling.Retry);
            return err;
        }

        /// <summary>
        /// Unlike the other Internal methods, this is a single call with no retry loop. Initialize
        /// depends on its 0 before it sends the document format.
        /// </summary>
        private int TestUnitReadyInternal()
        {
            return _dorrelorStiScannerLowLevel.TestUnitReady();
        }

        /// <summary>
        /// The document-present flag is the second boolean of the size data. When it is set,
        /// ObjectPosition is sent and its error replaces the read's error; when unloading, the flag
        /// is then reported as false. Without a document, the read's own error is returned.
        /// </summary>
        private (int, bool) ObjectPositionIfDocumentExistInternal(bool loading)
        {
            (int, (bool, bool, bool, bool, byte, bool, bool, bool, uint, uint, uint)) tResult = ReadDocumentSizeDataInternal();
            int err = tResult.Item1;
            bool documentExistFlag = tResult.Item2.Item2;
            if (documentExistFlag)
            {
                err = ObjectPositionInternal(loading);
                if (!loading)
                {
                    documentExistFlag = false;
                }
            }
            return (err, documentExistFlag);
        }

        /// <summary>
        /// Retry loop shared by ReadDocumentSizeData and ObjectPositionIfDocumentExistInternal; it
        /// returns the last attempt's full tuple.
        /// </summary>
        private (int, (bool, bool, bool, bool, byte, bool, bool, bool, uint, uint, uint)) ReadDocumentSizeDataInternal()
        {
            (int, (bool, bool, bool, bool, byte, bool, bool, bool, uint, uint, uint)) tResult;
            int retryCountDown = RETRY_COUNT_DOWN_VALUE;
            int dorrelorErr;
            do
            {
                tResult = _dorrelorStiScannerLowLevel.Read_DocumentSizeData();
                dorrelorErr = tResult.Item1;
            }
            while (CheckScannerError(dorrelorErr, retryCountDown--) == LantavoErrorHandling.Retry);
            return tResult;
        }

        /// <summary>
        /// Unknown formats are traced and sent as 0, the same byte as Iso.
        /// </summary>
        private byte DorrelorOriginalFormatToByte(LantavoDorrelorOriginalFormat originalFormat)
        {
            switch (originalFormat)
            {
                case LantavoDorrelorOriginalFormat.Iso:
                    return 0;
                case LantavoDorrelorOriginalFormat.Ansi:
                    return 1;
                case LantavoDorrelorOriginalFormat.Synchro:
                    return 2;
                case LantavoDorrelorOriginalFormat.Joint:
                    return 3;
                default:
                    LantavoTracer.TraceInfo("Unknown value of {0} ({1})", "originalFormat", originalFormat);
                    return 0;
            }
        }

        /// <summary>
        /// Passes the loading flag through, with the same retry loop as the other commands.
        /// </summary>
        private int ObjectPositionInternal(bool loading)
        {
            int err;
            int retryCountDown = RETRY_COUNT_DOWN_VALUE;
            do
            {
                err = _dorrelorStiScannerLowLevel.ObjectPosition(loading);
            }
            while (CheckScannerError(err, retryCountDown--) == LantavoErrorHandling.Retry);
            return err;
        }
        /// <summary>
        /// Reads sense data and returns the detailed error. Valid sense data is traced and cached
        /// in _currentDetailedError. Invalid sense data clears the cache and returns 0. If the
        /// sense read itself fails, the cache is cleared and that read's error code is returned
        /// cast to uint.
        /// </summary>
        uint RequestSense()
        {
            (int, (bool, bool, bool, uint, uint)) tResult = _dorrelorStiScannerLowLevel.RequestSense();
            uint detailedError;
            int err = tResult.Item1;
            if (err == 0)
            {
                bool validFlag;
                bool errorFlag;
                bool incorrectLengthIndicator;
                uint numberOfTransferBytes;
                (validFlag, errorFlag, incorrectLengthIndicator, detailedError, numberOfTransferBytes) = tResult.Item2;
                if (validFlag)
                {
                    if (incorrectLengthIndicator)
                    {
                        LantavoTracer.TraceInfo("RequestSense(): EndOfMedium: {0}, IncorrectLengthIndicator: {1} (Requested minus actual transfer bytes: {2}), DetailedError: 0x{3:x8} ({4})", errorFlag, incorrectLengthIndicator, numberOfTransferBytes, detailedError, DetailedErrorHelper.DetailedErrorAsString(detailedError));
                    }
                    else
                    {
                        LantavoTracer.TraceInfo("RequestSense(): EndOfMedium: {0}, IncorrectLengthIndicator: {1}, DetailedError: 0x{2:x8} ({3})", errorFlag, incorrectLengthIndicator, detailedError, DetailedErrorHelper.DetailedErrorAsString(detailedError));
                    }
                    _currentDetailedError = detailedError;
                }
                else
                {
                    _currentDetailedError = 0;
                    detailedError = 0;
                }
            }
            else
            {
                _currentDetailedError = 0;
                detailedError = (uint)err;
            }
            return detailedError;
        }
        /// <summary>
        /// Classifies a result code. 0 is success and clears the cached detailed error; the queue,
        /// in-use and failed-command codes consult RequestSense, where NO_SENSE counts as success
        /// and SCANNER_IS_BUSY as a retry; every other code is an error. A retry sleeps one second
        /// while retryCountDown is above 0 and turns into an error at 0. Callers return their
        /// original code unchanged in every case.
        /// </summary>
        private LantavoErrorHandling CheckScannerError(int err, int retryCountDown)
        {
            LantavoErrorHandling dorrelorErrorHandlingResult;
            switch (err)
            {
                case -2147220990: // in Queue
                case -2147220984: // in_Use
                case 262658: // A SCSI command to the unit failed - see Request Sense for exact reason
                    {
                        uint detailedError = RequestSense();
                        if (detailedError == DetailedErrorHelper.NO_SENSE)
                        {
                            dorrelorErrorHandlingResult = LantavoErrorHandling.NoError;
                        }
                        else if (detailedError == DetailedErrorHelper.SCANNER_IS_BUSY)
                        {
                            dorrelorErrorHandlingResult = LantavoErrorHandling.Retry;
                        }
                        else
                        {
                            dorrelorErrorHandlingResult = LantavoErrorHandling.Error;
                        }
                        break;
                    }
                case 0:
                    dorrelorErrorHandlingResult = LantavoErrorHandling.NoError;
                    _currentDetailedError = 0;
                    break;
                default:
                    dorrelorErrorHandlingResult = LantavoErrorHandling.Error;
                    break;
            }
            switch (dorrelorErrorHandlingResult)
            {
                case LantavoErrorHandling.Retry:
                    {
                        if (retryCountDown > 0)
                        {
                            LantavoTracer.TraceInfo("retry..");
                            Thread.Sleep(RETRY_SLEEP_VALUE);
                        }
                        else
                        {
                            LantavoTracer.TraceInfo("retry->error");
                            dorrelorErrorHandlingResult = LantavoErrorHandling.Error;
                        }
                        break;
                    }
                case LantavoErrorHandling.Error:
                    LantavoTracer.TraceInfo("error");
                    break;
            }
            return dorrelorErrorHandlingResult;
        }
        #endregion


        #region Methods from LantavoScannerIni.cs
        /// <summary>
        /// Clamps window parameters into the ranges SetWindow checks, instead of throwing, and
        /// traces every clamp. Resolutions come first because the pixel conversions of the other
        /// values depend on them. documentType is only read.
        /// </summary>
        public static void BringWindowParameterIntoRange(ref int resolutionX, ref int resolutionY, ref uint upperLeftX, ref uint upperLeftY, ref uint width, ref uint length, ref int brightness, ref int contrast, ref int sharpnessLevel, ref byte documentType)
        {
            resolutionX = (ushort)BringIntoRange("resolutionX", resolutionX, RESOLUTION_MIN, RESOLUTION_MAX);
            resolutionY = (ushort)BringIntoRange("resolutionY", resolutionY, RESOLUTION_MIN, RESOLUTION_MAX);
            upperLeftX = LantavoDorrelorScannerHelper.PixelToScannerUnit(BringIntoRange("upperLeftX_px", LantavoDorrelorScannerHelper.ScannerUnitToPixel(upperLeftX, resolutionX), UPPERLEFT_X_PIXEL_MIN, UPPERLEFT_X_PIXEL_MAX), resolutionX);
            upperLeftY = LantavoDorrelorScannerHelper.PixelToScannerUnit(BringIntoRange("upperLeftY_px", LantavoDorrelorScannerHelper.ScannerUnitToPixel(upperLeftY, resolutionY), UPPERLEFT_Y_PIXEL_MIN, UPPERLEFT_Y_PIXEL_MAX), resolutionY);
            // Width and length are clamped in pixels only when at least one of them is nonzero, so
            // a 0 by 0 window stays 0 rather than being raised to the one-pixel minimum. Length is
            // not clamped for the synchro type.
            if (width > 0 || length > 0)
            {
                width = LantavoDorrelorScannerHelper.PixelToScannerUnit(BringIntoRange("width_px", LantavoDorrelorScannerHelper.ScannerUnitToPixel(width, resolutionX), WIDTH_PIXEL_MIN, WIDTH_PIXEL_MAX), resolutionX);
                if (documentType != WINDOW_DOCUMENT_TYPE_SYNCHRO)
                {
                    length = LantavoDorrelorScannerHelper.PixelToScannerUnit(BringIntoRange("length_px", LantavoDorrelorScannerHelper.ScannerUnitToPixel(length, resolutionY), LENGTH_PIXEL_MIN, LENGTH_PIXEL_MAX), resolutionY);
                }
            }
            // Width is clamped before upperLeftX because upperLeftX's upper bound is 43200 minus
            // width; e.g. width 43000 with upperLeftX 500 gives upperLeftX 200.
            width = BringIntoRange("width", width, HORIZONTAL_SCANNER_UNIT_MIN, HORIZONTAL_SCANNER_UNIT_MAX);
            upperLeftX = BringIntoRange("upperLeftX", upperLeftX, HORIZONTAL_SCANNER_UNIT_MIN, HORIZONTAL_SCANNER_UNIT_MAX - width);
            upperLeftY = BringIntoRange("upperLeftY", upperLeftY, VERTICAL_SCANNER_UNIT_MIN, VERTICAL_SCANNER_UNIT_MAX - length);
            brightness = BringIntoRange("brightness", brightness, BRIGHTNESS_MIN, BRIGHTNESS_MAX);
            contrast = BringIntoRange("contrast", contrast, CONTRAST_MIN, CONTRAST_MAX);
            sharpnessLevel = BringIntoRange("sharpnessLevel", sharpnessLevel, SHARPNESS_MIN, SHARPNESS_MAX);
        }

        /// <summary>
        /// Returns the value, or the nearer limit when it lies outside, tracing either way; e.g.
        /// brightness 20 becomes 17 and 0 becomes 1.
        /// </summary>
        private static int BringIntoRange(string parameterName, int value, int minimum, int maximum)
        {
            if (value < minimum)
            {
                LantavoTracer.TraceInfo("{0}: clip {1} to {2}", parameterName, value, minimum);
                return minimum;
            }
            if (value > maximum)
            {
                LantavoTracer.TraceInfo("{0}: clip {1} to {2}", parameterName, value, maximum);
                return maximum;
            }
            LantavoTracer.TraceInfo("{0}: {1} is in range ({2}..{3})", parameterName, value, minimum, maximum);
            return value;
        }

        private static uint BringIntoRange(string parameterName, uint value, uint minimum, uint maximum)
        {
            if (value < minimum)
            {
                LantavoTracer.TraceInfo("{0}: clip {1} to {2}", parameterName, value, minimum);
                return minimum;
            }
            if (value > maximum)
            {
                LantavoTracer.TraceInfo("{0}: clip {1} to {2}", parameterName, value, maximum);
                return maximum;
            }
            LantavoTracer.TraceInfo("{0}: {1} is in range ({2}..{3})", parameterName, value, minimum, maximum);
            return value;
        }

        /// <summary>
        /// Only traces the value and its limits; the caller throws with the parameter name.
        /// </summary>
        private static bool CheckRange(int value, int minimum, int maximum)
        {
            if (value < minimum)
            {
                LantavoTracer.TraceInfo("{0} is smaller then {1}", value, minimum);
                return false;
            }
            if (value > maximum)
            {
                LantavoTracer.TraceInfo("{0} is greater then {1}", value, maximum);
                return false;
            }
            LantavoTracer.TraceInfo("{0} is in range ({1}..{2})", value, minimum, maximum);
            return true;
        }

        private static bool CheckRange(uint value, uint minimum, uint maximum)
        {
            if (value < minimum)
            {
                LantavoTracer.TraceInfo("{0} is smaller then {1}", value, minimum);
                return false;
            }
            if (value > maximum)
            {
                LantavoTracer.TraceInfo("{0} is greater then {1}", value, maximum);
                return false;
            }
            LantavoTracer.TraceInfo("{0} is in range ({1}..{2})", value, minimum, maximum);
            return true;
        }

        /// <summary>
        /// Maps each supported operation mode to its device code; any other value throws
        /// ArgumentException.
        /// </summary>
        private static ushort ConvertOperationMode(LantavoOperationMode operationMode)
        {
            switch (operationMode)
            {
                case LantavoOperationMode.AutomaticStitchingAdjustment:
                    return 0;
                case LantavoOperationMode.ShadingCorrection:
                    return 1;
                case LantavoOperationMode.WhiteLevelCorrection:
                    return 2;
                case LantavoOperationMode.LedReadyGreen:
                    return 256;
                case LantavoOperationMode.LedReadyRed:
                    return 257;
                case LantavoOperationMode.LedBoardGreen:
                    return 258;
                case LantavoOperationMode.LedBoardRed:
                    return 259;
                case LantavoOperationMode.LedUpperDocumentEntrance:
                    return 260;
                case LantavoOperationMode.LedLowerDocumentEntrance:
                    return 261;
                case LantavoOperationMode.MotorMain:
                    return 272;
                case LantavoOperationMode.MotorDocumentPressureUnitLeft:
                    return 273;
                case LantavoOperationMode.MotorDocumentPressureUnitRight:
                    return 274;
                case LantavoOperationMode.MotorPlaten:
                    return 275;
                case LantavoOperationMode.CcdIllumination:
                    return 288;
                case LantavoOperationMode.LedOrange:
                    return 512;
                case LantavoOperationMode.LedGreen:
                    return 513;
                case LantavoOperationMode.LedRed:
                    return 514;
                case LantavoOperationMode.MotorMono200Dpi:
                    return 528;
                case LantavoOperationMode.MotorMono300Dpi:
                    return 529;
                case LantavoOperationMode.MotorMono400Dpi:
                    return 530;
                case LantavoOperationMode.MotorMono600DpiColor200Dpi:
                    return 531;
                case LantavoOperationMode.MotorMono800Dpi:
                    return 532;
                case LantavoOperationMode.MotorColor300Dpi:
                    return 533;
                case LantavoOperationMode.MotorColor400Dpi:
                    return 534;
                case LantavoOperationMode.MotorColor600Dpi:
                    return 535;
                case LantavoOperationMode.MotorColor800Dpi:
                    return 536;
                case LantavoOperationMode.MotorColor1200Dpi:
                    return 537;
                case LantavoOperationMode.MotorReverse:
                    return 538;
                case LantavoOperationMode.CisLed:
                    return 544;
                case LantavoOperationMode.CisLedRed:
                    return 545;
                case LantavoOperationMode.CisLedGreen:
                    return 546;
                case LantavoOperationMode.CisLedBlue:
                    return 547;
                default:
                    throw new ArgumentException("Value not supported", "operationMode");
            }
        }
        #endregion
    }
}
