using System;
using BitMiracle.LibTiff.Classic;
using De.Lantavo.Common;
using De.Lantavo.RenteLor;

namespace De.Lantavo.ScanCommon
{
    /// <summary>
    /// The demo scanner's page: the description's image (a TIFF) as an RGBA raster, centred on the
    /// scanner width, and the scan window laid over it. Window values are in inches from the
    /// scanner's left edge and the page's top; a window height of 0 runs to the end of the page.
    /// </summary>
    public class LantavoDemoScannerImageContext : IDisposable
    {
        private const double _defaultImageDpi = 100.0;

        private int[] _raster;
        private int _imageWidth;
        private int _imageHeight;
        private double _imageDpiX;
        private double _imageDpiY;
        private double _imageXOffsetInch;

        public double TotalWidthInch { get; set; }

        public int WindowResolutionX { get; set; }

        public int WindowResolutionY { get; set; }

        public double WindowWidthInch { get; set; }

        public double WindowHeightInch { get; set; }

        public double WindowXOffsetInch { get; set; }

        public double WindowYOffsetInch { get; set; }

        public double ClippedImageXOffsetInch { get; private set; }

        public double ClippedImageWidthInch { get; private set; }

        public int CurrentWindowRow { get; private set; }

        public int WindowWidth => LantavoDorrelorScannerHelper.InchToPixelInt(WindowWidthInch, WindowResolutionX);

        /// <summary>
        /// The rows of the window; with a window height of 0, the rows up to the end of the page.
        /// </summary>
        public int WindowHeight
        {
            get
            {
                var heightInch = WindowHeightInch > 0 ? WindowHeightInch : Math.Max(0.0, (_imageHeight / _imageDpiY) - WindowYOffsetInch);
                return LantavoDorrelorScannerHelper.InchToPixelInt(heightInch, WindowResolutionY);
            }
        }

        /// <summary>
        /// Reads the image; false if it cannot be read. The resolution tags default to 100 dpi.
        /// </summary>
        public bool OpenImage(string fileName)
        {
            CloseImage();
            try
            {
                using (var tiff = Tiff.Open(fileName, "r"))
                {
                    if (tiff == null)
                    {
                        return false;
                    }
                    _imageWidth = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                    _imageHeight = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                    _imageDpiX = tiff.GetField(TiffTag.XRESOLUTION)?[0].ToDouble() ?? _defaultImageDpi;
                    _imageDpiY = tiff.GetField(TiffTag.YRESOLUTION)?[0].ToDouble() ?? _imageDpiX;
                    var raster = new int[_imageWidth * _imageHeight];
                    if (!tiff.ReadRGBAImage(_imageWidth, _imageHeight, raster))
                    {
                        return false;
                    }
                    _raster = raster;
                    return true;
                }
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceExceptionMessageAndType(ex);
                return false;
            }
        }

        public void CloseImage()
        {
            _raster = null;
        }

        /// <summary>
        /// Centres the image on the scanner width and clips it to that width.
        /// </summary>
        public void CalculateImageXOffset()
        {
            var imageWidthInch = _imageWidth / _imageDpiX;
            _imageXOffsetInch = (TotalWidthInch - imageWidthInch) / 2.0;
            ClippedImageXOffsetInch = Math.Max(0.0, _imageXOffsetInch);
            ClippedImageWidthInch = Math.Min(imageWidthInch, TotalWidthInch);
        }

        public void ResetCurrentWindowRow()
        {
            CurrentWindowRow = 0;
        }

        /// <summary>
        /// Moves to the next window row; true once the last row has been delivered.
        /// </summary>
        public bool UpdateCurrentWindowRow()
        {
            CurrentWindowRow++;
            return CurrentWindowRow >= WindowHeight;
        }

        /// <summary>
        /// The RGBA value (red in the low byte) under a window pixel; white outside the page.
        /// </summary>
        public int GetRasterDataOfWindowPixel(int row, int column)
        {
            var x = (int)Math.Floor(((WindowXOffsetInch + ((column + 0.5) / WindowResolutionX)) - _imageXOffsetInch) * _imageDpiX);
            var y = (int)Math.Floor((WindowYOffsetInch + ((row + 0.5) / WindowResolutionY)) * _imageDpiY);
            if (_raster == null || x < 0 || y < 0 || x >= _imageWidth || y >= _imageHeight)
            {
                return -1;
            }
            // The raster holds the bottom row first.
            return _raster[((_imageHeight - 1 - y) * _imageWidth) + x];
        }

        public void Dispose()
        {
            CloseImage();
        }
    }
}
