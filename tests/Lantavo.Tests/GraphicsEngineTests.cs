using BitMiracle.LibTiff.Classic;
using De.Lantavo.Common.Model;
using De.Lantavo.GraphicsEngine;
using Xunit;

namespace Lantavo.Tests
{
    /// <summary>
    /// Jobs G1-G14: the graphics engine host (012) through LantavoGraphicsCoreCommandManager, the
    /// engine process and renderer stand-ins (stubs/), the IPC (014) and the model (015).
    /// </summary>
    public class GraphicsEngineTests : IDisposable
    {
        private static readonly TimeSpan Patience = TimeSpan.FromSeconds(60);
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
            manager.Initialize(cores, false, _dir, _dir, false, 0, false);
            return manager;
        }

        /// <summary>
        /// Queues the parameter and waits for its finished event; an error event fails with its exception.
        /// </summary>
        private static LantavoExecutingCommandEventArgs Run(LantavoGraphicsCoreCommandManager manager, LantavoGffCommandParameter parameter)
        {
            var done = new TaskCompletionSource<LantavoExecutingCommandEventArgs>(TaskCreationOptions.RunContinuationsAsynchronously);
            manager.ExecutingCommandFinished += (s, e) => { if (e.CommandParameter == parameter) done.TrySetResult(e); };
            manager.ExecutingCommandError += (s, e) => { if (e.CommandParameter == parameter) done.TrySetException(e.Result as Exception ?? new Exception("error")); };
            manager.AddCommandFromParameter(parameter);
            Assert.True(done.Task.Wait(Patience), "no answer from the engine");
            return done.Task.Result;
        }

        /// <summary>
        /// Counts the engine processes serving the pipes of a prefix.
        /// </summary>
        private static int EngineProcesses(string prefix)
        {
            return Directory.GetDirectories("/proc").Count(d =>
            {
                try { return File.ReadAllText(d + "/cmdline").Contains(prefix + "GffPipe"); }
                catch (IOException) { return false; }
                catch (UnauthorizedAccessException) { return false; }
            });
        }

        private static void WaitUntil(Func<bool> condition)
        {
            var end = DateTime.UtcNow + Patience;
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
            string fileName = Path.Combine(_dir, name);
            using (Tiff tiff = Tiff.Open(fileName, "w"))
            {
                for (int page = 0; page < pages; page++)
                {
                    tiff.SetField(TiffTag.IMAGEWIDTH, width);
                    tiff.SetField(TiffTag.IMAGELENGTH, height);
                    tiff.SetField(TiffTag.SAMPLESPERPIXEL, 3);
                    tiff.SetField(TiffTag.BITSPERSAMPLE, 8);
                    tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.RGB);
                    tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                    tiff.SetField(TiffTag.XRESOLUTION, 100.0);
                    tiff.SetField(TiffTag.YRESOLUTION, 100.0);
                    tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
                    var line = new byte[width * 3];
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            (line[x * 3], line[(x * 3) + 1], line[(x * 3) + 2]) = color(page, x, y);
                        }

                        tiff.WriteScanline(line, y);
                    }

                    tiff.WriteDirectory();
                }
            }

            return fileName;
        }

        /// <summary>
        /// Left half black, right half white.
        /// </summary>
        private string MakeHalfBlackTiff(string name, int width = 400, int height = 300, int pages = 1)
        {
            return MakeTiff(name, width, height, pages, (p, x, y) => x < width / 2 ? ((byte)0, (byte)0, (byte)0) : ((byte)255, (byte)255, (byte)255));
        }

        /// <summary>
        /// A DSC PostScript file of three A4 pages.
        /// </summary>
        private string MakePostscript(string name)
        {
            string fileName = Path.Combine(_dir, name);
            File.WriteAllText(fileName, "%!PS-Adobe-3.0\n%%BoundingBox: 0 0 595 842\n%%Pages: 3\n%%EndComments\n%%BeginProlog\n/box { newpath 100 100 moveto 200 0 rlineto stroke } def\n%%EndProlog\n"
                + "%%Page: 1 1\nbox showpage\n%%Page: 2 2\nbox box showpage\n%%Page: 3 3\n%%PageBoundingBox: 0 0 842 595\nshowpage\n%%Trailer\n%%EOF\n");
            return fileName;
        }

        private static (int Width, int Height, int Pages) TiffSize(string fileName)
        {
            using (Tiff tiff = Tiff.Open(fileName, "r"))
            {
                return (tiff.GetField(TiffTag.IMAGEWIDTH)[0].ToInt(), tiff.GetField(TiffTag.IMAGELENGTH)[0].ToInt(), tiff.NumberOfDirectories());
            }
        }

        #endregion

        [Fact]
        public void G1_InitializeStartsThePoolOfEngineProcessesAndStopEngineEndsThem()
        {
            using var manager = Start("G1T", 2);
            WaitUntil(() => EngineProcesses("G1T") == 2);
            var sizeDetect = new LantavoGffCommandParameterSizeDetect(LantavoGffCommandPriority.Medium, MakeHalfBlackTiff("a.tif"), false, false, null, null, null, null);
            Run(manager, sizeDetect);

            manager.StopEngine();

            Assert.Equal(0, EngineProcesses("G1T"));
            Assert.Throws<InvalidOperationException>(() => manager.AddCommandFromParameter(sizeDetect));
        }

        [Fact]
        public void G3_SizeDetectReportsTypePagesAndPageSizesOfTiffAndPostscript()
        {
            using var manager = Start("G3T");
            LantavoFileDetail detail = null;
            var pages = new List<LantavoPageDetail>();
            var tiff = new LantavoGffCommandParameterSizeDetect(LantavoGffCommandPriority.Medium, MakeHalfBlackTiff("two.tif", pages: 2), false, false, "tag", null, (s, e) => detail = e.FileDetail, (s, e) => pages.Add(e.PageDetail));
            Run(manager, tiff);

            Assert.Equal(LantavoFileType.PageImage, detail.FileType);
            Assert.Equal(2, detail.TotalNumberOfPages);
            Assert.Equal(new[] { 0, 1 }, pages.Select(p => p.PageIndex));
            Assert.Equal(101.6, pages[1].Size.Width, 3);
            Assert.Equal(76.2, pages[1].Size.Height, 3);
            Assert.Equal(100.0, ((LantavoRasterPageDetail)pages[1]).Resolution.HorizontalDpi, 3);

            pages.Clear();
            Run(manager, new LantavoGffCommandParameterSizeDetect(LantavoGffCommandPriority.Medium, MakePostscript("three.ps"), false, false, null, null, (s, e) => detail = e.FileDetail, (s, e) => pages.Add(e.PageDetail)));
            Assert.Equal(LantavoFileType.Postscript, detail.FileType);
            Assert.Equal(3, detail.TotalNumberOfPages);
            Assert.Equal(209.9, pages[0].Size.Width, 1);
            Assert.Equal(297.0, pages[2].Size.Width, 1);
        }
    }
}
