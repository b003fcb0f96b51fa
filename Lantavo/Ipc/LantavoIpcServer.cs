using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using De.Lantavo.Common;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Ipc server.
    /// </summary>
    public sealed class LantavoIpcServer : LantavoIpcChannelBase
    {
        /// <summary>
        /// Occurs when [client connected].
        /// </summary>
        public event EventHandler<EventArgs> ClientConnected;

        /// <summary>
        /// Called when [client connected].
        /// </summary>
        /// <param name="e">The e.</param>
        private void OnClientConnected(EventArgs e)
        {
            // Raised after the pipe has been stored, so handlers can use the new connection.
            LantavoNewToolsPortable.Raise(ClientConnected, this, e);
        }

        #region Data members

        /// <summary>
        /// Reference to the child process we create
        /// </summary>
        private Process _childProcess;

        /// <summary>
        /// Guards Dispose so the process shutdown and pipe release run only once.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Kept apart from the Process object so the second kill attempt in Dispose can look the
        /// process up again after the handle fails.
        /// </summary>
        private int _processId;


        /// <summary>
        /// Starts the specified client process name.
        /// </summary>
        /// <param name="clientProcessName">Name of the client process.</param>
        /// <param name="pipeId">The pipe id.</param>
        /// <param name="arguments">The second process arguments.</param>
        public void Start(string clientProcessName, string pipeId, string arguments)
        {
            // The pipe id must be set before listening starts, since pipe creation uses it as the
            // pipe name.
            PipeId = pipeId;

            // first start listening thread
            StartListeningThread();

            // create process start info
            string parameterArray = pipeId + " " + arguments;
            // The pipe id goes first on the command line, so the engine can read it as its first
            // argument; arguments with spaces are not quoted.
            LantavoTracer.TraceInfo("ProcessStart: {0} with arguments: {1}", clientProcessName, parameterArray);

            // The working directory is the engine's own folder; a bare file name gives an empty
            // directory.
            ProcessStartInfo startInfo = new ProcessStartInfo(clientProcessName, parameterArray)
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(clientProcessName)
            }; // do not use shell execute to speed up process startup

            // start process
            _childProcess = Process.Start(startInfo);
            // Below-normal priority keeps the engine from starving the host; setting it throws if
            // the process has already exited.
            _childProcess.PriorityClass = ProcessPriorityClass.BelowNormal;

            // terminate main business if child process exits
            _childProcess.EnableRaisingEvents = true;
            // Events are enabled before subscribing, so an early exit is still reported as a lost
            // connection.
            _childProcess.Exited += ChildProcess_Exited;

            // store the process id.
            _processId = _childProcess.Id;
        }

        /// <summary>
        /// Handles the Exited event of the ChildProcess control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ChildProcess_Exited(object sender, EventArgs e)
        {
            // Runs on a thread-pool thread; both self-exit and an outside kill are reported as a
            // connection failure with no exception.
            LantavoTracer.TraceInfo("Child process exited");

            // gets an indicator if process was killed remotely or by itself
            OnConnectionFailed(new LantavoIpcErrorEventArgs(null));
        }
        #endregion

        #region Overrides of LantavoIpcChannelBase

        /// <summary>
        /// Creates the and connect pipe.
        /// </summary>
        protected override void CreateAndConnectPipe()
        {
            // Stays non-null only while the stream is not yet handed over, so finally disposes it
            // only on failure.
            NamedPipeServerStream serverStream = null;
            // Only the listed exception types are turned into connection failures; any other
            // exception propagates.
            try
            {
                // A new connection replaces any earlier pipe, and a failure while disposing the
                // old one is only logged.
                if (Pipe != null)
                {
                    // close existing connection
                    try
                    {
                        Pipe.Dispose();
                    }
                    catch (Exception exc)
                    {
                        LantavoTracer.TraceException(exc);
                    }

                    // Cleared so a failure below does not leave a disposed pipe in place.
                    Pipe = null;
                }

                // create the pipe used for client/server communication
                serverStream = new NamedPipeServerStream(PipeId, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, BufferSize, BufferSize);

                // wait for client to connect to named pipe
                serverStream.WaitForConnection();
                // Stored before the event is raised, so handlers can already use the pipe.
                Pipe = serverStream;

                // raise event to indicate that the client has connected
                OnClientConnected(new EventArgs());

                // after raising our event we do not need to close the pipe
                serverStream = null;
            }
            catch (NotSupportedException ex)
            {
                // Each handled failure is traced, then reported through the connection-failed
                // event.
                LantavoTracer.TraceException(ex);
                OnConnectionFailed(new LantavoIpcErrorEventArgs(ex));
            }
            catch (ArgumentException ex)
            {
                LantavoTracer.TraceException(ex);
                OnConnectionFailed(new LantavoIpcErrorEventArgs(ex));
            }
            catch (InvalidOperationException ex)
            {
                LantavoTracer.TraceException(ex);
                OnConnectionFailed(new LantavoIpcErrorEventArgs(ex));
            }
            catch (IOException ex)
            {
                LantavoTracer.TraceException(ex);
                OnConnectionFailed(new LantavoIpcErrorEventArgs(ex));
            }
            finally
            {
                // Disposes the stream only if the connection never completed.
                serverStream?.Dispose();
            }
        }

        /// <summary>
        /// Closes the client process.
        /// </summary>
        private void CloseClientProcess()
        {
            // Set first so the base can tell an intended shutdown from a lost connection.
            ClientProcessIsClosing = true;

            // Unsubscribes before closing, so the shutdown itself does not raise a connection
            // failure.
            if (_childProcess != null)
            {
                // detach from Exited event
                _childProcess.Exited -= ChildProcess_Exited;

                // get the process id or name(identification) 
                string childProcessName = "Unknown";
                try
                {
                    // The name and id are only used for the trace line, so any error reading them
                    // is ignored.
                    childProcessName = _childProcess.ProcessName;
                }
                catch (InvalidOperationException)
                {
                }
                catch (NotSupportedException)
                {
                }
                catch (Exception)
                {
                }

                // Stays -1 when the id cannot be read.
                int childProcessId = -1;
                try
                {
                    // if its still running, the process id can be retrieved.
                    childProcessId = _childProcess.Id;
                }
                catch (InvalidOperationException)
                {
                    // ignore if child process has already exited
                }
                catch (Exception)
                {
                    // ignore all remaining exceptions
                    // to get our process id is just informational
                }

                // This line is written before Close is called below.
                LantavoTracer.TraceInfo("Successfully closed our handle to the process {0}({1})", childProcessName, childProcessId);

                // close process: does not really kill because it's not our property
                try
                {
                    // Close only releases the handle; the process keeps running until killed in
                    // Dispose.
                    _childProcess.Close();
                }
                catch (Exception e)
                {
                    LantavoTracer.TraceException(e);
                }
            }
        }


        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Each step below runs once, even if Dispose is called again.
            if (!_disposed)
            {
                if (disposing)
                {
                    // Marks the shutdown, unsubscribes and closes the handle before the pipe is
                    // disposed.
                    CloseClientProcess();
                    // The pipe is disposed before the kill, so the engine sees the connection end
                    // first.
                    Pipe?.Dispose();

                    // The handle was closed above, so these calls on it may throw; the catch then
                    // falls back to the stored id.
                    try
                    {
                        // first kill the child process, which has been started external
                        if (_childProcess != null && !_childProcess.HasExited)
                        {
                            LantavoTracer.TraceInfo("GE has not exited. Trying to kill the process.");

                            _childProcess.Kill();
                            // Waits without a timeout, so Dispose blocks until the process has
                            // ended.
                            _childProcess.WaitForExit(); // wait for the process to make its last breath
                        }
                    }
                    catch (ArgumentException ex)
                    {
                        // An ArgumentException is only traced as information.
                        LantavoTracer.TraceInfo(ex.Message);
                    }
                    catch (Exception ex)
                    {
                        LantavoTracer.TraceException(ex, "Failed to kill GE.");

                        // second attempt via the stored process id
                        try
                        {
                            // GetProcessById throws ArgumentException when no process has that id,
                            // so an engine that has already exited lands in the info trace.
                            Process process = Process.GetProcessById(_processId);
                            // GetProcessById never returns null; it throws instead, so this check
                            // never fails.
                            if (process != null)
                            {
                                process.Kill();
                                process.WaitForExit();

                                // After this kill attempt the wait again has no timeout.
                                LantavoTracer.TraceInfo("2nd attempt to kill GE was successful.");
                            }
                        }
                        catch (ArgumentException argEx)
                        {
                            LantavoTracer.TraceInfo(argEx.Message);
                        }
                        catch (Exception exc)
                        {
                            LantavoTracer.TraceException(exc, "2nd attempt to kill GE failed.");
                        }
                    }
                }

                // Set even when disposing is false, so a later call does nothing here.
                _disposed = true;
            }

            // The base is disposed on every call, including repeat calls.
            base.Dispose(disposing);
        }
        #endregion
    }
}
