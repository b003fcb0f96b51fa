using System;
using De.Lantavo.Common.Model;
using De.Lantavo.EngineJobDefinition.Model;

namespace De.Lantavo.GraphicsEngine
{
    /// <summary>
    /// Interface for graphics engine implementation.
    /// </summary>
    public interface ILantavoGraphicsEngineCore : IDisposable
    {
        /// <summary>
        /// Gets the file details for the specified GFF file (graphic file format).
        /// </summary>
        /// <param name="commandParameterSizeDetect">The command parameter containing all information (jobs) to detect a files size.</param>
        /// <param name="sizeDetectInitEventHandler">Event handler, used to inform event subscribers about the beginning of the
        /// size detection operation. </param>
        /// <param name="sizeDetectFinishedEventHandler">Event handler, used to inform event subscribers about the finished
        /// size detection operation (success and error case). </param>
        /// <param name="sizeDetectPageFinishedEventHandler">Event handler, used to inform event subscribers if one page
        /// of a multipage file is scanned. </param>
        /// <returns>File details.</returns>
        LantavoFileDetail GetFileDetail(LantavoGffCommandParameterSizeDetect commandParameterSizeDetect, EventHandler<LantavoFileDetailDetectEventArgs> sizeDetectInitEventHandler, EventHandler<LantavoFileDetailDetectEventArgs> sizeDetectFinishedEventHandler, EventHandler<LantavoPageDetailDetectEventArgs> sizeDetectPageFinishedEventHandler);

        /// <summary>
        /// Creates a histogram for a given file based on command parameter.
        /// </summary>
        /// <param name="commandParameterHistogram">The command parameter containing the histogram job.</param>
        /// <param name="progressEventHandler">Event handler, used to inform event subscribers about the histogram generation progress (7 steps), histogram creation.</param>
        /// <returns>Calculated histogram.</returns>
        LantavoHistogram CreateHistogram(LantavoGffCommandParameterHistogram commandParameterHistogram, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler);

        /// <summary>
        /// Creates a preview for a given file based on command parameter if applicable.
        /// </summary>
        /// <param name="commandParameterPreview">The command parameter containing the preview job.</param>
        /// <param name="progressEventHandler">Event handler, used to inform event subscribers about the preview generation progress (7 steps), preview creation.</param>
        void CreatePreviewByFile(LantavoGffCommandParameterPreview commandParameterPreview, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler);

        /// <summary>
        /// Creates a preview for a given file based on command parameter if applicable.
        /// </summary>
        /// <param name="commandParameterPreview">The command parameter containing the preview job.</param>
        /// <param name="progressEventHandler">Event handler, used to inform event subscribers about the preview generation progress (7 steps), preview creation.</param>
        void CreatePreviewByFile(LantavoGffCommandParameterPreviewTiles commandParameterPreview, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler);

        /// <summary>
        /// Runs the command for graphics engine Call Multipage PS file separation.
        /// </summary>
        /// <param name="commandParameter">The command parameters for Call Multipage PS file separation.</param>
        /// <param name="progressEventHandler">Event handler, used to inform event subscribers about the call
        /// multipage ps file separation progress, beginning print and end printing. </param>
        /// <param name="multipagePsEventHandler">Event handler, used to inform event subscribers about an
        /// occurring multipage PS event.</param>
        void RunGraphicsEngineCallMultipagePs(LantavoGffCommandParameterMultipagePsSeparation commandParameter, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler, EventHandler<LantavoMultipagePsEventArgs> multipagePsEventHandler);

        /// <summary>
        /// Runs the command for graphics engine print based on the print parameters object for a given graphic file.
        /// </summary>
        /// <param name="commandParameter">The command parameters for print job.</param>
        /// <param name="costTrackingEventHandler">Event handler, used to inform event subscribers about consumed materials changed.</param>
        /// <param name="progressEventHandler">Event handler, used to inform event subscribers about the printing progress.</param>
        /// <returns> Contains information about print results. Three cases are possible:
        /// A) Single print finished successfully:   A-B-C
        ///     - A: FinalPageCount = 1 and JobInterrupt = false
        /// B) Multiple prints (Copies > 1; PageSelection used) finished successfully:   A-B-A-B..-A-B-C
        ///     - A: FinalPageCount = 0 and JobInterrupt = false
        ///     - B: FinalPageCount = 1 and JobInterrupt = false
        /// C) Multiple prints (Copies > 1; PageSelection used) cancelled:   A-B-A-B..-A-B or A-B-A-B..-A-B-C
        ///     - A: FinalPageCount = 0 and JobInterrupt = false
        ///     - B: FinalPageCount = 1 and JobInterrupt = false
        ///     - C: FinalPageCount = 0 and JobInterrupt = true
        ///     </returns>
        LantavoPrinterReturnInfo RunGraphicsEnginePrint(LantavoGffCommandParameterPrint commandParameter, EventHandler<LantavoCostTrackingEventArgs> costTrackingEventHandler, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler);

        /// <summary>
        /// Interrupts the current action (command).
        /// </summary>
        void InterruptCurrentAction();

        /// <summary>
        /// Creates a preview for a given file based on command parameter if applicable.
        /// </summary>
        /// <param name="commandParameterPreview">The command parameter containing the preview job.</param>
        /// <param name="progressEventHandler">Event handler, used to inform event subscribers about the preview generation
        /// progress (7 steps), preview creation.</param>
        /// <param name="dataWidth">Width of the requested raw data in pixel. Used to calculate proportional height of the data.</param>
        /// <param name="dataReceivedEventHandler">Event handler, used to inform event subscribers that new preview data is available.</param>
        /// <param name="dataInitEventHandler">Event handler, used to inform event subscribers that the preview data creation has started.</param>
        void CreatePreviewByFile(LantavoGffCommandParameterPreview commandParameterPreview, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler,
                                                        uint dataWidth, EventHandler<LantavoGraphicDataReceivedEventArgs> dataReceivedEventHandler,
                                                        EventHandler<LantavoGraphicDataInitEventArgs> dataInitEventHandler);

        /// <summary>
        /// Does an scan post processing for the given job.
        /// </summary>
        /// <param name="commandParameter">The command parameters for scan post processing.</param>
        /// <param name="progressEventHandler">Event handler, used to inform event subscribers about the progress.</param>
        void DoScanPostProcessing(LantavoGffCommandParameterScanProcessing commandParameter, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler);

        /// <summary>
        /// Does file processing for the given job.
        /// </summary>
        /// <param name="commandParameter">The command parameters for file processing.</param>
        /// <param name="progressEventHandler">Event handler, used to inform event subscribers about the progress.</param>
        void DoFileProcessing(LantavoGffCommandParameterFileProcessing commandParameter, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler);

        /// <summary>
        /// Does dithering for the given job.
        /// </summary>
        /// <param name="commandParameter">The command parameters for dithering.</param>
        /// <param name="progressEventHandler">Event handler, used to inform event subscribers about the progress.</param>
        void DoDithering(LantavoGffCommandParameterDither commandParameter, EventHandler<LantavoExecutingCommandProgressEventArgs> progressEventHandler);
    }
}
