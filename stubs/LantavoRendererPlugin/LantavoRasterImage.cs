// Part of the renderer plug-in stand-in (see LantavoRendererFactory.cs): an RGB raster read from
// and written to TIFF through BitMiracle.LibTiff.NET.
using System;
using System.IO;
using BitMiracle.LibTiff.Classic;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine.Renderer
{
    /// <summary>
    /// An 8-bit RGB raster with its resolution.
    /// </summary>
    public sealed class LantavoRasterImage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoRasterImage"/> class, white.
        /// </summary>
        public LantavoRasterImage(int width, int height, double dpiX, double dpiY)
        {
            Width = width;
            Height = height;
            DpiX = dpiX;
            DpiY = dpiY;
            Rgb = new byte[width * height * 3];
            Array.Fill(Rgb, (byte)255);
        }

        public int Width { get; }

        public int Height { get; }

        public double DpiX { get; set; }

        public double DpiY { get; set; }

        /// <summary>
        /// Gets the pixels, three bytes each, row by row from the top left.
        /// </summary>
        public byte[] Rgb { get; }

        /// <summary>
        /// Gets the grey value of a pixel.
        /// </summary>
        public byte Grey(int x, int y)
        {
            int i = ((y * Width) + x) * 3;
            return (byte)(((Rgb[i] * 299) + (Rgb[i + 1] * 587) + (Rgb[i + 2] * 114)) / 1000);
        }

        /// <summary>
        /// Tells whether a file is a TIFF file.
        /// </summary>
        public static bool IsTiff(string fileName)
        {
            var head = new byte[4];
            using (var stream = File.OpenRead(fileName))
            {
                stream.ReadExactly(head, 0, Math.Min(4, (int)stream.Length));
            }

            return (head[0] == 'I' && head[1] == 'I' && head[2] == 42) || (head[0] == 'M' && head[1] == 'M' && head[3] == 42);
        }

        /// <summary>
        /// Reads the size and resolution of every page of a TIFF file.
        /// </summary>
        public static LantavoRasterPageDetail[] ReadPageDetails(string fileName)
        {
            using (Tiff tiff = OpenForReading(fileName))
            {
                var pages = new LantavoRasterPageDetail[tiff.NumberOfDirectories()];
                for (short i = 0; i < pages.Length; i++)
                {
                    tiff.SetDirectory(i);
                    var resolution = ReadResolution(tiff);
                    pages[i] = new LantavoRasterPageDetail
                    {
                        PageIndex = i,
                        Resolution = resolution,
                        Size = new LantavoMillimeterSize
                        {
                            Width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt() * 25.4 / resolution.HorizontalDpi,
                            Height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt() * 25.4 / resolution.VerticalDpi
                        }
                    };
                }

                return pages;
            }
        }

        /// <summary>
        /// Reads one page of a TIFF file.
        /// </summary>
        public static LantavoRasterImage Load(string fileName, int pageIndex)
        {
            using (Tiff tiff = OpenForReading(fileName))
            {
                if (pageIndex < 0 || pageIndex >= tiff.NumberOfDirectories() || !tiff.SetDirectory((short)pageIndex))
                {
                    throw new ArgumentOutOfRangeException(nameof(pageIndex), pageIndex, "The file " + fileName + " has no such page.");
                }

                var resolution = ReadResolution(tiff);
                int width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                int height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                var raster = new int[width * height];
                if (!tiff.ReadRGBAImageOriented(width, height, raster, Orientation.TOPLEFT))
                {
                    throw new InvalidDataException("The page " + pageIndex + " of " + fileName + " cannot be read.");
                }

                var image = new LantavoRasterImage(width, height, resolution.HorizontalDpi, resolution.VerticalDpi);
                for (int i = 0; i < raster.Length; i++)
                {
                    image.Rgb[i * 3] = (byte)Tiff.GetR(raster[i]);
                    image.Rgb[(i * 3) + 1] = (byte)Tiff.GetG(raster[i]);
                    image.Rgb[(i * 3) + 2] = (byte)Tiff.GetB(raster[i]);
                }

                return image;
            }
        }

        private static Tiff OpenForReading(string fileName)
        {
            return Tiff.Open(fileName, "r") ?? throw new InvalidDataException(fileName + " is no readable TIFF file.");
        }

        private static LantavoResolution ReadResolution(Tiff tiff)
        {
            // Without resolution tags TIFF readers take 72 dpi; centimeter units are converted.
            FieldValue[] x = tiff.GetField(TiffTag.XRESOLUTION);
            FieldValue[] y = tiff.GetField(TiffTag.YRESOLUTION);
            FieldValue[] unit = tiff.GetField(TiffTag.RESOLUTIONUNIT);
            double factor = unit != null && unit[0].ToInt() == (int)ResUnit.CENTIMETER ? 2.54 : 1.0;
            return new LantavoResolution
            {
                HorizontalDpi = x != null && x[0].ToFloat() > 0 ? x[0].ToFloat() * factor : 72.0,
                VerticalDpi = y != null && y[0].ToFloat() > 0 ? y[0].ToFloat() * factor : 72.0
            };
        }

        /// <summary>
        /// Cuts out a rectangle given in millimeters; it is clipped to the image and keeps at least one pixel.
        /// </summary>
        public LantavoRasterImage Crop(LantavoMillimeterRectangle rectangle)
        {
            int left = ToPixel(rectangle.Position.Left, DpiX, Width - 1);
            int top = ToPixel(rectangle.Position.Top, DpiY, Height - 1);
            int right = Math.Max(left + 1, ToPixel(rectangle.Position.Left + rectangle.Size.Width, DpiX, Width));
            int bottom = Math.Max(top + 1, ToPixel(rectangle.Position.Top + rectangle.Size.Height, DpiY, Height));
            return Crop(left, top, right - left, bottom - top);
        }

        private static int ToPixel(double millimeter, double dpi, int maximum)
        {
            return Math.Clamp((int)Math.Round(millimeter * dpi / 25.4), 0, maximum);
        }

        /// <summary>
        /// Cuts out a rectangle given in pixels.
        /// </summary>
        public LantavoRasterImage Crop(int left, int top, int width, int height)
        {
            var result = new LantavoRasterImage(width, height, DpiX, DpiY);
            for (int y = 0; y < height; y++)
            {
                Array.Copy(Rgb, (((top + y) * Width) + left) * 3, result.Rgb, y * width * 3, width * 3);
            }

            return result;
        }

        /// <summary>
        /// Scales to a new pixel size, sampling the nearest pixel; the resolution scales along.
        /// </summary>
        public LantavoRasterImage Resize(int width, int height)
        {
            var result = new LantavoRasterImage(Math.Max(1, width), Math.Max(1, height), DpiX * width / Width, DpiY * height / Height);
            for (int y = 0; y < result.Height; y++)
            {
                int sourceY = Math.Min(Height - 1, (int)((y + 0.5) * Height / result.Height));
                for (int x = 0; x < result.Width; x++)
                {
                    int sourceX = Math.Min(Width - 1, (int)((x + 0.5) * Width / result.Width));
                    Array.Copy(Rgb, ((sourceY * Width) + sourceX) * 3, result.Rgb, ((y * result.Width) + x) * 3, 3);
                }
            }

            return result;
        }

        /// <summary>
        /// Turns the image clockwise by a right angle.
        /// </summary>
        public LantavoRasterImage Rotate(LantavoRotation rotation)
        {
            if (rotation == LantavoRotation._0)
            {
                return this;
            }

            bool swap = rotation != LantavoRotation._180;
            var result = swap ? new LantavoRasterImage(Height, Width, DpiY, DpiX) : new LantavoRasterImage(Width, Height, DpiX, DpiY);
            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    int targetX = rotation == LantavoRotation._90 ? Height - 1 - y : rotation == LantavoRotation._180 ? Width - 1 - x : y;
                    int targetY = rotation == LantavoRotation._90 ? x : rotation == LantavoRotation._180 ? Height - 1 - y : Width - 1 - x;
                    Array.Copy(Rgb, ((y * Width) + x) * 3, result.Rgb, ((targetY * result.Width) + targetX) * 3, 3);
                }
            }

            return result;
        }

        /// <summary>
        /// Mirrors the image left to right.
        /// </summary>
        public void MirrorHorizontally()
        {
            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width / 2; x++)
                {
                    for (int c = 0; c < 3; c++)
                    {
                        int a = (((y * Width) + x) * 3) + c;
                        int b = (((y * Width) + (Width - 1 - x)) * 3) + c;
                        (Rgb[a], Rgb[b]) = (Rgb[b], Rgb[a]);
                    }
                }
            }
        }

        /// <summary>
        /// Inverts every pixel.
        /// </summary>
        public void Invert()
        {
            for (int i = 0; i < Rgb.Length; i++)
            {
                Rgb[i] = (byte)(255 - Rgb[i]);
            }
        }

        /// <summary>
        /// Writes the image as an RGB TIFF page; with append it is added as a further page.
        /// </summary>
        public void Save(string fileName, bool append)
        {
            Write(fileName, append, 3, 8, Photometric.RGB, y =>
            {
                var line = new byte[Width * 3];
                Array.Copy(Rgb, y * Width * 3, line, 0, line.Length);
                return line;
            });
        }

        /// <summary>
        /// Writes a black and white TIFF page, one bit a pixel, 1 being black.
        /// </summary>
        public void SaveBitonal(string fileName, bool[] black)
        {
            Write(fileName, false, 1, 1, Photometric.MINISWHITE, y =>
            {
                var line = new byte[(Width + 7) / 8];
                for (int x = 0; x < Width; x++)
                {
                    if (black[(y * Width) + x])
                    {
                        line[x / 8] |= (byte)(0x80 >> (x % 8));
                    }
                }

                return line;
            });
        }

        private void Write(string fileName, bool append, int samples, int bits, Photometric photometric, Func<int, byte[]> line)
        {
            using (Tiff tiff = Tiff.Open(fileName, append && File.Exists(fileName) ? "a" : "w") ?? throw new IOException("Cannot write " + fileName))
            {
                tiff.SetField(TiffTag.IMAGEWIDTH, Width);
                tiff.SetField(TiffTag.IMAGELENGTH, Height);
                tiff.SetField(TiffTag.SAMPLESPERPIXEL, samples);
                tiff.SetField(TiffTag.BITSPERSAMPLE, bits);
                tiff.SetField(TiffTag.PHOTOMETRIC, photometric);
                tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                tiff.SetField(TiffTag.ORIENTATION, Orientation.TOPLEFT);
                tiff.SetField(TiffTag.ROWSPERSTRIP, Height);
                tiff.SetField(TiffTag.XRESOLUTION, DpiX);
                tiff.SetField(TiffTag.YRESOLUTION, DpiY);
                tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                for (int y = 0; y < Height; y++)
                {
                    tiff.WriteScanline(line(y), y);
                }

                tiff.WriteDirectory();
            }
        }
    }
}
