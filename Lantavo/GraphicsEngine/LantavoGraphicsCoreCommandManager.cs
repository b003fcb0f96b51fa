/*
 * Queues graphics engine commands by priority and hands them to a graphics core manager, which
 * runs them and reports back through events. Callers enqueue with AddCommandFromParameter, and
 * each enqueue or core event restarts a one-shot 200 ms timer whose Elapsed handler calls
 * ProcessNextCommand. That method starts queued commands until the core manager refuses one. The
 * core's finished, error and multipage events are passed on to this class's subscribers. A Dither
 * or PrintObjectPagesetsNUpPagelinks command that fails is re-enqueued once before its error is
 * passed on. Initialize must succeed before any queue method is used, and StopEngine returns the
 * object to the uninitialized state.
 */
namespace De.Lantavo.GraphicsEngine
{
    using Common;
    using Common.Globalization;
    using Common.Model;
    using EngineJobDefinition.EngineJob;
    using JobDefinitionModel;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Timers;

    /// <summary>
    /// Two locks guard the shared state: the ReaderWriterLockSlim covers the priority queue, and a
    /// plain monitor covers the retry list. The ReaderWriterLockSlim is built with the default
    /// constructor, so it does not allow recursion, and the same thread cannot take it again while
    /// holding it.
    /// </summary>
    public class LantavoGraphicsCoreCommandManager : ILantavoGraphicsCoreCommandManager, IDisposable
    {

        /// <summary>
        /// Stays null until Initialize creates it, so every queue method checks _initialized before
        /// touching it. The key selector is the identity and the comparer is
        /// LantavoGffCommand.ComparePriority, so commands order themselves.
        /// </summary>
        private LantavoPrioritizedCollection<LantavoGffCommand, LantavoGffCommand> _priorityQueue;
        private readonly ReaderWriterLockSlim _priorityQueueLock = new ReaderWriterLockSlim();
        private LantavoGraphicsCoreManager _graphicsCoreManager;
        /// <summary>
        /// One-shot timer, because AutoReset is set to false in the constructor. Each restart
        /// delays processing by 200 ms from the latest trigger, so a burst of events leads to one
        /// ProcessNextCommand pass instead of one per event.
        /// </summary>
        private readonly System.Timers.Timer _processNextCommandTimer = new System.Timers.Timer(200);
        private readonly object _processNextCommandTimerLock = new object();
        private bool _disposed;
        private bool _initialized;
        /// <summary>
        /// Passed to every LantavoGraphicsCoreManager this class creates, including the one
        /// re-created by Initialize after StopEngine.
        /// </summary>
        private readonly string _gffPipeAndAppDomainNamePrefix;

        /// <summary>
        /// List containing all first try fails
        /// </summary>
        private readonly List<LantavoGffCommandParameter> _secondCommandAttempt = new List<LantavoGffCommandParameter>();

        /// <summary>
        /// Guards _secondCommandAttempt, which the finished and error handlers may change from
        /// different threads.
        /// </summary>
        private readonly object _secondCommandAttemptLock = new object();

        /// <summary>
        /// Creates and subscribes the core manager at once, but the timer is not started here.
        /// Nothing is processed until an enqueue or a core event restarts it.
        /// </summary>
        public LantavoGraphicsCoreCommandManager(string gffPipeAndAppDomainNamePrefix)
        {
            _gffPipeAndAppDomainNamePrefix = gffPipeAndAppDomainNamePrefix;
            CreateGraphicsCoreManager();
            _processNextCommandTimer.AutoReset = false;
            _processNextCommandTimer.Elapsed += this.ProcessNextCommandTimer_Elapsed;
        }

        #region ILantavoGraphicsCoreCommandManager Members

        public event EventHandler<LantavoExecutingCommandEventArgs> ExecutingCommandFinished;

        private void OnExecutingCommandFinished(LantavoExecutingCommandEventArgs e)
        {
            LantavoNewToolsPortable.Raise(this.ExecutingCommandFinished, this, e);
        }

        public event EventHandler<LantavoExecutingCommandEventArgs> ExecutingCommandError;

        private void OnExecutingCommandError(LantavoExecutingCommandEventArgs eventArgs)
        {
            LantavoNewToolsPortable.Raise(this.ExecutingCommandError, this, eventArgs);
        }

        public event EventHandler<LantavoExecutingCommandEventArgs> ExecutingCommandCanceled;

        private void OnExecutingCommandCanceled(LantavoExecutingCommandEventArgs eventArgs)
        {
            LantavoNewToolsPortable.Raise(this.ExecutingCommandCanceled, this, eventArgs);
        }

        public event EventHandler<LantavoExecutingCommandMultipagePsEventArgs> ExecutingCommandMultipagePs;

        private void OnExecutingCommandMultipagePs(LantavoExecutingCommandMultipagePsEventArgs e)
        {
            LantavoNewToolsPortable.Raise(this.ExecutingCommandMultipagePs, this, e);
        }

        /// <summary>
        /// Runs on a thread-pool thread. Exceptions, including the ObjectDisposedException or
        /// InvalidOperationException thrown when the object is disposed or not initialized, are
        /// only traced, so they never surface on the timer thread.
        /// </summary>
        private void ProcessNextCommandTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                ProcessNextCommand();
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceException(ex);
            }
        }

        #endregion ILantavoGraphicsCoreCommandManager Members

        #region Graphics Core Manager event handling

        /// <summary>
        /// Once the core manager finishes a command, a previously failed Dither or print command
        /// that succeeded on retry is dropped from the retry list. The finished event is then
        /// raised, and the timer is restarted so that the freed core can take the next queued
        /// command.
        /// </summary>
        private void OnGraphicsCoreManagerExecutingCommandFinished(object sender, LantavoExecutingCommandEventArgs e)
        {
            //remove command from 2nd attempt list
            lock (this._secondCommandAttemptLock)
            {
                // A null parameter skips the retry bookkeeping but the finished event is still
                // raised with it.
                if (e.CommandParameter != null)
                    if (this._secondCommandAttempt.Contains(e.CommandParameter))
                    {
                        // Only these two command types are ever added to the retry list by the
                        // error handler, so this check matches that rule.
                        if (e.CommandParameter.CommandType == LantavoGffCommandType.Dither || e.CommandParameter.CommandType == LantavoGffCommandType.PrintObjectPagesetsNUpPagelinks)
                        {
                            LantavoTracer.TraceWarning(String.Format("Retry was successful. Type = {0}", e.CommandParameter.CommandType));
                            this._secondCommandAttempt.Remove(e.CommandParameter);
                        }
                    }
            }
            //normal processing
            this.OnExecutingCommandFinished(new LantavoExecutingCommandEventArgs(e.CommandParameter, e.Result));
            this.RestartProcessNextCommandTimer();
        }

        /// <summary>
        /// Gives Dither and PrintObjectPagesetsNUpPagelinks commands exactly one retry. The first
        /// error adds the parameter to the retry list and re-enqueues it without raising
        /// ExecutingCommandError. A second error while it is still listed removes it and raises the
        /// error. Every other type, or a null parameter, goes straight to Finished.
        /// </summary>
        private void OnGraphicsCoreManagerExecutingCommandError(object sender, LantavoExecutingCommandEventArgs e)
        {
            try
            {
                bool retry = false;
                bool retryFailed = false;
                // The decision is made under the lock, but the re-enqueue happens after it is
                // released. This keeps the queue's write lock from being taken while the
                // retry-list monitor is held.
                lock (this._secondCommandAttemptLock)
                {
                    if (e.CommandParameter != null)
                    {
                        if (e.CommandParameter.CommandType == LantavoGffCommandType.Dither || e.CommandParameter.CommandType == LantavoGffCommandType.PrintObjectPagesetsNUpPagelinks)
                        {
                            // Membership uses the list's default equality for the parameter, so a
                            // retry is recognised only when the core reports it with a parameter
                            // that compares equal to the one first added.
                            if (!this._secondCommandAttempt.Contains(e.CommandParameter))
                            {
                                LantavoTracer.TraceWarning(String.Format("1st attempt failed. Type = {0}", e.CommandParameter.CommandType));
                                this._secondCommandAttempt.Add(e.CommandParameter);
                                retry = true;
                            }
                            else
                            {
                                LantavoTracer.TraceWarning(String.Format("2nd attempt failed. Type = {0}", e.CommandParameter.CommandType));
                                this._secondCommandAttempt.Remove(e.CommandParameter);
                                retryFailed = true;
                            }
                        }
                    }
                }
                if (retry)
                {
                    try
                    {
                        // The reference id of the retry comes from the parameter itself:
                        // PrintObject.JobId for a dither parameter and PrintTask.JobId for a print
                        // parameter. ClearAllCommands(referenceId) can then cancel the retry
                        // together with the rest of its job.
                        LantavoGffCommandParameterDither pars = e.CommandParameter as LantavoGffCommandParameterDither;
                        if (pars != null)
                        {
                            LantavoTracer.TraceWarning("Start dithering retry.");
                            this.AddCommandFromParameter(e.CommandParameter, pars.PrintObject.JobId);
                        }
                        else if (e.CommandParameter is LantavoGffCommandParameterPrint print)
                        {
                            LantavoTracer.TraceWarning("Start printing retry.");
                            this.AddCommandFromParameter(e.CommandParameter, print.PrintTask.JobId);
                        }
                        else
                        {
                            // The command type matched, but the parameter is neither a dither nor
                            // a print parameter, so no reference id can be taken and the error is
                            // reported as usual.
                            Finished(e);
                        }
                    }
                    catch
                    {
                        LantavoTracer.TraceWarning($"Could not start retry (Type = {e.CommandParameter.CommandType}). Continuing with default workflow.");
                        Finished(e);
                    };
                }
                else
                {
                    if (retryFailed)
                    {
                        LantavoTracer.TraceWarning(String.Format("Retry failed. Type = {0}", e.CommandParameter.CommandType));
                    }
                    Finished(e);
                }

                // Local helper shared by all non-retry paths. It raises a fresh event args object
                // carrying the same parameter and result, then restarts the timer so that queued
                // work continues after a failure.
                void Finished(LantavoExecutingCommandEventArgs x)
                {
                    this.OnExecutingCommandError(new LantavoExecutingCommandEventArgs(x.CommandParameter, x.Result));
                    this.RestartProcessNextCommandTimer();
                }
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceException(ex);
            }
        }

        /// <summary>
        /// Restarts command processing once the graphics core
        /// manager reports that its cores are initialized.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnGraphicsCoreInitialized(object sender, EventArgs e)
        {
            // Cores that have just become ready can take queued commands that an earlier pass
            // could not start.
            this.RestartProcessNextCommandTimer();
        }

        private void OnGraphicsCoreManagerExecutingCommandMultipagePs(object sender, LantavoExecutingCommandMultipagePsEventArgs e)
        {
            // The same args go on, so that a DoInterrupt set by a subscriber reaches the core.
            this.OnExecutingCommandMultipagePs(e);
            this.RestartProcessNextCommandTimer();
        }

        /// <summary>
        /// Stop then Start resets the countdown to the full 200 ms, even when the timer is already
        /// running. The lock keeps two threads from interleaving the two calls.
        /// </summary>
        private void RestartProcessNextCommandTimer()
        {
            lock (_processNextCommandTimerLock)
            {
                _processNextCommandTimer.Stop();
                _processNextCommandTimer.Start();
            }
        }

        #endregion Graphics Core Manager event handling

        /// <summary>
        /// The four subscriptions are removed in StopGraphicsCoreManager. A new handler added here
        /// also needs an unsubscribe there.
        /// </summary>
        private void CreateGraphicsCoreManager()
        {
            _graphicsCoreManager = new LantavoGraphicsCoreManager(_gffPipeAndAppDomainNamePrefix);
            _graphicsCoreManager.CoreInitialized += this.OnGraphicsCoreInitialized;
            _graphicsCoreManager.ExecutingCommandFinished += this.OnGraphicsCoreManagerExecutingCommandFinished;
            _graphicsCoreManager.ExecutingCommandError += this.OnGraphicsCoreManagerExecutingCommandError;
            _graphicsCoreManager.ExecutingCommandMultipagePs += this.OnGraphicsCoreManagerExecutingCommandMultipagePs;
        }

        /// <summary>
        /// Unsubscribes before disposing, so events raised during the core manager's shutdown do
        /// not reach this class. The field is set to null so that Initialize knows to create a new
        /// manager.
        /// </summary>
        private void StopGraphicsCoreManager()
        {
            if (_graphicsCoreManager != null)
            {
                _graphicsCoreManager.ExecutingCommandFinished -= this.OnGraphicsCoreManagerExecutingCommandFinished;
                _graphicsCoreManager.ExecutingCommandError -= this.OnGraphicsCoreManagerExecutingCommandError;
                _graphicsCoreManager.ExecutingCommandMultipagePs -= this.OnGraphicsCoreManagerExecutingCommandMultipagePs;
                _graphicsCoreManager.CoreInitialized -= this.OnGraphicsCoreInitialized;
                _graphicsCoreManager.Dispose();
                _graphicsCoreManager = null;
            }
        }

        #region ILantavoGraphicsCoreCommandManager Members
        /// <summary>
        /// Initializes command queue and graphics cores.
        /// </summary>
        /// <param name="numberOfGraphicsCores">The number of graphics cores.</param>
        /// <param name="killIdleGraphicsEngines"><c>true</c> if the graphics core
        /// manager will kill idle graphics engine processes. If this option is set to
        /// <c>false</c> idle graphics engine processes won't be killed by the graphics 
        /// core manager.</param>
        /// <param name="graphicsEngineDataPath">The graphics engine data path.</param>
        /// <param name="graphicsEngineDebugPath">The graphics engine debug path.</param>
        /// <param name="verbose">if set to <c>true</c> [verbose].</param>
        /// <param name="maximumTextRenderSize">Maximum text render size</param>
        public void Initialize(int numberOfGraphicsCores, bool killIdleGraphicsEngines, string graphicsEngineDataPath, string graphicsEngineDebugPath, bool verbose, int maximumTextRenderSize, bool useCheckGamutEx)
        {
            // The trace is written before the argument checks, so it appears even when the call
            // then throws.
            LantavoTracer.TraceInfo("Creating {0} GFF Cores...", numberOfGraphicsCores);
            if (_disposed)
                throw new ObjectDisposedException(GetType().FullName);
            if (_initialized)
                throw new InvalidOperationException(LantavoNewToolsPortable.ExceptionFormat(LantavoCommonResource.SingletonAlreadyInitialized, GetType().FullName));
            if (numberOfGraphicsCores < 1)
                throw new ArgumentException("The number of graphics cores to create must not be zero or less.", "numberOfGraphicsCores");

            // The field is null only after StopEngine, so a stopped engine can be initialized
            // again with a new manager.
            if (_graphicsCoreManager == null)
                CreateGraphicsCoreManager();
            // Only FileNotFoundException is wrapped as an InvalidOperationException; any other
            // exception from the core manager propagates unchanged.
            try
            {
                _graphicsCoreManager.Initialize(numberOfGraphicsCores, killIdleGraphicsEngines, graphicsEngineDataPath, graphicsEngineDebugPath, verbose, maximumTextRenderSize, useCheckGamutEx);
            }
            catch (FileNotFoundException ex)
            {
                throw new InvalidOperationException("Graphics core failed to initialize", ex);
            }
            // A fresh queue replaces any earlier one, so commands still queued from before a
            // StopEngine are discarded without a canceled event.
            _priorityQueue = new LantavoPrioritizedCollection<LantavoGffCommand, LantavoGffCommand>(x => x, (p, q) => p.ComparePriority(q));
            // Set last, so if the core manager throws, the object stays uninitialized and
            // Initialize can be called again.
            _initialized = true;
            LantavoTracer.TraceInfo("Creating {0} GFF Cores -> success.", numberOfGraphicsCores);
        }

        /// <summary>
        /// Uses true for includeLikeAdd, the same value the error handler's retries rely on.
        /// </summary>
        public void AddCommandFromParameter(LantavoGffCommandParameter parameter, long referenceId)
        {
            AddCommandFromParameter(parameter, referenceId, true);
        }

        /// <summary>
        /// Wraps the parameter in a LantavoGffCommand tagged with referenceId, inserts it under the
        /// write lock, and then restarts the timer. The command therefore starts on the next timer
        /// pass, about 200 ms later, and not on the caller's thread.
        /// </summary>
        public void AddCommandFromParameter(LantavoGffCommandParameter parameter, long referenceId, bool includeLikeAdd)
        {
            if (_disposed)
                throw new ObjectDisposedException(GetType().FullName);
            if (!_initialized)
                throw new InvalidOperationException(LantavoNewToolsPortable.ExceptionFormat(LantavoCommonResource.SingletonNotInitialized, GetType().FullName));
            if (parameter == null)
                throw new ArgumentNullException(nameof(parameter));
            var command = new LantavoGffCommand(parameter, referenceId);
            _priorityQueueLock.EnterWriteLock();
            try
            {
                _priorityQueue.Include(command, includeLikeAdd);
                LantavoTracer.TraceInfo("Enqueued graphics engine command {0} of type {1}", command.ReferenceId, command.CommandType);
            }
            finally
            {
                _priorityQueueLock.ExitWriteLock();
            }
            this.RestartProcessNextCommandTimer();
        }

        /// <summary>
        /// Reference id 0, so ClearAllCommands(0) cancels every command added through this
        /// overload.
        /// </summary>
        public void AddCommandFromParameter(LantavoGffCommandParameter parameter)
        {
            AddCommandFromParameter(parameter, 0L);
        }

        /// <summary>
        /// Empties the queue and returns how many commands it held, for example 5 for a queue of
        /// five. Unlike the predicate overload, it raises no ExecutingCommandCanceled events.
        /// </summary>
        public int ClearAllCommands()
        {
            if (_disposed)
                throw new ObjectDisposedException(GetType().FullName);
            if (!_initialized)
                throw new InvalidOperationException(LantavoNewToolsPortable.ExceptionFormat(LantavoCommonResource.SingletonNotInitialized, GetType().FullName));
            int result = 0;
            _priorityQueueLock.EnterWriteLock();
            try
            {
                result = _priorityQueue.Count;
                _priorityQueue.Clear();
            }
            finally
            {
                _priorityQueueLock.ExitWriteLock();
            }
            return result;
        }

        /// <summary>
        /// Cancels the queued commands whose ReferenceId matches. Commands already handed to the
        /// core manager are no longer in the queue and are not affected.
        /// </summary>
        public int ClearAllCommands(long referenceId)
        {
            return ClearAllCommands(x => x.ReferenceId == referenceId);
        }

        /// <summary>
        /// Returns the number of removed commands and raises ExecutingCommandCanceled with a null
        /// result for each one. The events are raised while the write lock is held, so a subscriber
        /// must not call back into a method of this class that takes the queue lock on the same
        /// thread.
        /// </summary>
        public int ClearAllCommands(Func<LantavoGffCommand, bool> predicate)
        {
            if (_disposed)
                throw new ObjectDisposedException(GetType().FullName);
            if (!_initialized)
                throw new InvalidOperationException(LantavoNewToolsPortable.ExceptionFormat(LantavoCommonResource.SingletonNotInitialized, GetType().FullName));
            if (predicate == null)
                throw new ArgumentNullException(nameof(predicate));
            int result = 0;
            _priorityQueueLock.EnterWriteLock();
            try
            {
                // ToList takes a snapshot first, because removing items while Where is still
                // enumerating the queue would change the collection during iteration.
                foreach (var command in _priorityQueue.Where(predicate).ToList())
                {
                    _priorityQueue.Remove(command);
                    this.OnExecutingCommandCanceled(new LantavoExecutingCommandEventArgs(command.CommandParameter, null));
                    result++;
                }
            }
            finally
            {
                _priorityQueueLock.ExitWriteLock();
            }
            return result;
        }

        /// <summary>
        /// Starts as many queued commands as the core manager accepts in one pass. For example,
        /// with five queued commands and three free cores, three start, the fourth is refused and
        /// put back, and the loop stops. The next core event or enqueue restarts the timer for
        /// another pass.
        /// </summary>
        public void ProcessNextCommand()
        {
            if (_disposed)
                throw new ObjectDisposedException(GetType().FullName);
            if (!_initialized)
                throw new InvalidOperationException(LantavoNewToolsPortable.ExceptionFormat(LantavoCommonResource.SingletonNotInitialized, GetType().FullName));
            bool canStart = true;
            // Only one thread at a time can hold the upgradeable read lock, so concurrent calls
            // from the timer and from direct callers run their passes one after another. Plain
            // readers can still run meanwhile.
            _priorityQueueLock.EnterUpgradeableReadLock();
            try
            {
                while (_priorityQueue.Any() && canStart)
                {
                    // The upgradeable lock is upgraded to a write lock only for each removal and
                    // start. Each continue still runs the finally below, so the write lock is
                    // released before the loop condition is checked again.
                    _priorityQueueLock.EnterWriteLock();
                    try
                    {
                        // If Any was true but nothing could be removed, a warning is traced and
                        // the loop checks the queue again.
                        if (_priorityQueue.TryRemoveFirst(out var command))
                        {
                            if (command == null)
                            {
                                LantavoTracer.TraceError("Got NULL from gff command queue");
                                continue;
                            }
                            // A command is started only after it has been removed from the queue,
                            // so a refused command must be put back. Otherwise it would be lost.
                            if (!_graphicsCoreManager.StartGffCommand(command))
                            {
                                // The command is put back with false rather than the true used by
                                // the default add overload. Clearing canStart ends the pass, so
                                // the loop does not keep removing and reinserting the same refused
                                // command.
                                _priorityQueue.Include(command, false);
                                canStart = false;
                                LantavoTracer.TraceWarning("Could not successfully start a {0} command (Ref: {1}), probably queue busy.", command.CommandType, command.ReferenceId);
                                continue;
                            }

                            // jobId and objectId are used only for the start trace. The command
                            // has already started at this point, so a failure in this block
                            // affects only the log line.
                            var jobId = string.Empty;
                            var objectId = string.Empty;
                            try
                            {
                                switch (command.CommandParameter.CommandType)
                                {
                                    case LantavoGffCommandType.PrintObjectPagesetsNUpPagelinks:
                                        objectId = ((LantavoPrintTask)command.CommandParameter.Tag).JobId.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                        // For a print task, jobId lists the ids of all its print
                                        // objects joined by commas; object ids 4 and 7 give "4,7".
                                        jobId = string.Join(",", ((LantavoPrintTask)command.CommandParameter.Tag).PrintObjects.Select(x => x.Id));
                                        LantavoTracer.TraceInfo("Started GffCommand '{0}' ObjId={3} JobId={2} Rank={1}", command.CommandParameter.CommandType, command.CommandParameter.JobRank, objectId, jobId);
                                        break;
                                    case LantavoGffCommandType.DataProcessing:
                                    case LantavoGffCommandType.ImageProcessing:
                                    case LantavoGffCommandType.PdfProcessing:
                                        // Each case casts the parameter to the class it expects
                                        // for that command type. An InvalidCastException from a
                                        // mismatched parameter lands in the catch below and is
                                        // only traced.
                                        LantavoTracer.TraceInfo("Started GffCommand '{0}' Tag={1} InputFile={2}", command.CommandParameter.CommandType, command.CommandParameter?.Tag, ((LantavoGffCommandParameterExtended)command.CommandParameter).InputFile);
                                        break;
                                    case LantavoGffCommandType.SizeDetect:
                                        LantavoTracer.TraceInfo("Started GffCommand '{0}' Tag={1} InputFile={2}", command.CommandParameter.CommandType, command.CommandParameter?.Tag, ((LantavoGffCommandParameterSizeDetect)command.CommandParameter).InputFile);
                                        break;
                                    case LantavoGffCommandType.ScanProcessing:
                                        LantavoTracer.TraceInfo("Started GffCommand '{0}' Tag={1} InputFile={2}", command.CommandParameter.CommandType, command.CommandParameter?.Tag, ((LantavoGffCommandParameterScanProcessing)command.CommandParameter).InputFileName);
                                        break;
                                    case LantavoGffCommandType.FileProcessing:
                                        LantavoTracer.TraceInfo("Started GffCommand '{0}' Tag={1} InputFile={2}", command.CommandParameter.CommandType, command.CommandParameter?.Tag, ((LantavoGffCommandParameterFileProcessing)command.CommandParameter).InputFileName);
                                        break;
                                    case LantavoGffCommandType.MultipagePsSeparation:
                                        objectId = ((LantavoGffCommandParameterMultipagePsSeparation)command.CommandParameter).PrintObject.JobId.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                        jobId = ((LantavoGffCommandParameterMultipagePsSeparation)command.CommandParameter).PrintObject.Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                        LantavoTracer.TraceInfo("Started GffCommand '{0}' ObjId={3} JobId={2} Rank={1}", command.CommandParameter.CommandType, command.CommandParameter.JobRank, objectId, jobId);
                                        break;
                                    case LantavoGffCommandType.Dither:
                                        objectId = ((LantavoGffCommandParameterDither)command.CommandParameter).PrintObject.JobId.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                        jobId = ((LantavoGffCommandParameterDither)command.CommandParameter).PrintObject.Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                        LantavoTracer.TraceInfo("Started GffCommand '{0}' ObjId={3} JobId={2} Rank={1}", command.CommandParameter.CommandType, command.CommandParameter.JobRank, objectId, jobId);
                                        break;
                                    default:
                                        // For other command types, the ids are read by reflection
                                        // from a "_printObject" member of Tag. The
                                        // null-conditional ToString leaves the value null when the
                                        // lookup returns null.
                                        objectId = LantavoNewToolsPortable.ReflectionGetValueObject(command.CommandParameter.Tag, "_printObject.JobId")?.ToString();
                                        jobId = LantavoNewToolsPortable.ReflectionGetValueObject(command.CommandParameter.Tag, "_printObject.Id")?.ToString();
                                        LantavoTracer.TraceInfo("Started GffCommand '{0}' ObjId={3} JobId={2} Rank={1}", command.CommandParameter.CommandType, command.CommandParameter.JobRank, objectId, jobId);
                                        break;
                                }
                            }
                            catch (Exception ex)
                            {
                                LantavoTracer.TraceException(ex);
                                // The command has already started, so the loop continues with the
                                // next queued command instead of stopping the pass.
                                continue;
                            }
                        }
                        else
                            LantavoTracer.TraceWarning(LantavoCommonResource.MethodMemberNull, "command");
                    }
                    finally
                    {
                        _priorityQueueLock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                _priorityQueueLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Kills the engine instance which is currently associated
        /// to a gff command parameter object.
        /// </summary>
        /// <param name="gffCommandParameter"></param>
        /// <returns></returns>
        public bool StopGraphicsEngineByCommandParameter(LantavoGffCommandParameter gffCommandParameter)
        {
            // Returns false without doing anything when no core manager exists, for example after
            // StopEngine. If an engine was stopped, the timer is restarted so that queued work can
            // use the freed capacity.
            var stopped = _graphicsCoreManager != null && _graphicsCoreManager.StopGraphicsEngineByCommandParameter(gffCommandParameter);
            if (stopped)
                this.RestartProcessNextCommandTimer();
            return stopped;
        }

        /// <summary>
        /// _initialized is cleared first, so later enqueue, clear and process calls throw
        /// InvalidOperationException until Initialize runs again. Initialize then creates a new
        /// core manager and a new queue.
        /// </summary>
        public void StopEngine()
        {
            _initialized = false;
            StopGraphicsCoreManager();
        }

        #endregion ILantavoGraphicsCoreCommandManager Members

        #region IDisposable Members

        /// <summary>
        /// When disposing, this disposes the core manager, unsubscribes and disposes the timer, and
        /// disposes the queue lock. _disposed is set whether or not disposing is true, so a second
        /// call does nothing, and public methods that check the flag throw ObjectDisposedException.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_graphicsCoreManager != null)
                        _graphicsCoreManager.Dispose();
                    if (_processNextCommandTimer != null)
                    {
                        // Unsubscribing before disposal keeps an Elapsed event that is already
                        // queued from reaching ProcessNextCommand after the lock has been
                        // disposed.
                        _processNextCommandTimer.Elapsed -= this.ProcessNextCommandTimer_Elapsed;
                        _processNextCommandTimer.Dispose();
                    }
                    if (_priorityQueueLock != null)
                        _priorityQueueLock.Dispose();
                }

                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Disposal is already complete at this point, so any finalizer that a derived type
            // adds is suppressed.
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Members
    }
}
