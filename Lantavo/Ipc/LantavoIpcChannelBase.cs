using System;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using De.Lantavo.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// One end of a named pipe between the host and a graphics engine process. Messages are
    /// <see cref="LantavoIpcCommandBase"/> objects, written as JSON carrying their concrete type and
    /// framed by <see cref="LantavoNamedPipeHelpers"/>. A listening thread connects the pipe and
    /// raises <see cref="DataReceived"/> for every message read.
    /// </summary>
    public abstract class LantavoIpcChannelBase : IDisposable
    {
        #region Data members

        /// <summary>
        /// Size of the pipe's in and out buffers.
        /// </summary>
        protected const int BufferSize = 65536;

        /// <summary>
        /// The concrete message type travels with each message; print objects and their task refer to each other.
        /// </summary>
        private static readonly JsonSerializerSettings _serializerSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            PreserveReferencesHandling = PreserveReferencesHandling.Objects,
            SerializationBinder = new MessageTypeBinder()
        };

        /// <summary>
        /// Keeps the length prefix and the payload of one message together when several threads send.
        /// </summary>
        private readonly object _writeLock = new object();

        /// <summary>
        /// Set once a lost connection or a pipe error has been reported, so each is reported only once.
        /// </summary>
        private int _failureReported;

        private bool _disposed;

        /// <summary>
        /// Gets or sets the pipe id, used as the name of the pipe.
        /// </summary>
        public string PipeId { get; protected set; }

        /// <summary>
        /// Gets or sets the connected pipe; null while not connected.
        /// </summary>
        protected PipeStream Pipe { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the other end is being closed on purpose; the end
        /// of the pipe is then not reported as a failure.
        /// </summary>
        protected bool ClientProcessIsClosing { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when a message has been received.
        /// </summary>
        public event EventHandler<LantavoDataReceivedEventArgs> DataReceived;

        /// <summary>
        /// Occurs when the connection could not be made or has been lost.
        /// </summary>
        public event EventHandler<LantavoIpcErrorEventArgs> ConnectionFailed;

        /// <summary>
        /// Occurs when reading from or writing to the pipe failed.
        /// </summary>
        public event EventHandler<LantavoIpcErrorEventArgs> PipeReadWriteError;

        /// <summary>
        /// Raises the <see cref="ConnectionFailed"/> event, once per channel.
        /// </summary>
        /// <param name="e">The <see cref="LantavoIpcErrorEventArgs"/> instance containing the event data.</param>
        protected void OnConnectionFailed(LantavoIpcErrorEventArgs e)
        {
            if (Interlocked.Exchange(ref _failureReported, 1) == 0)
            {
                LantavoNewToolsPortable.Raise(ConnectionFailed, this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="PipeReadWriteError"/> event, once per channel.
        /// </summary>
        /// <param name="e">The <see cref="LantavoIpcErrorEventArgs"/> instance containing the event data.</param>
        private void OnPipeReadWriteError(LantavoIpcErrorEventArgs e)
        {
            if (Interlocked.Exchange(ref _failureReported, 1) == 0)
            {
                LantavoNewToolsPortable.Raise(PipeReadWriteError, this, e);
            }
        }

        #endregion

        #region Pipe

        /// <summary>
        /// Creates the pipe and waits until the other end has connected; stores it in <see cref="Pipe"/>.
        /// </summary>
        protected abstract void CreateAndConnectPipe();

        /// <summary>
        /// Starts the background thread that connects the pipe and then reads the messages.
        /// </summary>
        protected void StartListeningThread()
        {
            var thread = new Thread(ListenForMessages) { IsBackground = true, Name = "Ipc " + PipeId };
            thread.Start();
        }

        /// <summary>
        /// Connects, then reads messages until the pipe ends or fails; a message that cannot be read
        /// counts as a failed pipe.
        /// </summary>
        private void ListenForMessages()
        {
            CreateAndConnectPipe();
            var pipe = Pipe;
            if (pipe == null)
            {
                return;
            }

            try
            {
                while (true)
                {
                    // Messages are never empty, so an empty read means the other end has gone.
                    byte[] data = pipe.ReadAll();
                    if (data.Length == 0)
                    {
                        break;
                    }

                    var command = JsonConvert.DeserializeObject<LantavoIpcCommandBase>(Encoding.UTF8.GetString(data), _serializerSettings);
                    LantavoNewToolsPortable.Raise(DataReceived, this, new LantavoDataReceivedEventArgs(command));
                }

                if (!ClientProcessIsClosing && !_disposed)
                {
                    OnConnectionFailed(new LantavoIpcErrorEventArgs(null));
                }
            }
            catch (Exception ex)
            {
                if (!ClientProcessIsClosing && !_disposed)
                {
                    LantavoTracer.TraceException(ex);
                    OnPipeReadWriteError(new LantavoIpcErrorEventArgs(ex));
                }
            }
        }

        /// <summary>
        /// Sends a message to the other end. A failure is traced and reported through
        /// <see cref="PipeReadWriteError"/> on another thread, so that handlers never run inside the
        /// caller's locks.
        /// </summary>
        /// <param name="command">The message.</param>
        public void SendCommand(LantavoIpcCommandBase command)
        {
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(command, typeof(LantavoIpcCommandBase), _serializerSettings));
                var pipe = Pipe ?? throw new InvalidOperationException("The pipe " + PipeId + " is not connected.");
                lock (_writeLock)
                {
                    pipe.WriteAll(data);
                    pipe.Flush();
                }
            }
            catch (Exception ex)
            {
                LantavoTracer.TraceException(ex, "Could not send {0}", command);
                ThreadPool.QueueUserWorkItem(_ => OnPipeReadWriteError(new LantavoIpcErrorEventArgs(ex)));
            }
        }

        #endregion

        /// <summary>
        /// Lets only the types of the messages and the exceptions of error replies be named on the pipe.
        /// </summary>
        private sealed class MessageTypeBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                if (type.Assembly != typeof(LantavoIpcCommandBase).Assembly && !typeof(Exception).IsAssignableFrom(type))
                {
                    throw new JsonSerializationException("The type " + typeName + " is not expected on the pipe.");
                }

                return type;
            }
        }

        #region IDisposable

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed && disposing)
            {
                Pipe?.Dispose();
            }

            _disposed = true;
        }

        /// <summary>
        /// Closes the pipe.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
