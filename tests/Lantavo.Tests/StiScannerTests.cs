using System.Collections.ObjectModel;
using BitMiracle.LibTiff.Classic;
using De.Lantavo.Common.Model;
using De.Lantavo.RenteLor;
using De.Lantavo.Scanner;
using DORRELOR.BoundaryContracts.Presets;
using JalroVel;
using Lantavo.Stubs.Sti;
using Xunit;

namespace Lantavo.Tests
{
    /// <summary>
    /// The K121/K129 scanner over STI (De.Lantavo.RenteLor), against the simulated scanner
    /// of stubs/LantavoStiStandIn.
    /// </summary>
    [Collection("Scan folder")]
    public class StiScannerTests : IDisposable
    {
        /// <summary>
        /// The deadline for every WaitFor poll.
        /// </summary>
        private static readonly TimeSpan Patience = TimeSpan.FromSeconds(30);

        private readonly string _folder = Directory.CreateTempSubdirectory("sti").FullName;

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void Inquiry_ReturnsVendorProductAndRevision()
        {
            var device = NewScanner("K129");

            // The first value is the STI result, 0 meaning success; the second holds a flag,
            // vendor, product and revision as given to NewScanner.
            var (stiResult, result) = new LantavoDorrelorStiScannerInquiry(device, 0, null).Inquiry();

            Assert.Equal(0, stiResult);
            Assert.Equal((true, "DORRELOR", "K129", "2.10"), result);
        }

        [Fact]
        public async Task Scan_K121ThroughTheScanServiceWritesThePageToTheTiff()
        {
            var device = NewScanner("K121");
            // StiDevices is static, so this factory stays in place for later tests that do not set
            // their own.
            LantavoDorrelorScannerManager.StiDevices = () => new IStiDevice[] { NewScanner("K129"), device };
            using var scanService = new LantavoScanCoreLocal();
            var description = NewDescription("K121");
            (description.Gamma.Value, description.Gamma.Slope) = (2.2, 4.5);
            var gamma = LantavoGammaHelper.CreateGammaTable(LantavoGammaType.Gamma, 2.2, 4.5);
            await scanService.SetActiveScanner(description);

            var request = new LantavoScanRequestLow { DoAutomaticHeight = false, OutputResolution = 100 };
            request.ScanSize.Height = 50;
            request.ScannerSpecific.DorrelorScanOriginalType = DorrelorScanOriginalType.Photo;
            Assert.True(await scanService.SetScanRequest(request));
            // The wait also stops on ErrorOccurred, so a failed scan ends quickly and then fails
            // the ScanSuccessful check.
            Assert.True(await WaitFor(() => scanService.RetrieveState() is LantavoScanState.Scanned or LantavoScanState.ErrorOccurred));

            var result = scanService.RetrieveScanResult();
            try
            {
                Assert.True(result.ScanSuccessful);
                Assert.Equal((240u, 120u, 100.0), (result.WidthPixel, result.LengthPixel, result.HorizontalResolutionDpi));
                using var tiff = Tiff.Open(result.FullFileName, "r");
                var line = new byte[240 * 3];
                foreach (var y in new[] { 0, 77, 119 })
                {
                    tiff.ReadScanline(line, y);
                    foreach (var x in new[] { 0, 131, 239 })
                    {
                        // each channel through the description's gamma, as the stand-in scanner applies the table sent to it
                        Assert.Equal(new[] { x, y, 200 }.Select(v => gamma[v * 1023 / 255]), line[(3 * x)..(3 * x + 3)]);
                    }
                }
            }
            finally
            {
                File.Delete(result.FullFileName);
            }
        }

        [Fact]
        public async Task ScanService_ReportsTheDeviceFirmwareAndStartsLightNormalization()
        {
            var device = NewScanner("K129");
            LantavoDorrelorScannerManager.StiDevices = () => new IStiDevice[] { device };
            using var scanService = new LantavoScanCoreLocal();
            await scanService.SetActiveScanner(NewDescription("K129"));

            // The device's "2.10" replaces the "1.00" from the description once the device has
            // been read.
            Assert.True(await WaitFor(() => scanService.RetrieveScannerInformation().FirmwareVersion == "2.10"));
            Assert.True(scanService.LightNormalization());
            // Light normalization is the white level correction, operation mode 2.
            Assert.True(await WaitFor(() => device.LastOperationMode == 2));
        }

        [Fact]
        public void BringWindowParameterIntoRange_KeepsTheWindowOnTheScannerAsSetWindowDemands()
        {
            int resolutionX = 600, resolutionY = 600, brightness = 9, contrast = 4, sharpness = 2;
            // upperLeftY starts 100 units short of the vertical maximum, with length 1200, so the
            // window runs past the scanner's end.
            uint upperLeftX = 0, upperLeftY = LantavoDorrelorStiScannerHighLevel.VERTICAL_SCANNER_UNIT_MAX - 100, width = 24000, length = 1200;
            byte documentType = LantavoDorrelorStiScannerHighLevel.WINDOW_DOCUMENT_TYPE_ISO;

            LantavoDorrelorStiScannerHighLevel.BringWindowParameterIntoRange(ref resolutionX, ref resolutionY, ref upperLeftX, ref upperLeftY, ref width, ref length, ref brightness, ref contrast, ref sharpness, ref documentType);

            // The window is moved up so it ends exactly at VERTICAL_SCANNER_UNIT_MAX.
            Assert.Equal(LantavoDorrelorStiScannerHighLevel.VERTICAL_SCANNER_UNIT_MAX - length, upperLeftY);
            var scanner = new LantavoDorrelorStiScannerHighLevel(NewScanner("K121"), NewDescription("K121"), null);
            int SetWindow() => scanner.SetWindow(resolutionX, resolutionY, upperLeftX, upperLeftY, width, length, brightness, contrast, LantavoDorrelorColorMode.Gray, documentType, 0, 0, false, false, sharpness, LantavoDorrelorReadKind.PhotoMode, LantavoDorrelorOpticalAdjust.PerformNever, false, false, false);
            Assert.Equal(0, SetWindow());

            // At 100 dpi a window twice the scanner's width still passes the pixel check: SetWindow
            // refuses it, and BringWindowParameterIntoRange narrows it to the scanner.
            resolutionX = resolutionY = 100;
            upperLeftX = upperLeftY = 0;
            // The width is twice the horizontal maximum.
            width = 2 * LantavoDorrelorStiScannerHighLevel.HORIZONTAL_SCANNER_UNIT_MAX;
            Assert.Throws<ArgumentException>(() => SetWindow());
            LantavoDorrelorStiScannerHighLevel.BringWindowParameterIntoRange(ref resolutionX, ref resolutionY, ref upperLeftX, ref upperLeftY, ref width, ref length, ref brightness, ref contrast, ref sharpness, ref documentType);
            Assert.Equal(0, SetWindow());
        }

        [Fact]
        public void HighLevel_RetriesWhileTheScannerReportsBusy()
        {
            var device = NewScanner("K121");
            var scanner = new LantavoDorrelorStiScannerHighLevel(device, NewDescription("K121"), null);
            Assert.Equal(0, scanner.Initialize().Item1);

            device.BusyAnswers = 2;
            var (err, documentSize) = scanner.ReadDocumentSizeData();

            // BusyAnswers back at 0 shows that both busy answers were used up by retries, and the
            // call still returns 0.
            Assert.Equal((0, 0), (err, device.BusyAnswers));
            Assert.True(documentSize.Item2);
            Assert.Equal(LantavoDetailedError.NoSense, scanner.GetCurrentDetailedError());
        }

        private LantavoStiStandInScanner NewScanner(string model)
        {
            return new LantavoStiStandInScanner(model, "DORRELOR", model, "2.10", WriteImage(240, 120, 100));
        }

        /// <summary>
        /// A K121 on STI interface version 2, a K129 on version 1.
        /// </summary>
        private static LantavoScannerInfoNG NewDescription(string model)
        {
            return new LantavoScannerInfoNG("DORRELOR", model, 1, model, model == "K121" ? LantavoDorrelorStiDeviceType.K121 : LantavoDorrelorStiDeviceType.K129, model, null,
                914.4, model == "K121" ? 2 : 1, 64, LantavoDorrelorOriginalFormat.Iso, LantavoGammaType.Gamma, 1.0, 1.0, 50, default(LantavoScannerIconKey), 600, 100, 600,
                100, 914.4, 100, 15000, null, null, "1.00", "1.00", "1.00", new LantavoWidthsTable(), new ReadOnlyCollection<LantavoNamedWidthsTable>(new List<LantavoNamedWidthsTable>()))
            {
                // The description's firmware "1.00" differs from the device's "2.10", so a test
                // can tell which one is reported.
                FirmwareVersion = "1.00"
            };
        }

        /// <summary>
        /// Polls every 20 ms and returns false once Patience has passed.
        /// </summary>
        private static async Task<bool> WaitFor(Func<bool> condition)
        {
            var end = DateTime.UtcNow + Patience;
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                {
                    return false;
                }
                await Task.Delay(20);
            }
            return true;
        }

        /// <summary>
        /// Writes an RGB TIFF whose pixel (x, y) is (x, y, 200).
        /// </summary>
        private string WriteImage(int width, int height, double dpi)
        {
            // The casts to byte keep x and y unchanged for the 240 x 120 page, since both stay
            // below 256.
            return TestTiff.Write(Path.Combine(_folder, "page.tif"), width, height, dpi, 1, (page, x, y) => ((byte)x, (byte)y, (byte)200));
        }
    }
}
