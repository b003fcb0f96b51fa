// Part of the renderer plug-in stand-in (see LantavoRendererFactory.cs): the core running the jobs.
using System;
using System.IO;
using System.Linq;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine.Renderer
{
    /// <summary>
    /// Runs the graphics jobs on TIFF files, and size detection and page split on DSC PostScript files.
    /// </summary>
    public sealed class LantavoRendererCore : ILantavoGraphicsEngineCore
    {
        /// <summary>
        /// Lines of streamed preview data sent in one block.
        /// </summary>
        private const int LinesPerBlock = 16;

        private readonly string _dataPath;
        private volatile bool _interrupted;

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoRendererCore"/> class.
        /// </summary>
        /// <param name="dataPath">The data path; prints are spooled below it.</param>
        public LantavoRendererCore(string dataPath)
        {
            _dataPath = dataPath;
        }

        /// <inheritdoc/>
        public void InterruptCurrentAction()
        {
            _interrupted = true;
        }

        /// <inheritdoc/>
        public LantavoFileDetail GetFileDetail(LantavoGffCommandParameterSizeDetect commandParameterSizeDetect, EventHandler<LantavoFileDetailDetectEventArgs> sizeDetectInitEventHandler, EventHandler<LantavoFileDetailDetectEventArgs> sizeDetectFinishedEventHandler, EventHandler<LantavoPageDetailDetectEventArgs> sizeDetectPageFinishedEventHandler)
        {
            string fileName = commandParameterSizeDetect.InputFile;
            LantavoPageDetail[] pages;
            var detail = new LantavoFileDetail { OriginalFileName = fileName };
            if (LantavoRasterImage.IsTiff(fileName))
            {
                detail.FileType = LantavoFileType.PageImage;
                pages = LantavoRasterImage.ReadPageDetails(fileName);
            }
            else if (LantavoDscDocument.IsPostscript(fileName))
            {
                detail.FileType = LantavoFileType.Postscript;
                var document = LantavoDscDocument.Load(fileName);
                pages = Enumerable.Range(0, document.PageCount).Select(i => new LantavoPageDetail { PageIndex = i, Size = document.PageSize(i) }).ToArray();
            }
            else
            {
                throw new InvalidDataException(fileName + " is neither a TIFF nor a PostScript file.");
            }

            detail.TotalNumberOfPages = pages.Length;
            object tag = commandParameterSizeDetect.Tag;
            sizeDetectInitEventHandler.Raise(this, new LantavoFileDetailDetectEventArgs(detail, tag, null));
            foreach (var page in pages)
            {
                sizeDetectPageFinishedEventHandler.Raise(this, new LantavoPageDetailDetectEventArgs(page, page.PageIndex, tag));
            }

            sizeDetectFinishedEventHandler.Raise(this, new LantavoFileDetailDetectEventArgs(detail, tag, null));
            return detail;
        }

        /// <inheritdoc/>
        public LantavoHistogram CreateHistogram(LantavoGffCommandParameterHistogram commandParameterHistogram, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
        {
            Start(commandParameterHistogram, progressEventHandler);
            var image = LantavoRasterImage.Load(commandParameterHistogram.InputFile, commandParameterHistogram.PageIndex).Crop(commandParameterHistogram.Rectangle);
            Report(commandParameterHistogram, progressEventHandler, 50);
            var channels = new int[3, 256];
            bool lab = commandParameterHistogram.ColorSpace == LantavoColorManagementColorSpace.Lab;
            for (int i = 0; i < image.Rgb.Length; i += 3)
            {
                var value = lab ? ToLab(image.Rgb[i], image.Rgb[i + 1], image.Rgb[i + 2]) : new[] { image.Rgb[i], image.Rgb[i + 1], image.Rgb[i + 2] };
                for (int c = 0; c < 3; c++)
                {
                    channels[c, value[c]]++;
                }
            }

            LantavoHistogram histogram;
            LantavoHistogramChannel[] targets;
            if (lab)
            {
                var labHistogram = new LantavoHistogramLab();
                targets = new[] { labHistogram.LChannel, labHistogram.AChannel, labHistogram.BChannel };
                histogram = labHistogram;
            }
            else
            {
                var rgbHistogram = new LantavoHistogramRgb();
                targets = new[] { rgbHistogram.RedChannel, rgbHistogram.GreenChannel, rgbHistogram.BlueChannel };
                histogram = rgbHistogram;
            }

            for (int c = 0; c < 3; c++)
            {
                targets[c].SetHistogramData(Enumerable.Range(0, 256).Where(v => channels[c, v] > 0).ToDictionary(v => (byte)v, v => channels[c, v]));
            }

            Report(commandParameterHistogram, progressEventHandler, 100);
            return histogram;
        }

        /// <summary>
        /// Converts sRGB (D65) to Lab: L scaled from 0..100 to 0..255, a and b offset by 128.
        /// </summary>
        private static byte[] ToLab(byte red, byte green, byte blue)
        {
            Func<byte, double> linear = v => v / 255.0 <= 0.04045 ? v / 255.0 / 12.92 : Math.Pow(((v / 255.0) + 0.055) / 1.055, 2.4);
            Func<double, double> f = t => t > 0.008856 ? Math.Cbrt(t) : (7.787 * t) + (16.0 / 116.0);
            double r = linear(red), g = linear(green), b = linear(blue);
            double x = f(((0.4124 * r) + (0.3576 * g) + (0.1805 * b)) / 0.95047);
            double y = f((0.2126 * r) + (0.7152 * g) + (0.0722 * b));
            double z = f(((0.0193 * r) + (0.1192 * g) + (0.9505 * b)) / 1.08883);
            Func<double, byte> clamp = v => (byte)Math.Clamp(Math.Round(v), 0, 255);
            return new[] { clamp(((116 * y) - 16) * 2.55), clamp((500 * (x - y)) + 128), clamp((200 * (y - z)) + 128) };
        }

        /// <inheritdoc/>
        public void CreatePreviewByFile(LantavoGffCommandParameterPreview commandParameterPreview, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
        {
            Start(commandParameterPreview, progressEventHandler);
            LoadArea(commandParameterPreview).Resize((int)commandParameterPreview.PreviewWidth, (int)commandParameterPreview.PreviewHeight).Save(commandParameterPreview.OutputFile, false);
            Report(commandParameterPreview, progressEventHandler, 100);
        }

        /// <inheritdoc/>
        public void CreatePreviewByFile(LantavoGffCommandParameterPreviewTiles commandParameterPreview, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
        {
            Start(commandParameterPreview, progressEventHandler);
            var preview = LoadArea(commandParameterPreview).Resize((int)commandParameterPreview.PreviewWidth, (int)commandParameterPreview.PreviewHeight);
            int done = 0;
            foreach (var tile in commandParameterPreview.Tiles)
            {
                if (_interrupted)
                {
                    return;
                }

                var rectangle = tile.Rectangle;
                int left = (int)Math.Clamp(rectangle.Left, 0, preview.Width - 1);
                int top = (int)Math.Clamp(rectangle.Top, 0, preview.Height - 1);
                var image = preview.Crop(left, top, (int)Math.Clamp(rectangle.Width, 1, preview.Width - left), (int)Math.Clamp(rectangle.Height, 1, preview.Height - top));
                if (tile.Scaling > 0 && tile.Scaling != 1)
                {
                    image = image.Resize((int)Math.Round(image.Width * tile.Scaling), (int)Math.Round(image.Height * tile.Scaling));
                }

                image.Save(tile.OutputFileName + "." + tile.OutputFileExtension.TrimStart('.'), false);
                Report(commandParameterPreview, progressEventHandler, 100.0 * ++done / commandParameterPreview.Tiles.Count);
            }
        }

        /// <inheritdoc/>
        public void CreatePreviewByFile(LantavoGffCommandParameterPreview commandParameterPreview, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler, uint dataWidth, EventHandler<LantavoGraphicDataReceivedEventArgs> dataReceivedEventHandler, EventHandler<LantavoGraphicDataInitEventArgs> dataInitEventHandler)
        {
            Start(commandParameterPreview, progressEventHandler);
            var area = LoadArea(commandParameterPreview);
            var image = area.Resize((int)dataWidth, (int)Math.Max(1, Math.Round((double)area.Height * dataWidth / area.Width)));
            var format = new LantavoGraphicsDataFormat { IsColor = false, BytesPerLine = dataWidth };
            format.Size.Width = image.Width;
            format.Size.Height = image.Height;
            format.Resolution.HorizontalDpi = image.DpiX;
            format.Resolution.VerticalDpi = image.DpiY;
            dataInitEventHandler.Raise(this, new LantavoGraphicDataInitEventArgs(format));

            // Grey lines go out in blocks; an interrupt ends the stream after the current block.
            for (int top = 0; top < image.Height && !_interrupted; top += LinesPerBlock)
            {
                int lines = Math.Min(LinesPerBlock, image.Height - top);
                var data = new byte[lines * image.Width];
                for (int y = 0; y < lines; y++)
                {
                    for (int x = 0; x < image.Width; x++)
                    {
                        data[(y * image.Width) + x] = image.Grey(x, top + y);
                    }
                }

                dataReceivedEventHandler.Raise(this, new LantavoGraphicDataReceivedEventArgs(data, top + lines == image.Height));
            }
        }

        /// <inheritdoc/>
        public void RunGraphicsEngineCallMultipagePs(LantavoGffCommandParameterMultipagePsSeparation commandParameter, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler, EventHandler<LantavoMultipagePsEventArgs> multipagePsEventHandler)
        {
            Start(commandParameter, progressEventHandler);
            string fileName = commandParameter.PrintObject.CoreDetail.LocalFileName;
            var document = LantavoDscDocument.Load(fileName);

            // The pages are written beside the file: name.page1.ps, name.page2.ps, ...
            for (int i = 0; i < document.PageCount && !_interrupted; i++)
            {
                string pageFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)), Path.GetFileNameWithoutExtension(fileName) + ".page" + (i + 1) + ".ps");
                document.WritePage(i, pageFile);
                multipagePsEventHandler.Raise(this, new LantavoMultipagePsEventArgs(pageFile, i));
                Report(commandParameter, progressEventHandler, 100.0 * (i + 1) / document.PageCount);
            }
        }

        /// <inheritdoc/>
        public LantavoPrinterReturnInfo RunGraphicsEnginePrint(LantavoGffCommandParameterPrint commandParameter, EventHandler<LantavoCostTrackingEventArgs> costTrackingEventHandler, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
        {
            Start(commandParameter, progressEventHandler);
            string spool = Path.Combine(_dataPath, "Spool");
            Directory.CreateDirectory(spool);
            var result = new LantavoPrinterReturnInfo();
            var printObjects = commandParameter.PrintTask.PrintObjects;
            foreach (var printObject in printObjects)
            {
                if (_interrupted)
                {
                    result.JobInterrupt = true;
                    break;
                }

                var image = RenderPrintObject(printObject);
                bool[] black = Dither(image);
                image.SaveBitonal(Path.Combine(spool, LantavoNewToolsPortable.InvariantFormat("{0}-{1}.tif", commandParameter.PrintTask.JobId, printObject.Id)), black);
                result.FinalPageCount++;
                var cost = new LantavoCostTrackingData
                {
                    Coverage = 100.0 * black.Count(x => x) / black.Length,
                    RollWidth = image.Width * 25.4 / image.DpiX,
                    RollHeight = image.Height * 25.4 / image.DpiY
                };
                costTrackingEventHandler.Raise(this, new LantavoCostTrackingEventArgs(cost, printObject.Id));
                Report(commandParameter, progressEventHandler, 100.0 * result.FinalPageCount / printObjects.Count);
            }

            return result;
        }

        /// <inheritdoc/>
        public void DoScanPostProcessing(LantavoGffCommandParameterScanProcessing commandParameter, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
        {
            Start(commandParameter, progressEventHandler);
            var image = LantavoRasterImage.Load(commandParameter.InputFileName, 0);
            var aoi = commandParameter.AreaOfInterest;
            if (aoi != null && aoi.IsAnythingSet())
            {
                image = image.Crop(new LantavoMillimeterSize { Width = image.Width * 25.4 / image.DpiX, Height = image.Height * 25.4 / image.DpiY }.ApplyRelativeRectangle(aoi));
            }

            var margins = commandParameter.Margins;
            if (margins != null && margins.IsAnythingSet())
            {
                var rectangle = new LantavoMillimeterRectangle(0, 0, image.Width * 25.4 / image.DpiX, image.Height * 25.4 / image.DpiY);
                rectangle.SubtractBorder(margins);
                image = image.Crop(rectangle);
            }

            var pixelSize = commandParameter.PixelSize;
            if (pixelSize != null && pixelSize.Width > 0 && pixelSize.Height > 0)
            {
                image = image.Resize((int)pixelSize.Width, (int)pixelSize.Height);
            }
            else if (commandParameter.ScalingFactor > 0 && commandParameter.ScalingFactor != 1)
            {
                image = image.Resize((int)Math.Round(image.Width * commandParameter.ScalingFactor), (int)Math.Round(image.Height * commandParameter.ScalingFactor));
            }

            if (commandParameter.DoHorizontalMirroring)
            {
                image.MirrorHorizontally();
            }

            if (commandParameter.DoInvert)
            {
                image.Invert();
            }

            SetResolution(image, commandParameter.Resolution);
            image.Save(commandParameter.OutputFileName, false);
            Report(commandParameter, progressEventHandler, 100);
        }

        /// <inheritdoc/>
        public void DoFileProcessing(LantavoGffCommandParameterFileProcessing commandParameter, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
        {
            Start(commandParameter, progressEventHandler);
            var image = LantavoRasterImage.Load(commandParameter.InputFileName, 0);
            if (commandParameter.Aoi != null)
            {
                image = image.Crop(commandParameter.Aoi);
            }

            image = image.Rotate(commandParameter.Rotation);
            var resolution = commandParameter.Resolution;
            if (resolution != null && resolution.HorizontalDpi > 0 && resolution.VerticalDpi > 0)
            {
                image = image.Resize((int)Math.Round(image.Width * resolution.HorizontalDpi / image.DpiX), (int)Math.Round(image.Height * resolution.VerticalDpi / image.DpiY));
            }

            if (commandParameter.DoDemoStamp)
            {
                // The demo mark: a grey band along the diagonal.
                int band = Math.Max(1, Math.Min(image.Width, image.Height) / 20);
                for (int y = 0; y < image.Height; y++)
                {
                    int x0 = y * image.Width / image.Height;
                    for (int x = Math.Max(0, x0 - band); x < Math.Min(image.Width, x0 + band); x++)
                    {
                        Array.Fill(image.Rgb, (byte)128, ((y * image.Width) + x) * 3, 3);
                    }
                }
            }

            image.Save(commandParameter.OutputFileName, commandParameter.DoAppend);
            Report(commandParameter, progressEventHandler, 100);
        }

        /// <inheritdoc/>
        public void DoDithering(LantavoGffCommandParameterDither commandParameter, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
        {
            Start(commandParameter, progressEventHandler);
            var image = RenderPrintObject(commandParameter.PrintObject);
            image.SaveBitonal(commandParameter.OutputFile, Dither(image));
            Report(commandParameter, progressEventHandler, 100);
        }

        /// <inheritdoc/>
        public void Dispose()
        {
        }

        private void Start(LantavoGffCommandParameter parameter, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler)
        {
            _interrupted = false;
            Report(parameter, progressEventHandler, 0);
        }

        private static void Report(LantavoGffCommandParameter parameter, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler, double progress)
        {
            progressEventHandler.Raise(null, new LantavoExecutingCommandProgressEventArgs(parameter, progress));
        }

        private static LantavoRasterImage LoadArea(LantavoGffCommandParameterExtended parameter)
        {
            return LantavoRasterImage.Load(parameter.InputFile, parameter.PageIndex).Crop(parameter.Rectangle);
        }

        private static void SetResolution(LantavoRasterImage image, LantavoResolution resolution)
        {
            if (resolution != null && resolution.HorizontalDpi > 0 && resolution.VerticalDpi > 0)
            {
                image.DpiX = resolution.HorizontalDpi;
                image.DpiY = resolution.VerticalDpi;
            }
        }

        /// <summary>
        /// The printed area of the object's page, scaled by its scaling.
        /// </summary>
        private static LantavoRasterImage RenderPrintObject(LantavoPrintObject printObject)
        {
            var image = LantavoRasterImage.Load(printObject.CoreDetail.LocalFileName, printObject.PageDetail?.PageIndex ?? 0);
            if (printObject.AreaRectangle != null)
            {
                image = image.Crop(printObject.AreaRectangle);
            }

            double scaling = printObject.Scaling > 0 ? printObject.Scaling : 1.0;
            return scaling == 1.0 ? image : image.Resize((int)Math.Round(image.Width * scaling), (int)Math.Round(image.Height * scaling));
        }

        /// <summary>
        /// Ordered dither through the 8x8 patterns of <see cref="LantavoPrintPatternGenerator"/>:
        /// the darkness of a pixel picks the pattern, its position within the 8x8 cell picks the bit.
        /// </summary>
        private static bool[] Dither(LantavoRasterImage image)
        {
            var patterns = new byte[65][];
            for (int level = 0; level <= 64; level++)
            {
                patterns[level] = BitConverter.GetBytes(LantavoPrintPatternGenerator.GetPrintBWPattern(level / 64.0));
            }

            var black = new bool[image.Width * image.Height];
            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    byte[] pattern = patterns[(int)Math.Round((255 - image.Grey(x, y)) * 64 / 255.0)];
                    black[(y * image.Width) + x] = (pattern[y % 8] & (0x80 >> (x % 8))) == 0;
                }
            }

            return black;
        }
    }
}
