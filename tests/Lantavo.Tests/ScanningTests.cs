/*
 * Runs a demo scanner end to end and checks the files and values that come out of it. Each test
 * writes an RGB TIFF into its own temp folder. It then writes an XML scanner description that
 * points at that TIFF and reads the description back. That description goes to the scan core, the
 * scanner controller or the demo scanner directly. Asynchronous state changes are awaited by
 * polling with WaitUntil, which fails the test after Patience. Output is checked by reading
 * scanlines and tags back with LibTiff, and each test deletes its own scan result files.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using BitMiracle.LibTiff.Classic;
using De.Lantavo.Client.Common.Controllers;
using De.Lantavo.Client.PresetAdministration;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using De.Lantavo.RenteLor;
using De.Lantavo.Scanner;
using De.Lantavo.StandIn;
using DORRELOR.BoundaryContracts.GraphicEngines;
using DORRELOR.BoundaryContracts.Presets;
using JalroVel;
using Xunit;

namespace Lantavo.Tests
{
    /// <summary>
    /// The demo scanner through the scan controller, the scan core and the
    /// scanner manager; the client scanner controller against the server stand-in; TIFF shrinking,
    /// gamma tables, scanner descriptions and scan requests.
    /// </summary>
    // The scan cores of both classes write into one scan folder: they run one after the other.
    [Collection("Scan folder")]
    public class ScanningTests : IDisposable
    {
        /// <summary>
        /// Upper bound for every WaitUntil poll and for awaiting StartScanAsync; a scan that takes
        /// longer fails the test instead of hanging it.
        /// </summary>
        private static readonly TimeSpan Patience = TimeSpan.FromSeconds(60);

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh folder for its
        /// images, the description XML and the shrunk TIFFs.
        /// </summary>
        private readonly string _directory = Directory.CreateTempSubdirectory("ScanningTests").FullName;

        public void Dispose()
        {
            // The delete is recursive, so everything written into the folder goes with it; scan
            // results are deleted by the tests themselves.
            Directory.Delete(_directory, true);
        }

        /// <summary>
        /// Writes an RGB TIFF: red in the left half, green in the upper half, blue 128.
        /// </summary>
        private string WriteImage(int width, int height, double dpi, string name = "page.tif")
        {
            // The halves come from integer division: for width 240 the pixels x 0 to 119 are red
            // 255, and for width 203 the pixels 0 to 100 are. Blue is 128 everywhere, so the
            // top-left quarter is (255, 255, 128) and the bottom-right is (0, 0, 128).
            return TestTiff.Write(Path.Combine(_directory, name), width, height, dpi, 1,
                (page, x, y) => ((byte)(x < width / 2 ? 255 : 0), (byte)(y < height / 2 ? 255 : 0), (byte)128));
        }

        /// <summary>
        /// Writes the description of a demo scanner whose page is the given image, and reads it
        /// back as the scanner list does.
        /// </summary>
        private LantavoScannerInfoNG WriteDescription(string imageFileName, string firmwareVersion = "1.2")
        {
            // The positional values are the ones later assertions read back: 914.4 comes back as
            // width in millimetres and maximum width, 600 as physical resolution, 100 as minimum
            // size, minimum resolution and polling time, and 15000 as maximum length. "1.1" and
            // "2.0" are the firmware thresholds for white normalization and slow speed, and the
            // empty string is the rewind threshold.
            var description = new LantavoScannerInfoNG(
                "DEMO", "SCANNER", 7, "Demo scanner", LantavoDorrelorStiDeviceType.DemoScanner, null, null,
                914.4, 2, 64, LantavoDorrelorOriginalFormat.Iso, LantavoGammaType.Gamma, 1.0, 1.0, 100,
                LantavoScannerIconKey.Default, 600, 100, 1200, 100, 914.4, 100, 15000, null, _directory,
                "1.1", "2.0", "", new LantavoWidthsTable { WidthsInMillimeter = { 594, 841 } },
                new ReadOnlyCollection<LantavoNamedWidthsTable>(new List<LantavoNamedWidthsTable> { new LantavoNamedWidthsTable { PaperSystem = LantavoPaperSystem.A3, WidthsInMillimeter = { 297, 420 } } }))
            {
                // The firmware version set here decides, against those thresholds, which features
                // the scanner reports as available.
                ImageFileName = imageFileName,
                FirmwareVersion = firmwareVersion,
            };
            // The description is serialized and read back with the same serializer, so the tests
            // work on what survives the XML round trip rather than on the in-memory object.
            var fileName = Path.Combine(_directory, "DemoScanner.xml");
            var serializer = new XmlSerializer(typeof(LantavoScannerInfoNG));
            using (var stream = File.Create(fileName))
            {
                serializer.Serialize(stream, description);
            }
            return LantavoXmlManager.XmlToEntity<LantavoScannerInfoNG>(fileName, serializer);
        }

        /// <summary>
        /// The condition is checked before any delay, so one that already holds returns at once.
        /// Otherwise it is retried every 50 ms until the deadline assertion fails with the given
        /// message. An exception thrown by the condition itself ends the test.
        /// </summary>
        private static async Task WaitUntil(Func<bool> condition)
        {
            var end = DateTime.UtcNow + Patience;
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < end, "condition not met in time");
                await Task.Delay(50);
            }
        }

        /// <summary>
        /// Collects what the scan controller pushes to the preview: the last start info, the total
        /// of the valid byte counts, and whether the preview was ended.
        /// </summary>
        private sealed class PreviewRecorder : ILantavoScanPreviewUpdateManager
        {
            public LantavoPreviewInfoResponse Info;
            public long Bytes;
            public bool Ended;

            public void StartPreview(LantavoPreviewInfoResponse previewInfo) => Info = previewInfo;

            /// <summary>
            /// This adds count rather than data.Length, so only the filled part of each buffer is
            /// counted.
            /// </summary>
            public void AddPreviewData(byte[] data, int count) => Bytes += count;

            public void EndPreview() => Ended = true;
        }

        /// <summary>
        /// The buffer is sized by ScanlineSize: 3 bytes per pixel for 8-bit RGB (720 for width
        /// 240), and packed bits for black and white (26 bytes for width 203). XRESOLUTION is
        /// indexed directly here, so this helper only suits files that carry the tag.
        /// </summary>
        private static (int Width, int Length, double Dpi, byte[] Row) ReadTiff(string fileName, int row)
        {
            using var tiff = Tiff.Open(fileName, "r");
            var buffer = new byte[tiff.ScanlineSize()];
            tiff.ReadScanline(buffer, row);
            return (tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt(), tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt(), tiff.GetField(TiffTag.XRESOLUTION)[0].ToDouble(), buffer);
        }

        [Fact]
        public async Task DemoScanThroughTheScanController_WritesTheTiffTheResultDescribes()
        {
            var scanner = WriteDescription(WriteImage(240, 120, 100));
            var server = new LantavoServerStandIn(new[] { scanner });
            var host = new LantavoClientHostStandIn();
            host.Setting.ScannerSetting.CurrentScannerId = scanner.Identifier;
            var scannerController = new LantavoScannerController(server, server, host, host);
            using var scanCore = new LantavoScanCoreLocal();
            var preview = new PreviewRecorder();
            var controller = new LantavoScanControllerInternal(preview, scannerController, scanCore);
            try
            {
                // The scan is started only after the demo scanner reports its document in the
                // detection area.
                await WaitUntil(() => scanCore.RetrieveScannerStatus().DocumentStatus == LantavoScannerDocumentState.DetectionArea);

                var setting = new LantavoScanSetting { ColorMode = LantavoColorMode.Color, OutputResolution = 100 };
                // WaitAsync bounds the await, so a scan that never completes fails after Patience.
                var result = await controller.StartScanAsync(setting, false, LantavoDocumentFormatType.Original, LantavoScanSpeed.Standard, 1.0).WaitAsync(Patience);

                Assert.True(result.ScanSuccessful);
                Assert.False(result.ScanCanceled);
                // The input is 240 x 120 at 100 dpi with output resolution 100, so the size and
                // both resolutions come out unchanged.
                Assert.Equal((240u, 120u, 100.0, 100.0), (result.WidthPixel, result.LengthPixel, result.HorizontalResolutionDpi, result.VerticalResolutionDpi));
                Assert.Equal(new FileInfo(result.FullFileName).Length, result.FileSize);
                var top = ReadTiff(result.FullFileName, 10);
                Assert.Equal((240, 120, 100.0), (top.Width, top.Length, top.Dpi));
                // Row 10 lies in the upper half and pixel 0 in the left half, giving red 255,
                // green 255 and blue 128.
                Assert.Equal(new byte[] { 255, 255, 128 }, top.Row.Take(3));
                // Row 110 lies in the lower half, and offset 230 * 3 = 690 is pixel 230 in the
                // right half, giving 0, 0, 128.
                Assert.Equal(new byte[] { 0, 0, 128 }, ReadTiff(result.FullFileName, 110).Row.Skip(230 * 3).Take(3));
                Assert.True(preview.Ended);
                // Every pixel reaches the preview exactly once: 240 * 120 * 3 = 86400 bytes.
                Assert.Equal(240u * 120u * 3u, (uint)preview.Bytes);
                Assert.Equal(LantavoColorModel.RGB, preview.Info.ColorModel);

                // The scan core is back to Idle, and the scan counter went to the server.
                Assert.Equal(LantavoScanState.Idle, scanCore.RetrieveState());
                await WaitUntil(() => server.ServiceGetScanCounter().ColorCount == 1);
                // The run length is 120 lines at 100 dpi, that is 1.2 inch = 30.48 mm, compared to
                // 6 decimals.
                Assert.Equal(120 * 25.4 / 100, server.ServiceGetScanCounter().RunLength, 6);
                File.Delete(result.FullFileName);
            }
            finally
            {
                // The finally block disposes the controller even when an assertion fails; the scan
                // core's using declaration disposes it after that, at the end of the method.
                controller.Dispose();
            }
        }

        [Fact]
        public async Task BlackWhiteScan_UsesTheThresholdUpToTheLastPixelOfALine()
        {
            // 203 pixels: the last 3 of each line are packed into a byte of their own. The blue
            // right half has the grey value 43, the threshold level 16 the grey value 17.
            var scanner = WriteDescription(WriteImage(203, 40, 100));
            using var scanCore = new LantavoScanCoreLocal();
            await scanCore.SetActiveScanner(scanner);
            await WaitUntil(() => scanCore.RetrieveScannerStatus().DocumentStatus == LantavoScannerDocumentState.DetectionArea);

            // BlackWhite with threshold 16 on a Line original is the combination the grey values
            // in the comment above are measured against.
            var request = new LantavoScanRequest { ColorMode = ColorMode.BlackWhite, OutputResolution = 100 };
            request.ScannerSpecific.DorrelorScanOriginalType = DorrelorScanOriginalType.Line;
            request.ScannerSpecific.Threshold = 16;
            // SetScanRequest returns true once the request is accepted; the scan then runs in the
            // background until the state becomes Scanned.
            Assert.True(await scanCore.SetScanRequest(request));
            await WaitUntil(() => scanCore.RetrieveState() == LantavoScanState.Scanned);
            var result = scanCore.RetrieveScanResult();
            // The result is read before CloseScan is called.
            scanCore.CloseScan();

            // Row 30 of 40 lies in the lower half, where green is 0 and only blue 128 and the red
            // left half contribute to the grey.
            var line = ReadTiff(result.FullFileName, 30).Row;
            // 203 = 25 * 8 + 3, so a line needs 26 bytes.
            Assert.Equal((203u, 26), (result.WidthPixel, line.Length));
            // All pixels of the lower half are lighter than the threshold: no bit is set.
            Assert.All(line, b => Assert.Equal(0, b));
            File.Delete(result.FullFileName);
        }

        [Fact]
        public async Task DemoScannerReadIntoABufferShorterThanOneLine_FillsOnlyTheBuffer()
        {
            var scanner = WriteDescription(WriteImage(100, 20, 100));
            using var demo = new LantavoDemoScannerHighLevel(scanner, null);
            demo.Initialize();
            // Item2.Item2 of the document size data is polled until it turns true before the
            // window is set.
            await WaitUntil(() => demo.ReadDocumentSizeData().Item2.Item2);
            // Only the last two values of the inner tuple, left and width, are taken and passed to
            // SetWindow.
            var (_, (_, _, _, _, _, _, _, _, _, left, width)) = demo.ReadDocumentSizeData();
            demo.SetWindow(100, 100, left, 0, width, 0, 9, 4, LantavoDorrelorColorMode.Gray, 0, 0, 0, false, false, 0, LantavoDorrelorReadKind.PhotoMode, LantavoDorrelorOpticalAdjust.PerformNever, true, false, false);
            // Scan returns 0 when it starts without error.
            Assert.Equal(0, demo.Scan());

            var buffer = new byte[10];
            // The second value of the tuple is the byte count delivered: 10 here, capped by the
            // buffer. The gray line of width 100 has one byte per pixel, so 100 bytes make a whole
            // line.
            Assert.Equal((true, 0, 10, false), demo.ReadImageData(buffer));
            // A whole line is still read afterwards.
            Assert.Equal((true, 0, 100, false), demo.ReadImageData(new byte[100]));
        }

        [Fact]
        public async Task StatusInformationAndMaintenance_OfTheActiveScanner()
        {
            var scanner = WriteDescription(WriteImage(100, 50, 100), firmwareVersion: "1.5");
            using var scanCore = new LantavoScanCoreLocal();
            // Before any scanner is set, the status reports "?" as firmware.
            Assert.Equal("?", scanCore.RetrieveScannerStatus().FirmwareVersion);
            await scanCore.SetActiveScanner(scanner);
            await WaitUntil(() => scanCore.RetrieveScannerStatus().DocumentStatus == LantavoScannerDocumentState.DetectionArea);

            var status = scanCore.RetrieveScannerStatus();
            // The firmware shown is the one from the description, "1.5".
            Assert.Equal((LantavoScannerHardwareState.HardReady, "1.5"), (status.HardwareStatus, status.FirmwareVersion));
            var information = scanCore.RetrieveScannerInformation();
            Assert.Equal(("Demo scanner", 600.0, 100.0, 914.4), (information.DisplayName, information.PhysicalResolutionX, information.MinimumResolutionX, information.MaximumWidth));
            // White normalization from firmware 1.1 on, slow speed from 2.0 on.
            Assert.True(information.WhiteNormalizationAvailable);
            // Firmware 1.5 lies between the thresholds "1.1" and "2.0".
            Assert.False(information.ScanSpeedSlowAvailable);

            // The maintenance calls all report success on the demo scanner while no scan is armed.
            Assert.True(scanCore.LightNormalization());
            Assert.True(await scanCore.SetWidthDetection(LantavoCutMode.CutLeft));
            Assert.True(await scanCore.ResetScanner());
            // A second scanner request while a scan is armed is refused by the core.
            var request = new LantavoScanRequest();
            // A Photo original type is set because a request left at its default is refused, as
            // the next test shows.
            request.ScannerSpecific.DorrelorScanOriginalType = DorrelorScanOriginalType.Photo;
            Assert.True(await scanCore.SetScanRequest(request));
            // The second call throws, and the first scan still finishes.
            await Assert.ThrowsAsync<InvalidOperationException>(() => scanCore.SetScanRequest(request));
            await WaitUntil(() => scanCore.RetrieveState() == LantavoScanState.Scanned);
            File.Delete(scanCore.RetrieveScanResult().FullFileName);
            // CloseScan returns true once the finished scan is closed.
            Assert.True(scanCore.CloseScan());
        }

        [Fact]
        public async Task ScanRequestWithAnUnknownOriginalType_IsRefusedBeforeAnythingStarts()
        {
            using var scanCore = new LantavoScanCoreLocal();
            var request = new LantavoScanRequest();
            // No scanner is set and the original type is left at its default; the request is
            // refused with ArgumentException.
            await Assert.ThrowsAsync<ArgumentException>(() => scanCore.SetScanRequest(request));
            // The refusal leaves the core in Idle.
            Assert.Equal(LantavoScanState.Idle, scanCore.RetrieveState());
        }

        [Fact]
        public async Task ScannerController_ListSelectionSpeedStartButtonAndSyncWithTheServer()
        {
            var scanner = WriteDescription(WriteImage(10, 10, 100));
            var server = new LantavoServerStandIn(new[] { scanner });
            var host = new LantavoClientHostStandIn();
            var controller = new LantavoScannerController(server, server, host, host);

            await WaitUntil(() => controller.AvailableScanners.Count == 1);
            // Unlike the first test, the host names no current scanner here, so nothing is active
            // until it is set.
            Assert.Null(controller.ActiveScanner);
            controller.SetActiveScanner(controller.AvailableScanners[0]);
            Assert.Equal("Demo scanner", controller.ActiveScanner?.DisplayName);

            controller.SetScanSpeed(LantavoScanSpeed.Slow, true);
            controller.SetStartButtonEnabled(false);
            Assert.Equal((LantavoScanSpeed.Slow, false, 3), (controller.ScanSpeed, controller.StartButtonEnabled, host.UpdateCount));

            controller.SetScanCounter(new LantavoScanCounter { Count = 4, MonoCount = 4, MonoArea = 100 });
            // The counter reaches the server at once, while the controller's own copy follows
            // asynchronously.
            Assert.Equal(4, server.ServiceGetScanCounter().Count);
            await WaitUntil(() => controller.ScanCounter.Count == 4);

            controller.SetScannerFirmware("3.1");
            controller.SetScannerSerialNumber("SN-1");
            await WaitUntil(() => controller.ScannerFirmware == "3.1" && controller.ScannerSerialNumber == "SN-1");

            // Logged off, nothing goes to the server, and a server change empties the list.
            host.IsLoggedOn = false;
            controller.SetScanCounter(new LantavoScanCounter { Count = 9 });
            // The server keeps 4, because the count of 9 was not sent while logged off.
            Assert.Equal(4, server.ServiceGetScanCounter().Count);
            // A server change empties the list even though it offers the same scanner again.
            server.SetAvailableScanners(new[] { scanner });
            await WaitUntil(() => controller.AvailableScanners.Count == 0 && controller.ActiveScanner == null);
        }

        [Fact]
        public void TiffImageScaling_ShrinksToTheWidthAndDividesTheResolution()
        {
            var source = WriteImage(1001, 600, 300);
            var destination = Path.Combine(_directory, "small.tif");
            // 401 is narrower than the 1001-pixel source, so a shrunk file is written.
            LantavoFileImageScaling.LantavoTiffImageScaling(source, destination, 401);

            var top = ReadTiff(destination, 0);
            // The asserted height and resolution are 600 and 300, each divided by 2.5. The
            // resolution is rounded to 6 decimals before comparing.
            Assert.Equal((401, 240, 120.0), (top.Width, top.Length, Math.Round(top.Dpi, 6)));
            Assert.Equal(new byte[] { 255, 255, 128 }, top.Row.Take(3));
            // Row 239 is the last row and offset 400 * 3 is the last pixel, so the bottom-right
            // colour survives the shrink.
            Assert.Equal(new byte[] { 0, 0, 128 }, ReadTiff(destination, 239).Row.Skip(400 * 3).Take(3));

            // A source without resolution tags is shrunk as well, and so is the result.
            var plain = Path.Combine(_directory, "plain-small.tif");
            // A dpi of 0 gives the source without resolution tags.
            LantavoFileImageScaling.LantavoTiffImageScaling(WriteImage(1001, 600, 0, "plain.tif"), plain, 401);
            using (var tiff = Tiff.Open(plain, "r"))
            {
                // GetField is read without indexing because it yields null for the missing tag.
                Assert.Equal((401, null), (tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt(), tiff.GetField(TiffTag.XRESOLUTION)));
            }

            // A larger width writes nothing.
            LantavoFileImageScaling.LantavoTiffImageScaling(source, Path.Combine(_directory, "large.tif"), 2000);
            // The target width 2000 exceeds the source width 1001.
            Assert.False(File.Exists(Path.Combine(_directory, "large.tif")));
        }

        [Fact]
        public void GammaTables_FollowTheCurveUnderTheSlope()
        {
            var table = LantavoGammaHelper.CreateGammaTable(LantavoGammaType.Gamma, 2.2, 0);
            // The table has 1024 entries for input values 0 to 1023 and holds outputs 0 to 255.
            Assert.Equal(1024, table.Length);
            Assert.Equal((0, 255), (table[0], table[1023]));
            // Entry 512 is 255 * (512/1023)^(1/2.2), about 186.
            Assert.Equal(Math.Round(255 * Math.Pow(512 / 1023.0, 1 / 2.2)), table[512]);
            // Each entry is compared with the next, so the table must never fall.
            Assert.True(table.Zip(table.Skip(1)).All(p => p.First <= p.Second));

            // The slope limits the dark end: 4 * 10/1023 * 255 = 10.
            var limited = LantavoGammaHelper.CreateGammaTable(LantavoGammaType.Gamma, 2.2, 4);
            // Without the slope, entry 10 is 255 * (10/1023)^(1/2.2), about 31; the slope of 4
            // caps it at 10.
            Assert.Equal(10, limited[10]);
            // Entry 1000 lies above the dark end, so the slope leaves it unchanged.
            Assert.Equal(table[1000], limited[1000]);
        }

        [Fact]
        public void ScannerDescription_ReadsBackAndGivesFeaturesByFirmware()
        {
            var scanner = WriteDescription(Path.Combine(_directory, "page.tif"), firmwareVersion: "1.9");
            // These values come back from the XML round trip in the positions WriteDescription
            // gave them.
            Assert.Equal((LantavoDorrelorStiDeviceType.DemoScanner, 914.4, 100, 600.0), (scanner.DorrelorDeviceType, scanner.WidthInMillimeter, scanner.PollingTimeInMilliseconds, scanner.Resolution.PhysicalResolution.X));
            Assert.Equal((100.0, 15000.0), (scanner.MinimumSize.X, scanner.MaximumSize.Y));

            // The white normalization threshold is "1.1", so firmware "1.9" qualifies.
            Assert.True(scanner.WhiteNormalizationAvailability.GetActualAvailable("1.9"));
            Assert.False(scanner.SlowSpeedAvailability.GetActualAvailable("1.9"));
            // "2.0.1" counts as reaching the "2.0" threshold, while the unparsable "x" does not.
            Assert.True(scanner.SlowSpeedAvailability.GetActualAvailable("2.0.1"));
            Assert.False(scanner.SlowSpeedAvailability.GetActualAvailable("x"));
            // "" means always available, so the scanner can rewind and need not eject.
            Assert.True(scanner.RewindAfterScanAvailability.Available);
            Assert.False(scanner.DoEjectAfterScan);

            // UpdateAvailableProperty stores the result for "2.1" in Available.
            LantavoNewScannerTools.UpdateAvailableProperty(scanner.SlowSpeedAvailability, "2.1");
            Assert.True(scanner.SlowSpeedAvailability.Available);
        }

        [Fact]
        public void ScanRequest_TakesOverAJobsQualitySettingsOnce()
        {
            var request = new LantavoScanRequest();
            var job = new ScanQualityJobSettings { ColorActive = false, BlackAndWhiteOrGrayActive = true, BlackAndWhiteOrGrayMode = ColorMode.Gray };
            job.FilterChainMono.SharpSmooth.Mode = SharpSmoothMode.Sharp;
            job.FilterChainMono.SharpSmooth.SharpValue = 3;
            job.ScannerSetting.ReadKind = 2;
            job.ScannerSetting.DorrelorScanOriginalType = DorrelorScanOriginalType.Photo;

            // The return value is a flag set naming the groups that changed: colour mode, filter
            // chain and scanner-specific settings.
            Assert.Equal(ScanQualitySettingChanges.ColorModeChanged | ScanQualitySettingChanges.FilterChainChanged | ScanQualitySettingChanges.ScannerSpecificChanged, request.ApplyScanQualityJobSettings(job));
            Assert.Equal(ColorMode.Gray, request.ColorMode);
            // In gray mode the active FilterChain is the same instance as FilterChainMono.
            Assert.Same(request.FilterChainMono, request.FilterChain);
            Assert.Equal((short)3, request.FilterChain.SharpSmooth.SharpValue);
            Assert.Equal((byte)2, request.ScannerSpecific.ReadKind);

            // Applied again, nothing changes.
            Assert.Equal((ScanQualitySettingChanges)0, request.ApplyScanQualityJobSettings(job));

            // A copy compares equal; mono off with colour on falls back to colour.
            var copy = new LantavoScanRequest();
            copy.UpdateFrom(request);
            Assert.True(copy.FilterChainMono.ContentEquals(request.FilterChainMono));
            job.BlackAndWhiteOrGrayActive = false;
            job.ColorActive = true;
            // The call returns true because the colour mode changed.
            Assert.True(copy.UpdateColorModeFromScanQualityJobSettings(job));
            Assert.Equal(ColorMode.Color, copy.ColorMode);
            job.ColorActive = false;
            // With neither colour nor mono active, there is no mode to take, and the call throws.
            Assert.Throws<InvalidOperationException>(() => request.UpdateColorModeFromScanQualityJobSettings(job));
        }
    }
}
