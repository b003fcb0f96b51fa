/*
 * Keeps a pool of graphics engine cores, each a LantavoGraphicsCoreIpc, capped at the count given
 * to Initialize. It hands commands to free cores and forwards their events with the manager as
 * sender. Initialize must run before StartGffCommand. With idle killing off, the whole pool is
 * created at once; with it on, cores are created on demand, and a timer restarted after each
 * finished or failed command removes idle ones. Changes to the core list go through one
 * ReaderWriterLockSlim, and a failed core is removed and, with idle killing off, replaced.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using De.Lantavo.Common;

namespace De.Lantavo.GraphicsEngine
{
    public class LantavoGraphicsCoreManager : IDisposable
    {
        /// <summary>
        /// Interval handed to each new kill timer; the timer is recreated, not extended, whenever a
        /// command ends.
        /// </summary>
        private const int _killTimerInterval = 10000;

        private readonly string _gffPipeAndAppDomainNamePrefix;

        /// <summary>
        /// Shared by request threads, core event handlers and the kill timer callback; it is
        /// changed only while the write lock of _listCoresLock is held, and KillCore depends on its
        /// callers for that.
        /// </summary>
        private readonly List<ILantavoGraphicsCoreInstance> _listCores;
        /// <summary>
        /// Built with the default constructor, so recursion is not allowed; a thread holding the
        /// upgradeable lock may still take the read or write lock, which AddNewGraphicsCore relies
        /// on when it is called from upgradeable sections.
        /// </summary>
        private ReaderWriterLockSlim _listCoresLock;

        private bool _disposed;
        private bool _initialized;

        private string _graphicsEngineDataPath;
        private string _graphicsEngineDebugPath;

        private int _numberOfGraphicsEngines;

        private int _maximumTextRenderSize;
        private bool _useCheckGamutEx;

        /// <summary>
        /// Keeps the value passed to Initialize; _killIdleGraphicsEngines is the flag the handlers
        /// consult, and the kill timer sets it back to this value once the list is empty.
        /// </summary>
        private bool _killIdleGraphicsEnginesOriginalSetting;
        private bool _killIdleGraphicsEngines;
        /// <summary>
        /// At most one kill timer is referenced at a time: starting a command stops and drops it,
        /// and each finished or failed command replaces it.
        /// </summary>
        private LantavoTimer _killTimer;

        public bool Verbose { get; private set; }

        public LantavoGraphicsCoreManager(string gffPipeAndAppDomainNamePrefix)
        {
            _gffPipeAndAppDomainNamePrefix = gffPipeAndAppDomainNamePrefix;
            _listCores = new List<ILantavoGraphicsCoreInstance>();
            _listCoresLock = new ReaderWriterLockSlim();
        }
        
        /// <summary>
        /// Busy is cleared before the event is raised, so the manager treats the core as free again
        /// for code reacting to the event. The kill timer starts only afterwards; if a handler
        /// already gave the core a new command, it is Busy again and the timer skips it.
        /// </summary>
        private void OnGffCommandFinished(object sender, LantavoExecutingCommandEventArgs e)
        {
            var coreInstance = sender as ILantavoGraphicsCoreInstance;
            if (coreInstance != null)
            {
                coreInstance.Busy = false;
                OnExecutingCommandFinished(e);
                StartKillRequest(coreInstance);
            }
        }

        /// <summary>
        /// Mirrors OnGffCommandFinished: a failed command frees its core the same way and also
        /// restarts the kill timer.
        /// </summary>
        private void OnGffCommandError(object sender, LantavoExecutingCommandEventArgs e)
        {
            var coreInstance = sender as ILantavoGraphicsCoreInstance;
            if (coreInstance != null)
            {
                coreInstance.Busy = false;
                OnExecutingCommandError(e);
                StartKillRequest(coreInstance);
            }
        }

        /// <summary>
        /// Only forwards the event; Busy and the kill timer are untouched, so a multipage notice
        /// does not end the command for the manager.
        /// </summary>
        private void OnGffCommandMultipagePs(object sender, LantavoExecutingCommandMultipagePsEventArgs e)
        {
            OnExecutingCommandMultipagePs(e);
        }

        private void OnGffCoreInitialized(object sender, EventArgs e)
        {
            OnCoreInitialized(e);
        }

        public event EventHandler<LantavoExecutingCommandEventArgs> ExecutingCommandFinished;
        /// <summary>
        /// Re-raises through LantavoNewToolsPortable.Raise with the manager, not the core, as
        /// sender; the other public On methods work the same way.
        /// </summary>
        public void OnExecutingCommandFinished(LantavoExecutingCommandEventArgs e)
        {
            LantavoNewToolsPortable.Raise(ExecutingCommandFinished, this, e);
        }

        public event EventHandler<EventArgs> CoreInitialized;
        public void OnCoreInitialized(EventArgs e)
        {
            LantavoNewToolsPortable.Raise(CoreInitialized, this, e);
        }

        public event EventHandler<LantavoExecutingCommandEventArgs> ExecutingCommandError;
        public void OnExecutingCommandError(LantavoExecutingCommandEventArgs e)
        {
            LantavoNewToolsPortable.Raise(ExecutingCommandError, this, e);
        }
        
        public event EventHandler<LantavoExecutingCommandMultipagePsEventArgs> ExecutingCommandMultipagePs;
        public void OnExecutingCommandMultipagePs(LantavoExecutingCommandMultipagePsEventArgs e)
        {
            LantavoNewToolsPortable.Raise(ExecutingCommandMultipagePs, this, e);
        }

        /// <summary>
        /// Returns the lowest id from 1 up to the pool size that no listed core holds; with a pool
        /// of 3 and cores 1 and 3 listed, it returns 2. The ids are copied under the read lock, so
        /// the search runs after the lock has been released.
        /// </summary>
        private int GetNextFreeGraphicsEngineId()
        {
            int id = -1;

            _listCoresLock.EnterReadLock();
            IEnumerable<int> list;
            try
            {
                list = _listCores.Select(x => x.Id).ToList();
            }
            finally
            {
                _listCoresLock.ExitReadLock();
            }

            for (int i = 1; i <= _numberOfGraphicsEngines; i++)
            {
                if (!list.Contains(i))
                {
                    id = i;
                    break;
                }
            }

            // When every id is taken, N + 1 is used: with a pool of 3 and ids 1, 2 and 3 present,
            // the new core gets id 4 and an error is traced.
            if (id == -1)
            {
                id = _numberOfGraphicsEngines + 1;
                LantavoTracer.TraceError("No free id found, using {0} instead", id);
            }

            return id;
        }

        /// <summary>
        /// Builds a core from the settings stored by Initialize, subscribes the manager's handlers,
        /// then adds the core under the write lock. A caller may hold the upgradeable lock but not
        /// the read lock, since taking the write lock from a read lock is refused without
        /// recursion.
        /// </summary>
        private void AddNewGraphicsCore()
        {
            int id = GetNextFreeGraphicsEngineId();
            LantavoGraphicsCoreIpc core = null;
            try
            {
                LantavoTracer.TraceInfo("Creating new core with id {0}", id);
                core = new LantavoGraphicsCoreIpc(_gffPipeAndAppDomainNamePrefix, id, _graphicsEngineDataPath, _graphicsEngineDebugPath, Verbose, _maximumTextRenderSize, _useCheckGamutEx);
                core.CoreFailed += CoreInstanceFailure;
                core.ExecutingCommandFinished += OnGffCommandFinished;
                core.ExecutingCommandError += OnGffCommandError;
                core.ExecutingCommandMultipagePs += OnGffCommandMultipagePs;
                core.CoreInitialized += OnGffCoreInitialized;

                _listCoresLock.EnterWriteLock();
                try
                {
                    _listCores.Add(core);
                    // Clearing the local hands ownership to the list, so the finally block
                    // disposes only a core that was constructed but never reached the list.
                    core = null;
                }
                finally
                {
                    _listCoresLock.ExitWriteLock();    
                }
                
                LantavoTracer.TraceInfo("Created new graphics engine core with id {0}", id);
            }
            finally
            {
                core?.Dispose();
            }
        }

        /// <summary>
        /// Tops the pool up to its configured size; with 1 of 3 cores listed it adds two. The
        /// upgradeable lock is exclusive among upgradeable holders, which keeps
        /// GetAvailableCoreInstance and the kill timer out while cores are added.
        /// </summary>
        private void CreateAllGraphicsEngineCores()
        {
            _listCoresLock.EnterUpgradeableReadLock();
            try
            {
                int count = _listCores.Count;

                if (count < _numberOfGraphicsEngines)
                {
                    for (int i = count; i < _numberOfGraphicsEngines; i++)
                    {
                        AddNewGraphicsCore();
                    }
                }
            }
            finally
            {
                _listCoresLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Returns the first core that is not Busy, has no current command and is initialized. When
        /// asked, it marks the core Busy while still under the lock, so two callers cannot take the
        /// same core.
        /// </summary>
        private ILantavoGraphicsCoreInstance GetAvailableCoreInstance(bool setBusyOnSuccess)
        {
            _listCoresLock.EnterUpgradeableReadLock();
            try
            {
                var result = _listCores.FirstOrDefault(x => !x.Busy && x.CurrentCommand == null && x.Initialized);

                // When no core is free but the pool is below its size, a core is created, yet null
                // is still returned. The new core only qualifies once it reports Initialized, so
                // StartGffCommand returns false and the caller must try again.
                if (result == null)
                {
                    if (_listCores.Count < _numberOfGraphicsEngines)
                    {
                        AddNewGraphicsCore();
                        LantavoTracer.TraceInfo("Created a new core. {0} cores now in the list.", _listCores.Count);
                    }
                    else
                    {
                        LantavoTracer.TraceInfo("Cannot create a new core, because {0} cores are already running.", _listCores.Count);
                    }
                }
                else
                {
                    LantavoTracer.TraceInfo("Found core {0} to be used with next job.", result.Id);
                }

                if (result != null && setBusyOnSuccess)
                {
                    result.Busy = true;
                }

                return result;
            }
            finally
            {
                _listCoresLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Runs when a core reports failure: the core is removed under the write lock, unsubscribed
        /// and disposed. A replacement is made only when idle killing is off and the core was still
        /// listed, so a core already removed by KillCore, or reported twice, adds nothing. It is
        /// ignored after disposal.
        /// </summary>
        private void CoreInstanceFailure(object sender, EventArgs e)
        {
            if (!_disposed)
            {
                var core = sender as ILantavoGraphicsCoreInstance;
                if (core != null)
                {
                    bool wasRemoved = false;
                    _listCoresLock.EnterWriteLock();
                    try
                    {
                        wasRemoved = _listCores.Remove(core);
                    }
                    finally
                    {
                        _listCoresLock.ExitWriteLock();
                    }

                    UnregisterCore(core);
                    LantavoTracer.TraceWarning("Graphics engine core with id {0} stopped unexpectedly", core.Id);
                    core.DisposeIfDisposable();
                    if (!_killIdleGraphicsEngines && wasRemoved)
                    {
                        AddNewGraphicsCore();
                    }
                }
            }
        }

        /// <summary>
        /// Detaches every handler that AddNewGraphicsCore attached. Callers run it before
        /// disposing, so a CoreFailed raised during shutdown cannot trigger a replacement.
        /// </summary>
        private void UnregisterCore(ILantavoGraphicsCoreInstance core)
        {
            core.CoreFailed -= CoreInstanceFailure;
            core.ExecutingCommandFinished -= OnGffCommandFinished;
            core.ExecutingCommandError -= OnGffCommandError;
            core.ExecutingCommandMultipagePs -= OnGffCommandMultipagePs;
            core.CoreInitialized -= OnGffCoreInitialized;
        }

        /// <summary>
        /// Does nothing unless idle killing is on. Otherwise it stops and drops any pending timer
        /// and starts a new one, replacing timers rather than stacking them. The timer name
        /// includes this manager's hash code.
        /// </summary>
        private void StartKillRequest(ILantavoGraphicsCoreInstance core)
        {
            if (_killIdleGraphicsEngines)
            {
                if (_killTimer != null)
                {
                    _killTimer.Stop();
                    _killTimer = null;
                }

                _killTimer = new LantavoTimer(
                    "GraphicsEngineKillTimer" + GetHashCode().ToString(CultureInfo.InvariantCulture), 
                    _killTimerInterval, 
                    -1, 
                    false, 
                    KillTimerDoWorkAsync);
                _killTimer.Start();
                LantavoTracer.TraceDebug("Graphics core {0} started the kill timer", core.Id);
            }
        }

        /// <summary>
        /// Kill timer callback. Every core that is not Busy and has no current command is killed,
        /// initialized or not, under the write lock taken from the upgradeable lock. There is
        /// nothing to await, so it completes synchronously.
        /// </summary>
        private async Task KillTimerDoWorkAsync(CancellationToken cancellationToken)
        {
            _listCoresLock.EnterUpgradeableReadLock();
            try
            {
                var coreList = _listCores.Where(x => !x.Busy && x.CurrentCommand == null).ToList();
                if (coreList.Any())
                {
                    _listCoresLock.EnterWriteLock();
                    try
                    {
                        foreach (var core in coreList)
                        {
                            KillCore(core);
                        }
                    }
                    finally
                    {
                        _listCoresLock.ExitWriteLock();
                    }

                    // Once the pool is empty, the working flag is set back to the value given to
                    // Initialize.
                    if (_listCores.Count == 0 && !_killIdleGraphicsEnginesOriginalSetting && _killIdleGraphicsEngines)
                    {
                        _killIdleGraphicsEngines = _killIdleGraphicsEnginesOriginalSetting;
                    }
                }
                else
                {
                    LantavoTracer.TraceWarning("No idle graphics engine in kill timer action.");
                }
            }
            finally
            {
                _listCoresLock.ExitUpgradeableReadLock();
            }

            // If the pool ended up empty and idle killing is off, the full pool is rebuilt after
            // the lock has been released.
            if (_listCores.Count == 0 && !_killIdleGraphicsEngines)
            {
                CreateAllGraphicsEngineCores();
            }

            await Task.CompletedTask;
        }

        /// <summary>
        /// Removes, unsubscribes and disposes a core without taking any lock; both callers hold the
        /// write lock. Handlers are detached before disposal, so no CoreFailed-driven replacement
        /// follows.
        /// </summary>
        private void KillCore(ILantavoGraphicsCoreInstance core)
        {
            LantavoTracer.TraceInfo("Stopping graphics engine with id {0}", core.Id);
            _listCores.Remove(core);
            UnregisterCore(core);
            core.DisposeIfDisposable();
        }

        /// <summary>
        /// Validates first. It throws after disposal, on a second call, for fewer than one core,
        /// and when the client file at LantavoGraphicsEngineFactoryFactory.ClientProcessPath is
        /// missing; settings are stored only after these checks pass.
        /// </summary>
        public void Initialize(int numberOfGraphicsEnginesToUse, bool killIdleGraphicsEngines, string graphicsEngineDataPath, string graphicsEngineDebugPath, bool verbose, int maximumTextRenderSize, bool useCheckGamutEx)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }

            if (_initialized)
            {
                throw new InvalidOperationException(LantavoNewToolsPortable.ExceptionFormat(LantavoCommonResource.SingletonAlreadyInitialized, GetType().FullName));
            }
            
            if (numberOfGraphicsEnginesToUse < 1)
            {
                throw new ArgumentException("The number of graphics cores to create must not be zero or less.", nameof(numberOfGraphicsEnginesToUse));
            }
            
            var clientPath = LantavoGraphicsEngineFactoryFactory.ClientProcessPath();
            if (!File.Exists(clientPath))
            {
                LantavoTracer.TraceWarning("No GFF client available at {0}", clientPath);
                throw new FileNotFoundException("No GFF client available", clientPath);
            }

            _graphicsEngineDataPath = graphicsEngineDataPath;
            _graphicsEngineDebugPath = graphicsEngineDebugPath;
            Verbose = verbose;

            _numberOfGraphicsEngines = numberOfGraphicsEnginesToUse;
            _killIdleGraphicsEnginesOriginalSetting = killIdleGraphicsEngines;
            _killIdleGraphicsEngines = killIdleGraphicsEngines;
            _maximumTextRenderSize = maximumTextRenderSize;
            _useCheckGamutEx = useCheckGamutEx;

            try
            {
                _listCoresLock.EnterWriteLock();
                // Cores still listed from earlier are dropped from the list with a warning.
                if (_listCores.Count > 0)
                {
                    LantavoTracer.TraceWarning(LantavoCommonResource.GraphicsCoresRemaining, _listCores.Count);
                    _listCores.Clear();
                }
            }
            finally
            {
                _listCoresLock.ExitWriteLock();
            }

            // With idle killing on, no core is created here; GetAvailableCoreInstance adds them
            // one per request until the pool size is reached.
            if (!_killIdleGraphicsEngines)
            {
                CreateAllGraphicsEngineCores();
            }

            // Set last, so a check or core creation that throws leaves the manager uninitialized
            // and Initialize may be called again.
            _initialized = true;
        }

        /// <summary>
        /// Returns true only when the command was handed to a core. False means another
        /// open-priority execute command is running, or no initialized free core exists yet, and
        /// the caller has to retry.
        /// </summary>
        public bool StartGffCommand(LantavoGffCommand gffCommand)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }

            if (!_initialized)
            {
                throw new InvalidOperationException(LantavoNewToolsPortable.ExceptionFormat(LantavoCommonResource.SingletonNotInitialized, GetType().FullName));
            }

            if (gffCommand == null)
            {
                throw new ArgumentNullException(nameof(gffCommand));
            }

            bool success = true;
            // Only one ExcecuteCommand of priority open may run at a time; if any busy core is
            // running one, the new command is refused.
            if (gffCommand.CommandType == LantavoGffCommandType.ExcecuteCommand && gffCommand.CommandParameter.CommandPriority == LantavoGffCommandPriority.open)
            {
                _listCoresLock.EnterReadLock();
                try
                {
                    var result = _listCores.Any(x => 
                        x.Busy && 
                        x.CurrentCommand != null && 
                        x.CurrentCommand.CommandType == LantavoGffCommandType.ExcecuteCommand && 
                        x.CurrentCommand.CommandParameter.CommandPriority == LantavoGffCommandPriority.open);
                    if (result)
                    {
                        success = false;
                        LantavoTracer.TraceInfo("Cannot start command {0} of type {1} because another one still in processing", gffCommand.ReferenceId, gffCommand.CommandType);
                    }
                }
                finally
                {
                    _listCoresLock.ExitReadLock();
                }
            }

            if (success)
            {
                var core = GetAvailableCoreInstance(true);
                if (core != null)
                {
                    // A new command cancels any pending idle kill; the next finish or error starts
                    // a fresh timer.
                    if (_killTimer != null)
                    {
                        _killTimer.Stop();
                        _killTimer = null;
                    }

                    // ExecuteCommand runs outside the lock; the core is already marked Busy, so no
                    // other caller can pick it.
                    core.ExecuteCommand(gffCommand);
                }
                else
                {
                    success = false;
                }
            }

            return success;
        }

        /// <summary>
        /// Finds the core whose current command carries this parameter, compared with ==, and kills
        /// it under the write lock; returns false when no core runs it. No replacement is made
        /// here, but GetAvailableCoreInstance adds one on demand while the pool is below its size.
        /// </summary>
        public bool StopGraphicsEngineByCommandParameter(LantavoGffCommandParameter gffCommandParameter)
        {
            bool success = false;
            _listCoresLock.EnterUpgradeableReadLock();
            try
            {
                var core = _listCores.FirstOrDefault(x => x?.CurrentCommand?.CommandParameter == gffCommandParameter);

                if (core != null)
                {
                    _listCoresLock.EnterWriteLock();
                    try
                    {
                        success = true;
                        KillCore(core);
                    }
                    finally
                    {
                        _listCoresLock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                _listCoresLock.ExitUpgradeableReadLock();
            }
            return success;
        }

        /// <summary>
        /// Managed resources are released only when disposing is true, while _disposed is set
        /// either way, so later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_killTimer != null)
                    {
                        _killTimer.Dispose();
                    }

                    if (_listCoresLock != null)
                    {
                        _listCoresLock.EnterReadLock();
                        try
                        {
                            // Cores of any other ILantavoGraphicsCoreInstance type are neither
                            // unsubscribed nor disposed here.
                            foreach (var core in _listCores)
                            {
                                var concreteCore = core as LantavoGraphicsCoreIpc;
                                if (concreteCore != null)
                                {
                                    UnregisterCore(concreteCore);
                                    concreteCore.Dispose();
                                }
                            }
                        }
                        finally
                        {
                            _listCoresLock.ExitReadLock();
                            // Polls every 100 ms until no thread is waiting for the lock in any
                            // mode, because disposing a ReaderWriterLockSlim that threads still
                            // wait on throws SynchronizationLockException.
                            while (_listCoresLock.WaitingReadCount > 0 || _listCoresLock.WaitingWriteCount > 0 || _listCoresLock.WaitingUpgradeCount > 0)
                            {
                                LantavoTracer.TraceDebug("Still locks waiting...");
                                Thread.Sleep(100);
                            }

                            _listCoresLock.Dispose();
                            _listCoresLock = null;
                        }
                    }
                }

                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
