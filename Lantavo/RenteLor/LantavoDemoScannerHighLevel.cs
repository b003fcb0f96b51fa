/*
 * Simulates a document scanner behind ILantavoScannerHighLevel by serving pixels from an image
 * file named in the settings. A one-second timer drives a small state machine. When no document is
 * loaded, the timer opens the image and marks a document as loaded; after an unload it waits
 * several ticks before loading again. Commands store their parameters in a setup object and return
 * canned codes from a result object, and one lock shared with the timer guards both. Scan succeeds
 * only while a document is loaded; ReadImageData then hands out the scan window line by line, and
 * at the last row it keeps or unloads the document.
 */
using System;
using System.Threading;
using System.Timers;
using De.Lantavo.Common;
using De.Lantavo.ScanCommon;
using De.Lantavo.Scanner;
using JalroVel;

namespace De.Lantavo.RenteLor
{
	internal sealed class LantavoDemoScannerHighLevel: ILantavoScannerHighLevel, IDisposable
	{
		/// <summary>
		/// The tick counter wraps at this value. It is a multiple of the reload period below, so
		/// the modulo in Timer_Elapsed gives the same result across the wrap.
		/// </summary>
		private const int _timerElapsedCounterMaximumValue = 64; // must be a power of 2
		private const int _timerElapsedCounterDoLoadDocument = 8; // must be a power of 2

		/// <summary>
		/// Every command and the timer callback lock on this object. A caller may supply it to
		/// serialize its own code with this scanner.
		/// </summary>
		private readonly object _synchronizingObject;
		private readonly LantavoScannerInfoNG _dorrelorStiScannerSettings;

		private readonly TimeSpan _timerInterval = TimeSpan.FromSeconds(1.0);

		private readonly System.Timers.Timer _timer;
		private int _timerElapsedCounter;
		private LantavoDemoScannerState _oldDemoScannerState;
		/// <summary>
		/// The tick counter value one before the tick that first saw NoDocumentLoaded. Reload
		/// periods are counted from this value.
		/// </summary>
		private int _timerElapsedReferenceCounterDoLoadDocument;

		private LantavoDemoScannerState ScannerState
		{
			get { return _scannerState; }
			set
			{
				if (_scannerState != value)
				{
					LantavoTracer.TraceInfo("ScannerState changed: {0} -> {1}", _scannerState, value);
					_scannerState = value;
				}
			}
		}

		/// <summary>
		/// True at start, so the first tick after Initialize loads the image at once. After a load
		/// it turns true again only through the tick count.
		/// </summary>
		private bool _doLoadDocument = true;

		private readonly LantavoDemoScannerCommandResult _commandResult = new LantavoDemoScannerCommandResult();
		private readonly LantavoDemoScannerCommandSetup _commandSetup = new LantavoDemoScannerCommandSetup();
		private readonly LantavoDemoScannerImageContext _imageContext = new LantavoDemoScannerImageContext();

		private readonly TimeSpan _readImageDataSlowScanSleep = TimeSpan.FromMilliseconds(200);
		private LantavoDemoScannerState _scannerState;

		/// <summary>
		/// Rejects a null setting and any device type other than DemoScanner. A null synchronizing
		/// object is replaced by a private lock.
		/// </summary>
		public LantavoDemoScannerHighLevel(LantavoScannerInfoNG dorrelorStiScannerSetting, object synchronizingObject)
		{
			if (dorrelorStiScannerSetting == null)
			{
				throw new ArgumentNullException("dorrelorStiScannerSetting");
			}
			if (dorrelorStiScannerSetting.DorrelorDeviceType != LantavoDorrelorStiDeviceType.DemoScanner)
			{
				throw new ArgumentException("Invalid value", "dorrelorStiScannerSetting");
			}
			_dorrelorStiScannerSettings = dorrelorStiScannerSetting;

			_synchronizingObject = synchronizingObject ?? new object();

			_timer = new System.Timers.Timer(_timerInterval.TotalMilliseconds);
			// AutoReset is off, and each tick restarts the timer in its finally block. So ticks
			// never overlap, and the next tick comes one interval after the previous one ended.
			// Initialize starts the timer for the first time.
			_timer.AutoReset = false;
			_timer.Elapsed += Timer_Elapsed;
		}

		private void Timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			lock (_synchronizingObject)
			{
				try
				{
					// Compares against the state saved at the end of the previous tick. This
					// catches an unload made by any command in between. Example: a tick with
					// counter 10 sees a new NoDocumentLoaded and sets the reference to 9.
					if (_oldDemoScannerState != LantavoDemoScannerState.NoDocumentLoaded
					    && ScannerState == LantavoDemoScannerState.NoDocumentLoaded)
					{
						_timerElapsedReferenceCounterDoLoadDocument = _timerElapsedCounter - 1;
					}

					switch (ScannerState)
					{
						case LantavoDemoScannerState.NoDocumentLoaded:
							if (_doLoadDocument)
							{
								// If the image fails to open, the state becomes Error. No case
								// leaves Error; only Initialize resets the state.
								if (_imageContext.OpenImage(_dorrelorStiScannerSettings.ImageFileName))
								{
									LoadDocument();
									_doLoadDocument = false;
								}
								else
								{
									LantavoTracer.TraceInfo("Couldn't open image: {0}", _dorrelorStiScannerSettings.ImageFileName);
									ScannerState = LantavoDemoScannerState.Error;
								}
								break;
							}

							// Sets the flag every 8 ticks after the reference; the next tick then
							// loads. Example: with reference 9, counter 17 gives (17 - 9 + 64) % 8
							// = 0. Adding 64 keeps the value positive after the counter wraps:
							// counter 3 with reference 59 gives 8.
							if (((_timerElapsedCounter - _timerElapsedReferenceCounterDoLoadDocument + _timerElapsedCounterMaximumValue) % _timerElapsedCounterDoLoadDocument) == 0)
							{
								_doLoadDocument = true;
							}
							break;

						case LantavoDemoScannerState.NotInitialized:
							break;

						case LantavoDemoScannerState.DocumentLoaded:
							break;

						case LantavoDemoScannerState.DataAvailable:
							break;

						case LantavoDemoScannerState.Error:
							break;
					}
				}
				catch (Exception ex)
				{
					LantavoTracer.TraceExceptionMessageAndType(ex);
				}
				finally
				{
					// The finally block runs even when a tick throws, so the saved state and the
					// counter, which wraps from 63 to 0, always advance.
					_oldDemoScannerState = ScannerState;

					if (_timerElapsedCounter++ == _timerElapsedCounterMaximumValue - 1)
					{
						_timerElapsedCounter = 0;
					}

					// Once Dispose has run, the timer is not restarted, which ends the tick chain.
					if (!_disposed)
					{
						_timer.Start();
					}
				}
			}
		}

		public LantavoDetailedError GetCurrentDetailedError()
		{
			return LantavoDetailedError.NoSense;
		}

		public (int, bool) Initialize()
		{
			lock (_synchronizingObject)
			{
				// Stopping the timer here keeps a pending tick from running in the middle of the
				// reset. The timer is restarted once all defaults are in place.
				_timer.Stop();

				ScannerState = LantavoDemoScannerState.NoDocumentLoaded;

				_commandSetup.Reset();
				_commandResult.Reset();

				_imageContext.CloseImage();

				_commandResult.ReadInformationIndicationResult = (0, (true, _dorrelorStiScannerSettings.FirmwareVersion, "<n.a.>", "<n.a.>"));

				// Replays the configuring commands with the values from the settings. As a result,
				// the window, document format and gamma table match a fresh device.
				ResetScanWindow();
				CancelScanMode();
				WriteDocumentFormat(_dorrelorStiScannerSettings.OriginalFormat, _dorrelorStiScannerSettings.DoAutomaticWidthDetection);
				WriteGammaCorrectionData(_dorrelorStiScannerSettings.Gamma.Method, _dorrelorStiScannerSettings.Gamma.Value, _dorrelorStiScannerSettings.Gamma.Slope);

				_timer.Start();
				return _commandResult.InitializeResult;
			}
		}

		public int CancelScanMode()
		{
			lock (_synchronizingObject)
			{
				return _commandResult.CancelScanModeResult;
			}
		}

		public (int, bool) ObjectPositionIfDocumentExist(bool loading)
		{
			lock (_synchronizingObject)
			{
				_commandSetup.ObjectPositionIfDocumentExistSetupLoading = loading;

				// A call with false unloads the document and closes the image. The timer's reload
				// countdown then begins. A call with true only records the flag.
				if (loading == false)
				{
					UnloadDocument();
				}

				return _commandResult.ObjectPositionIfDocumentExistResult;
			}
		}

		public (int, (bool, bool, bool, bool, byte /* lampError */, bool, bool, bool, uint, uint, uint /* verticalResolution */)) ReadDocumentSizeData()
		{
			lock (_synchronizingObject)
			{
				return _commandResult.ReadDocumentSizeDataResult;
			}
		}

		public (int, (bool, bool, byte /* size */)) ReadDocumentWidthDetection()
		{
			lock (_synchronizingObject)
			{
				return _commandResult.ReadDocumentWidthDetectionResult;
			}
		}

		public (bool, int, int, bool /* imageDataTransferCompleted */) ReadImageData(byte[] imageData)
		{
			// A null or empty buffer skips all work and returns (false, 0, 0, false) without
			// taking the lock.
			var isBufferAvailable = (imageData != null) && (imageData.Length > 0);

			var bytesTransferred = 0;
			var imageDataTransferCompleted = false;

			if (isBufferAvailable)
			{
				lock (_synchronizingObject)
				{
					// In slow-scan mode, each call sleeps 200 ms while holding the lock, which
					// delays the timer and other commands as well.
					if (_commandSetup.SetScanModeSetupSlowScan)
					{
						Thread.Sleep(_readImageDataSlowScanSleep);
					}

					var (numberOfImages, bitsPerPixel) = GetImagePropertiesFromColorMode(_commandSetup.SetWindowSetup.Item8.Item2);
					// One line's byte count, rounded up to whole bytes and then to an even number.
					// For a window width of 1001: black/white gives 126 bytes with no padding;
					// gray gives 1001 bytes plus 1 padding byte; color gives 3003 bytes plus 1.
					var bufferNumberOfPixels = (uint) ((_imageContext.WindowWidth * numberOfImages * bitsPerPixel) + 7)/8; // rundet auf ganze Bytes auf
					var bufferWidth = (((uint) bufferNumberOfPixels + 1)/2) * 2; // rundet auf gerade Zahl auf
					var stuffer = bufferWidth - bufferNumberOfPixels; // kann 0 oder 1 sein
					if (imageData.Length >= bufferWidth)
					{
						// Only whole lines fit: a buffer that is 2.5 lines long receives 2 lines.
						var bufferNumberOfLines = imageData.Length/bufferWidth;

						// Binärisierung
						var byteValues = new byte[8];
						var byteValuesCount = 0;

						// Maps a level from 1 to 17 onto a threshold from 254 to 1. The level is 9
						// under automatic threshold, otherwise the brightness value. Example:
						// level 9 gives 254 + (8 * -253) / 16 = 254 - 126 = 128. Brightness 0
						// clamps to 1 and gives 254.
						var grayValueThreshold = (byte) ReScale(1, 17, _commandSetup.SetWindowSetup.Item8.Item6 ? 9 : _commandSetup.SetWindowSetup.Item7, 254, 1);

						for (var i = 0; i < bufferNumberOfLines; ++i)
						{
							int rasterData;
							switch (_commandSetup.SetWindowSetup.Item8.Item2)
							{
								case LantavoDorrelorColorMode.BlackWhite:
									for (var j = 0; j < _imageContext.WindowWidth; ++j)
									{
										rasterData = _imageContext.GetRasterDataOfWindowPixel(_imageContext.CurrentWindowRow, j);
										// Gray is the rounded mean of the three low bytes of the
										// raster value, for example (10 + 20 + 31) / 3 = 20.33,
										// which gives 20.
										var grayValue = (byte) Math.Round(((rasterData & 0xFF) + ((rasterData >> 8) & 0xFF) + ((rasterData >> 16) & 0xFF))/3.0d);
										byteValues[byteValuesCount++] = grayValue;
										if (byteValuesCount == 8)
										{
											// Packs 8 pixels with the first one in the highest
											// bit. A pixel at or below the threshold, that is a
											// dark one, becomes 1.
											var newByteValues = (byte) ((byteValues[0] <= grayValueThreshold ? 1 : 0) << 7);
											for (var k = 1; k < byteValuesCount; ++k)
											{
												newByteValues += (byte) ((byteValues[k] <= grayValueThreshold ? 1 : 0) << (7 - k));
											}
											imageData[bytesTransferred++] = newByteValues;
											byteValuesCount = 0;
										}
									}
									// Packs the pixels left over at the end of a line into the
									// high bits of a final byte, at the same threshold.
									if (byteValuesCount > 0)
									{
										var newByteValues = (byte) 0;
										for (var k = 0; k < byteValuesCount; ++k)
										{
											newByteValues += (byte) ((byteValues[k] <= grayValueThreshold ? 1 : 0) << (7 - k));
										}
										imageData[bytesTransferred++] = newByteValues;
										byteValuesCount = 0;
									}
									break;

								case LantavoDorrelorColorMode.Gray:
									for (var j = 0; j < _imageContext.WindowWidth; ++j)
									{
										rasterData = _imageContext.GetRasterDataOfWindowPixel(_imageContext.CurrentWindowRow, j);
										var grayValue = (byte) Math.Round(((rasterData & 0xFF) + ((rasterData >> 8) & 0xFF) + ((rasterData >> 16) & 0xFF))/3.0d);
										imageData[bytesTransferred++] = grayValue;
									}
									break;

								case LantavoDorrelorColorMode.Color:
									for (var j = 0; j < _imageContext.WindowWidth; ++j)
									{
										rasterData = _imageContext.GetRasterDataOfWindowPixel(_imageContext.CurrentWindowRow, j);
										// Each of the three low bytes goes through the gamma
										// table, lowest byte first. Gray and black/white output
										// skip the table.
										imageData[bytesTransferred++] = (byte) _commandSetup.WriteGammaCorrectionData[rasterData & 0xFF];
										imageData[bytesTransferred++] = (byte) _commandSetup.WriteGammaCorrectionData[(rasterData >> 8) & 0xFF];
										imageData[bytesTransferred++] = (byte) _commandSetup.WriteGammaCorrectionData[(rasterData >> 16) & 0xFF];
									}
									break;

								default:
									throw new InvalidOperationException("Invalid value");
							}

							// eventuellen Stuffer anhängen
							bytesTransferred += (int) stuffer;

							// Advances to the next window row. A true result means the last row
							// was sent; it ends the loop and is reported as completed.
							imageDataTransferCompleted = _imageContext.UpdateCurrentWindowRow();

							if (imageDataTransferCompleted)
							{
								break;
							}
						}
					}

					// die fehlenden Zeilen als 0 auffüllen

					var numberOfBytesToFill = Math.Min(bufferWidth, imageData.Length) - bytesTransferred;
					// The count is the smaller of one line width and the buffer length, minus the
					// bytes already written. It is positive only when less than one line was
					// written. For example, a buffer shorter than one line is filled entirely with
					// zeros; after a full line the loop does nothing.
					for (var i = 0; i < numberOfBytesToFill; ++i)
					{
						imageData[bytesTransferred++] = 0;
					}

					if (imageDataTransferCompleted)
					{
						// Tests the unload flag passed to SetWindow. When it is set, the document
						// stays loaded with its size values kept; otherwise the document is
						// unloaded.
						if (_commandSetup.SetWindowSetup.Item8.Item8.Item4)
						{
							var lastReadDocumentLengthNumerator = _commandResult.ReadDocumentSizeDataResult.Item2.Item10;
							var lastReadDocumentLengthDenominator = _commandResult.ReadDocumentSizeDataResult.Item2.Item11;
							_commandResult.ReadDocumentSizeDataResult = (
								0, (
									true, true, false, false, 0, false, false,
									false, 0, lastReadDocumentLengthNumerator, lastReadDocumentLengthDenominator));
							ScannerState = LantavoDemoScannerState.DocumentLoaded;
						}
						else
						{
							UnloadDocument();
						}
					}
				}
			}

			// The second element is always 0. The third counts the bytes written plus any skipped
			// padding bytes.
			return (isBufferAvailable, 0, bytesTransferred, imageDataTransferCompleted);
		}

		public (int, (bool, string /* firmware version */, string /* calibration status */, string /* vendor dependent version */)) ReadInformationIndication()
		{
			lock (_synchronizingObject)
			{
				return _commandResult.ReadInformationIndicationResult;
			}
		}

		public (int, (bool, uint, uint, uint, uint)) ReadPixelSizeData()
		{
			lock (_synchronizingObject)
			{
				return _commandResult.ReadPixelSizeDataResult;
			}
		}

		public int ResetScanWindow()
		{
			lock (_synchronizingObject)
			{
				_commandSetup.SetWindowSetupReset();

				return _commandResult.ResetScanWindowResult;
			}
		}

		public int Scan()
		{
			lock (_synchronizingObject)
			{
				// Any state other than DocumentLoaded leaves the window untouched and returns 1.
				if (ScannerState == LantavoDemoScannerState.DocumentLoaded)
				{
					_imageContext.ResetCurrentWindowRow();

					// Keeps the offset and width in scanner units stored by LoadDocument, while
					// the flags change to mark a scan in progress.
					var lastReadDocumentLengthNumerator = _commandResult.ReadDocumentSizeDataResult.Item2.Item10;
					var lastReadDocumentLengthDenominator = _commandResult.ReadDocumentSizeDataResult.Item2.Item11;
					_commandResult.ReadDocumentSizeDataResult = (
						0,
						(true, true, true, true, 0, false, false, false, 0, lastReadDocumentLengthNumerator, lastReadDocumentLengthDenominator));

					_imageContext.WindowResolutionX = _commandSetup.SetWindowSetup.Item1;
					_imageContext.WindowResolutionY = _commandSetup.SetWindowSetup.Item2;

					_imageContext.WindowWidthInch = LantavoDorrelorScannerHelper.ScannerUnitToInch(_commandSetup.SetWindowSetup.Item5);
					_imageContext.WindowHeightInch = LantavoDorrelorScannerHelper.ScannerUnitToInch(_commandSetup.SetWindowSetup.Item6);
					_imageContext.WindowXOffsetInch = LantavoDorrelorScannerHelper.ScannerUnitToInch(_commandSetup.SetWindowSetup.Item3);
					_imageContext.WindowYOffsetInch = LantavoDorrelorScannerHelper.ScannerUnitToInch(_commandSetup.SetWindowSetup.Item4);
					// WindowWidth is read after the resolution and window settings above are
					// applied, so the reported pixel width matches the lines ReadImageData
					// produces.
					_commandResult.ReadPixelSizeDataResult = (0, (true, (uint) _imageContext.WindowWidth, 0, (uint) _imageContext.WindowWidth, 0));

					ScannerState = LantavoDemoScannerState.DataAvailable;
					_commandResult.ScanResult = 0;
				}
				else
				{
					_commandResult.ScanResult = 1;
				}

				return _commandResult.ScanResult;
			}
		}

		public int SetScanMode(bool slowScan)
		{
			lock (_synchronizingObject)
			{
				_commandSetup.SetScanModeSetupSlowScan = slowScan;

				return _commandResult.SetScanModeResult;
			}
		}

		public int SetWindow(int resolutionX, int resolutionY, uint upperLeftX, uint upperLeftY, uint width, uint length, int brightness, int contrast, LantavoDorrelorColorMode colorMode, byte documentType, byte documentSize, byte documentANSISize, bool automaticThreshold, bool removeBackground, int sharpnessLevel, LantavoDorrelorReadKind readKind,
			LantavoDorrelorOpticalAdjust opticalAdjust, bool unload, bool startMd, bool despeckle)
		{
			lock (_synchronizingObject)
			{
				// A window with zero width and zero length gets a width of 297 mm in scanner
				// units. The length stays 0.
				if ((width == 0) && (length == 0))
				{
					width = LantavoDorrelorScannerHelper.MillimeterToScannerUnit(297.0);
				}

				_commandSetup.SetWindowSetup = (resolutionX, resolutionY, upperLeftX, upperLeftY, width, length, brightness, (contrast, colorMode, documentType, documentSize, documentANSISize, automaticThreshold, removeBackground, (sharpnessLevel, readKind, opticalAdjust, unload, startMd, despeckle)));

				return _commandResult.SetWindowResult;
			}
		}

		public int StartOperationMode(LantavoOperationMode operationMode)
		{
			lock (_synchronizingObject)
			{
				return _commandResult.StartOperationModeResult;
			}
		}

		public int TestUnitReady()
		{
			lock (_synchronizingObject)
			{
				return _commandResult.TestUnitReadyResult;
			}
		}

		public int WriteDocumentFormat(LantavoDorrelorOriginalFormat originalFormat, bool automaticWidthDetection)
		{
			lock (_synchronizingObject)
			{
				_commandSetup.WriteDocumentFormatSetup = (originalFormat, automaticWidthDetection);

				return _commandResult.WriteDocumentFormatResult;
			}
		}

		public int WriteGammaCorrectionData()
		{
			lock (_synchronizingObject)
			{
				_commandSetup.WriteGammaCorrectionDataSetup = (_dorrelorStiScannerSettings.Gamma.Method, _dorrelorStiScannerSettings.Gamma.Value, _dorrelorStiScannerSettings.Gamma.Slope);
				// This overload takes the gamma method, value and slope from the settings. The
				// overload below takes them as arguments. Both recompute the shared 256-entry
				// table in place.
				LantavoGammaHelper.CalculateGammaTable(new LantavoScannerGamma(_commandSetup.WriteGammaCorrectionDataSetup.Item1, _commandSetup.WriteGammaCorrectionDataSetup.Item2, _commandSetup.WriteGammaCorrectionDataSetup.Item3), _commandSetup.WriteGammaCorrectionData);

				return _commandResult.WriteGammaCorrectionDataResult;
			}
		}

		public int WriteGammaCorrectionData(LantavoGammaType method, double gamma, double slope)
		{
			lock (_synchronizingObject)
			{
				_commandSetup.WriteGammaCorrectionDataSetup = (method, gamma, slope);
				LantavoGammaHelper.CalculateGammaTable(new LantavoScannerGamma(_commandSetup.WriteGammaCorrectionDataSetup.Item1, _commandSetup.WriteGammaCorrectionDataSetup.Item2, _commandSetup.WriteGammaCorrectionDataSetup.Item3), _commandSetup.WriteGammaCorrectionData);

				return _commandResult.WriteGammaCorrectionDataResult;
			}
		}

		private static int ReScale(int minimumInput, int maximumInput, int value, int minimumOutput, int maximumOutput)
		{
			// Clamps the input to its range and maps it linearly with integer division. The
			// division truncates toward zero, so results can sit one step off the exact value, for
			// example 254 - 126.5 gives 128.
			value = Math.Max(minimumInput, Math.Min(maximumInput, value));

			return minimumOutput + ((value - minimumInput)*(maximumOutput - minimumOutput))/(maximumInput - minimumInput);
		}

		private void LoadDocument()
		{
			// The total width comes from the configured width in millimeters. The image context
			// then derives the clipped offset and width, which are reported in scanner units in
			// the last two size fields.
			_imageContext.TotalWidthInch = LantavoDorrelorScannerHelper.MillimeterToInch(_dorrelorStiScannerSettings.WidthInMillimeter);

			_imageContext.CalculateImageXOffset();

			var clippedImageXOffset = LantavoDorrelorScannerHelper.InchToScannerUnit(_imageContext.ClippedImageXOffsetInch);
			var clippedImageWidth = LantavoDorrelorScannerHelper.InchToScannerUnit(_imageContext.ClippedImageWidthInch);

			_commandResult.ReadDocumentSizeDataResult = (
				0,
				(true, true, false, false, 0, false, false, false, 0, clippedImageXOffset, clippedImageWidth));
			_commandResult.ReadPixelSizeDataResult = (0, (true, 0, 0, 0, 0));
			_commandResult.ReadDocumentWidthDetectionResult = (0, (true, true, 0));
			ScannerState = LantavoDemoScannerState.DocumentLoaded;
		}

		private void UnloadDocument()
		{
			// Closes the image and restores the empty-scanner values. The state change to
			// NoDocumentLoaded makes the timer start its reload countdown.
			_imageContext.CloseImage();

			_commandResult.ReadDocumentSizeDataResult = (
				0,
				(true, false, false, false, 0, false, false, false, 0, 0, 0));
			_commandResult.ReadPixelSizeDataResult = (0, (true, 0, 0, 0, 0));
			_commandResult.ReadDocumentWidthDetectionResult = (0, (true, false, 0));
			ScannerState = LantavoDemoScannerState.NoDocumentLoaded;
		}

		/// <summary>
		/// Returns the number of planes and the bits per pixel for a color mode. Unknown modes
		/// throw, and ReadImageData fails the same way.
		/// </summary>
		private static (int numberOfImages, int bitsPerPixel) GetImagePropertiesFromColorMode(LantavoDorrelorColorMode colorMode)
		{
			switch (colorMode)
			{
				case LantavoDorrelorColorMode.BlackWhite:
					return (1, 1);
				case LantavoDorrelorColorMode.Gray:
					return (1, 8);
				case LantavoDorrelorColorMode.Color:
					return (3, 8);
				default:
					throw new InvalidOperationException("Invalid value");
			}
		}

		private void Dispose(bool disposing)
		{
			if (_disposed)
			{
				return;
			}

			if (disposing)
			{
				// Under the lock, no tick or command runs while the timer and image context are
				// disposed. Setting the disposed flag stops a running tick from restarting the
				// timer.
				lock (_synchronizingObject)
				{
					_timer.Dispose();

					_imageContext.Dispose();
				}
			}

			_disposed = true;
		}

		#region IDisposable

		private bool _disposed;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
