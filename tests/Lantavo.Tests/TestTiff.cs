/*
 * Writes a TIFF file with LibTiff.Net, one directory per page, each holding 8-bit RGB pixels in
 * contiguous order. Every pixel's color comes from the caller's callback, and rows are written one
 * scanline at a time. The file name is returned so a caller can write and use the file in one
 * expression.
 */
using BitMiracle.LibTiff.Classic;

namespace Lantavo.Tests
{
    /// <summary>
    /// Writes the RGB TIFF files the tests scan, process and render.
    /// </summary>
    internal static class TestTiff
    {
        /// <summary>
        /// Writes an RGB TIFF whose pixels come from color(page, x, y); a dpi of 0 leaves out the
        /// resolution tags.
        /// </summary>
        public static string Write(string fileName, int width, int height, double dpi, int pages, Func<int, int, int, (byte R, byte G, byte B)> color)
        {
            using (Tiff tiff = Tiff.Open(fileName, "w"))
            {
                for (int page = 0; page < pages; page++)
                {
                    // The tags are set again for each page, because every directory carries its
                    // own tags.
                    tiff.SetField(TiffTag.IMAGEWIDTH, width);
                    tiff.SetField(TiffTag.IMAGELENGTH, height);
                    tiff.SetField(TiffTag.SAMPLESPERPIXEL, 3);
                    tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
                    tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
                    tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                    if (dpi > 0)
                    {
                        // The same dpi is used for both axes.
                        tiff.SetField(TiffTag.XRESOLUTION, dpi);
                        tiff.SetField(TiffTag.YRESOLUTION, dpi);
                        tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                    }
                    // Three bytes per pixel in one buffer reused for every row; a width of 10
                    // gives 30 bytes.
                    var line = new byte[width * 3];
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            (line[x * 3], line[(x * 3) + 1], line[(x * 3) + 2]) = color(page, x, y);
                        }

                        tiff.WriteScanline(line, y);
                    }

                    // WriteDirectory ends the page, so the next SetField calls start a new one.
                    tiff.WriteDirectory();
                }
            }

            return fileName;
        }
    }
}
