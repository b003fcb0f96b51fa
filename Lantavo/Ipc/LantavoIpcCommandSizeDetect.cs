using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.GraphicsEngine;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Ipc command that detects the type, the pages and the page sizes of a file.
    /// </summary>
    [DataContract]
    public class LantavoIpcCommandSizeDetect : LantavoIpcCommandBase
    {
        #region Data members

        /// <summary>
        /// Gets the input file.
        /// </summary>
        [DataMember]
        public string InputFile { get; private set; }

        /// <summary>
        /// Gets the password of the file.
        /// </summary>
        [DataMember]
        public string Password { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the extended detection is done.
        /// </summary>
        [DataMember]
        public bool Extended { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the color of the pages is detected.
        /// </summary>
        [DataMember]
        public bool DetectColor { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandSizeDetect"/> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcCommandSizeDetect(LantavoGffCommandParameterSizeDetect command, Guid info)
            : this(info)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            InputFile = command.InputFile;
            Password = command.Password;
            Extended = command.Extended;
            DetectColor = command.DetectColor;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandSizeDetect"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        [JsonConstructor]
        private LantavoIpcCommandSizeDetect(Guid info)
            : base(info)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return base.ToString() + LantavoNewToolsPortable.InvariantGuardedFormat(", InputFile={0}, Extended={1}, DetectColor={2}", InputFile, Extended, DetectColor);
        }

        #endregion
    }
}
