/*
 * Connects to printers through an OpenAPI wrapper and keeps a cached printer state for each
 * connection handle, refreshing it from a background poll loop and pushing host-side changes back
 * to the device. Connect opens the device and registers three things under the new handle, each in
 * its own dictionary guarded by its own reader-writer lock: the caller's state object, the
 * device's status-changed event and a BackgroundWorker. The worker wakes the printer, reads its
 * static info, propagates the host state once, then alternates between polling and waiting for the
 * event. PropagatePrinterStateInfo compares the host state with the cache and writes feeders,
 * settings, queue state and peripheral activation to the device. A wire cleaning is triggered by
 * total counter or time of day, checked from polling, propagation and a timer. Close and Dispose
 * cancel the workers and set the events so that blocked loops can exit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using De.Lantavo.Printer.OpenApi;
using static De.Lantavo.Printer.OpenApi.CODE_IMAGE_AREA;
using static De.Lantavo.Printer.OpenApi.CODE_SPECIAL_FUNCTION;
using static De.Lantavo.Printer.OpenApi.OpenApiExecutePrinterFunctionPrinterCleaningValue;
using static De.Lantavo.Printer.OpenApi.OpenApiPrinterSettingEnvironmentSettingValue;
using static De.Lantavo.Printer.OpenApi.OpenApiPrinterSettingType;
using static De.Lantavo.Printer.OpenApi.LantavoOpenApiStructsTranslator;

namespace De.Lantavo.Printer
{
    /// <summary>
    /// This implementation of ILantavoPrinterBidi represents the DORRELOR OpenAPI as a BIDI module.
    /// </summary>
    public class LantavoBidiModule: MarshalByRefObject, ILantavoPrinterBidi, IDisposable
    {
        #region Private Fields & Constants

        /// <summary>
        /// Creates empty per-handle dictionaries, each with its own lock. It loads the OpenAPI
        /// library once for this instance and prepares the wire-cleaning timer without starting it;
        /// Connect starts it.
        /// </summary>
        public LantavoBidiModule()
        {
            _printerStateInfos = new Dictionary<LantavoOpenApiBidiHandle, LantavoPrinterStateInfo>();
            _printerStateInfosLock = new ReaderWriterLockSlim();
            _statusChangedEvents = new Dictionary<LantavoOpenApiBidiHandle, AutoResetEvent>();
            _statusChangedEventsLock = new ReaderWriterLockSlim();
            _backgroundWorkers = new Dictionary<LantavoOpenApiBidiHandle, BackgroundWorker>();
            _backgroundWorkersLock = new ReaderWriterLockSlim();
            _openApiWrapper = new LantavoOpenApiWrapper();
            // The library stays loaded for the lifetime of the instance; Dispose unloads it.
            _openApiWrapper.LoadOpenApi();
            // Seeding with the construction time means a daily cleaning time that had already
            // passed today before construction does not fire until tomorrow, because the time
            // check needs _lastWireCleaning to be earlier than today's scheduled moment. Example:
            // constructed at 23:00 with 22:00 configured, 23:00 is not earlier than 22:00 today,
            // so no time-based cleaning runs today.
            _lastWireCleaning = DateTime.Now;
            // The timer name includes this instance's hash code so that several modules get
            // distinct names; WireCleaningTimerDoWorkAsync is the callback it runs.
            _wireCleaningTimer = new LantavoTimer(LantavoNewToolsPortable.InvariantFormat("WireCleaning{0}", GetHashCode()), 0, 60000, false, WireCleaningTimerDoWorkAsync);
        }
        /// <summary>
        /// Returning null gives this remoting object an unlimited lease, so a remote proxy to it is
        /// not disconnected when a default lease would expire.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            //----------------------------------------------------------------
            return null;
        }

        /// <summary>
        /// Timer callback: copies the handle keys under the read lock, then checks each printer
        /// after releasing it. CheckWireCleaningInterval enters the same lock again through
        /// GetPrinterStateInfo, and a ReaderWriterLockSlim with the default recursion policy throws
        /// on such nested entry, so the snapshot keeps the lock free during the checks. The body
        /// runs synchronously and the final await only completes the task.
        /// </summary>
        private async Task WireCleaningTimerDoWorkAsync(System.Threading.CancellationToken cancellationToken)
        {
            //----------------------------------------------------------------

            var printerStateInfoKeys = new List<LantavoOpenApiBidiHandle>();
            _printerStateInfosLock.EnterReadLock();
            try
            {
                printerStateInfoKeys.AddRange(_printerStateInfos.Keys);
            }
            finally
            {
                _printerStateInfosLock.ExitReadLock();
            }

            // A handle closed after the snapshot resolves to no state info inside
            // CheckWireCleaningInterval and is skipped there.
            foreach (var printerStateInfoKey in printerStateInfoKeys)
            {
                CheckWireCleaningInterval(printerStateInfoKey);
            }

            await Task.FromResult(0).ConfigureAwait(true);
        }

        /// <summary>
        /// Sets the individual feeders or all at once, depending on setAllAtOnce
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="stateInfo"></param>
        /// <param name="feedersToSet"></param>
        /// <param name="setAllAtOnce"></param>
        private void SetFeeders(LantavoOpenApiBidiHandle handle, LantavoPrinterStateInfo stateInfo, IEnumerable<LantavoFeeder> feedersToSet, bool setAllAtOnce)
        {
            // Merges the requested loaded media into the cached feeder with the same index and
            // sends the feeders to the device, either in one bulk call or one call per feeder.
            // Each cached feeder then has its IncorrectCalibration warning cleared. An empty
            // sequence only produces a warning.
            if (feedersToSet.Any())
            {
                // Keeps concurrent calls, from PropagatePrinterStateInfo and from the
                // ClearSettings host function, from interleaving their cache merges and device
                // feeder writes.
                lock (_feederSetLock)
                {
                    // Fallback slot limit, used only when the printer-specific OpenAPI state is
                    // missing; otherwise the device-reported MaximumMediaAdjustment replaces it.
                    var maximumSlotNumber = (short)25;
                    var ps = stateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi;
                    if (ps != null)
                    {
                        maximumSlotNumber = ps.Status.MaximumMediaAdjustment;
                    }
                    else
                    {
                        // Feeders are still written with the fallback limit; only the trace marks
                        // the missing part.
                        LantavoTracer.TraceError("OpenAPI printer without PrinterStatePrinterSpecificOpenApi");
                    }

                    // Bulk mode updates the whole cache first and then makes one device call.
                    // DoSetAllFeeders traces and swallows its failures, so the merged media and
                    // cleared warnings stay in the cache whatever the device answered.
                    if (setAllAtOnce)
                    {
                        foreach (var feeder in feedersToSet)
                        {
                            var feeder2 = stateInfo.Feeders.FirstOrDefault(y => y.Index == feeder.Index);
                            feeder2.LoadedMedia.Merge(feeder.LoadedMedia, LantavoUpdateMode.ExternalSetMemberWins);
                            // Masking with the complement removes only the IncorrectCalibration
                            // bit and keeps any other warnings of the feeder.
                            feeder2.State.Warnings &= (~LantavoFeederWarnings.IncorrectCalibration);
                        }
                        DoSetAllFeeders(handle, feedersToSet, maximumSlotNumber);
                    }
                    else
                    {
                        // Per-feeder mode merges, writes and clears the warning one feeder at a
                        // time. As in bulk mode, a failed write is only traced by DoSetFeeder.
                        foreach (var feeder in feedersToSet)
                        {
                            var feeder2 = stateInfo.Feeders.FirstOrDefault(y => y.Index == feeder.Index);
                            feeder2.LoadedMedia.Merge(feeder.LoadedMedia, LantavoUpdateMode.ExternalSetMemberWins);

                            DoSetFeeder(handle, feeder, maximumSlotNumber);
                            feeder2.State.Warnings &= (~LantavoFeederWarnings.IncorrectCalibration);
                        }
                    }
                }
            }
            else
            {
                LantavoTracer.TraceWarning("No feeder to set");
            }
        }

        /// <summary>
        /// Turns a print task id into the OpenAPI page Guid in two attempts. The first reads the id
        /// as plain hex and passes its bytes to Guid(byte[]); if that throws, the second uses
        /// Guid's string parser. Example: a 32-digit hex id gives 16 bytes and succeeds at once,
        /// while a hyphenated id fails the first attempt and parses on the second. Because
        /// Guid(byte[]) stores the first three groups little-endian, hex 00112233… becomes a Guid
        /// whose text starts with 33221100.
        /// </summary>
        private static Guid GraphicsCorePrintTaskIdToPageId(LantavoGraphicsCorePrintTaskId graphicsCorePrintTaskId)
        {
            //----------------------------------------------------------------

            //first, try to convert as hex string
            Guid pageId = default;
            // pageIdSet is true exactly when the hex attempt threw, and then selects the
            // string-parsing attempt.
            bool pageIdSet = false;
            try
            {
                var result = StringToByteArray(graphicsCorePrintTaskId.Id);
                pageId = new Guid(result);
            }
            catch (ArgumentException)
            {
                // ArgumentException covers an odd-length id (Substring past the end) and a byte
                // count other than 16 for the Guid constructor; these expected misses are not
                // traced.
                pageIdSet = true;
            }
            catch (Exception e)
            {
                // Other failures are traced before falling back; one example is a non-hex
                // character, which makes Convert.ToByte throw FormatException.
                pageIdSet = true;
                LantavoTracer.TraceException(e);
            }

            if (pageIdSet) //second try
            {
                try
                {
                    // Guid(string) accepts the usual textual Guid formats; malformed or
                    // out-of-range input lands in the catches below.
                    pageId = new Guid(graphicsCorePrintTaskId.Id);
                }
                catch (ArgumentNullException)
                {
                    throw new ArgumentException((LantavoNewToolsPortable.ExceptionFormat("Print task id {0} is not a valid Guid", graphicsCorePrintTaskId.Id)), nameof(graphicsCorePrintTaskId));
                }
                catch (FormatException)
                {
                    throw new ArgumentException((LantavoNewToolsPortable.ExceptionFormat("Print task id {0} is not a valid Guid", graphicsCorePrintTaskId.Id)), nameof(graphicsCorePrintTaskId));
                }
                catch (OverflowException)
                {
                    throw new ArgumentException((LantavoNewToolsPortable.ExceptionFormat("Print task id {0} is not a valid Guid", graphicsCorePrintTaskId.Id)), nameof(graphicsCorePrintTaskId));
                }
                catch (Exception e)
                {
                    // Unexpected exceptions are traced and then converted like the others, so the
                    // method either returns a Guid or throws ArgumentException.
                    LantavoTracer.TraceException(e);
                    throw new ArgumentException((LantavoNewToolsPortable.ExceptionFormat("Print task id {0} is not a valid Guid", graphicsCorePrintTaskId.Id)), nameof(graphicsCorePrintTaskId));
                }
            }
            return pageId;
        }


        /// <summary>
        /// Converts each pair of hex digits into one byte, so the output is half as long as the
        /// input. Example: "0A1B" gives {0x0A, 0x1B}. With an odd length, the last Substring runs
        /// past the end and throws ArgumentOutOfRangeException.
        /// </summary>
        private static byte[] StringToByteArray(String hex)
        {
            var numberChars = hex.Length;
            var bytes = new byte[numberChars / 2];
            for (var i = 0; i < numberChars; i += 2)
            {
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }
            return bytes;
        }

        #endregion

        #region Bidi Background Thread Handling

        /// <summary>
        /// This routine retrieves the event handle that is signalled by OpenAPI when the printer status changes.
        ///
        /// It furthermore runs a background loop that takes the following cyclic measures until it is canceled:
        /// - Wakes up the printer once at start
        /// - Queries printer info until it has been read successfully
        /// - Propagates initial printer state info to openAPI
        /// - Polls Printer Status
        /// - Waits for the StatusChangedEvent before polling again
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PollThread_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker and the status event are fetched once, at start. The loop relies on Close
            // or Dispose calling CancelAsync before they set the event, so every wake-up from
            // WaitOne is followed by a CancellationPending check that can end the loop.
            var bidiWorker = sender as BackgroundWorker;
            // Declared outside the try so the event can be disposed after the loop, whether it
            // ended by cancellation or by an exception. Close and Dispose only set the event; the
            // disposal happens here, on the worker thread.
            AutoResetEvent statusChangedEvent = null;
            try
            {
                var bidiHandle = e.Argument as LantavoOpenApiBidiHandle;

                if (!bidiWorker.CancellationPending)
                {
                    _statusChangedEventsLock.EnterReadLock();
                    try
                    {
                        // Read once; if Connect registered no event for this handle,
                        // statusChangedEvent stays null and the waiting step below is skipped.
                        _statusChangedEvents.TryGetValue(bidiHandle, out statusChangedEvent);
                    }
                    finally
                    {
                        _statusChangedEventsLock.ExitReadLock();
                    }
                }

                // first limits the wake-up request and its pause to the first iteration; later
                // iterations only read info when needed, propagate once, poll and wait.
                var first = true;
                //---------------------------------
                // until printer detach or shutdown
                //---------------------------------
                while (!bidiWorker.CancellationPending)
                {
                    if (!bidiWorker.CancellationPending && first)
                    {
                        DoWakeUpPrinterInitially(bidiHandle);

                        //seems this is important, otherwise the printer does not
                        //wake up properly. 
                        Thread.Sleep(3000);
                    }

                    first = false;

                    // DoPollPrinterStatus clears _printerInfoRead when a poll is not successful,
                    // so the static info is read again on the next pass after such a poll.
                    if (!_printerInfoRead && !bidiWorker.CancellationPending)
                    {
                        DoReadPrinterInfo(bidiHandle);
                    }

                    // Repeats until one propagation finds state info for the handle. The flag is
                    // never reset, so afterwards host changes reach the device only through
                    // explicit PropagatePrinterStateInfo calls.
                    if (!_initialPropagatePrinterStateDone && !bidiWorker.CancellationPending)
                    {
                        DoInitialPropagatePrinterStateInfo(bidiHandle);
                    }

                    if (!bidiWorker.CancellationPending)
                    {
                        DoPollPrinterStatus(bidiHandle);
                    }

                    if (statusChangedEvent != null && !bidiWorker.CancellationPending)
                    {
                        // Blocks until the device signals a status change, or until Close or
                        // Dispose sets the event to release the thread.
                        statusChangedEvent.WaitOne();
                    }
                }

                // Reached only after cancellation, which Close and Dispose request through
                // CancelAsync.
                LantavoTracer.TraceWarning("OpenAPI polling thread canceled. This is only expected in case of system shutdown.");
            }
            catch (Exception doworkexcep)
            {
                // Any exception ends the loop for good. It is traced here, so exceptions thrown
                // inside the try do not reach RunWorkerCompleted as e.Error.
                LantavoTracer.TraceException(doworkexcep);
            }
            // Close removes the event from its dictionary before setting it, and it catches
            // ObjectDisposedException in case this disposal has already happened.
            statusChangedEvent?.Dispose();
        }

        /// <summary>
        /// Traces a worker error, then disposes the worker once cancellation was requested. DoWork
        /// never sets e.Cancel, so it is CancellationPending, set by CancelAsync in Close, that
        /// triggers the disposal here.
        /// </summary>
        void PollThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                LantavoTracer.TraceException(
                    LantavoCommonResource.ThreadEndedWithException,
                    "OpenAPI bidi worker",
                    e.Error.MessageAndType());
            }

            var worker = sender as BackgroundWorker;
            if (e.Cancelled || worker.CancellationPending)
            {
                worker.Dispose();
            }
        }

        /// <summary>
        /// Sends the cancel-sleep function only when the cached activities show cold sleep or
        /// reduced-power standby. On the first loop iteration, where this runs, no device status
        /// has been read yet, so these flags come from the state object registered by Connect.
        /// </summary>
        private void DoWakeUpPrinterInitially(LantavoOpenApiBidiHandle bidiHandle)
        {
            //----------------------------------------------------------------

            var oldPrinterStateInfo = GetPrinterStateInfo(bidiHandle);

            //only wake up in standby mode and cold sleep mode
            if (oldPrinterStateInfo != null &&
                (oldPrinterStateInfo.State.Activities.HasFlag(LantavoPrinterActivities.ColdSleepModeActivated) ||
                 oldPrinterStateInfo.State.Activities.HasFlag(LantavoPrinterActivities.StandbyModePowerConsumptionReduced)))
            {
                LantavoTracer.TraceInfo("Waking printer, in state {0} at startup", oldPrinterStateInfo.State.Activities);
                // EnexGoodless goes through ExecuteHostPrinterFunctionCancelSleep, which also
                // reactivates folder and stacker when the wake-up succeeds.
                ExecuteHostPrinterFunction(bidiHandle, LantavoOpenApiExecuteFunction.EnexGoodless, 0);
            }
        }

        /// <summary>
        /// Refreshes the cached state from the device and publishes it through BidiChanged. Folder
        /// state is read only when a folder is installed, and folder program info only while
        /// priorFolderInstalled shows no errors and no programs. A poll whose bidi state is not
        /// successful clears _printerInfoRead, so the poll loop re-reads the static printer info on
        /// its next pass.
        /// </summary>
        private void DoPollPrinterStatus(LantavoOpenApiBidiHandle bidiHandle)
        {
            var printerStateInfo = GetPrinterStateInfo(bidiHandle);
            if (printerStateInfo != null)
            {
                // Captured before the refresh. Example: 10000 before and 10020 after differ, so
                // CheckWireCleaningInterval runs; equal values skip the check.
                var priorPrinterStatusTotalCounter =
                    printerStateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi.Counter.TotalCounter;

                var priorFolderInstalled = printerStateInfo.Folder;

                //printer status is crucial since it contains the printer state
                _openApiWrapper.RetrievePrinterState(bidiHandle.OpenApiHandle, printerStateInfo);

                //retrieve folder state (and maybe info on demand), if folder is installed at all
                if (printerStateInfo.HasFolderInstalled())
                {
                    _openApiWrapper.RetrieveFolderState(bidiHandle.OpenApiHandle, printerStateInfo);

                    // Escalation runs right after the folder refresh, so the exit tray and printer
                    // error flags are already set when BidiChanged is raised below.
                    EscalateFolderState(printerStateInfo);

                    if (priorFolderInstalled.State.Errors == LantavoFinishingDeviceErrors.None &&
                        !priorFolderInstalled.Info.Programs.Any())
                    {
                        _openApiWrapper.RetrieveFolderInfo(bidiHandle.OpenApiHandle, printerStateInfo);
                    }
                }

                _openApiWrapper.GetPageCount(bidiHandle.OpenApiHandle, printerStateInfo);

                // Raised after every poll that found state info, whether or not anything changed
                // on the device.
                OnBidiChanged(new LantavoBidiChangedEventArgs(bidiHandle, printerStateInfo));

                if (printerStateInfo.BidiState.State != LantavoBidiState.Success)
                {
                    _printerInfoRead = false;
                }

                if (priorPrinterStatusTotalCounter !=
                    printerStateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi.Counter.TotalCounter)
                {
                    CheckWireCleaningInterval(bidiHandle);
                }
            }
            else
            {
                LantavoTracer.TraceError("The printer state for handle {0} could not be found.", bidiHandle.DisplayName);
            }
        }


        /// <summary>
        /// To simplify counter checking, the installed status is merged to the folder state. Furthermore, we need to
        /// "escalate" an 'internal' folder error to the physical exit tray and finally to the printer level. This is done here.
        /// </summary>
        /// <param name="stateInfo"></param>
        private static void EscalateFolderState(LantavoPrinterStateInfo stateInfo)
        {
            // Only adds flags. A folder error ORs FoldAndStapleExitTrayNotReady into the exit tray
            // whose index matches folder.ExitTray, if such a tray exists, and ExitTrayNotReady
            // into the printer errors. Nothing is cleared when the folder has no error.
            var folder = stateInfo.Folder;
            if (folder.Installed.Installed)
            {
                var exitTray = stateInfo.ExitTray.FirstOrDefault(x => x.Index == folder.ExitTray);

                if (folder.State.Errors != LantavoFinishingDeviceErrors.None)
                {
                    if (exitTray != null)
                    {
                        exitTray.State.Errors |= LantavoExitTrayErrors.FoldAndStapleExitTrayNotReady;
                    }
                    stateInfo.State.Errors |= LantavoPrinterErrors.ExitTrayNotReady;
                }
            }
        }

        /// <summary>
        /// Pushes the cached state, the object registered at Connect, to the device. That object is
        /// passed as both new and old state, so no feeder differs and the queue flag is not
        /// toggled. SetPrinterSetting still brings the device in line with the cached settings. An
        /// exception here ends the poll loop through its outer catch.
        /// </summary>
        private void DoInitialPropagatePrinterStateInfo(LantavoOpenApiBidiHandle bidiHandle)
        {
            var printerStateInfo = GetPrinterStateInfo(bidiHandle);

            if (printerStateInfo != null)
            {
                PropagatePrinterStateInfo(bidiHandle, printerStateInfo);
                // Set only after propagation returned, and shared by all handles of this module.
                _initialPropagatePrinterStateDone = true;
            }
        }

        /// <summary>
        /// Reads the static device description into the cached state: system info, printer info,
        /// capabilities, settings, media quality control, media sizes per feeder and folder info.
        /// Feeder index 0 is queried even when it is not marked installed. Success needs a
        /// successful bidi state and at least one feeder that is installed or has a non-zero index.
        /// Example: a state holding only an uninstalled feeder 0 gives false, and the loop calls
        /// this again.
        /// </summary>
        private void DoReadPrinterInfo(LantavoOpenApiBidiHandle bidiHandle)
        {
            var printerStateInfo = GetPrinterStateInfo(bidiHandle);

            if (printerStateInfo != null)
            {

                //printer information does not provide useful information except the product name
                _openApiWrapper.RetrieveSystemInfo(bidiHandle.OpenApiHandle, printerStateInfo);

                _openApiWrapper.RetrievePrinterInfo(bidiHandle.OpenApiHandle, printerStateInfo);

                _openApiWrapper.RetrievePrinterCapabilities(bidiHandle.OpenApiHandle, printerStateInfo);

                _openApiWrapper.RetrievePrinterSetting(bidiHandle.OpenApiHandle, printerStateInfo);

                _openApiWrapper.RetrieveMediaQualityControlSetting(bidiHandle.OpenApiHandle, printerStateInfo);

                foreach (var feeder in printerStateInfo.Feeders.Where(x => x.Installed.Installed || x.Index == 0))
                {
                    _openApiWrapper.RetrieveFeederMediaSizes(bidiHandle.OpenApiHandle, feeder, printerStateInfo.MediaSizes, printerStateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi);
                }

                _openApiWrapper.RetrieveFolderInfo(bidiHandle.OpenApiHandle, printerStateInfo);

                if (printerStateInfo.BidiState.State == LantavoBidiState.Success)
                {
                    _printerInfoRead = printerStateInfo.Feeders.Any(x => x.Installed.Installed || x.Index != 0);

                    LantavoTracer.TraceInfo("Initial printer info read: success = {0}", _printerInfoRead);
                    OnBidiChanged(new LantavoBidiChangedEventArgs(bidiHandle, printerStateInfo));
                }
                else
                {
                    // On failure the standby activity is ORed in before BidiChanged is raised, so
                    // listeners see the printer as in reduced-power standby.
                    printerStateInfo.State.Activities |= LantavoPrinterActivities.StandbyModePowerConsumptionReduced; //see if we can show it
                    OnBidiChanged(new LantavoBidiChangedEventArgs(bidiHandle, printerStateInfo));
                }
            }
        }

        /// <summary>
        /// Sets a single feeder in OpenAPI. Errors are traced and not passed on.
        /// </summary>
        /// <param name="bidiHandle"></param>
        /// <param name="feeder"></param>
        /// <param name="maximumSlotNumber"></param>
        private void DoSetFeeder(LantavoOpenApiBidiHandle bidiHandle, LantavoFeeder feeder, short maximumSlotNumber)
        {
            // Only InvalidOperationException and ArgumentException are swallowed; any other
            // exception from the wrapper reaches the caller of SetFeeders.
            try
            {
                _openApiWrapper.SetFeederState(bidiHandle.OpenApiHandle, feeder, maximumSlotNumber);
            }
            catch (InvalidOperationException exception)
            {
                LantavoTracer.TraceError("Setting feeder {0} ({1}) failed with error: {2}.", feeder.Type, feeder.Name, exception.Message);
                return;
            }
            catch (ArgumentException exception)
            {
                LantavoTracer.TraceError("Setting feeder failed with error: {0}.", exception.Message);
                return;
            }
        }

        /// <summary>
        /// Sets all given feeders in OpenAPI at once. Errors are traced and not passed on.
        /// </summary>
        /// <param name="bidiHandle"></param>
        /// <param name="feeders"></param>
        /// <param name="maximumSlotNumber"></param>
        private void DoSetAllFeeders(LantavoOpenApiBidiHandle bidiHandle, IEnumerable<LantavoFeeder> feeders, short maximumSlotNumber)
        {
            // Same handling as DoSetFeeder, with one wrapper call for the whole sequence.
            try
            {
                _openApiWrapper.SetFeederStateForAllFeeders(bidiHandle.OpenApiHandle, feeders, maximumSlotNumber);
            }
            catch (InvalidOperationException exception)
            {
                LantavoTracer.TraceError("Setting all feeders failed with error: {0}.", exception.Message); return;
            }
            catch (ArgumentException exception)
            {
                LantavoTracer.TraceError("Setting all feeders failed with error: {0}.", exception.Message); return;
            }
        }

        /// <summary>
        /// Maps the OpenAPI page status to the host job status. When the wrapper throws
        /// InvalidOperationException, the page is reported as ProcessedAndPrinting, so a status
        /// query does not fail for that reason.
        /// </summary>
        private LantavoPrinterJobStatusType DoGetPageStatus(LantavoOpenApiBidiHandle bidiHandle, Guid pageId)
        {
            try
            {
                return OpenApiPageStatusToPrinterJobStatusType(_openApiWrapper.DoGetPageStatus(bidiHandle.OpenApiHandle, pageId).status);
            }
            catch (InvalidOperationException exception)
            {
                LantavoTracer.TraceWarning("Retrieving page status for {0} failed with error: {1}.", pageId, exception.Message);
                return LantavoPrinterJobStatusType.ProcessedAndPrinting;
            }
        }

        /// <summary>
        /// Could cancel printing of the page. Unfortunately DoCancelPage is unusable, since it needs the interpreter list and the page number as task id. (whatever machine this is, 
        /// but these parameters are not provided by bidi)
        /// Therefore this function is passed a page id and deletes the page using DoDeletePage
        /// </summary>
        /// <param name="bidiHandle"></param>
        /// <param name="pageId"></param>
        private void DoDeletePage(LantavoOpenApiBidiHandle bidiHandle, Guid pageId)
        {
            //---------------------------------------------------------------
            try
            {
                // A failed delete is only traced, so CancelPrintTask returns normally either way.
                _openApiWrapper.DoDeletePage(bidiHandle.OpenApiHandle, pageId);
                LantavoTracer.TraceInfo("Deleted page {0} in OpenApi", pageId);
            }
            catch (InvalidOperationException exception)
            {
                LantavoTracer.TraceError("Deleting page {0} in OpenApi failed with exception: {1}", pageId, exception.Message);
            }
        }


        /// <summary>
        /// Thin pass-through; exceptions propagate so that PeripheralUnitActivation can trace them.
        /// </summary>
        private void SetPeripheralActivation(LantavoOpenApiBidiHandle bidiHandle, bool folderActive, bool stackerActive)
        {
            //------------------------------------------------------------------------------------------
            _openApiWrapper.SetPeripheralActivation(bidiHandle.OpenApiHandle, folderActive, stackerActive);
        }


        /// <summary>
        /// isReconnect is forwarded unchanged; the only caller passes true.
        /// </summary>
        private void SetFolderOnline(LantavoOpenApiBidiHandle bidiHandle, bool isReconnect)
        {
            //------------------------------------------------------------------------------------------
            _openApiWrapper.DoSetFolderOnline(bidiHandle.OpenApiHandle, isReconnect);
        }


        /// <summary>
        /// True resumes and false suspends printing on the device; PropagatePrinterStateInfo calls
        /// this only when the queue flag changed.
        /// </summary>
        private void SetPrinterQueueActive(LantavoOpenApiBidiHandle bidiHandle, bool active)
        {
            //----------------------------------------------------------------
            LantavoTracer.TraceInfo("OpenAPI: Set queue active to {0}", active);
            if (active)
            {
                _openApiWrapper.DoResumePrint(bidiHandle.OpenApiHandle);
            }
            else
            {
                _openApiWrapper.DoSuspendPrint(bidiHandle.OpenApiHandle);
            }
        }

        /// <summary>
        /// Sets the folder offline. Therefore verifies if the printer exists in memory and is not null. 
        /// </summary>
        private void SetFolderOffline(LantavoOpenApiBidiHandle bidiHandle)
        {
            //-------------------------------------------------------------------------------------------

            try
            {
                // InvalidOperationException from the device call is handled here, so it does not
                // reach the catch around this call in PeripheralUnitActivation.
                _openApiWrapper.DoSetFolderOffline(bidiHandle.OpenApiHandle);
            }
            catch (InvalidOperationException e)
            {
                // Each link is checked so the warning can name the product; otherwise the
                // exception is traced without the name.
                if (_printerStateInfos != null &&
                    _printerStateInfos.TryGetValue(bidiHandle, out var printerStateInfo) &&
                    printerStateInfo != null &&
                    _printerStateInfos[bidiHandle].ProductInfo != null &&
                    _printerStateInfos[bidiHandle].ProductInfo.ProductName != null)
                {
                    LantavoTracer.TraceWarning("Setting the folder offline for {0} failed with exception: {1}.", _printerStateInfos[bidiHandle].ProductInfo.ProductName, e.Message);
                }
                else
                {
                    LantavoTracer.TraceException(e, "Product info was not defined, hence a detailed tracing is not available.");
                }
            }
        }

        /// <summary>
        /// Reads the current device settings and media quality control setting into a fresh
        /// LantavoOpenApiSetting and lists the setting types that differ from the desired ones. It
        /// drops the types the machine cannot apply, writes the rest, then re-reads and compares
        /// again to trace success or the differences that remain. Because the comparison is against
        /// the device and not the cache, a call with unchanged host settings can still find work.
        /// </summary>
        private void SetPrinterSetting(LantavoOpenApiBidiHandle bidiHandle, LantavoOpenApiSetting setting,
            LantavoOpenApiCapableExecuteFunction executeCapable, LantavoOpenApiSpecialFunction specialFunctionCapable)
        {
            //----------------------------------------------------------------

            try
            {
                var currentSettings = _openApiWrapper.DoGetPrinterSetting(bidiHandle.OpenApiHandle);
                var currentLantavoSettings = new LantavoOpenApiSetting();
                currentLantavoSettings.EnsureCollectionPropertiesCreated();
                PrinterSettingToOpenApiSetting(currentSettings, currentLantavoSettings);
                var mediaQualityControlSetting = _openApiWrapper.DoGetMediaQualityControlSetting(bidiHandle.OpenApiHandle);
                MediaQualityControlSettingToPrinterStateInfo(mediaQualityControlSetting, currentLantavoSettings);
                var nonMachingFields = CompareOpenApiSetting(currentLantavoSettings, setting);
                // Example: a differing DensityAdjust is dropped when the execute functions lack
                // TonerSupply, and the four head-joint types are dropped without
                // HeadJointAdjustment.
                nonMachingFields = FilterOnlyCapableSettings(nonMachingFields, executeCapable, specialFunctionCapable);

                if (nonMachingFields.Contains(EnvironmentSetting))
                {
                    // Starts from Normal and adds bits, so both temperature flags give
                    // LowTemperature | HighTemperatureHighHumidity, and neither flag leaves Normal
                    // alone.
                    var envSetting = OpenApiPrinterSettingEnvironmentSettingValue.Normal;
                    if (setting.EnvironmentMode.HasFlag(LantavoOpenApiEnvironmentMode.LowTemperature))
                    {
                        envSetting |= LowTemperature;
                    }
                    if (setting.EnvironmentMode.HasFlag(LantavoOpenApiEnvironmentMode.HighTemperature))
                    {
                        envSetting |= HighTemperatureHighHumidity;
                    }

                    _openApiWrapper.SetEnvironmentSetting(bidiHandle.OpenApiHandle, envSetting);
                }

                // Each helper checks nonMachingFields itself. The device writes happen in this
                // order: environment, head joint, special function, image area, shredding,
                // emergency stop, short paper, media quality control, horizontal position,
                // density.
                SetPrinterSettingHeadJoint(bidiHandle, setting, nonMachingFields);

                SetPrinterSettingSpecialFunction(bidiHandle, setting, specialFunctionCapable, nonMachingFields);

                SetPrinterSettingPrintAreaExpansion(bidiHandle, setting, nonMachingFields);

                if (nonMachingFields.Contains(SecureFileShredding))
                {
                    _openApiWrapper.SetSecureFileShredding(bidiHandle.OpenApiHandle, setting.SecureFileShredding);
                }

                if (nonMachingFields.Contains(FolderEmergencyStop))
                {
                    _openApiWrapper.SetFolderEmergencyStop(bidiHandle.OpenApiHandle, setting.FolderEmergencyStop);
                }

                if (nonMachingFields.Contains(StopAfterShortPaper))
                {
                    _openApiWrapper.SetStopAfterShortPaper(bidiHandle.OpenApiHandle, setting.StopAfterShortPaper);
                }

                if (nonMachingFields.Contains(MediaQualityControl))
                {
                    _openApiWrapper.SetMediaQualityControl(bidiHandle.OpenApiHandle, setting.MediaQualityControl);
                    //set the setting that has been enabled with the setting above
                    _openApiWrapper.SetMediaQualityControlSetting(bidiHandle.OpenApiHandle, setting);
                }

                SetPrinterSettingHorizontalStartPosition(bidiHandle, setting, nonMachingFields);

                if (nonMachingFields.Contains(DensityAdjust))
                {
                    // Negative adjustments are clamped to 0 before Convert.ToUInt16, which would
                    // throw on a negative value; for example -3 is sent as 0 and 5 as 5.
                    _openApiWrapper.SetDensityAdjust(bidiHandle.OpenApiHandle, Convert.ToUInt16(Math.Max(setting.DensityAdjustment, (short)0)));
                }

                //check case success
                if (nonMachingFields.Any())
                {
                    // Verification re-reads both settings from the device and compares them with
                    // the full desired setting again. Mismatches are traced as errors but neither
                    // retried nor reported to the caller.
                    var nexSettings = _openApiWrapper.DoGetPrinterSetting(bidiHandle.OpenApiHandle);
                    var newLantavoSettings = new LantavoOpenApiSetting();
                    newLantavoSettings.EnsureCollectionPropertiesCreated();
                    PrinterSettingToOpenApiSetting(nexSettings, newLantavoSettings);
                    mediaQualityControlSetting = _openApiWrapper.DoGetMediaQualityControlSetting(bidiHandle.OpenApiHandle);
                    MediaQualityControlSettingToPrinterStateInfo(mediaQualityControlSetting, newLantavoSettings);
                    var nonMatchingNewFields = CompareOpenApiSetting(newLantavoSettings, setting);
                    if (nonMatchingNewFields.Any())
                    {
                        LantavoTracer.TraceError("Setting inside OpenAPI differs from intended values by {0} after setting {1}.", String.Join<OpenApiPrinterSettingType>(",", nonMatchingNewFields), String.Join<OpenApiPrinterSettingType>(",", nonMachingFields));
                    }
                    else
                    {
                        LantavoTracer.TraceInfo("Successfully set {0}", String.Join<OpenApiPrinterSettingType>(",", nonMachingFields));
                    }
                }
            }
            catch (InvalidOperationException exception)
            {
                // Only InvalidOperationException is caught here; other exceptions, such as an
                // OverflowException from the head-joint conversions, reach the caller.
                LantavoTracer.TraceError("Could not write new settings to OpenAPI due to an invalid operation exception: {0}.", exception.Message); return;
            }
        }

        private void SetPrinterSettingHorizontalStartPosition(LantavoOpenApiBidiHandle bidiHandle, LantavoOpenApiSetting setting, IEnumerable<OpenApiPrinterSettingType> fieldsToDo)
        {
            if (fieldsToDo.Contains(HorizontalStartPosition))
            {
                //The fold index is not really necessary since it is not possible to set the 2nd fold information, plus the printer start index is NEVER L (0)

                var i = (short)0;
                foreach (var position in setting.HorizontalPrintPosition)
                {
                    // Example: positions [p0, p1, p2] send SetPrintPosition(1, p1) and
                    // SetPrintPosition(2, p2); p0 is skipped.
                    if (i > 0)
                    {
                        _openApiWrapper.SetPrintPosition(bidiHandle.OpenApiHandle, i, position);
                    }
                    i++;
                }
            }
        }

        private void SetPrinterSettingPrintAreaExpansion(LantavoOpenApiBidiHandle bidiHandle, LantavoOpenApiSetting setting, IEnumerable<OpenApiPrinterSettingType> fieldsToDo)
        {
            if (fieldsToDo.Contains(PrintImageAreaExpansion))
            {
                // ImageExpansion true selects the no-blank image area, false the normal one.
                _openApiWrapper.SetPrintImageAreaExpansion(bidiHandle.OpenApiHandle,
                    setting.ImageExpansion ? kImageAreaNoBlank : kImageAreaNormal);
            }
        }

        private void SetPrinterSettingSpecialFunction(LantavoOpenApiBidiHandle bidiHandle, LantavoOpenApiSetting setting, LantavoOpenApiSpecialFunction specialFunctionCapable, IEnumerable<OpenApiPrinterSettingType> fieldsToDo)
        {
            if (fieldsToDo.Contains(SpecialFunction))
            {
                // The mask is built from None, so every function that is not requested, or
                // requested but missing from specialFunctionCapable, is sent as off. Example:
                // TransferSupport and HighQualityPrint requested with only HighQualityPrint
                // capable sends kHighQualityPrint alone.
                var newSetting = None;
                if (setting.TransferSupport && specialFunctionCapable.HasFlag(LantavoOpenApiSpecialFunction.TransferSupport))
                {
                    newSetting |= kTransferSubserveLamp;
                }
                if (setting.HighCoveragePrint && specialFunctionCapable.HasFlag(LantavoOpenApiSpecialFunction.HighCoveragePrint))
                {
                    newSetting |= kHighCoveragePrint;
                }
                if (setting.HighSpeedOperation && specialFunctionCapable.HasFlag(LantavoOpenApiSpecialFunction.HighSpeedOperation))
                {
                    newSetting |= kOperationOfHighSpeed;
                }
                if (setting.LongPrintMargin && specialFunctionCapable.HasFlag(LantavoOpenApiSpecialFunction.LongPrintMargin))
                {
                    newSetting |= kLongPrintMargin;
                }
                if (setting.HighQualityPrint && specialFunctionCapable.HasFlag(LantavoOpenApiSpecialFunction.HighQualityPrint))
                {
                    newSetting |= kHighQualityPrint;
                }
                _openApiWrapper.SetSpecialFunction(bidiHandle.OpenApiHandle, newSetting);
            }
        }

        private void SetPrinterSettingHeadJoint(LantavoOpenApiBidiHandle bidiHandle, LantavoOpenApiSetting setting, IEnumerable<OpenApiPrinterSettingType> fieldsToDo)
        {
            // Walks the color-to-type pairs of AdjustHeadJointLookup and writes left and right
            // values only for colors present in the desired setting whose type survived filtering.
            // Convert.ToInt16 throws OverflowException for values outside the short range.
            foreach (var headJointPair in AdjustHeadJointLookup)
            {
                var headJointAdjust = setting.HeadJointAdjustment.FirstOrDefault(x => x.Color == headJointPair.Key);
                if (headJointAdjust != null && fieldsToDo.Contains(headJointPair.Value))
                {
                    //OpenAPI expects the hardware value directly, the spec provides a different scale
                    //which is seems to be copied to us. Furthermore, in 2015 there was a discrepancy
                    //between the existing spec and the specs posted via announcements directly from DORRELOR
                    //Not clear, if the machines handle it differently then.
                    _openApiWrapper.SetAdjustHeadJoint(bidiHandle.OpenApiHandle, headJointPair.Value,
                        Convert.ToInt16(headJointAdjust.Left),
                        Convert.ToInt16(headJointAdjust.Right));
                }
            }
        }

        /// <summary>
        /// Keeps a differing setting type only if the machine can apply it. Head joint needs the
        /// HeadJointAdjustment special function, density needs the TonerSupply execute function,
        /// image area and horizontal position need their special functions, and environment needs
        /// either temperature function. Shredding, emergency stop, short paper, media quality
        /// control, peripheral and special function always pass. Unknown types are traced and
        /// dropped.
        /// </summary>
        private static IEnumerable<OpenApiPrinterSettingType> FilterOnlyCapableSettings(
            IEnumerable<OpenApiPrinterSettingType> fieldsToDo,
            LantavoOpenApiCapableExecuteFunction executeCapable,
            LantavoOpenApiSpecialFunction specialFunctionCapable)
        {
            //---------------------------------------------------------------
            var result = new List<OpenApiPrinterSettingType>();
            foreach (var field in fieldsToDo)
            {
                var isSupported = false;
                switch (field)
                {
                    case AdjustHeadJointBlack:
                    case AdjustHeadJointCyan:
                    case AdjustHeadJointMagenta:
                    case AdjustHeadJointYellow:
                        isSupported = specialFunctionCapable.HasFlag(LantavoOpenApiSpecialFunction.HeadJointAdjustment);
                        break;
                    case FolderEmergencyStop:
                    case SecureFileShredding:
                    case StopAfterShortPaper:
                    case MediaQualityControl:
                        isSupported = true;
                        break;
                    case DensityAdjust:
                        isSupported = executeCapable.HasFlag(LantavoOpenApiCapableExecuteFunction.TonerSupply);
                        break;
                    case PrintImageAreaExpansion:
                        isSupported = specialFunctionCapable.HasFlag(LantavoOpenApiSpecialFunction.PrintImageAreaExpansion);
                        break;
                    case HorizontalStartPosition:
                        isSupported = specialFunctionCapable.HasFlag(LantavoOpenApiSpecialFunction.HorizontalStartPositionAdjustment);
                        break;
                    case EnvironmentSetting:
                        isSupported = specialFunctionCapable.HasFlag(LantavoOpenApiSpecialFunction.HighTemperature) || specialFunctionCapable.HasFlag(LantavoOpenApiSpecialFunction.LowTemperature);
                        break;
                    case PeripheralSetting: //we definitely cannot set a peripheral - it is a setting which tells if it is installed or not
                        isSupported = true;
                        break;
                    case SpecialFunction:
                        isSupported = true;
                        break;
                    default:
                        LantavoTracer.TraceWarning("Unexpected OpenApiPrinterSettingType {0}.", field);
                        break;
                }
                if (isSupported)
                {
                    result.Add(field);
                }
                else
                {
                    LantavoTracer.TraceInfo("Filtered out {0} not supported by machine.", field);
                }
            }
            return result;
        }

        /// <summary>
        /// Starts a wire cleaning when the machine offers it and either trigger fires. The counter
        /// trigger needs the interval option on, a positive interval, and a total counter strictly
        /// above last-cleaning counter plus interval: last 1000 with interval 500 cleans at 1501,
        /// not at 1500. The time trigger fires once today's configured time has passed and
        /// _lastWireCleaning is earlier. With 22:00 configured and a last cleaning at 08:00, a
        /// check at 22:05 cleans, and a check at 22:06 does not.
        /// </summary>
        private void CheckWireCleaningInterval(LantavoOpenApiBidiHandle bidiHandle)
        {
            //------------------------------------------------------------------------

            var printerStateInfo = GetPrinterStateInfo(bidiHandle);
            if (printerStateInfo != null)
            {
                var printerStatePrinterSpecific = printerStateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi;
                if (printerStatePrinterSpecific.Status.ExecuteFunctionAvailable.HasFlag(LantavoOpenApiCapableExecuteFunction.WireCleaning))
                {
                    var totalCountIntervalToken = printerStatePrinterSpecific.Setting.DoWireCleaningInterval &&
                                                  printerStatePrinterSpecific.Setting.WireCleaningInterval > 0 &&
                                                  printerStatePrinterSpecific.Counter.TotalCounter >
                                                  printerStatePrinterSpecific.Status.LastWireCleaningTotalCounter +
                                                  printerStatePrinterSpecific.Setting.WireCleaningInterval;
                    // Today's date combined with the configured time of day; only the TimeOfDay
                    // part of WireCleaningTime is used.
                    var timeIntervalToken = DateTime.Now.Date.Add(printerStatePrinterSpecific.Setting.WireCleaningTime.TimeOfDay);
                    var timeIntervalCheck = printerStatePrinterSpecific.Setting.DoWireCleaningTime && timeIntervalToken < DateTime.Now && _lastWireCleaning < timeIntervalToken;
                    if (timeIntervalCheck || totalCountIntervalToken)
                    {
                        DoWireCleaning(bidiHandle);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the corona wire cleaning, then stores the current total counter and time so that
        /// both triggers in CheckWireCleaningInterval start over, and publishes the state. If the
        /// handle no longer has state info, the cleaning still runs but nothing is recorded.
        /// </summary>
        private void DoWireCleaning(LantavoOpenApiBidiHandle bidiHandle)
        {
            //------------------------------------------------------------------------
            _openApiWrapper.ExecutePrinterCleaning(bidiHandle.OpenApiHandle, CoronaWire);
            //write last wire cleaning total counter
            var printerStateInfo = GetPrinterStateInfo(bidiHandle);
            if (printerStateInfo != null)
            {
                //----------------------------------------------------------------
                var printerStatePrinterSpecific = printerStateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi;

                //-----------------------------------------------------
                //Write last wire cleaning total value from current bidi data
                //----------------------------------------------------------------
                printerStatePrinterSpecific.Status.LastWireCleaningTotalCounter =
                    printerStatePrinterSpecific.Counter.TotalCounter;
                // One value for the whole module, so a cleaning of any printer moves the time
                // trigger for all of them.
                _lastWireCleaning = DateTime.Now;
                OnBidiChanged(new LantavoBidiChangedEventArgs(bidiHandle, printerStateInfo));
            }
        }
        /// <summary>
        /// Check for folder stacker installation and availability. Check if LANTAVO Server queue Has folder stacker set installed and active queue.
        /// THEN bidi operation available IF folder stacker Is installed AND queue active.
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="printerStateInfo"></param>
        private void PeripheralUnitActivation(LantavoOpenApiBidiHandle handle, LantavoPrinterStateInfo printerStateInfo)
        {
            // Works out whether folder and stacker are installed and whether the folder should be
            // online (installed and server queue active). The activation call receives the
            // installed flags. If the folder should be online, it goes online when the printer
            // shows neither a finisher stop nor an unconfigured print server; otherwise only a
            // warning is traced. A folder that should not be online is set offline. Each step has
            // its own catch, so a failed activation does not skip the online/offline step.
            var feature = printerStateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi;
            var folder = printerStateInfo.Folder;
            var folderInstalled = folder != null && folder.Installed.Installed;
            // A missing printer-specific part counts as inactive, which also keeps feature
            // non-null in the warning branch below.
            var folderActive = folderInstalled && feature != null && feature.ServerStatus.QueueActive;
            var stacker = printerStateInfo.Stacker;
            var stackerInstalled = stacker != null && stacker.Installed.Installed;
            try
            {
                SetPeripheralActivation(handle, folderInstalled, stackerInstalled);
                LantavoTracer.TraceInfo("Set the following: folder active = {0}, stacker active={1}", folderInstalled, stackerInstalled);
            }
            catch (InvalidOperationException exception)
            {
                LantavoTracer.TraceError("Activating folder & stacker failed with error: {0}.", exception.Message);
            }

            try
            {
                var bidiState = printerStateInfo.State.Activities;
                if (folderActive)
                {
                    if (!bidiState.HasFlag(LantavoPrinterActivities.FinisherErrorPrinterStopped) && !bidiState.HasFlag(LantavoPrinterActivities.PrintServerNotConfigured)) //only do online if we are not in a finisher error state
                    {
                        SetFolderOnline(handle, isReconnect: true);
                        LantavoTracer.TraceInfo("Set the folder online.");
                    }
                    else
                    {
                        LantavoTracer.TraceWarning("Ignored the set folder online command because the printer has activities {0} and status {1}.", bidiState, feature.Status.Status);
                    }
                }
                else
                {
                    SetFolderOffline(handle);
                    LantavoTracer.TraceInfo("Set the folder offline.");
                }
            }
            catch (InvalidOperationException exception)
            {
                LantavoTracer.TraceError("setting the folder {0} failed with error: {1}.", folderActive ? "online" : "offline", exception.Message); return;
            }
        }

        /// <summary>
        /// Reactivates peripheral units.
        /// </summary>
        /// <param name="handle"></param>
        private void ReactivatePeripheralUnits(LantavoOpenApiBidiHandle handle)
        {
            //-----------------------------------------------------------------------
            var printerStateInfo = GetPrinterStateInfo(handle);
            // Called after a successful cancel-sleep to restore folder and stacker activation from
            // the cached state.
            if (printerStateInfo != null)
            {
                PeripheralUnitActivation(handle, printerStateInfo);
            }
            else
            {
                LantavoTracer.TraceWarning("No StateInfo found. Cannot reactivate the peripheral unit.");
            }
        }
        #endregion

        #region ILantavoPrinterBidi Implementation

        /// <summary>
        /// Special version for printer detection. Needs to be changed, if GetPrinterStateInfo() changes
        /// </summary>
        /// <param name="bidiHandle"></param>
        /// <returns></returns>
        public LantavoPrinterStateInfo GetPrinterStateInfoForDetection(ILantavoBidiHandle bidiHandle)
        {

            // Unlike GetPrinterStateInfo, this refreshes printer info from the device before
            // returning. It does so while still holding the read lock, so a Connect or Close for
            // any handle waits for that device call.
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
            // Handles of another type yield null rather than an exception.
            if (bidiHandle is LantavoOpenApiBidiHandle handle)
            {
                _printerStateInfosLock.EnterReadLock();

                try
                {
                    if (_printerStateInfos.TryGetValue(handle, out var printerStateInfo))
                    {
                        _openApiWrapper.RetrievePrinterInfo(((LantavoOpenApiBidiHandle)bidiHandle).OpenApiHandle, printerStateInfo);
                        return printerStateInfo;
                    }
                }
                finally
                {
                    _printerStateInfosLock.ExitReadLock();
                }
            }
            return null;
        }

        /// <summary>
        /// Needs to be changed if GetPrinterStateInfoForDetection() changes
        /// </summary>
        /// <param name="bidiHandle"></param>
        /// <returns></returns>
        public LantavoPrinterStateInfo GetPrinterStateInfo(ILantavoBidiHandle bidiHandle)
        {

            // Returns null for an unknown handle or a handle of another type, and the internal
            // callers test for null. After Dispose it throws ObjectDisposedException; a poll loop
            // still running then ends through its outer catch.
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
            if (bidiHandle is LantavoOpenApiBidiHandle handle)
            {
                _printerStateInfosLock.EnterReadLock();

                try
                {
                    if (_printerStateInfos.TryGetValue(handle, out var printerStateInfo))
                    {
                        return (printerStateInfo);
                    }
                }
                finally
                {
                    _printerStateInfosLock.ExitReadLock();
                }
            }
            return null;
        }


        /// <summary>
        /// Using the given printer data tries to connect to the printer.
        /// </summary>
        /// <param name="installedPrinter"></param>
        /// <returns></returns>
        public ILantavoBidiHandle Connect(LantavoInstalledPrinter installedPrinter)
        {
            // Opens a new OpenAPI printer handle and registers the caller's state object under it.
            // Unless the connection is for detection only, it also starts polling and the
            // wire-cleaning timer. Returns null when OpenAPI gives no handle.
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
            if (installedPrinter == null)
            {
                throw new ArgumentNullException(nameof(installedPrinter));
            }

            // The wrapper holds a single slot set for every connection of this module, so the
            // latest Connect decides it; a missing set is replaced by an empty valid instance.
            _openApiWrapper.MediaTypeSlots = installedPrinter.MediaTypeSlots;
            if (installedPrinter.MediaTypeSlots == null)
            {
                LantavoTracer.TraceError("No media type slots at installed printer!");
                _openApiWrapper.MediaTypeSlots = LantavoMediaTypeSlots.EmptyValidInstance();
            }
            var openApiHandle = _openApiWrapper.OpenPrinter(Guid.Empty);

            if (openApiHandle == UIntPtr.Zero)
            {
                LantavoTracer.TraceError("OpenAPI returned no handle with OpenPrinter");
                return null;
            }

            var bidiHandle = new LantavoOpenApiBidiHandle(installedPrinter.DisplayName, openApiHandle);

            _printerStateInfosLock.EnterWriteLock();

            try
            {
                _printerStateInfos.Add(bidiHandle, installedPrinter.PrinterStateInfo);
            }
            finally
            {
                _printerStateInfosLock.ExitWriteLock();
            }

            // The display name "ForDetectionOnly" is matched exactly and case-sensitively. Such a
            // connection gets no event and no worker, and it does not start the timer.
            if (installedPrinter.DisplayName.Equals("ForDetectionOnly", StringComparison.Ordinal))
            {
                LantavoTracer.TraceInfo("This bidi module is for printer detection only and does not start a background worker.");
            }
            else
            {
                // Stored before the worker starts, because PollThread_DoWork looks the event up
                // only once, at its beginning.
                AutoResetEvent statusChangedEvent = _openApiWrapper.StatusChangedEvent(openApiHandle);
                if (statusChangedEvent != null)
                {
                    _statusChangedEventsLock.EnterWriteLock();
                    try
                    {
                        _statusChangedEvents.Add(bidiHandle, statusChangedEvent);
                    }
                    finally
                    {
                        _statusChangedEventsLock.ExitWriteLock();
                    }
                }

                // backgroundWorker is set to null once the dictionary owns it, so the finally
                // disposes it only if creating, starting or registering the worker threw.
                BackgroundWorker backgroundWorker = null;
                try
                {
                    backgroundWorker = new BackgroundWorker
                    {
                        WorkerReportsProgress = false,
                        WorkerSupportsCancellation = true
                    };
                    backgroundWorker.RunWorkerCompleted += PollThread_RunWorkerCompleted;
                    backgroundWorker.DoWork += PollThread_DoWork;
                    backgroundWorker.RunWorkerAsync(bidiHandle);
                    _backgroundWorkersLock.EnterWriteLock();
                    try
                    {
                        _backgroundWorkers.Add(bidiHandle, backgroundWorker);
                        backgroundWorker = null; //don't dispose in finally, it is added to collection and disposed when closing the bidi handle later
                    }
                    finally
                    {
                        _backgroundWorkersLock.ExitWriteLock();
                    }
                }
                finally
                {
                    backgroundWorker?.Dispose();
                }
                // Time-based wire cleaning runs while printers are connected (Close stops it).
                _wireCleaningTimer.Start();
            }

            return bidiHandle;
        }


        /// <summary>
        /// Stops the wire-cleaning timer for the whole module, not just for this handle. Then it
        /// removes the handle's state info, cancels its worker, wakes the worker through the status
        /// event and closes the OpenAPI handle. Each dictionary takes an upgradeable read lock to
        /// test for the key and a write lock only to remove it.
        /// </summary>
        public void Close(ILantavoBidiHandle bidiHandle)
        {

            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
            if (_wireCleaningTimer != null)
            {
                _wireCleaningTimer.Stop();
            }
            var handle = bidiHandle as LantavoOpenApiBidiHandle;
            // A handle of another type only stops the timer.
            if (handle != null)
            {
                _printerStateInfosLock.EnterUpgradeableReadLock();
                try
                {
                    if (_printerStateInfos.ContainsKey(handle))
                    {
                        _printerStateInfosLock.EnterWriteLock();
                        try
                        {
                            _printerStateInfos.Remove(handle);
                        }
                        finally
                        {
                            _printerStateInfosLock.ExitWriteLock();
                        }
                    }
                }
                finally
                {
                    _printerStateInfosLock.ExitUpgradeableReadLock();
                }
                _backgroundWorkersLock.EnterUpgradeableReadLock();
                try
                {
                    if (_backgroundWorkers.TryGetValue(handle, out var backgroundWorker))
                    {
                        _backgroundWorkersLock.EnterWriteLock();
                        try
                        {
                            _backgroundWorkers.Remove(handle);
                            // CancelAsync comes before the event is set below, so the woken loop
                            // sees CancellationPending and exits instead of polling again.
                            backgroundWorker.CancelAsync();
                        }
                        finally
                        {
                            _backgroundWorkersLock.ExitWriteLock();
                        }
                    }
                }
                finally
                {
                    _backgroundWorkersLock.ExitUpgradeableReadLock();
                }
                _statusChangedEventsLock.EnterUpgradeableReadLock();
                try
                {
                    if (_statusChangedEvents.TryGetValue(handle, out var statusChangedEvent))
                    {
                        _statusChangedEventsLock.EnterWriteLock();
                        try
                        {
                            _statusChangedEvents.Remove(handle);
                            try
                            {
                                // Releases a WaitOne in PollThread_DoWork. If the worker has
                                // already disposed the event after its loop, Set throws
                                // ObjectDisposedException, which is only traced.
                                statusChangedEvent.Set();
                            }
                            catch (ObjectDisposedException e)
                            {
                                LantavoTracer.TraceExceptionMessageAndType(e, "The openAPI changed event was already disposed.");
                            }
                            catch (UnauthorizedAccessException e)
                            {
                                LantavoTracer.TraceExceptionMessageAndType(e, "The openAPI changed event could not be set during Close().");
                            }
                        }
                        finally
                        {
                            _statusChangedEventsLock.ExitWriteLock();
                        }
                    }
                }
                finally
                {
                    _statusChangedEventsLock.ExitUpgradeableReadLock();
                }
                // The OpenAPI handle is closed last, after the worker has been told to stop.
                _openApiWrapper.ClosePrinter(handle.OpenApiHandle);
            }
        }

        public event EventHandler<LantavoBidiChangedEventArgs> BidiChanged;

        /// <summary>
        /// Raised from the poll thread for polls, and from the calling thread for reads, wire
        /// cleanings and polls triggered by propagation or host functions.
        /// </summary>
        protected virtual void OnBidiChanged(LantavoBidiChangedEventArgs e)
        {
            LantavoNewToolsPortable.Raise(BidiChanged, this, e);
        }

        public event EventHandler<LantavoPrinterIsOfflineEventArgs> PrinterIsOffline;

        protected virtual void OnPrinterIsOffline(LantavoPrinterIsOfflineEventArgs e)
        {
            LantavoNewToolsPortable.Raise(PrinterIsOffline, this, e);
        }

        public event EventHandler<LantavoBidiFaultedEventArgs> BidiFaulted;
        protected virtual void OnBidiFaulted(LantavoBidiFaultedEventArgs e)
        {
            LantavoNewToolsPortable.Raise(BidiFaulted, this, e);
        }

        public LantavoPrintTaskStateInfo GetPrintTaskStateInfo(ILantavoBidiHandle bidiHandle, LantavoGraphicsCorePrintTaskId graphicsCorePrintTaskId)
        {

            // Checks disposal, null arguments and an empty id, converts the id to a page Guid,
            // then requires an OpenAPI handle. An id that cannot be parsed therefore throws
            // ArgumentException before the handle type is checked.
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
            if (graphicsCorePrintTaskId == null)
            {
                throw new ArgumentNullException(nameof(graphicsCorePrintTaskId));
            }
            if (bidiHandle == null)
            {
                throw new ArgumentNullException(nameof(bidiHandle));
            }
            if (String.IsNullOrEmpty(graphicsCorePrintTaskId.Id))
            {
                throw new ArgumentException("Print task Id is empty", nameof(graphicsCorePrintTaskId));
            }
            var pageId = GraphicsCorePrintTaskIdToPageId(graphicsCorePrintTaskId);
            var handle = bidiHandle as LantavoOpenApiBidiHandle;
            if (handle == null)
            {
                throw new ArgumentException(LantavoOpenApiResources.BidiHandleOfWrongType, nameof(bidiHandle));
            }
            var printerJobStatusType = DoGetPageStatus(handle, pageId);
            return new LantavoPrintTaskStateInfo(printerJobStatusType);
        }


        public void CancelPrintTask(ILantavoBidiHandle bidiHandle, LantavoGraphicsCorePrintTaskId graphicsCorePrintTaskId)
        {

            // Same validation and id conversion as GetPrintTaskStateInfo; the page is then deleted
            // through DoDeletePage.
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
            if (graphicsCorePrintTaskId == null)
            {
                throw new ArgumentNullException(nameof(graphicsCorePrintTaskId));
            }
            if (bidiHandle == null)
            {
                throw new ArgumentNullException(nameof(bidiHandle));
            }
            if (String.IsNullOrEmpty(graphicsCorePrintTaskId.Id))
            {
                throw new ArgumentException("Print task Id is empty", nameof(graphicsCorePrintTaskId));
            }
            var pageId = GraphicsCorePrintTaskIdToPageId(graphicsCorePrintTaskId);
            var handle = bidiHandle as LantavoOpenApiBidiHandle;
            if (handle == null)
            {
                throw new ArgumentException(LantavoOpenApiResources.BidiHandleOfWrongType, nameof(bidiHandle));
            }
            DoDeletePage(handle, pageId);
        }

        public void PropagatePrinterStateInfo(ILantavoBidiHandle bidiHandle, LantavoPrinterStateInfo printerStateInfo)
        {

            // Pushes host-side state to the device by comparing it with the cached state for the
            // handle. The order is feeders, printer settings, queue flag, server status merged
            // into the cache, folder and stacker installed flags, peripheral activation, a poll
            // when any feeder differed, then a wire-cleaning check. When the new state carries
            // printer-specific data with AllowPropagateInfo off, nothing is done.
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
            if (bidiHandle == null)
            {
                throw new ArgumentNullException(nameof(bidiHandle));
            }
            if (printerStateInfo == null)
            {
                throw new ArgumentNullException(nameof(printerStateInfo));
            }

            LantavoTracer.TraceInfo("Propagating printer state info to Bidi");

            var handle = bidiHandle as LantavoOpenApiBidiHandle;
            if (handle == null)
            {
                throw new ArgumentException(LantavoOpenApiResources.BidiHandleOfWrongType, nameof(bidiHandle));
            }

            // A handle that was never connected, or is already closed, makes this throw instead of
            // returning.
            var oldStateInfo = GetPrinterStateInfo(bidiHandle) ?? throw new ArgumentException("No printer state info found for bidi handle");
            var settingNew = printerStateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi;
            var settingOld = oldStateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi;

            if (settingNew != null && !settingNew.ServerStatus.AllowPropagateInfo)
            {
                return;
            }

            // A feeder counts as changed when it is installed in the new state, exists by index in
            // the cache, and differs in media size, bidi media type or bidi media id. Example: new
            // feeder 2 with a size different from cached feeder 2 is selected; an uninstalled
            // feeder, or one with no cached counterpart, is not.
            var feedersToBeSet =
                printerStateInfo.Feeders.Where(x =>
                    x.Installed.Installed &&
                    oldStateInfo.Feeders.FirstOrDefault(y => y.Index == x.Index) != null &&
                    (!oldStateInfo.Feeders.FirstOrDefault(y => y.Index == x.Index).LoadedMedia.MediaSize.ValueEquals(x.LoadedMedia.MediaSize) ||
                    !oldStateInfo.Feeders.FirstOrDefault(y => y.Index == x.Index).LoadedMedia.MediaTypeBidi.ValueEquals(x.LoadedMedia.MediaTypeBidi) ||
                    !oldStateInfo.Feeders.FirstOrDefault(y => y.Index == x.Index).LoadedMedia.MediaIdBidi.ValueEquals(x.LoadedMedia.MediaIdBidi)))
                .ToList();

            // Taken before SetFeeders, so the final poll depends on whether any feeder differed,
            // not on whether the write succeeded.
            var feedersAreSet = feedersToBeSet.Count != 0;

            // With two or more changes, every feeder of the new state goes to the device in one
            // bulk call; with exactly one, that feeder is written alone; with none, SetFeeders
            // only traces a warning.
            if (feedersToBeSet.Count > 1)
            {
                SetFeeders(handle, oldStateInfo, printerStateInfo.Feeders, true);
            }
            else
            {
                SetFeeders(handle, oldStateInfo, feedersToBeSet, false);
            }

            if (settingNew != null)
            {
                // Both branches make the same call and differ only in the trace, since
                // SetPrinterSetting compares against the device and may still find work when host
                // and cache agree.
                if (!settingNew.Setting.ValueEquals(settingOld.Setting))
                {
                    LantavoTracer.TraceInfo("Propagating changes in setting with SetPrinterSetting.");
                    SetPrinterSetting(handle, settingNew.Setting, settingOld.Status.ExecuteFunctionAvailable, settingOld.Status.SpecialFunctionAvailable);
                }
                else
                {
                    LantavoTracer.TraceInfo("Call SetPrinterSetting though there should be no changes.");
                    SetPrinterSetting(handle, settingNew.Setting, settingOld.Status.ExecuteFunctionAvailable, settingOld.Status.SpecialFunctionAvailable);
                }
            }

            // settingNew is checked for null here as above; the queue state and server status are
            // only handled when it is present.
            if (settingNew != null && settingNew.ServerStatus.QueueActive != settingOld.ServerStatus.QueueActive)
            {
                SetPrinterQueueActive(handle, settingNew.ServerStatus.QueueActive);
            }

            if (settingNew != null)
            {
                // The cache takes the new server status only after the queue comparison above has
                // used the old value.
                settingOld.ServerStatus.Merge(settingNew.ServerStatus, LantavoUpdateMode.ExternalSetMemberWins);
            }

            oldStateInfo.Folder?.Installed.Merge(printerStateInfo.Folder.Installed, LantavoUpdateMode.ExternalSetMemberWins);

            oldStateInfo.Stacker?.Installed.Merge(printerStateInfo.Stacker.Installed, LantavoUpdateMode.ExternalSetMemberWins);

            // Runs on every propagation and uses the folder, stacker and server status of the new
            // state.
            PeripheralUnitActivation(handle, printerStateInfo);

            //check bidi result if feeders changed
            if (feedersAreSet)
            {
                // A poll right after the feeder writes reads back what the device accepted and
                // raises BidiChanged with it.
                DoPollPrinterStatus(handle);
            }

            //Check interval boundaries for wire cleaning
            CheckWireCleaningInterval(handle);

        }

        /// <summary>
        /// Executes a printer function according to the function and parameter
        /// </summary>
        /// <param name="bidiHandle"></param>
        /// <param name="requestedFunction">the function to execute</param>
        /// <param name="parameter">optional parameter for the function, used as color for AutoFocus and as deck for RequestTrimSheet</param>
        public void ExecuteHostPrinterFunction(ILantavoBidiHandle bidiHandle, LantavoOpenApiExecuteFunction requestedFunction, Int32 parameter)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
            if (bidiHandle == null)
            {
                throw new ArgumentNullException(nameof(bidiHandle));
            }
            var handle = bidiHandle as LantavoOpenApiBidiHandle;
            if (handle == null)
            {
                throw new ArgumentException(LantavoOpenApiResources.BidiHandleOfWrongType, nameof(bidiHandle));
            }

            LantavoTracer.TraceInfo("OpenAPI: Executing host printer function {0} with parameter {1}", requestedFunction, parameter);

            // Maps each host function to a wrapper call. WireCleaning also records the cleaning
            // counter and time, ClearSettings rewrites the first installed feeder and polls, and
            // EnexGoodless takes the guarded cancel-sleep path. Unknown functions are traced, not
            // thrown.
            switch (requestedFunction)
            {
                case LantavoOpenApiExecuteFunction.WireCleaning:
                    DoWireCleaning(handle);
                    LantavoTracer.TraceInfo("OpenAPI: Executed wire cleaning.");
                    break;
                case LantavoOpenApiExecuteFunction.HeadCleaning:
                    _openApiWrapper.ExecutePrinterCleaning(handle.OpenApiHandle, OpenApiExecutePrinterFunctionPrinterCleaningValue.LedHead);
                    LantavoTracer.TraceInfo("OpenAPI: Executed head cleaning.");
                    break;
                case LantavoOpenApiExecuteFunction.DensityAdjust:
                    _openApiWrapper.ExecuteAlignment(handle.OpenApiHandle, OpenApiExecutePrinterFunctionAlignmentValue.DensityAdjust);
                    LantavoTracer.TraceInfo("OpenAPI: Executed density adjustment.");
                    break;
                case LantavoOpenApiExecuteFunction.HeadJointAdjustment:
                    _openApiWrapper.ExecuteAlignment(handle.OpenApiHandle, OpenApiExecutePrinterFunctionAlignmentValue.LedHeadJointAdjust);
                    LantavoTracer.TraceInfo("OpenAPI: Executed head joint adjustment.");
                    break;
                case LantavoOpenApiExecuteFunction.TonerSetup:
                    _openApiWrapper.ExecuteTonerSetup(handle.OpenApiHandle);
                    LantavoTracer.TraceInfo("OpenAPI: Executed toner setup.");
                    break;
                case LantavoOpenApiExecuteFunction.TonerRecovery:
                    _openApiWrapper.ExecuteTonerRecovery(handle.OpenApiHandle);
                    LantavoTracer.TraceInfo("OpenAPI: Executed toner recovery.");
                    break;
                case LantavoOpenApiExecuteFunction.TonerSupply:
                    _openApiWrapper.ExecuteTonerSupply(handle.OpenApiHandle);
                    LantavoTracer.TraceInfo("OpenAPI: Executed toner supply.");
                    break;
                case LantavoOpenApiExecuteFunction.AutoFocus:
                    // parameter is cast straight to the OpenAPI autofocus color, with no range
                    // check here.
                    _openApiWrapper.ExecuteAutoFocusAdjustment(handle.OpenApiHandle, (OpenApiExecutePrinterFunctionAutoFocusColor)parameter);
                    LantavoTracer.TraceInfo("OpenAPI: Executed AutoFocus adjustment.");
                    break;
                case LantavoOpenApiExecuteFunction.WasteBottleChg:
                    _openApiWrapper.ExecuteWasteBottleChanged(handle.OpenApiHandle);
                    LantavoTracer.TraceInfo("OpenAPI: Executed waste bottle changed.");
                    break;
                case LantavoOpenApiExecuteFunction.RequestTrimSheet:
                    var printerStateInfo = GetPrinterStateInfo(bidiHandle);
                    if (printerStateInfo != null)
                    {
                        // parameter is cast to the deck code, and the trim length comes from the
                        // cached printer settings.
                        _openApiWrapper.DoTrimSheet(handle.OpenApiHandle, (CODE_DECK)parameter, printerStateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi.Setting.TrimSheetLength);
                        LantavoTracer.TraceInfo("OpenAPI: Requested trim sheet for deck {0} with length {1}.", (CODE_DECK)parameter, printerStateInfo.PrinterSpecific.PrinterStatePrinterSpecificOpenApi.Setting.TrimSheetLength);
                    }
                    else
                    {
                        LantavoTracer.TraceWarning("Could not request a trim sheet because the handle {0} did not resolve to a valid printer.", handle.Id);
                    }
                    break;
                case LantavoOpenApiExecuteFunction.ClearSettings:
                    var printerStateInfo2 = GetPrinterStateInfo(bidiHandle);
                    if (printerStateInfo2 != null)
                    {
                        // First throws InvalidOperationException when no feeder is installed. The
                        // cached state serves as both target and source, so the feeder's own media
                        // is written back unchanged.
                        var first = printerStateInfo2.Feeders.First(x => x.Installed.Installed);
                        SetFeeders(handle, printerStateInfo2, new List<LantavoFeeder>() { first }, false);
                        //update
                        DoPollPrinterStatus(handle);
                        LantavoTracer.TraceInfo("OpenAPI: Cleared 'kStatusReqDeckSetting' by setting first feeder (Index {0})", first.Index);
                    }
                    else
                    {
                        LantavoTracer.TraceWarning("Could not clear 'kStatusReqDeckSetting' because the handle {0} did not resolve to a valid printer.", handle.Id);
                    }
                    break;
                case LantavoOpenApiExecuteFunction.EnexGoodless:
                    ExecuteHostPrinterFunctionCancelSleep(handle);
                    break;
                case LantavoOpenApiExecuteFunction.EnexColdsleep:
                    _openApiWrapper.ExecutePowerSave(handle.OpenApiHandle, OpenApiExecutePrinterFunctionPowerSavingValue.ColdSleep, 50, 200);
                    break;
                case LantavoOpenApiExecuteFunction.EnexStandby:
                    _openApiWrapper.ExecutePowerSave(handle.OpenApiHandle, OpenApiExecutePrinterFunctionPowerSavingValue.WarmSleep, 50, 200);
                    break;
                case LantavoOpenApiExecuteFunction.EnexPwrdown:
                    _openApiWrapper.ExecutePowerSave(handle.OpenApiHandle, OpenApiExecutePrinterFunctionPowerSavingValue.PowerOff, 50, 200);
                    break;
                case LantavoOpenApiExecuteFunction.ClearStacker:
                    _openApiWrapper.ExecuteClearStackerFull(handle.OpenApiHandle);
                    break;
                case LantavoOpenApiExecuteFunction.ClearStopAfterShortPaper:
                    _openApiWrapper.ExecuteClearStopAfterShortPaper(handle.OpenApiHandle);
                    break;
                default:
                    LantavoTracer.TraceError("Execute function {0} not handled!", requestedFunction);
                    break;
            }
        }

        /// <summary>
        /// Interlocked.Exchange returns the previous value, so only a caller that finds 0 makes the
        /// power-save call. A concurrent caller sees 1, traces a warning and returns at once
        /// instead of waiting. The finally stores 0 again even when the wrapper throws, so a
        /// failure does not leave the guard set.
        /// </summary>
        private void ExecuteHostPrinterFunctionCancelSleep(LantavoOpenApiBidiHandle handle)
        {
            //----------------------------------------------------------------
            if (Interlocked.Exchange(ref _callingCancelSleepRunning, 1) == 0)
            {
                try
                {
                    if (_openApiWrapper.ExecutePowerSave(handle.OpenApiHandle, OpenApiExecutePrinterFunctionPowerSavingValue.CancelSleep, 120, 1000))
                    {
                        LantavoTracer.TraceInfo("Cancel sleep action initiated successfully.");
                        // Only a successful wake-up reactivates folder and stacker.
                        ReactivatePeripheralUnits(handle);
                    }
                    else
                    {
                        LantavoTracer.TraceWarning("Cancel sleep action could not be initiated successfully.");
                    }
                }
                finally
                {
                    Interlocked.Exchange(ref _callingCancelSleepRunning, 0);
                }
            }
            else
            {
                LantavoTracer.TraceWarning("Cancel sleep action is already running.");
            }
        }

        /// <summary>
        /// Sets the printer counters to the given values.
        /// </summary>
        /// <param name="bidiHandle">handle must match the printer the counters should be set for</param>
        /// <param name="counter">the counters to be set for the printer</param>
        public void ResetCounter(ILantavoBidiHandle bidiHandle, LantavoOpenApiCounters counter)
        {
            // Converts the host counters to the OpenAPI layout and writes them. In the trace, {0}
            // is A, {1} is B, {2} is the total, {3} is the preventive-maintenance values joined by
            // commas (or "NULL"), and {4} to {8} are C to G.
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
            if (bidiHandle == null)
            {
                throw new ArgumentNullException(nameof(bidiHandle));
            }
            if (counter == null)
            {
                throw new ArgumentNullException(nameof(counter));
            }
            var handle = bidiHandle as LantavoOpenApiBidiHandle;
            if (handle == null)
            {
                throw new ArgumentException(LantavoOpenApiResources.BidiHandleOfWrongType, nameof(bidiHandle));
            }
            var openApiCounters = PrinterStateCounterToOpenApiCounter(counter);
            _openApiWrapper.DoSetCounter(handle.OpenApiHandle, openApiCounters);
            LantavoTracer.TraceInfo("OpenAPI counters reset to: (A = {0}, B = {1}, C = {4}, D = {5}, E = {6}, F = {7}, G = {8},Total = {2}, PM = {3}",
                counter.CounterA.Value, counter.CounterB.Value, counter.TotalCounter,
                counter.PreventiveMaintenance == null ? "NULL" : String.Join(",", counter.PreventiveMaintenance.Select(x => x.Value)),
                    counter.CounterC.Value, counter.CounterD.Value, counter.CounterE.Value, counter.CounterF.Value, counter.CounterG.Value);
        }

        #endregion

        #region Dispose Pattern

        /// <summary>
        /// Serializes SetFeeders, so the cache merges and device feeder writes of concurrent calls
        /// do not interleave.
        /// </summary>
        private readonly Object _feederSetLock = new Object();


        /// <summary>
        /// Dictionary that saves the information about the printer state
        /// </summary>
        private readonly Dictionary<LantavoOpenApiBidiHandle, LantavoPrinterStateInfo> _printerStateInfos;

        /// <summary>
        /// Dictionary of the status-changed events, all these refer to a printer printer state
        /// </summary>
        private readonly Dictionary<LantavoOpenApiBidiHandle, AutoResetEvent> _statusChangedEvents;

        /// <summary>
        /// One poll worker per connection that is not for detection only; Close cancels and removes
        /// it, and Dispose cancels and disposes all that remain.
        /// </summary>
        private readonly Dictionary<LantavoOpenApiBidiHandle, BackgroundWorker> _backgroundWorkers;

        /// <summary>
        /// Locks to be used for the concurrent access to respective dictionaries by the background and the main
        /// thread, ILantavoBidiHandle and other potential routines accessing the OpenAPI
        /// </summary>
        private readonly ReaderWriterLockSlim _printerStateInfosLock;
        private readonly ReaderWriterLockSlim _statusChangedEventsLock;
        private readonly ReaderWriterLockSlim _backgroundWorkersLock;

        /// <summary>
        /// Wrapper class for DORRELOR's OpenAPI
        /// </summary>
        private readonly LantavoOpenApiWrapper _openApiWrapper;

        /// <summary>
        /// Flag to indicate if we have successfully read the initial printer info (only needed once since this does not change)
        /// </summary>
        private bool _printerInfoRead;

        /// <summary>
        /// Set by the first initial propagation of any handle and never cleared, so the poll loops
        /// propagate the cached state once per module instance.
        /// </summary>
        private bool _initialPropagatePrinterStateDone;

        private DateTime _lastWireCleaning;

        /// <summary>
        /// Created in the constructor, started by Connect, stopped by Close and disposed by
        /// Dispose.
        /// </summary>
        private readonly LantavoTimer _wireCleaningTimer;

        /// <summary>
        /// Defines that the function cancel sleep mode is currently running.
        /// </summary>
        private int _callingCancelSleepRunning = 0;

        /// <summary>
        /// Checked at the start of the public methods and set only at the end of Dispose(bool).
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Protected implementation of Dispose pattern.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Tears down in an order that lets blocked threads leave. It waits until the state
            // lock has no waiters and disposes it, then unhooks, cancels and disposes every worker
            // and sets every status event so loops blocked in WaitOne wake. It then waits for and
            // disposes the other two locks, unloads OpenAPI and disposes the timer. Only a
            // disposing call does any of this; either way _disposed becomes true.
            if (!_disposed)
            {
                if (disposing)
                {
                    // Wait until the printer state infos are unlocked
                    while (_printerStateInfosLock.WaitingReadCount > 0 || _printerStateInfosLock.WaitingUpgradeCount > 0 || _printerStateInfosLock.WaitingWriteCount > 0)
                    {
                        Thread.Sleep(100);
                    }
                    _printerStateInfosLock.Dispose();

                    _backgroundWorkersLock.EnterWriteLock();
                    try
                    {
                        foreach (var worker in _backgroundWorkers.Values)
                        {
                            // Handlers are removed before cancelling, so
                            // PollThread_RunWorkerCompleted does not run for workers that are
                            // disposed right here.
                            worker.RunWorkerCompleted -= PollThread_RunWorkerCompleted;
                            worker.DoWork -= PollThread_DoWork;
                            if (worker.IsBusy)
                            {
                                worker.CancelAsync();
                            }
                            worker.Dispose();
                        }
                        _backgroundWorkers.Clear();
                    }
                    finally
                    {
                        _backgroundWorkersLock.ExitWriteLock();
                    }

                    // Set status changed events.
                    _statusChangedEventsLock.EnterReadLock();
                    try
                    {
                        foreach (var statusChangedEvent in _statusChangedEvents.Values)
                        {
                            try
                            {
                                // A worker woken here after CancelAsync sees CancellationPending
                                // and leaves its loop, then disposes the event itself.
                                statusChangedEvent.Set();
                            }
                            catch (ObjectDisposedException e)
                            {
                                LantavoTracer.TraceExceptionMessageAndType(e, "The openAPI changed event was already disposed.");
                            }
                            catch (UnauthorizedAccessException e)
                            {
                                LantavoTracer.TraceExceptionMessageAndType(e, "The openAPI changed event could not be set during Dispose().");
                            }
                        }
                    }
                    finally
                    {
                        _statusChangedEventsLock.ExitReadLock();
                    }

                    // Wait until all background threads exited and the background worker has been unlocked.
                    while (_backgroundWorkersLock.WaitingReadCount > 0 || _backgroundWorkersLock.WaitingUpgradeCount > 0 || _backgroundWorkersLock.WaitingWriteCount > 0)
                    {
                        Thread.Sleep(100);
                    }

                    // Remove lock for background worker.
                    try
                    {
                        _backgroundWorkersLock.Dispose();
                    }
                    catch (Exception e)
                    {
                        LantavoTracer.TraceExceptionMessageAndType(e, "occurred during disposing _backgroundWorkersLock");
                    }

                    // Wait until all locks are unlocked
                    while (_statusChangedEventsLock.WaitingReadCount > 0 || _statusChangedEventsLock.WaitingUpgradeCount > 0 || _statusChangedEventsLock.WaitingWriteCount > 0)
                    {
                        Thread.Sleep(100);
                    }

                    // Remove lock for status changed events
                    try
                    {
                        _statusChangedEventsLock.Dispose();
                    }
                    catch (Exception e)
                    {
                        LantavoTracer.TraceExceptionMessageAndType(e, "occurred during disposing _statusChangedEventsLock");
                    }

                    if (_openApiWrapper != null)
                    {
                        try
                        {
                            // Unloaded after the workers were cancelled and woken; a failure is
                            // traced so the timer below is still disposed.
                            _openApiWrapper.UnloadOpenApi();
                        }
                        catch (Exception e)
                        {
                            LantavoTracer.TraceExceptionMessageAndType(e, "occurred during unloading openAPI");
                        }
                    }
                    _wireCleaningTimer?.Dispose();
                }
                
                _disposed = true;
            }
        }

        /// <summary>
        /// Public implementation of Dispose pattern, calls Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
