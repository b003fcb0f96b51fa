// Stand-in engine process: the pipe client and the command dispatcher (see Program.cs).
using System;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using De.Lantavo.Ipc;

namespace De.Lantavo.GraphicsEngine.Client
{
    /// <summary>
    /// Engine end of the pipe. Init loads the renderer plug-in; every other command runs on the
    /// plug-in's core on a worker thread, so that an interrupt can be taken while it runs, and ends
    /// with exactly one final reply: finished (or its histogram, print and size detect forms) or error.
    /// </summary>
    public sealed class LantavoGraphicsEngineClient : LantavoIpcChannelBase
    {
        /// <summary>
        /// File name of the renderer plug-in, beside this program.
        /// </summary>
        public const string RendererPluginName = "LantavoRendererPlugin.dll";

        /// <summary>
        /// Time allowed to connect to the host's pipe.
        /// </summary>
        private const int ConnectTimeout = 60000;

        private readonly ManualResetEventSlim _closed = new ManualResetEventSlim();
        private ILantavoGraphicsEngineCore _core;
        private Guid _runningCommand;
        private bool _connectionLost;

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoGraphicsEngineClient"/> class.
        /// </summary>
        /// <param name="pipeId">The pipe id.</param>
        public LantavoGraphicsEngineClient(string pipeId)
        {
            PipeId = pipeId;
            DataReceived += HandleCommand;
            ConnectionFailed += HandleConnectionEnd;
            PipeReadWriteError += HandleConnectionEnd;
        }

        /// <summary>
        /// Connects and serves the host until the pipe ends.
        /// </summary>
        /// <returns><c>false</c> if the connection failed or broke.</returns>
        public bool Run()
        {
            StartListeningThread();
            _closed.Wait();
            return !_connectionLost;
        }

        /// <summary>
        /// Connects to the host's pipe.
        /// </summary>
        protected override void CreateAndConnectPipe()
        {
            var pipe = new NamedPipeClientStream(".", PipeId, PipeDirection.InOut, PipeOptions.Asynchronous);
            try
            {
                pipe.Connect(ConnectTimeout);
                Pipe = pipe;
            }
            catch (Exception ex) when (ex is TimeoutException || ex is System.IO.IOException)
            {
                pipe.Dispose();
                OnConnectionFailed(new LantavoIpcErrorEventArgs(ex));
            }
        }

        private void HandleConnectionEnd(object sender, LantavoIpcErrorEventArgs e)
        {
            // The host ends the pipe when it disposes the core; an error means it was lost.
            _connectionLost = e.Error != null;
            _closed.Set();
        }

        private void HandleCommand(object sender, LantavoDataReceivedEventArgs e)
        {
            if (e.Command is LantavoIpcCommandInit init)
            {
                Initialize(init);
            }
            else if (e.Command is LantavoIpcCommandInterruptGff)
            {
                // Only the command still running is interrupted; a late interrupt is dropped.
                if (e.Command.Info == _runningCommand)
                {
                    _core?.InterruptCurrentAction();
                }
            }
            else
            {
                _runningCommand = e.Command.Info;
                Task.Run(() => Execute(e.Command));
            }
        }

        private void Initialize(LantavoIpcCommandInit init)
        {
            try
            {
                var factory = LantavoGraphicsEngineFactoryFactory.CreateGraphicsEngineFactory(RendererPluginName, init.VerboseMode, init.GraphicsEngineDataPath, init.GraphicsEngineDebugPath, init.UseCheckGamut2);
                _core = factory.CreateGraphicsEngineCoreInstance();
                SendCommand(new LantavoIpcReplyCommandFinished(true, null, init.Info));
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceException(ex, "Engine {0} could not load its renderer.", init.Id);
                SendCommand(new LantavoIpcReplyCommandFinished(false, null, init.Info));
            }
        }

        /// <summary>
        /// Rebuilds the command parameter from the message, runs it on the core and sends the replies.
        /// </summary>
        private void Execute(LantavoIpcCommandBase command)
        {
            Guid info = command.Info;
            const LantavoGffCommandPriority priority = LantavoGffCommandPriority.Medium;
            EventHandler<LantavoExecutingCommandProgressEventArgs> progress = (s, e) => SendCommand(new LantavoIpcReplyProgress(e.Progress, info));
            try
            {
                if (_core == null)
                {
                    throw new InvalidOperationException("The graphics engine has not been initialized.");
                }

                switch (command)
                {
                    case LantavoIpcCommandSizeDetect c:
                        var sizeDetect = new LantavoGffCommandParameterSizeDetect(priority, c.InputFile, c.Extended, c.DetectColor, null, null, null, null);
                        LantavoFileDetail detail = _core.GetFileDetail(
                            sizeDetect,
                            (s, e) => SendCommand(new LantavoIpcReplySizeDetect(e.FileDetail, false, info, null)),
                            null,
                            (s, e) => SendCommand(new LantavoIpcReplyPageDetail(e.PageDetail, e.IndexWithinPageDetails, info)));
                        SendCommand(new LantavoIpcReplySizeDetect(detail, true, info, null));
                        break;
                    case LantavoIpcCommandHistogram c:
                        var histogram = new LantavoGffCommandParameterHistogram(priority, c.InputFile, c.FileType, c.ImageDataFormat, c.PageIndex, c.Rectangle, null, c.Resolution, c.ColorSpace, c.IccContainer, progress, c.FullImageSize);
                        SendCommand(new LantavoIpcReplyHistogramFinished(_core.CreateHistogram(histogram, progress), true, null, info));
                        break;
                    case LantavoIpcCommandPreview c:
                        var preview = new LantavoGffCommandParameterPreview(priority, c.InputFile, c.FileType, c.ImageDataFormat, c.PageIndex, c.Rectangle, null, c.PreviewWidth, c.PreviewHeight, c.OutputFile, c.Resolution, progress, c.FullImageSize) { GraphicsDataWidth = c.DataWidth };
                        if (c.DataWidth > 0)
                        {
                            _core.CreatePreviewByFile(
                                preview,
                                progress,
                                c.DataWidth,
                                (s, e) => SendCommand(new LantavoIpcReplyGraphicsData(e.Data, e.EndOfData, info)),
                                (s, e) => SendCommand(new LantavoIpcReplyGraphicsDataInit(e.DataFormat, info)));
                        }
                        else
                        {
                            _core.CreatePreviewByFile(preview, progress);
                        }

                        SendCommand(new LantavoIpcReplyCommandFinished(true, null, info));
                        break;
                    case LantavoIpcCommandPreviewTile c:
                        var tiles = new LantavoGffCommandParameterPreviewTiles(priority, c.InputFile, c.FileType, c.ColorSpace, c.ImageDataFormat, c.PageIndex, c.Rectangle, null, c.PreviewWidth, c.PreviewHeight, c.Tiles, c.Resolution, progress, c.OutputResolution,
                            c.HpglSetting, c.PsSetting, c.FileFormatSetting, c.StampSetting, c.StampExtraOffset, c.ColorMode, c.ScanPassCache, c.IccContainer, c.ScanQualitySetting, c.PrintQualitySetting, c.OutputSizeToCurrentSizeRatio, c.Scaling, c.FullImageSize, c.UseColorStamp);
                        _core.CreatePreviewByFile(tiles, progress);
                        SendCommand(new LantavoIpcReplyCommandFinished(true, null, info));
                        break;
                    case LantavoIpcCommandGffCallMultipagePs c:
                        var multipage = new LantavoGffCommandParameterMultipagePsSeparation(priority, c.PrintObject, c.IccSetting, null, c.FileFormatSetting, progress);
                        _core.RunGraphicsEngineCallMultipagePs(multipage, progress, (s, e) => SendCommand(new LantavoIpcReplyMultipagePs(e.PageFilePath, e.PageIndex, info)));
                        SendCommand(new LantavoIpcReplyCommandFinished(true, null, info));
                        break;
                    case LantavoIpcCommandGffCallPrint c:
                        var print = new LantavoGffCommandParameterPrint(priority, c.Printer, c.PrintTask, c.AddDebugBorderline, null, null, progress);
                        LantavoPrinterReturnInfo returnInfo = _core.RunGraphicsEnginePrint(print, (s, e) => SendCommand(new LantavoIpcReplyCostTrackingData(e.CostTrackingData, e.PrintObjectId, info)), progress);
                        SendCommand(new LantavoIpcReplyPrintFinished(returnInfo, !returnInfo.JobInterrupt, null, info));
                        break;
                    case LantavoIpcCommandScanProcessing c:
                        _core.DoScanPostProcessing(new LantavoGffCommandParameterScanProcessing(priority, c.InputFile, c.OutputFile, c.ScalingFactor, c.DoDeskew, c.TopLabel, c.DoHorizontalMirroring, c.DoInvert, c.Margins, c.Resolution, c.PixelSize, c.AreaOfInterest, c.IsPreview, null, progress), progress);
                        SendCommand(new LantavoIpcReplyCommandFinished(true, null, info));
                        break;
                    case LantavoIpcCommandFileProcessing c:
                        _core.DoFileProcessing(new LantavoGffCommandParameterFileProcessing(priority, c.InputFile, c.OutputFile, c.FileFormatOutputSettings, c.DoAppend, c.Resolution, c.StampSettings, c.DoDemoStamp, c.Aoi, c.Rotation, c.FilterChain, null, progress), progress);
                        SendCommand(new LantavoIpcReplyCommandFinished(true, null, info));
                        break;
                    case LantavoIpcCommandDither c:
                        _core.DoDithering(new LantavoGffCommandParameterDither(priority, c.PrintObject, c.OutputFile, c.IccContainer, null, c.FileFormatSetting, progress, c.UseColorStamp), progress);
                        SendCommand(new LantavoIpcReplyCommandFinished(true, null, info));
                        break;
                    default:
                        throw new NotSupportedException("Unknown command " + command.GetType().Name);
                }
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceException(ex);
                SendCommand(new LantavoIpcReplyError(ex, info));
            }
        }

        /// <summary>
        /// Releases the core and the pipe.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClientProcessIsClosing = true;
                _core?.Dispose();
                _closed.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
