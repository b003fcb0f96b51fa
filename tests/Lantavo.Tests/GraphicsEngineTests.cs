using BitMiracle.LibTiff.Classic;
using De.Lantavo.Common.Model;
using De.Lantavo.GraphicsEngine;
using Xunit;

namespace Lantavo.Tests
{
    /// <summary>
    /// The graphics engine host through LantavoGraphicsCoreCommandManager, the
    /// engine process and renderer stand-ins (stubs/), the IPC and the model.
    /// </summary>
    public class GraphicsEngineTests : IDisposable
    {
        /// <summary>
        /// Upper bound for every wait, long enough for engine processes to start.
        /// </summary>
        private static readonly TimeSpan Patience = TimeSpan.FromSeconds(60);
        /// <summary>
        /// Start passes this folder as both the data path and the debug path, so the renderer's
        /// Spool folder and all outputs land here and are deleted with it.
        /// </summary>
        private readonly string _dir = Directory.CreateTempSubdirectory("gfx").FullName;

        public GraphicsEngineTests()
        {
            LantavoGraphicsEngineFactoryFactory.GraphicsEngineFolder = AppContext.BaseDirectory;
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        #region Helpers

        private LantavoGraphicsCoreCommandManager Start(string prefix, int cores = 1)
        {
            var manager = new LantavoGraphicsCoreCommandManager(prefix);
            // The second argument is false here; the kill-idle test passes true to get engines
            // started on demand and ended when idle, as its assertions show.
            manager.Initialize(cores, false, _dir, _dir, false, 0, false);
            return manager;
        }

        /// <summary>
        /// Queues the parameter and waits for its finished event; an error event fails with its exception.
        /// </summary>
        private static LantavoExecutingCommandEventArgs Run(LantavoGraphicsCoreCommandManager manager, LantavoGffCommandParameter parameter)
        {
            // The handlers compare the parameter by reference, so events of other commands on the
            // same manager are ignored.
            var done = new TaskCompletionSource<LantavoExecutingCommandEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
            manager.ExecutingCommandFinished += (s, e) => { if (e.CommandParameter == parameter) done.TrySetResult(e); };
            // An error result that is not an exception becomes a plain Exception. On a faulted
            // task, Wait throws an AggregateException around it instead of returning, and the
            // retry test relies on that.
            manager.ExecutingCommandError += (s, e) => { if (e.CommandParameter == parameter) done.TrySetException(e.Result as Exception ?? new Exception("error")); };
            manager.AddCommandFromParameter(parameter);
            Assert.True(done.Task.Wait(Patience), "no answer from the engine");
            return done.Task.Result;
        }

        /// <summary>
        /// Lists the engine processes (their /proc folders) serving the pipes of a prefix in this process;
        /// the first argument of an engine is its pipe name, "{prefix}GffPipe{id}.{host process id}".
        /// </summary>
        private static List<string> EngineProcessList(string prefix)
        {
            // /proc/<pid>/cmdline separates arguments with NUL bytes, so the \0 on both sides
            // matches a whole argument. The process id leaves out engines of other test processes,
            // and the prefix goes in unescaped, which suits prefixes of letters and digits.
            var pipe = new System.Text.RegularExpressions.Regex("\0" + prefix + "GffPipe[0-9]+\\." + Environment.ProcessId + "\0");
            return Directory.GetDirectories("/proc").Where(d =>
            {
                // A process may end between listing and reading, and some /proc folders have no
                // readable cmdline; those count as no match.
                try { return pipe.IsMatch(File.ReadAllText(d + "/cmdline")); }
                catch (IOException) { return false; }
                catch (UnauthorizedAccessException) { return false; }
            }).ToList();
        }

        private static int EngineProcesses(string prefix)
        {
            return EngineProcessList(prefix).Count;
        }

        private static void WaitUntil(Func<bool> condition)
        {
            var end = DateTime.UtcNow + Patience;
            // Polls every 50 ms and fails the test once Patience has passed.
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < end, "condition not reached");
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Writes an RGB TIFF at 100 dpi whose pixels come from color(page, x, y).
        /// </summary>
        private string MakeTiff(string name, int width, int height, int pages, Func<int, int, int, (byte R, byte G, byte B)> color)
        {
            return TestTiff.Write(Path.Combine(_dir, name), width, height, 100.0, pages, color);
        }

        /// <summary>
        /// Left half black, right half white.
        /// </summary>
        private string MakeHalfBlackTiff(string name, int width = 400, int height = 300, int pages = 1)
        {
            // At 100 dpi the default 400 x 300 pixels are 101.6 x 76.2 mm; columns 0–199 are black
            // on every page.
            return MakeTiff(name, width, height, pages, (p, x, y) => x < width / 2 ? ((byte)0, (byte)0, (byte)0) : ((byte)255, (byte)255, (byte)255));
        }

        /// <summary>
        /// A DSC PostScript file of three A4 pages.
        /// </summary>
        private string MakePostscript(string name)
        {
            string fileName = Path.Combine(_dir, name);
            // The bounding box of 595 x 842 pt gives 209.9 x 297.0 mm (595 / 72 × 25.4). Page 3
            // has its own landscape box, and the split test looks for page 2's body "box box
            // showpage".
            File.WriteAllText(fileName, "%!PS-Adobe-3.0\n%%BoundingBox: 0 0 595 842\n%%Pages: 3\n%%EndComments\n%%BeginProlog\n/box { newpath 100 100 moveto 200 0 rlineto stroke } def\n%%EndProlog\n"
                + "%%Page: 1 1\nbox showpage\n%%Page: 2 2\nbox box showpage\n%%Page: 3 3\n%%PageBoundingBox: 0 0 842 595\nshowpage\n%%Trailer\n%%EOF\n");
            return fileName;
        }

        private static (int Width, int Height, int Pages) TiffSize(string fileName)
        {
            using (Tiff tiff = Tiff.Open(fileName, "r"))
            {
                // The number of directories is the page count.
                return (tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt(), tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt(), tiff.NumberOfDirectories());
            }
        }

        /// <summary>
        /// Reads the red value of every pixel of the first page, row by row.
        /// </summary>
        private static byte[] TiffRed(string fileName)
        {
            using (Tiff tiff = Tiff.Open(fileName, "r"))
            {
                int width = tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt(), height = tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                var raster = new int[width * height];
                // TOPLEFT makes the raster index y × width + x start at the top row; LibTiff's
                // default RGBA orientation starts at the bottom.
                tiff.ReadRGBAImageOriented(width, height, raster, Orientation.TOPLEFT);
                return raster.Select(x => (byte)Tiff.GetR(x)).ToArray();
            }
        }

        private static LantavoPrintObject PrintObject(long id, string fileName, LantavoMillimeterRectangle area)
        {
            // Always page 0 with an empty print task; the area is null where a test needs none.
            return new LantavoPrintObject
            {
                Id = id,
                CoreDetail = new LantavoCoreDetail { LocalFileName = fileName },
                PageDetail = new LantavoPageDetail { PageIndex = 0 },
                AreaRectangle = area,
                PrintTask = new LantavoPrintTask()
            };
        }

        #endregion

        [Fact]
        public void InitializeStartsThePoolOfEngineProcessesAndStopEngineEndsThem()
        {
            using var manager = Start("G1T", 2);
            // Both pool engines are expected before any command is queued.
            WaitUntil(() => EngineProcesses("G1T") == 2);
            var sizeDetect = new LantavoGffCommandParameterSizeDetect(LantavoGffCommandPriority.Medium, MakeHalfBlackTiff("a.tif"), false, false, null, null, null, null);
            Run(manager, sizeDetect);

            // The count is checked right after the stop, so StopEngine is expected to return only
            // once its engines are gone; the manager refuses commands afterwards.
            manager.StopEngine();

            Assert.Equal(0, EngineProcesses("G1T"));
            Assert.Throws<InvalidOperationException>(() => manager.AddCommandFromParameter(sizeDetect));
        }

        [Fact]
        public void QueuedCommandsRunByPriorityAndCanceledOnesNever()
        {
            using var manager = Start("G2T");
            string file = MakeHalfBlackTiff("a.tif");
            var order = new List<object>();
            var canceled = new List<object>();
            manager.ExecutingCommandCanceled += (s, e) => canceled.Add(e.CommandParameter.Tag);
            LantavoGffCommandParameterSizeDetect Detect(LantavoGffCommandPriority priority, string tag) =>
                new LantavoGffCommandParameterSizeDetect(priority, file, false, false, tag, null, (s, e) => { lock (order) order.Add(e.Tag); }, null);

            manager.AddCommandFromParameter(Detect(LantavoGffCommandPriority.Low, "low"));
            // Queued under group 7, so ClearAllCommands(7) removes only this command and raises
            // its canceled event.
            manager.AddCommandFromParameter(Detect(LantavoGffCommandPriority.Low, "dropped"), 7);
            manager.AddCommandFromParameter(Detect(LantavoGffCommandPriority.High, "high"));
            var medium = Detect(LantavoGffCommandPriority.Medium, "medium");
            Assert.Equal(1, manager.ClearAllCommands(7));
            // Run waits only for the medium command and low may still be pending, so the test
            // waits for all three entries before comparing.
            Run(manager, medium);
            WaitUntil(() => { lock (order) return order.Count == 3; });

            Assert.Equal(new object[] { "high", "medium", "low" }, order);
            Assert.Equal(new object[] { "dropped" }, canceled);
        }

        [Fact]
        public void StopGraphicsEngineByCommandParameterKillsItsEngineAndANewOneTakesTheNextCommand()
        {
            using var manager = Start("G2K");
            using var streaming = new ManualResetEventSlim();
            using var gate = new ManualResetEventSlim();
            string file = MakeHalfBlackTiff("a.tif");
            // A zero output size and no file name make the preview stream. The init handler
            // signals that streaming began and then blocks, which keeps the one engine busy while
            // sizeDetect waits in the queue.
            var preview = new LantavoGffCommandParameterPreview(LantavoGffCommandPriority.Medium, file, LantavoFileType.PageImage, LantavoImageDataFormat.Tiff, 0, new LantavoMillimeterRectangle(0, 0, 101.6, 76.2), null, 0, 0, null, new LantavoResolution(100), null, null)
            {
                GraphicsDataWidth = 100,
                DataInitEventHandler = (s, e) => { streaming.Set(); gate.Wait(Patience); }
            };
            // queued behind the preview while the one engine streams it; after the kill it runs without another add
            var sizeDetect = new LantavoGffCommandParameterSizeDetect(LantavoGffCommandPriority.Low, file, false, false, null, null, null, null);
            using var sizeDetected = new ManualResetEventSlim();
            manager.ExecutingCommandFinished += (s, e) => { if (e.CommandParameter == sizeDetect) sizeDetected.Set(); };
            manager.AddCommandFromParameter(preview);
            manager.AddCommandFromParameter(sizeDetect);
            Assert.True(streaming.Wait(Patience));

            // The kill is expected to end the process before the call returns. gate.Set then
            // releases the blocked handler, and a second stop finds no engine for the command.
            Assert.True(manager.StopGraphicsEngineByCommandParameter(preview));
            Assert.Equal(0, EngineProcesses("G2K"));
            gate.Set();
            Assert.False(manager.StopGraphicsEngineByCommandParameter(preview));

            // sizeDetect is never added again, so it runs only if the manager starts a new engine
            // for the queue.
            Assert.True(sizeDetected.Wait(TimeSpan.FromSeconds(15)), "the queued command did not run after the kill");
            Assert.Equal(1, EngineProcesses("G2K"));
        }

        [Fact]
        public void WithKillIdleEnginesStartOnDemandAndStopWhenIdle()
        {
            using var manager = new LantavoGraphicsCoreCommandManager("G1K");
            // True turns on the kill-idle mode: there is no engine until a command arrives, and
            // that engine ends later without a stop.
            manager.Initialize(1, true, _dir, _dir, false, 0, false);
            Assert.Equal(0, EngineProcesses("G1K"));

            Run(manager, new LantavoGffCommandParameterSizeDetect(LantavoGffCommandPriority.Medium, MakeHalfBlackTiff("a.tif"), false, false, null, null, null, null));
            Assert.Equal(1, EngineProcesses("G1K"));

            WaitUntil(() => EngineProcesses("G1K") == 0);
        }

        [Fact]
        public void SizeDetectReportsTypePagesAndPageSizesOfTiffAndPostscript()
        {
            using var manager = Start("G3T");
            LantavoFileDetail detail = null;
            var pages = new List<LantavoPageDetail>();
            var tiff = new LantavoGffCommandParameterSizeDetect(LantavoGffCommandPriority.Medium, MakeHalfBlackTiff("two.tif", pages: 2), false, false, "tag", null, (s, e) => detail = e.FileDetail, (s, e) => pages.Add(e.PageDetail));
            Run(manager, tiff);

            Assert.Equal(LantavoFileType.PageImage, detail.FileType);
            Assert.Equal(2, detail.TotalNumberOfPages);
            Assert.Equal(new[] { 0, 1 }, pages.Select(p => p.PageIndex));
            // 400 x 300 pixels at 100 dpi give 101.6 x 76.2 mm.
            Assert.Equal(101.6, pages[1].Size.Width, 3);
            Assert.Equal(76.2, pages[1].Size.Height, 3);
            Assert.Equal(100.0, ((LantavoRasterPageDetail)pages[1]).Resolution.HorizontalDpi, 3);

            pages.Clear();
            Run(manager, new LantavoGffCommandParameterSizeDetect(LantavoGffCommandPriority.Medium, MakePostscript("three.ps"), false, false, null, null, (s, e) => detail = e.FileDetail, (s, e) => pages.Add(e.PageDetail)));
            Assert.Equal(LantavoFileType.Postscript, detail.FileType);
            Assert.Equal(3, detail.TotalNumberOfPages);
            // 595 pt is 209.9 mm; page 3's landscape box makes its width 842 pt, which is 297.0
            // mm.
            Assert.Equal(209.9, pages[0].Size.Width, 1);
            Assert.Equal(297.0, pages[2].Size.Width, 1);
        }

        [Fact]
        public void HistogramCountsTheChannelValuesOfTheArea()
        {
            using var manager = Start("G4T");
            // The left 200 columns are pure red and the rest pure blue.
            string file = MakeTiff("rb.tif", 400, 300, 1, (p, x, y) => x < 200 ? ((byte)255, (byte)0, (byte)0) : ((byte)0, (byte)0, (byte)255));
            // 50.8 x 76.2 mm at 100 dpi is 200 x 300 = 60000 pixels, all in the red half, so each
            // channel holds a single value counted 60000 times.
            var histogram = new LantavoGffCommandParameterHistogram(LantavoGffCommandPriority.Medium, file, LantavoFileType.PageImage, LantavoImageDataFormat.Tiff, 0, new LantavoMillimeterRectangle(0, 0, 50.8, 76.2), null, new LantavoResolution(100), LantavoColorManagementColorSpace.Rgb, null, null, null);

            var result = Assert.IsType<LantavoHistogramRgb>(Run(manager, histogram).Result);

            Assert.Equal(new Dictionary<byte, int> { [255] = 60000 }, result.RedChannel.HistogramData);
            Assert.Equal(new Dictionary<byte, int> { [0] = 60000 }, result.GreenChannel.HistogramData);
            Assert.Equal(new Dictionary<byte, int> { [0] = 60000 }, result.BlueChannel.HistogramData);
        }

        [Fact]
        public void PreviewIsWrittenToAFileOrStreamedAsGreyLinesUntilTheCallerStops()
        {
            using var manager = Start("G5T");
            string file = MakeHalfBlackTiff("a.tif");
            var page = new LantavoMillimeterRectangle(0, 0, 101.6, 76.2);
            string output = Path.Combine(_dir, "preview.tif");
            // 100 x 75 pixels scale the 400 x 300 page to a quarter, so the black half ends after
            // column 49, as the next assertion checks.
            Run(manager, new LantavoGffCommandParameterPreview(LantavoGffCommandPriority.Medium, file, LantavoFileType.PageImage, LantavoImageDataFormat.Tiff, 0, page, null, 100, 75, output, new LantavoResolution(100), null, null));

            Assert.Equal((100, 75, 1), TiffSize(output));
            Assert.Equal(new byte[] { 0, 255 }, new[] { TiffRed(output)[49], TiffRed(output)[50] });

            LantavoGraphicsDataFormat format = null;
            int lines = 0;
            // No size and no file name: the preview is streamed at 1000 pixels per line, and the
            // height follows the page's aspect ratio to give 750.
            var stream = new LantavoGffCommandParameterPreview(LantavoGffCommandPriority.Medium, file, LantavoFileType.PageImage, LantavoImageDataFormat.Tiff, 0, page, null, 0, 0, null, new LantavoResolution(100), null, null)
            {
                GraphicsDataWidth = 1000,
                DataInitEventHandler = (s, e) => format = e.DataFormat,
                DataReceivedEventHandler = (s, e) =>
                {
                    // Every line starts in the black half; one byte per pixel means 1000 bytes
                    // make a line.
                    Assert.Equal(0, e.Data[0]);
                    lines += e.Data.Length / 1000;
                    // The stop is requested in the first call. The range expects at least 16 lines
                    // but fewer than all 750, which shows that streaming ended early.
                    e.EndOfData = true;
                }
            };
            Run(manager, stream);

            Assert.Equal(1000, format.Size.Width);
            Assert.Equal(750, format.Size.Height);
            Assert.InRange(lines, 16, 749);
        }

        [Fact]
        public void TiledPreviewWritesEachTile()
        {
            using var manager = Start("G6T");
            // A 2 x 2 grid of 100 x 75 pixel tiles at (0,0), (100,0), (0,75) and (100,75) covers
            // the 200 x 150 preview. The extension is passed separately, and each file appears as
            // tileN.tif.
            var tiles = Enumerable.Range(0, 4).Select(i => new LantavoGffPreviewTile(new LantavoPixelRectangle(i % 2 * 100, i / 2 * 75, 100, 75), 1, Path.Combine(_dir, "tile" + i), "tif")).ToList();
            Run(manager, new LantavoGffCommandParameterPreviewTiles(LantavoGffCommandPriority.Medium, MakeHalfBlackTiff("a.tif"), LantavoFileType.PageImage, LantavoColorManagementColorSpace.Rgb, LantavoImageDataFormat.Tiff, 0, new LantavoMillimeterRectangle(0, 0, 101.6, 76.2), null, 200, 150,
                tiles, new LantavoResolution(100), null, new LantavoResolution(50), null, null, null, null, null, LantavoColorMode.Color, null, null, null, null, 1, 1, null, false));

            for (int i = 0; i < 4; i++)
            {
                string tile = Path.Combine(_dir, "tile" + i + ".tif");
                Assert.Equal((100, 75, 1), TiffSize(tile));
                // The preview is at half scale, so the black half ends at column 100: even tiles
                // are all black and odd tiles all white.
                Assert.All(TiffRed(tile), red => Assert.Equal(i % 2 == 0 ? 0 : 255, red));
            }
        }

        [Fact]
        public void MultipagePostscriptIsSplitIntoOneFilePerPage()
        {
            using var manager = Start("G7T");
            var pages = new List<LantavoExecutingCommandMultipagePsEventArgs>();
            manager.ExecutingCommandMultipagePs += (s, e) => pages.Add(e);
            Run(manager, new LantavoGffCommandParameterMultipagePsSeparation(LantavoGffCommandPriority.Medium, PrintObject(1, MakePostscript("three.ps"), null), null, null, null));

            Assert.Equal(new[] { 0, 1, 2 }, pages.Select(p => p.PageIndex));
            string second = File.ReadAllText(pages[1].PageFilePath);
            Assert.Contains("%%Pages: 1", second);
            // Line endings are normalized so that only the page content is compared.
            Assert.Contains("%%Page: 2 2\nbox box showpage", second.Replace("\r", string.Empty));
            Assert.DoesNotContain("%%Page: 1 1", second);
        }

        [Fact]
        public void ASubscriberStopsTheSplitWithDoInterrupt()
        {
            using var manager = Start("G7I");
            string fileName = Path.Combine(_dir, "many.ps");
            // 2000 pages, each a bare showpage, so the split has far more to do than a single
            // event.
            File.WriteAllText(fileName, "%!PS-Adobe-3.0\n%%BoundingBox: 0 0 595 842\n" + string.Concat(Enumerable.Range(1, 2000).Select(i => $"%%Page: {i} {i}\nshowpage\n")));
            int pages = 0;
            manager.ExecutingCommandMultipagePs += (s, e) => { pages++; e.DoInterrupt = true; };
            Run(manager, new LantavoGffCommandParameterMultipagePsSeparation(LantavoGffCommandPriority.Medium, PrintObject(1, fileName, null), null, null, null));

            // Interrupting on the first event must stop the split before it reaches all 2000
            // pages, though events already under way may still arrive.
            Assert.InRange(pages, 1, 1999);
        }

        [Fact]
        public void PrintSpoolsEachPrintObjectAndReportsItsCost()
        {
            using var manager = Start("G8T");
            string file = MakeHalfBlackTiff("a.tif");
            // Object 1 covers the whole 400 x 300 pixel page; object 2 covers its left 50.8 mm,
            // which is 200 columns, all black.
            var task = new LantavoPrintTask { JobId = 42 };
            task.PrintObjects.Add(PrintObject(1, file, new LantavoMillimeterRectangle(0, 0, 101.6, 76.2)));
            task.PrintObjects.Add(PrintObject(2, file, new LantavoMillimeterRectangle(0, 0, 50.8, 76.2)));
            var costs = new Dictionary<long, LantavoCostTrackingData>();
            var print = new LantavoGffCommandParameterPrint(LantavoGffCommandPriority.High, new LantavoPrinterInfo(), task, false, null, (s, e) => costs[e.PrintObjectId] = e.CostTrackingData, null);

            var result = Assert.IsType<LantavoPrinterReturnInfo>(Run(manager, print).Result);

            Assert.Equal(2, result.FinalPageCount);
            Assert.False(result.JobInterrupt);
            // Object 1 is half black, 50 %; object 2 lies wholly in the black half, 100 %, and its
            // roll width equals its area width.
            Assert.Equal(50.0, costs[1].Coverage, 1);
            Assert.Equal(100.0, costs[2].Coverage, 1);
            Assert.Equal(50.8, costs[2].RollWidth, 1);
            // The spool file is named after the job id and the object id and holds object 2's 200
            // x 300 pixels.
            Assert.Equal((200, 300, 1), TiffSize(Path.Combine(_dir, "Spool", "42-2.tif")));
        }

        [Fact]
        public void ScanPostProcessingCutsTheAreaOfInterestMirrorsAndScales()
        {
            using var manager = Start("G9T");
            string output = Path.Combine(_dir, "scan.tif");
            // The relative area starts at 25 % of the width and spans half of it at full height:
            // columns 100–299 of 400, of which 100–199 are black.
            var aoi = new LantavoRelativeRectangle();
            (aoi.Position.Left, aoi.Position.Top, aoi.Size.Width, aoi.Size.Height) = (0.25, 0, 0.5, 1);
            Run(manager, new LantavoGffCommandParameterScanProcessing(LantavoGffCommandPriority.Medium, MakeHalfBlackTiff("scan-in.tif"), output, 0.5, false, null, true, false, null, null, null, aoi, false, null, null));

            // Scale 0.5 turns the 200 x 300 cut into 100 x 150.
            Assert.Equal((100, 150, 1), TiffSize(output));
            byte[] red = TiffRed(output);
            // White now comes first and black last, so the cut has been mirrored horizontally.
            Assert.Equal(new byte[] { 255, 255, 0, 0 }, new[] { red[0], red[49], red[50], red[99] });
        }

        [Fact]
        public void FileProcessingCutsRotatesAndAppendsPages()
        {
            using var manager = Start("G10T");
            string input = MakeHalfBlackTiff("in.tif");
            string output = Path.Combine(_dir, "out.tif");
            var settings = new LantavoFileFormatOutputSetting { DefaultExtension = "tif" };
            for (int i = 0; i < 2; i++)
            {
                // At 100 dpi, 25.4 mm is column 100 and 50.8 mm is 200 columns, so the cut is
                // black then white. The 90 degree rotation makes it 300 x 200, and the second run,
                // with append set, adds a second page to the same output.
                Run(manager, new LantavoGffCommandParameterFileProcessing(LantavoGffCommandPriority.Medium, input, output, settings, true, null, null, i == 1, new LantavoMillimeterRectangle(25.4, 0, 50.8, 76.2), LantavoRotation._90, null, null, null));
            }

            Assert.Equal((300, 200, 2), TiffSize(output));
            byte[] red = TiffRed(output);
            // In the last column, row 99 is black and row 100 white: the black half of the cut
            // fills rows 0–99.
            Assert.Equal(new byte[] { 0, 255 }, new[] { red[299 + (99 * 300)], red[299 + (100 * 300)] });
        }

        [Fact]
        public void DitherWritesABlackAndWhiteFileOfThePrintObject()
        {
            using var manager = Start("G11T");
            // The left 32 columns are black and the rest mid grey, 128.
            string file = MakeTiff("grey.tif", 64, 64, 1, (p, x, y) => ((byte)(x < 32 ? 0 : 128), (byte)(x < 32 ? 0 : 128), (byte)(x < 32 ? 0 : 128)));
            string output = Path.Combine(_dir, "dither.tif");
            // 16.256 mm is 64 pixels at 100 dpi, the whole image.
            Run(manager, new LantavoGffCommandParameterDither(LantavoGffCommandPriority.Medium, PrintObject(1, file, new LantavoMillimeterRectangle(0, 0, 16.256, 16.256)), output, null, null, null, null, false));

            Assert.Equal((64, 64, 1), TiffSize(output));
            byte[] red = TiffRed(output);
            Assert.All(Enumerable.Range(0, 64).SelectMany(y => Enumerable.Range(0, 32).Select(x => red[(y * 64) + x])), v => Assert.Equal(0, v));
            // Black stays black, and 1024 of the 2048 grey pixels come out black, the half that
            // 128 of 256 stands for.
            Assert.Equal(1024, Enumerable.Range(0, 64).SelectMany(y => Enumerable.Range(32, 32).Select(x => red[(y * 64) + x])).Count(v => v == 0));
        }

        [Fact]
        public void TheFactoryFactoryRefusesAMissingPlugin()
        {
            // The engine processes of the other tests load the plug-in through the same factory.
            Assert.Throws<InvalidOperationException>(() => LantavoGraphicsEngineFactoryFactory.CreateGraphicsEngineFactory("Missing.dll", false, _dir, _dir, false));
        }

        [Fact]
        public void AnEngineThatCannotLoadItsPluginIsEndedAndReplaced()
        {
            // An engine folder without the plug-in: every engine fails its Init.
            string folder = Directory.CreateDirectory(Path.Combine(_dir, "engine")).FullName;
            // The engine files are copied without the plug-in.
            foreach (string name in new[] { "GraphicsEngineClient6\\LantavoGraphicsEngineClient6.exe", "LantavoGraphicsEngineClient6.dll", "LantavoGraphicsEngineClient6.deps.json", "LantavoGraphicsEngineClient6.runtimeconfig.json", "Lantavo.dll", "Newtonsoft.Json.dll" })
            {
                File.Copy(Path.Combine(AppContext.BaseDirectory, name), Path.Combine(folder, name));
            }

            // The next test's constructor sets the static folder back.
            LantavoGraphicsEngineFactoryFactory.GraphicsEngineFolder = folder;
            using var manager = Start("G12F");
            var engines = new HashSet<string>();
            WaitUntil(() =>
            {
                var running = EngineProcessList("G12F");
                // Distinct /proc folders mean distinct processes. Seeing three shows that the
                // failing engine was replaced at least twice, and never more than one alive shows
                // that each failed engine ended first.
                Assert.True(running.Count <= 1, "an engine that failed was left running");
                engines.UnionWith(running);
                return engines.Count >= 3;
            });
        }

        [Fact]
        public void FailedDitherIsRetriedOnceThenReportedWithTheEngineException()
        {
            using var manager = Start("GRT");
            int attempts = 0;
            // Progress 0 marks the start of an attempt; the count uses Interlocked because the
            // handler runs off the test thread.
            var dither = new LantavoGffCommandParameterDither(LantavoGffCommandPriority.Medium, PrintObject(1, Path.Combine(_dir, "missing.tif"), null), Path.Combine(_dir, "out.tif"), null, null, null, (s, e) => { if (e.Progress == 0) Interlocked.Increment(ref attempts); }, false);

            var error = Assert.Throws<AggregateException>(() => Run(manager, dither));

            // The engine's own exception type arrives inside the AggregateException that Run's
            // Wait throws.
            Assert.IsType<InvalidDataException>(error.InnerException);
            // One attempt plus one retry.
            Assert.Equal(2, attempts);
        }

        [Fact]
        public void JobExtensionValuesAndPrintPatterns()
        {
            var rotated = new LantavoMillimeterRectangle(10, 5, 20, 10).RotatePanelRectangle(new LantavoMillimeterRectangle(0, 0, 100, 50), LantavoRotation._90);
            // The 20 x 10 rectangle becomes 10 x 20. Its left edge, 35, is the panel height 50
            // minus the old bottom edge 5 + 10, and its top is the old left, 10.
            Assert.Equal(new[] { 35.0, 10, 10, 20 }, new[] { rotated.Position.Left, rotated.Position.Top, rotated.Size.Width, rotated.Size.Height });
            Assert.Equal(270, LantavoRotation._90.RotationToGffAngle());
            Assert.Equal(1.5, 10.0.LabSetContrastToIndex(), 6);
            var points = new LantavoFilterBlackWhitePoint
            {
                BlackPoint = new LantavoFilterPoint { Value = new LantavoColorQuad { Value0 = 0 }, Fraction = 20 },
                WhitePoint = new LantavoFilterPoint { Value = new LantavoColorQuad { Value0 = 255 }, Fraction = 10 }
            };
            // The expected values fit 20 % of 255 = 51 for the black point, and 255 less 10 %,
            // 229.5 rounded to 230, for the white point.
            Assert.Equal((true, (short)51, (short)230), points.CreateFractionedBlackWhiteGray());

            Assert.Equal("FF_FF_FF_FF_FF_FF_FF_FF", LantavoPrintPatternGenerator.GetPrintBWPatternAsString(0));
            Assert.Equal("55_FF_55_FF_55_FF_55_FF", LantavoPrintPatternGenerator.GetPrintBWPatternAsString(0.25));
            Assert.Equal("55_AA_55_AA_55_AA_55_AA", LantavoPrintPatternGenerator.GetPrintBWPatternAsString(0.5));
            Assert.Equal(0L, LantavoPrintPatternGenerator.GetPrintBWPattern(1));
            // Coverage above 1 is refused.
            Assert.Throws<ArgumentException>(() => LantavoPrintPatternGenerator.GetPrintBWPattern(1.5));
        }

        [Fact]
        public void IccSettingsCompareAndCopyByColorSpace()
        {
            var original = new LantavoIccSetting();
            var copy = new LantavoIccSetting(original);
            var changed = new List<string>();
            copy.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            Assert.True(original.ValueEquals(copy));

            copy.RgbInputProfileId = 3;
            copy.UseX3Profile = true;

            // The names arrive in the order of the assignments.
            Assert.Equal(new[] { "RgbInputProfileId", "UseX3Profile" }, changed);
            Assert.False(original.ContentEquals(copy, LantavoColorManagementColorSpace.RGB));
            original.RgbInputProfileId = 3;
            Assert.True(original.ContentEquals(copy, LantavoColorManagementColorSpace.RGB));
            // The two are equal for RGB once the RGB input profile ids match, but they still
            // differ for CMYK.
            Assert.False(original.ContentEquals(copy, LantavoColorManagementColorSpace.CMYK));
            Assert.True(original.CopyContentFrom(copy));
            // CopyContentFrom reports true because it changed something, and afterwards
            // ValueEquals with false passes.
            Assert.True(original.ValueEquals(copy, false));

            var unitary = new LantavoUnitaryIccSetting { RgbUseEmbeddedProfile = false, CmykUseEmbeddedProfile = false, RgbInputProfileId = 3, CmykInputProfileId = -1, LabProfileId = -1, GreyProfileId = -1 };
            Assert.True(original.ContentEquals(unitary, LantavoColorManagementColorSpace.RGB));
            unitary.RgbUseEmbeddedProfile = null;
            // A null embedded-profile flag differs from false, so the unitary setting no longer
            // matches for RGB.
            Assert.False(original.ContentEquals(unitary, LantavoColorManagementColorSpace.RGB));
        }
    }
}
