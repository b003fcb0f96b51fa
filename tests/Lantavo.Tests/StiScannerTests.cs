using BitMiracle.LibTiff.Classic;
using De.Lantavo.RenteLor;
using Lantavo.Stubs.Sti;
using Xunit;

namespace Lantavo.Tests
{
    /// <summary>
    /// Jobs S4-S6: the K121/K129 scanner over STI (De.Lantavo.RenteLor), against the simulated scanner
    /// of stubs/LantavoStiStandIn.
    /// </summary>
    public class StiScannerTests : IDisposable
    {
        private readonly string _folder = Directory.CreateTempSubdirectory("sti").FullName;

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void Inquiry_ReturnsVendorProductAndRevision()
        {
            var device = NewScanner("K129");

            var (stiResult, result) = new LantavoDorrelorStiScannerInquiry(device, 0, null).Inquiry();

            Assert.Equal(0, stiResult);
            Assert.Equal((true, "DORRELOR", "K129", "2.10"), result);
        }

        private LantavoStiStandInScanner NewScanner(string model)
        {
            return new LantavoStiStandInScanner(model, "DORRELOR", model, "2.10", WriteImage(240, 120, 100));
        }

        /// <summary>
        /// Writes an RGB TIFF whose pixel (x, y) is (x, y, 200).
        /// </summary>
        private string WriteImage(int width, int height, double dpi)
        {
            var fileName = Path.Combine(_folder, "page.tif");
            using var tiff = Tiff.Open(fileName, "w");
            tiff.SetField(TiffTag.IMAGEWIDTH, width);
            tiff.SetField(TiffTag.IMAGELENGTH, height);
            tiff.SetField(TiffTag.SAMPLESPERPIXEL, 3);
            tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
            tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
            tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
            tiff.SetField(TiffTag.XRESOLUTION, dpi);
            tiff.SetField(TiffTag.YRESOLUTION, dpi);
            tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
            var line = new byte[width * 3];
            for (var y = 0; y < height; y++)
            {
                for (var x = 0; x < width; x++)
                {
                    line[3 * x] = (byte)x;
                    line[3 * x + 1] = (byte)y;
                    line[3 * x + 2] = 200;
                }
                tiff.WriteScanline(line, y);
            }
            return fileName;
        }
    }
}
