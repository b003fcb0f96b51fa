using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using De.Lantavo.GraphicsEngine;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Inter process command to execute dither in a thread
    /// </summary>
    [DataContract]
    public class LantavoIpcCommandDither : LantavoIpcCommandBase
    {
        /// <summary>
        /// Gets the name of the output file.
        /// </summary>
        /// <value>The name of the output file.</value>
        [DataMember]
        public string OutputFile { get; protected set; }

        /// <summary>
        /// Gets the print object.
        /// </summary>
        /// <value>
        /// The print object.
        /// </value>
        [DataMember]
        public LantavoPrintObject PrintObject { get; private set; }

        /// <summary>
        /// Gets the icc container.
        /// </summary>
        /// <value>
        /// The icc container.
        /// </value>
        [DataMember]
        public LantavoIccContainer IccContainer { get; private set; }

        /// <summary>
        /// Gets the file format setting.
        /// </summary>
        /// <value>
        /// The file format setting.
        /// </value>
        [DataMember]
        public LantavoFileFormatSetting FileFormatSetting { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [use color stamp].
        /// </summary>
        /// <value><c>true</c> if [use color stamp]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool UseColorStamp { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandDither" /> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcCommandDither(LantavoGffCommandParameterDither command, Guid info)
            : this(info)
        {
            // A null parameter object fails here before any member is read.
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // Each value is copied as it stands; a null print object or ICC container is not
            // rejected here.
            PrintObject = command.PrintObject;
            OutputFile = command.OutputFile;
            IccContainer = command.IccContainer;
            FileFormatSetting = command.FileFormatSetting;
            // UseColorStamp is the only switch this command carries; every other member is data.
            UseColorStamp = command.UseColorStamp;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandDither" /> class.
        /// </summary>
        [JsonConstructor]
        private LantavoIpcCommandDither(Guid info)
            : base(info)
        {
        }

        #endregion
    }
}
