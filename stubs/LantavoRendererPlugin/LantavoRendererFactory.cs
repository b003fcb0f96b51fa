// Stand-in for the renderer plug-in ("GFF") that the graphics engine process loads through
// LantavoGraphicsEngineFactoryFactory.CreateGraphicsEngineFactory. Its core computes from the input
// files: TIFF through BitMiracle.LibTiff.NET, PostScript by its DSC comments (size detection and
// page split only). Prints are spooled as black and white TIFF files to <data path>/Spool.
namespace De.Lantavo.GraphicsEngine.Renderer
{
    /// <summary>
    /// Factory of the renderer cores.
    /// </summary>
    public class LantavoRendererFactory : ILantavoGraphicsEngineAbstractFactory
    {
        private readonly string _dataPath;

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoRendererFactory"/> class; the
        /// signature is the one LantavoGraphicsEngineFactoryFactory calls.
        /// </summary>
        /// <param name="baseDirectory">The folder of the engine.</param>
        /// <param name="graphicsEngineDataPath">The graphics engine data path.</param>
        /// <param name="graphicsEngineDebugPath">The graphics engine debug path.</param>
        /// <param name="verbose">if set to <c>true</c> [verbose].</param>
        /// <param name="useCheckGamut2">if set to <c>true</c> check gamut 2.0 is used.</param>
        public LantavoRendererFactory(string baseDirectory, string graphicsEngineDataPath, string graphicsEngineDebugPath, bool verbose, bool useCheckGamut2)
        {
            _dataPath = string.IsNullOrEmpty(graphicsEngineDataPath) ? baseDirectory : graphicsEngineDataPath;
        }

        /// <summary>
        /// Creates a core.
        /// </summary>
        /// <returns>The core.</returns>
        public ILantavoGraphicsEngineCore CreateGraphicsEngineCoreInstance()
        {
            return new LantavoRendererCore(_dataPath);
        }
    }
}
