/*
 * Starts a separate client process through an IPC server and drives it as a graphics engine. The
 * constructor launches the client, the connect handler sends an init command, and the first
 * successful finished reply marks the core initialized. ExecuteCommand dispatches one command at a
 * time on a background task to a per-type sender, which assigns a fresh Guid, subscribes the
 * caller's handlers to this instance's events and sends the IPC command. HandleClientResponse
 * turns each reply into events; terminal replies raise finish or error, unsubscribe the handlers
 * and clear the command state, under the same write lock that dispatch holds.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using De.Lantavo.Common;
using De.Lantavo.Ipc;

namespace De.Lantavo.GraphicsEngine
{
	// Ipc version of Core takes responsibility for client lifetime,
	// with the overall business being in the Engine manager.
	internal sealed class LantavoGraphicsCoreIpc : ILantavoGraphicsCoreInstance, IDisposable
	{
		/// <summary>
		/// Used to strip every trailing backslash from the temp path before it is quoted, so the
		/// argument does not end in a backslash just before the closing quote, which Windows
		/// command-line parsing reads as an escaped quote.
		/// </summary>
		private static readonly char[] CHARS_TO_TRIM = { '\\' };
		/// <summary>
		/// Owns the pipe to the client process; its four events are hooked in the constructor and
		/// unhooked in Dispose before the server itself is disposed.
		/// </summary>
		private readonly LantavoIpcServer _ipcServer;
		private readonly bool _verbose;
		private readonly string _graphicsEngineDataPath;
		private readonly string _graphicsEngineDebugPath;
		private readonly int _maximumTextRenderSize;
		private readonly bool _useCheckGamutEx;
		/// <summary>
		/// Guid of the outstanding request, set by HandleClientConnect for init and by each
		/// Execute* sender, sent with interrupts and reset to Guid.Empty after a terminal reply;
		/// replies carrying another Guid are only traced, not rejected.
		/// </summary>
		private Guid _currentCommandGuid;
		/// <summary>
		/// DateTime.Now ticks taken at dispatch; every reply recomputes the command's ExecutionTime
		/// from it.
		/// </summary>
		private long _startTicks;
		/// <summary>
		/// Only the write lock is ever taken: around the whole dispatch and around each terminal
		/// reply, so finishing and resetting a command cannot interleave with a dispatch still
		/// registering handlers or sending.
		/// </summary>
		private readonly ReaderWriterLockSlim _processhandlerlock = new ReaderWriterLockSlim();
		/// <summary>
		/// Set by ExecuteCommand and cleared by ResetCoreForNextCommand; it stays null during
		/// initialisation, which is why the CommandFinished branch checks it.
		/// </summary>
		public LantavoGffCommand CurrentCommand { get; private set; }
		/// <summary>
		/// ExecuteCommand throws unless this is true, and nothing in this class ever sets or clears
		/// it, so the caller manages it.
		/// </summary>
		public bool Busy { get; set; }

		// General element of Gff Instance
		public bool Initialized { get; private set; }

		// Id is used to specify the gff process so that the log can be split in two
		public int Id { get; private set; }


		// GffPipe is used to specify the names of the C# <-> C++ pipes in case of
		// either sharing Gff processes, or sharing the gffPath between multiple C# domains

		public LantavoGraphicsCoreIpc(string gffPipeAndAppDomainNamePrefix, int id, string graphicsEngineDataPath, string graphicsEngineDebugPath, bool verbose, int maximumTextRenderSize, bool useCheckGamutEx)
		{
			// All settings are kept so HandleClientConnect can forward them in the init command
			// once the client connects.
			Id = id;
			_graphicsEngineDataPath = graphicsEngineDataPath;
			_graphicsEngineDebugPath = graphicsEngineDebugPath;
			_maximumTextRenderSize = maximumTextRenderSize;
			_useCheckGamutEx = useCheckGamutEx;
			_verbose = verbose;
			Initialized = false;
			// The pipe name joins prefix, core id and host process id; for example prefix "Abc",
			// id 2 and process 1234 give "AbcGffPipe2.1234", so cores and host processes sharing a
			// prefix get distinct pipes.
			string processPartOfPipeName = string.Format(CultureInfo.InvariantCulture, "{0}GffPipe{1}.{2}", gffPipeAndAppDomainNamePrefix, id, Process.GetCurrentProcess().Id);
			// Handlers are attached before Start so that a connect, reply or failure raised once
			// the client is running reaches this instance.
			_ipcServer = new LantavoIpcServer();
			_ipcServer.DataReceived += HandleClientResponse;
			_ipcServer.ClientConnected += HandleClientConnect;
			_ipcServer.ConnectionFailed += HandleClientDisconnect;
			_ipcServer.PipeReadWriteError += HandlePipeReadWriteError;

			// The temp path is passed to the client as part of its command line.
			var tempLocation = LantavoNewTools.GetTempPath();
			if (tempLocation.EndsWith(new string(CHARS_TO_TRIM), StringComparison.OrdinalIgnoreCase)) // Ordinal for application compare
			{
				tempLocation = tempLocation.TrimEnd(CHARS_TO_TRIM);
			}
			// Quoting keeps a temp path with spaces as one command-line argument.
			tempLocation = "\"" + tempLocation + "\"";
			// The client is started with the prefix and the quoted temp path separated by a space;
			// initialisation continues asynchronously in HandleClientConnect.
			_ipcServer.Start(LantavoGraphicsEngineFactoryFactory.ClientProcessPath(), processPartOfPipeName, gffPipeAndAppDomainNamePrefix + " " + tempLocation);
		}
		
		#region General Event Handling

		/// <summary>
		/// Raised when the engine fails to initialise and on every disconnect or pipe error,
		/// whether or not a command is running.
		/// </summary>
		public event EventHandler<EventArgs> CoreFailed;

		private void OnCoreFailed(EventArgs e)
		{
			CoreFailed.Raise(this, e);
		}

		/// <summary>
		/// Raised once, from the first successful CommandFinished reply, when Initialized becomes
		/// true.
		/// </summary>
		public event EventHandler<EventArgs> CoreInitialized;

		private void OnCoreInitialized(EventArgs e)
		{
			CoreInitialized.Raise(this, e);
		}
		#endregion

		#region ExecutingCommandEvents

		/// <summary>
		/// Raised for successful terminal replies while initialized: generic finish, print finish
		/// with printer return info, histogram finish with the histogram, and completed size
		/// detection.
		/// </summary>
		public event EventHandler<LantavoExecutingCommandEventArgs> ExecutingCommandFinished;

		private void OnExecutingCommandFinished(LantavoExecutingCommandEventArgs e)
		{ 
			ExecutingCommandFinished.Raise(this, e);
		}

		/// <summary>
		/// Raised for a failed CommandFinished or an error reply while initialized, and for a
		/// running command when the client disconnects.
		/// </summary>
		public event EventHandler<LantavoExecutingCommandEventArgs> ExecutingCommandError;

		private void OnExecutingCommandError(LantavoExecutingCommandEventArgs e)
		{
			ExecutingCommandError.Raise(this, e);
		}

		/// <summary>
		/// Only the print sender subscribes to this, using the print parameter's cost tracking
		/// handler, and ClearPrint removes it.
		/// </summary>
		public event EventHandler<LantavoExecutingCommandCostTrackingEventArgs> ExecutingCommandCostTracking;

		private void OnExecutingCommandAccounting(LantavoExecutingCommandCostTrackingEventArgs e)
		{
			ExecutingCommandCostTracking.Raise(this, e);
		}

		public event EventHandler<LantavoExecutingCommandProgressEventArgs> ExecutingCommandProgress;
		/// <summary>
		/// Handlers run first and can set DoInterrupt; if any did, an interrupt tagged with the
		/// current command's Guid is sent to the client. The command's own progress handler is
		/// subscribed here by DoExecuteCommand.
		/// </summary>
		private void OnExecutingCommandProgress(LantavoExecutingCommandProgressEventArgs e)
		{
			// This event may or may not be set and therefore there is a null check
			ExecutingCommandProgress.Raise(this, e);

			if (e.DoInterrupt)
			{
				// Do send interrupt command
				_ipcServer.SendCommand(new LantavoIpcCommandInterruptGff(_currentCommandGuid));
			}
		}

		public event EventHandler<LantavoExecutingCommandMultipagePsEventArgs> ExecutingCommandMultipagePs;

		/// <summary>
		/// Same interrupt rule as progress: a handler setting DoInterrupt makes the client stop the
		/// running separation.
		/// </summary>
		private void OnExecutingCommandMultipagePs(LantavoExecutingCommandMultipagePsEventArgs e)
		{
			// This event may or may not be set and therefore there is a null check
			ExecutingCommandMultipagePs.Raise(this, e);

			if (e.DoInterrupt)
			{
                // Do send interrupt command
                _ipcServer.SendCommand(new LantavoIpcCommandInterruptGff(_currentCommandGuid));
			}
		}

		public event EventHandler<LantavoExecutingCommandGraphicsDataEventArgs> ExecutingCommandGraphicsData;

		/// <summary>
		/// A handler asks to stop the stream by switching EndOfData from false to true. For
		/// example, the client sends a block with EndOfData false and a handler sets it true, so an
		/// interrupt is sent; if the client already marked the block as last, nothing is sent.
		/// </summary>
		private void OnExecutingCommandGraphicsData(LantavoExecutingCommandGraphicsDataEventArgs e)
		{			
			// This event may or may not be set and therefore there is a null check
			bool originalEndOfData = e.EndOfData;
			ExecutingCommandGraphicsData.Raise(this, e);

			// Check the event haven't stated the last block is received and interrupt required 
			if (!originalEndOfData && e.EndOfData)
			{
				_ipcServer.SendCommand(new LantavoIpcCommandInterruptGff(_currentCommandGuid));
			}
		}
		
		public event EventHandler<LantavoExecutingCommandGraphicsDataInitEventArgs> ExecutingCommandGraphicsDataInit;
		/// <summary>
		/// Subscribed only for previews with a positive GraphicsDataWidth, announcing the data
		/// format before graphics data blocks.
		/// </summary>
		private void OnExecutingCommandGraphicsDataInit(LantavoExecutingCommandGraphicsDataInitEventArgs e)
		{
			// This event may or may not be set and therefore there is a null check
			ExecutingCommandGraphicsDataInit.Raise(this, e);
		}		
		#endregion

		#region SizeDetectionEvents
		/// <summary>
		/// The three size detection events are subscribed per command in ExecuteGetFileDetails and
		/// removed again in ClearGetFileDetails.
		/// </summary>
		public event EventHandler<LantavoFileDetailDetectEventArgs> SizeDetectInit;

		private void OnSizeDetectInit(LantavoFileDetailDetectEventArgs e)
		{
			SizeDetectInit.Raise(this, e);
		}

		public event EventHandler<LantavoFileDetailDetectEventArgs> SizeDetectFinished;

		private void OnSizeDetectFinished(LantavoFileDetailDetectEventArgs e)
		{
			SizeDetectFinished.Raise(this, e);
		}

		public event EventHandler<LantavoPageDetailDetectEventArgs> SizeDetectPageFinished;

		private void OnSizeDetectPageFinished(LantavoPageDetailDetectEventArgs e)
		{
			SizeDetectPageFinished.Raise(this, e);
		}
		#endregion

		#region Execute
		/// <summary>
		/// Returns as soon as the work is queued; results arrive through events. Checks run in
		/// order Busy, Initialized, then a leftover CurrentCommand (only traced), then the null
		/// check, so a null command throws without replacing CurrentCommand.
		/// </summary>
		public void ExecuteCommand(LantavoGffCommand gffCommand)
		{
			if (!Busy) { throw new InvalidOperationException("Graphics Core not set to be busy"); }
			if (!Initialized) { throw new InvalidOperationException(LantavoNewToolsPortable.ExceptionFormat(LantavoCommonResource.SingletonNotInitialized, GetType().FullName)); }
			if (CurrentCommand != null) { LantavoTracer.TraceWarning("Unexpected current command. Should be null but is {0}", CurrentCommand.CommandType); }
			CurrentCommand = gffCommand ?? 
			                 throw new ArgumentNullException(nameof(gffCommand));
			// The dispatch runs on a pool thread, where it may wait for the write lock held by a
			// reply that is still being handled.
			Task.Run(() => { DoExecuteCommand(gffCommand); });
		}

		private void DoExecuteCommand(LantavoGffCommand gffCommand)
		{
			if (gffCommand != null)
			{
				// The lock is held across handler registration and the send, so a terminal reply
				// for this command is handled only after its handlers are in place.
				_processhandlerlock.EnterWriteLock();
				try
				{
					// Starts the timer that each reply turns into ExecutionTime; 25,000,000 ticks
					// of 100 ns, for example, give 2.5 seconds.
					_startTicks = DateTime.Now.Ticks;
					LantavoTracer.TraceInfo("GFF {0}, starting command of type {1}", Id, gffCommand.CommandType);
					// Subscribed for every command type; UnregisterGffCommand removes it for every
					// type when the command ends.
					if (gffCommand.CommandParameter.ProgressEventHandler != null) { this.ExecutingCommandProgress += gffCommand.CommandParameter.ProgressEventHandler; }

					switch (gffCommand.CommandType)
					{
						case LantavoGffCommandType.GetFileDetails:
							ExecuteGetFileDetails(gffCommand.CommandParameter as LantavoGffCommandParameterSizeDetect);
							break;
						case LantavoGffCommandType.CreateHistogram:
							ExecuteCreateHistogram(gffCommand.CommandParameter as LantavoGffCommandParameterHistogram);
							break;
						case LantavoGffCommandType.CreatePreview:
							ExecuteCreatePreview(gffCommand.CommandParameter as LantavoGffCommandParameterPreview);
							break;
						case LantavoGffCommandType.CreatePreviewTiles:
							ExecuteCreatePreviewTile(gffCommand.CommandParameter as LantavoGffCommandParameterPreviewTiles);	
							break;
						case LantavoGffCommandType.MultipagePsSeparation:
						    ExecuteGraphicsEngineCallMultipagePs(gffCommand.CommandParameter as LantavoGffCommandParameterMultipagePsSeparation);
							break;
						case LantavoGffCommandType.ScanningDither:
						    ExecuteGraphicsEngineCallScanDither(gffCommand.CommandParameter as LantavoGffCommandParameterDither);
							break;
						case LantavoGffCommandType.VirtualScanning:
							ExecuteGraphicsEngineCallScanProcessing(gffCommand.CommandParameter as LantavoGffCommandParameterScanProcessing);
							break;
						case LantavoGffCommandType.FileProcessing:
							ExecuteGraphicsEngineCallFileProcessing(gffCommand.CommandParameter as LantavoGffCommandParameterFileProcessing);
							break;
						case LantavoGffCommandType.Print:
							ExecutePrint(gffCommand.CommandParameter as LantavoGffCommandParameterPrint);
							break;
						// An unknown type is only traced; nothing is sent to the client.
						default:
							LantavoTracer.TraceError("LantavoGraphicsCoreIpc {0} - ExecuteCommand : No Valid Type !", Id);
							break;
					}
				}
				finally
				{
					_processhandlerlock.ExitWriteLock();
				}
			}
		}
		#endregion

		#region Messages Handling
		// Is called by the ipcServer when the client sends anything
		// Mainly used to check when the client is ready to receive a message
		private void HandleClientResponse(object sender, LantavoDataReceivedEventArgs e)
		{
			// Any exception thrown here, including one from a subscriber, is traced and swallowed
			// so it does not propagate into the IPC server's receive path.
			try
			{
				var command = e.Command;
				// A mismatched Guid is reported but the reply is still processed as belonging to
				// the current command.
				if (command.Info != _currentCommandGuid)
				{
					LantavoTracer.TraceError("Ipc Client sent reply with a Guid not matching the current command");
				}

				// A local copy is used because ResetCoreForNextCommand clears the property partway
				// through the terminal branches.
				var gffCommand = CurrentCommand;
				// Refreshed on every reply, so the duration traced at finish is the time from
				// dispatch to the final reply.
				if (gffCommand != null) { gffCommand.ExecutionTime = new TimeSpan(DateTime.Now.Ticks - _startTicks); }

				// Progress, multipage, graphics data, data init, cost tracking and page detail
				// replies are not terminal: they raise events without the lock and leave the
				// command active.
				if (command is LantavoIpcReplyProgress progressCommand)
				{
					OnExecutingCommandProgress(new LantavoExecutingCommandProgressEventArgs(gffCommand.CommandParameter, progressCommand.Progress));
				}
				else if (command is LantavoIpcReplyMultipagePs multipagePsCommand)
				{
					OnExecutingCommandMultipagePs(new LantavoExecutingCommandMultipagePsEventArgs(gffCommand.CommandParameter, multipagePsCommand.PageFilePath, multipagePsCommand.PageIndex));
				}
				else if (command is LantavoIpcReplyGraphicsData graphicsCommand)
				{
				    OnExecutingCommandGraphicsData(new LantavoExecutingCommandGraphicsDataEventArgs(gffCommand.CommandParameter, graphicsCommand.GetData(), graphicsCommand.EndOfData));
				}
				else if (command is LantavoIpcReplyGraphicsDataInit graphicsInitCommand)
				{
					OnExecutingCommandGraphicsDataInit(new LantavoExecutingCommandGraphicsDataInitEventArgs(gffCommand.CommandParameter, graphicsInitCommand.DataFormat));
                }
                else if (command is LantavoIpcReplyCostTrackingData costTrackingCommand)
                {
                    OnExecutingCommandAccounting(new LantavoExecutingCommandCostTrackingEventArgs(gffCommand.CommandParameter, costTrackingCommand.CostTrackingData, costTrackingCommand.PrintObjectId));
                }
                // Print commands come before Command finished commands due to inheritance
                else if (command is LantavoIpcReplyPrintFinished printCommand)
				{
					// The log file is copied before the finish event so subscribers can read it.
					gffCommand.CommandParameter.LogFile = printCommand.LogFile; //Needs to be done here as SendPrintCommand is non-blocking, so the command ends before the log file is available.
					// Finish, unregistration and reset happen together under the lock so a new
					// dispatch cannot start between them.
					_processhandlerlock.EnterWriteLock();
					try
					{
						// The printer return info from the reply is handed to subscribers as the
						// command's result.
						OnExecutingCommandFinished(new LantavoExecutingCommandEventArgs(gffCommand.CommandParameter, printCommand.PrinterReturnInfo));
						LantavoTracer.TraceInfo("Finished GFF call to engine {0} of type {1} taking {2}", Id, gffCommand.CommandType, gffCommand.ExecutionTime);
						UnregisterGffCommand(gffCommand);
						ResetCoreForNextCommand();
					}
					finally
					{
						_processhandlerlock.ExitWriteLock();
					}
				}
				else if (command is LantavoIpcReplyHistogramFinished histogramCommand)
				{
					gffCommand.CommandParameter.LogFile = histogramCommand.LogFile; //Needs to be done here as SendHistogramCommand is non-blocking, so the command ends before the log file is available.
					_processhandlerlock.EnterWriteLock();
					try
					{
						// The histogram carried by the reply is handed to subscribers as the
						// command's result.
						OnExecutingCommandFinished(new LantavoExecutingCommandEventArgs(gffCommand.CommandParameter, histogramCommand.Histogram()));
						LantavoTracer.TraceInfo("Finished GFF call to engine {0} of type {1} taking {2}", Id, gffCommand.CommandType, gffCommand.ExecutionTime);
						UnregisterGffCommand(gffCommand);
						ResetCoreForNextCommand();
					}
					finally
					{
						_processhandlerlock.ExitWriteLock();
					}
				}
				else if (command is LantavoIpcReplyCommandFinished commandFinishedCommand)
				{
					// CommandFinished also answers the init command, when CurrentCommand is null,
					// so the log file and trace apply only to real commands.
					if (gffCommand != null)
					{
						gffCommand.CommandParameter.LogFile = commandFinishedCommand.LogFile; //Needs to be done here as SendScanningDitherCommand is non-blocking, so the command ends before the log file is available.
						LantavoTracer.TraceInfo("Finished GFF call to engine {0} of type {1} taking {2}", Id, gffCommand.CommandType, gffCommand.ExecutionTime);
					}

					// A failed init is reported after the lock is left: the handler disposes this
					// core, and with it the lock.
					bool initFailed = false;
					_processhandlerlock.EnterWriteLock();
					try
					{
						// Four outcomes: success when initialized finishes the command; success
						// before initialisation sets Initialized and raises CoreInitialized;
						// failure when initialized raises an error with
						// LantavoGffCallFailedException; failure before initialisation marks init
						// as failed.
						if (commandFinishedCommand.Success)
						{
							if (Initialized)
							{
								OnExecutingCommandFinished(new LantavoExecutingCommandEventArgs(gffCommand.CommandParameter));
							}
							else
							{
								// Set before the event so subscribers already see the core as
								// initialized.
								Initialized = true;
								OnCoreInitialized(new EventArgs());
							}
						}
						else
						{
							if (Initialized)
							{
								OnExecutingCommandError(new LantavoExecutingCommandEventArgs(gffCommand.CommandParameter, new LantavoGffCallFailedException()));
							}
							else
							{
								initFailed = true;
							}
						}

						// With a null command, as after init, this is a no-op; the Guid and
						// CurrentCommand are still reset.
						UnregisterGffCommand(gffCommand);
						ResetCoreForNextCommand();
					}
					finally
					{
						_processhandlerlock.ExitWriteLock();
					}

					if (initFailed)
					{
						OnCoreFailed(new EventArgs());
					}
				}
				else if (command is LantavoIpcReplyError replyCommand)
				{
					// As for a failed CommandFinished reply, an error before initialisation means
					// the engine failed to start, reported after the lock is left.
					bool initFailed = false;
					// An error reply is terminal like CommandFinished: the error event carries the
					// client's error, then handlers are removed and state reset.
					_processhandlerlock.EnterWriteLock();
					try
					{
						if (Initialized)
						{
							OnExecutingCommandError(new LantavoExecutingCommandEventArgs(gffCommand.CommandParameter, replyCommand.Error));
						}
						else
						{
							initFailed = true;
						}
						UnregisterGffCommand(gffCommand);
						ResetCoreForNextCommand();
					}
					finally
					{
						_processhandlerlock.ExitWriteLock();
					}

					if (initFailed)
					{
						OnCoreFailed(new EventArgs());
					}
                }
                else if (command is LantavoIpcReplyPageDetail pageDetailCommand)
                {
                    // Each page result is forwarded with its index and the command's Tag while
                    // detection continues.
                    OnSizeDetectPageFinished(new LantavoPageDetailDetectEventArgs(pageDetailCommand.PageDetail, pageDetailCommand.IndexWithinPageDetails, gffCommand.CommandParameter.Tag));              
                }
				else if (command is LantavoIpcReplySizeDetect sizeDetectCommand)
				{
					// The log file is copied before the event arguments are built, so both the
					// init and the finished events carry it.
					gffCommand.CommandParameter.LogFile = sizeDetectCommand.LogFile; //needs to be done here as SendSizeDetectCommand is non-blocking, so the command ends before the log file is available.
					var eventArgs = new LantavoFileDetailDetectEventArgs(sizeDetectCommand.FileDetail, gffCommand.CommandParameter.Tag, gffCommand.CommandParameter.LogFile);
					// Incomplete replies raise SizeDetectInit and keep the command running; only a
					// Complete reply ends it.
					if (sizeDetectCommand.Complete)
					{
						// Replanning was either called from the event handler or it previously requested a replan
						// in either case processing this preview size detect needs to be completed first
						_processhandlerlock.EnterWriteLock();
						try
						{
							LantavoTracer.TraceInfo("Finished GFF call to engine {0} of type {1} taking {2}", Id, gffCommand.CommandType, gffCommand.ExecutionTime);
                            // SizeDetectFinished is raised before the generic finish event, and
                            // both before the handlers are removed.
                            OnSizeDetectFinished(eventArgs);
							OnExecutingCommandFinished(new LantavoExecutingCommandEventArgs(gffCommand.CommandParameter));
							UnregisterGffCommand(gffCommand);
							ResetCoreForNextCommand();
						}
						finally
						{
							_processhandlerlock.ExitWriteLock();
						}
					}
					else
					{
						OnSizeDetectInit(eventArgs);
					}
				}
			}
			catch (Exception x)
			{
				LantavoTracer.TraceException(x);
			}
		}
		#endregion

		/// <summary>
		/// Clears only the Guid and CurrentCommand; Busy is left for the caller.
		/// </summary>
		void ResetCoreForNextCommand()
		{
			_currentCommandGuid = Guid.Empty;
			CurrentCommand = null;
		}

		#region Connect and disconnect
		/// <summary>
		/// Runs when the client connects; the fresh Guid tags the init command so the init reply
		/// matches it.
		/// </summary>
		private void HandleClientConnect(object sender, EventArgs e)
		{
			try
			{
				Guid newGuid = System.Guid.NewGuid();
				_currentCommandGuid = newGuid;
				// The client receives the directory of its own executable; when that path has no
				// directory part, as for a bare "client.exe" that yields an empty string, the
				// application base directory is used.
				var dllPathOnly = Path.GetDirectoryName(LantavoGraphicsEngineFactoryFactory.ClientProcessPath());
				if (string.IsNullOrEmpty(dllPathOnly))
				{
					dllPathOnly = AppDomain.CurrentDomain.BaseDirectory;
				}

				// The init command carries every setting given to the constructor, plus the core
				// Id used to split logs.
				_ipcServer.SendCommand(new LantavoIpcCommandInit(Id, dllPathOnly, _graphicsEngineDataPath, _graphicsEngineDebugPath, _verbose, _maximumTextRenderSize, _useCheckGamutEx, newGuid));
			}
			catch (Exception x)
			{
				LantavoTracer.TraceException(x);
			}
		}

		/// <summary>
		/// Handles both connection failures and pipe errors; the traces distinguish null arguments,
		/// a null error and an error without a message.
		/// </summary>
		private void HandleClientDisconnect(object sender, LantavoIpcErrorEventArgs e)
		{
			try
			{
				if (e != null)
				{
					if (e.Error != null)
					{
						if (!String.IsNullOrEmpty(e.Error.Message))
						{
							LantavoTracer.TraceWarning("An IPC client has disconnected. The details are: '{0}'.", LantavoNewToolsPortable.MessageAndType(e.Error));
						}
						else
						{
							LantavoTracer.TraceWarning("An IPC client has disconnected. An Error object was returned, but it has no message.");
						}
					}
					else
					{
						LantavoTracer.TraceWarning("An IPC client has disconnected, but no error object was returned.");
					}
				}
				else
				{
					LantavoTracer.TraceWarning("An IPC client has disconnected, but the EventArgs object is null.");
				}

				// CurrentCommand is not cleared here, so any subscriber still sees which command
				// was affected.
				if (CurrentCommand != null)
				{
					// If the processing affected by this issue is done elsewhere then we should 
					// avoid trying to do it here.
					OnExecutingCommandError(new LantavoExecutingCommandEventArgs(CurrentCommand.CommandParameter, new LantavoGffCallFailedException()));
				}

				// Raised on every disconnect, after the command error, so subscribers learn the
				// core is unusable.
				OnCoreFailed(new EventArgs());
			}
			catch (Exception x)
			{
				// The most common source of errors here is if the client has 
				// disconnected due to an access fault or the server is dead 
				// etc.
				LantavoTracer.TraceException(x);
			}
		}

		// Problem in reading/writing to pipe
		private void HandlePipeReadWriteError(object sender, LantavoIpcErrorEventArgs e)
		{
			LantavoTracer.TraceWarning("[Dither] Pipeline error");
			// A pipe read or write error is treated exactly like a disconnect.
			HandleClientDisconnect(sender, e);
		}
		#endregion

		/// <summary>
		/// Undoes what dispatch subscribed: the progress handler for every type, then the
		/// type-specific handlers that the matching Execute* method added.
		/// </summary>
		private void UnregisterGffCommand(LantavoGffCommand gffCommand)
		{
			if (gffCommand != null)
			{
				if (gffCommand.CommandParameter.ProgressEventHandler != null) { this.ExecutingCommandProgress -= gffCommand.CommandParameter.ProgressEventHandler; }
				switch (gffCommand.CommandType)
				{
					case LantavoGffCommandType.GetFileDetails:
						// Pattern matching guards the cleanup; a parameter of an unexpected type
						// only produces a trace.
						if (gffCommand.CommandParameter is LantavoGffCommandParameterSizeDetect p)
						{
							ClearGetFileDetails(p);
						}
						else
						{
						   LantavoTracer.TraceError("Size detection events could not be unregistered!");
						}
						break;
					case LantavoGffCommandType.CreatePreview:
						if (gffCommand.CommandParameter is LantavoGffCommandParameterPreview p2)
						{
							ClearCreatePreview(p2);
						}
						else
						{
							LantavoTracer.TraceError("Preview generation events could not be unregistered!");
						}
						break;
					case LantavoGffCommandType.Print:
						if (gffCommand.CommandParameter is LantavoGffCommandParameterPrint p3)
						{
							ClearPrint(p3);
						}
						else
						{
							LantavoTracer.TraceError("Printing events could not be unregistered!");
						}
						break;
					case LantavoGffCommandType.CreatePreviewTiles:
					case LantavoGffCommandType.CreateHistogram:
					case LantavoGffCommandType.MultipagePsSeparation:
					case LantavoGffCommandType.VirtualScanning:
					case LantavoGffCommandType.ScanningDither:
						// These commands don't register any events
						break;
					default:
						LantavoTracer.TraceWarning("LantavoGraphicsCoreIpc {0} - ExecuteCommand : No Valid Type {1} !", Id, gffCommand.CommandType);
						break;
				}
			}
		}

		#region Commands Execution

		private void ExecutePrint(LantavoGffCommandParameterPrint command)
		{
            // The Guid is assigned before the send so replies and interrupts for this print carry
            // it.
            _currentCommandGuid = System.Guid.NewGuid();
            // Subscribed only for print; ClearPrint removes it when the print finishes or fails.
            if (command.CostTrackingEventHandler != null) { this.ExecutingCommandCostTracking += command.CostTrackingEventHandler; }
			_ipcServer.SendCommand(new LantavoIpcCommandGffCallPrint(command, _currentCommandGuid));
		}

		private void ClearPrint(LantavoGffCommandParameterPrint command)
		{
			if (command.CostTrackingEventHandler != null) { this.ExecutingCommandCostTracking -= command.CostTrackingEventHandler; }
		}

		/// <summary>
		/// Separated pages come back as multipage replies, each with a page file path and index.
		/// </summary>
		private void ExecuteGraphicsEngineCallMultipagePs(LantavoGffCommandParameterMultipagePsSeparation command)
		{
            _currentCommandGuid = System.Guid.NewGuid();
            _ipcServer.SendCommand(new LantavoIpcCommandGffCallMultipagePs(command, _currentCommandGuid));
		}

		private void ExecuteGraphicsEngineCallScanProcessing(LantavoGffCommandParameterScanProcessing command)
		{
            _currentCommandGuid = System.Guid.NewGuid();
            _ipcServer.SendCommand(new LantavoIpcCommandScanProcessing(command, _currentCommandGuid));
		}

		private void ExecuteGraphicsEngineCallFileProcessing(LantavoGffCommandParameterFileProcessing command)
		{
            _currentCommandGuid = System.Guid.NewGuid();
            _ipcServer.SendCommand(new LantavoIpcCommandFileProcessing(command, _currentCommandGuid));
		}

		private void ExecuteGraphicsEngineCallScanDither(LantavoGffCommandParameterDither command)
		{
            _currentCommandGuid = System.Guid.NewGuid();
            _ipcServer.SendCommand(new LantavoIpcCommandDither(command, _currentCommandGuid));
		}
		
		/// <summary>
		/// Graphics data handlers are wired only when GraphicsDataWidth is positive;
		/// ClearCreatePreview tests the same condition, so both sides match as long as the width is
		/// unchanged while the command runs.
		/// </summary>
		private void ExecuteCreatePreview(LantavoGffCommandParameterPreview command)
		{
            _currentCommandGuid = System.Guid.NewGuid();
			if (command.GraphicsDataWidth > 0)
            {
				if (command.DataReceivedEventHandler != null) { this.ExecutingCommandGraphicsData += command.DataReceivedEventHandler; }
				if (command.DataInitEventHandler != null) { this.ExecutingCommandGraphicsDataInit += command.DataInitEventHandler; }
            }
            _ipcServer.SendCommand(new LantavoIpcCommandPreview(command, _currentCommandGuid));
		}

		private void ClearCreatePreview(LantavoGffCommandParameterPreview command)
		{
			if (command.GraphicsDataWidth > 0)
			{
				if (command.DataReceivedEventHandler != null) { this.ExecutingCommandGraphicsData -= command.DataReceivedEventHandler; }
				if (command.DataInitEventHandler != null) { this.ExecutingCommandGraphicsDataInit -= command.DataInitEventHandler; }
			}
		}

		/// <summary>
		/// Preview tiles, histograms, multipage separation, scanning and dithering register no
		/// extra handlers beyond progress.
		/// </summary>
		private void ExecuteCreatePreviewTile(LantavoGffCommandParameterPreviewTiles command)
		{
            _currentCommandGuid = System.Guid.NewGuid();
            _ipcServer.SendCommand(new LantavoIpcCommandPreviewTile(command, _currentCommandGuid));
		}

		private void ExecuteCreateHistogram(LantavoGffCommandParameterHistogram command)
		{
            _currentCommandGuid = System.Guid.NewGuid();
            _ipcServer.SendCommand(new LantavoIpcCommandHistogram(command, _currentCommandGuid));
		}

		/// <summary>
		/// All three size detection handlers are attached before the send, so no early page or init
		/// reply is missed.
		/// </summary>
		private void ExecuteGetFileDetails(LantavoGffCommandParameterSizeDetect command)
		{
            _currentCommandGuid = System.Guid.NewGuid();
            if (command.SizeDetectInitEventHandler != null) { this.SizeDetectInit += command.SizeDetectInitEventHandler; }
			if (command.SizeDetectFinishedEventHandler != null) { this.SizeDetectFinished += command.SizeDetectFinishedEventHandler; }
			if (command.SizeDetectPageFinishedEventHandler != null) { this.SizeDetectPageFinished += command.SizeDetectPageFinishedEventHandler; }
			_ipcServer.SendCommand(new LantavoIpcCommandSizeDetect(command, _currentCommandGuid));
		}

		/// <summary>
		/// Mirrors ExecuteGetFileDetails and is called from UnregisterGffCommand once detection
		/// ends.
		/// </summary>
		private void ClearGetFileDetails(LantavoGffCommandParameterSizeDetect command)
		{
			if (command.SizeDetectInitEventHandler != null) { this.SizeDetectInit -= command.SizeDetectInitEventHandler; }
			if (command.SizeDetectFinishedEventHandler != null) { this.SizeDetectFinished -= command.SizeDetectFinishedEventHandler; }
			if (command.SizeDetectPageFinishedEventHandler != null) { this.SizeDetectPageFinished -= command.SizeDetectPageFinishedEventHandler; }
		}
		#endregion

		#region Dispose Implementation
		/// <summary>
		/// Guards Dispose so repeated calls do nothing.
		/// </summary>
		private bool _disposed;

		/// <summary>
		/// A dispose method that cleans up the command and event handler.
		/// </summary>
		/// <param name="disposing">
		/// True to clean up managed resources in addition to unmanaged ones.
		/// </param>
		private void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					// Clean up managed objects. 
					_processhandlerlock?.Dispose();
					// The four handlers are detached before the server is disposed, so later
					// callbacks no longer reach this instance.
					if (_ipcServer != null)
					{
						_ipcServer.DataReceived -= HandleClientResponse;
						_ipcServer.ClientConnected -= HandleClientConnect;
						_ipcServer.ConnectionFailed -= HandleClientDisconnect;
						_ipcServer.PipeReadWriteError -= HandlePipeReadWriteError;
						_ipcServer.Dispose();
					}
				}

				// Set after cleanup, also when disposing is false, so a later call skips all
				// cleanup.
				_disposed = true;
			}
		}


		/// <summary>
		/// The main dispose method called by clients. Ensures that the code is 
		/// executed.
		/// </summary>
		public void Dispose()
		{
			// Managed cleanup is requested, which disposes both the lock and the IPC server.
			Dispose(true);
			// Call GC.SuppressFinalize to take this object off the finalization queue 
			// and prevent finalization code for this object from executing a second time.
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
