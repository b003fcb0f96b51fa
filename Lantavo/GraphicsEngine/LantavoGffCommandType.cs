using System;
using De.Lantavo.Common.Model;
using De.Lantavo.EngineJobDefinition.Model;

namespace De.Lantavo.GraphicsEngine
{
    /// <summary>
    /// Type of the command (used for type safety).
    /// </summary>
    public enum LantavoGffCommandType
    {
        /// <summary>
        /// The unknown type
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// The file size type
        /// </summary>
        FileSizeDetection,
        /// <summary>
        /// The preview generation type
        /// </summary>
        PreviewGeneration,
        /// <summary>
        /// The preview tile generation type
        /// </summary>
        PreviewGenerationTile,
        /// <summary>
        /// The histogram generation type
        /// </summary>
        HistogramGeneration,
        /// <summary>
        /// The print type
        /// </summary>
        Print,
        /// <summary>
        /// The multipage PS separation type
        /// </summary>
        MultipagePsSeparation,
        /// <summary>
        /// The scan processing type
        /// </summary>
        ScanProcessing,
        /// <summary>
        /// The dithering type
        /// </summary>
        Dither,
        /// <summary>
        /// The file processing type
        /// </summary>
        FileProcessing,
        /// <summary>
        /// The data processing type
        /// </summary>
        DataProcessing,
        /// <summary>
        /// The image processing type
        /// </summary>
        ImageProcessing,
        /// <summary>
        /// The PDF processing type
        /// </summary>
        PdfProcessing,
        /// <summary>
        /// The execute command type
        /// </summary>
        ExcecuteCommand,
        // The names the graphics core uses for the types above.
        GetFileDetails = FileSizeDetection,
        SizeDetect = FileSizeDetection,
        CreatePreview = PreviewGeneration,
        CreatePreviewTiles = PreviewGenerationTile,
        CreateHistogram = HistogramGeneration,
        PrintObjectPagesetsNUpPagelinks = Print,
        VirtualScanning = ScanProcessing,
        ScanningDither = Dither
    }
}
