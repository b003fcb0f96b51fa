/*
 * Reads a TIFF file, shrinks it to a requested width with the same factor on both axes, and writes
 * an uncompressed 8-bit RGB TIFF. The whole source is first read into an RGBA raster, then fed row
 * by row into LantavoImageScaling, whose AddSourceRow and Finalize decide when a destination row
 * is ready; rows are written with consecutive scanline indices. A requested width larger than the
 * source, or a failed raster read, is traced and ends the method before the destination file is
 * opened.
 */
using System;
using BitMiracle.LibTiff.Classic;
using De.Lantavo.Common;

namespace De.Lantavo.RenteLor
{
    public static class LantavoFileImageScaling
    {
        public static void LantavoTiffImageScaling(string fileNameSource, string fileNameDestination, int widthDestination)
        {
            if (string.IsNullOrWhiteSpace(fileNameSource)) throw new ArgumentException("String is null, empty, or consists only of white-space characters.", nameof(fileNameSource));
            if (string.IsNullOrWhiteSpace(fileNameDestination)) throw new ArgumentException("String is null, empty, or consists only of white-space characters.", nameof(fileNameDestination));
            if (widthDestination <= 0) throw new ArgumentException("Value is equal or smaller 0", nameof(widthDestination));

            using (var tiffSource = Tiff.Open(fileNameSource, "r"))
            {
                var widthSource = tiffSource.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                // Equal widths pass on to the scaler; only enlarging is refused here.
                if (widthDestination > widthSource)
                {
                    LantavoTracer.TraceInfo("Could not create image; requested width is too large");
                    return;
                }

                var heightSource = tiffSource.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                // When GetField returns null for a missing tag, the null-conditional yields null,
                // and no resolution is written for that axis later.
                var destinationXDpi = tiffSource.GetField(TiffTag.XRESOLUTION)?[0].ToDouble();
                var destinationYDpi = tiffSource.GetField(TiffTag.YRESOLUTION)?[0].ToDouble();

                // One packed int per pixel; ReadRGBAImage fills this raster with its origin at the
                // lower-left corner, so rows are stored bottom-up.
                var rasterSource = new int[heightSource * widthSource];
                if (!tiffSource.ReadRGBAImage(widthSource, heightSource, rasterSource))
                {
                    LantavoTracer.TraceInfo("Could not read image");
                    return;
                }

                var scaling = new LantavoImageScaling(LantavoDorrelorColorMode.Color, widthSource, widthDestination);
                var scalingFactor = scaling.ReductionFactor;
                // Resolution drops with the pixel count so the physical size stays the same, e.g.
                // 300 dpi at a reduction factor of 2 gives 150 dpi; a null dpi stays null.
                var resultXResolution = destinationXDpi / scalingFactor;
                var resultYResolution = destinationYDpi / scalingFactor;

                using (var tiffDestination = Tiff.Open(fileNameDestination, "w"))
                {
                    tiffDestination.SetField(TiffTag.IMAGEWIDTH, new object[] { widthDestination });
                    // The height is not known in advance because the scaler decides how many rows
                    // it emits; rows are added by WriteScanline below.
                    tiffDestination.SetField(TiffTag.IMAGELENGTH, new object[] { 0 });
                    tiffDestination.SetField(TiffTag.SAMPLESPERPIXEL, new object[] { 3 });
                    tiffDestination.SetField(TiffTag.BITSPERSAMPLE, new object[] { 8 });
                    tiffDestination.SetField(TiffTag.ORIENTATION, new object[] { Orientation.TOPLEFT });
                    if (resultXResolution.HasValue) tiffDestination.SetField(TiffTag.XRESOLUTION, new object[] { resultXResolution.Value });
                    if (resultYResolution.HasValue) tiffDestination.SetField(TiffTag.YRESOLUTION, new object[] { resultYResolution.Value });
                    tiffDestination.SetField(TiffTag.RESOLUTIONUNIT, new object[] { ResUnit.INCH });
                    tiffDestination.SetField(TiffTag.PLANARCONFIG, new object[] { PlanarConfig.CONTIG });
                    tiffDestination.SetField(TiffTag.PHOTOMETRIC, new object[] { Photometric.RGB });
                    tiffDestination.SetField(TiffTag.COMPRESSION, new object[] { Compression.NONE });
                    tiffDestination.SetField(TiffTag.FILLORDER, new object[] { FillOrder.MSB2LSB });

                    // Reused buffer holding one source row as R,G,B bytes, the layout the scaler
                    // copies directly in Color mode.
                    var sourceRow = new byte[widthSource * 3];
                    int relativeRow = 0;
                    int absoluteRow = 0;
                    int destinationRow = 0;
                    for (var row = 0; row < heightSource; row++)
                    {
                        absoluteRow = 0;
                        // Raster index of the row to read, counted from the bottom so that output
                        // row 0 is the top of the image.
                        relativeRow = (heightSource - 1 - row) * widthSource;
                        for (var column = 0; column < widthSource; column++)
                        {
                            var fullValue = rasterSource[relativeRow++];
                            // The packed value holds red in the low byte, then green and blue; the
                            // alpha in the top byte is dropped.
                            sourceRow[absoluteRow++] = (byte)(fullValue & 0xFF);
                            sourceRow[absoluteRow++] = (byte)((fullValue >> 8) & 0xFF);
                            sourceRow[absoluteRow++] = (byte)((fullValue >> 16) & 0xFF);
                        }

                        // AddSourceRow returns true when it has completed a destination row;
                        // ImageRowDestination returns a buffer the scaler reuses, so it is written
                        // at once.
                        if (scaling.AddSourceRow(sourceRow)) tiffDestination.WriteScanline(scaling.ImageRowDestination, destinationRow++);
                    }

                    // Finalize emits the rows whose centre lies inside the source but whose filter
                    // window reached past the last row, and returns false once none remain.
                    while (scaling.Finalize())
                    {
                        tiffDestination.WriteScanline(scaling.ImageRowDestination, destinationRow++);
                    }
                }
            }
        }
    }
}
