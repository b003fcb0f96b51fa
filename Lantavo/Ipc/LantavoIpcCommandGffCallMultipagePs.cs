using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using De.Lantavo.GraphicsEngine;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Inter process command to call gff in a thread
    /// </summary>
    [DataContract]
    public class LantavoIpcCommandGffCallMultipagePs : LantavoIpcCommandBase
    {
        /// <summary>
        /// Gets the print object.
        /// </summary>
        /// <value>
        /// The print object.
        /// </value>
        [DataMember]
        public LantavoPrintObject PrintObject { get; private set; }

        /// <summary>
        /// Gets the icc setting.
        /// </summary>
        /// <value>
        /// The icc setting.
        /// </value>
        [DataMember]
        public LantavoIccContainer IccSetting { get; private set; }

        /// <summary>
        /// Gets the file format setting.
        /// </summary>
        /// <value>
        /// The file format setting.
        /// </value>
        [DataMember]
        public LantavoFileFormatSetting FileFormatSetting { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandGffCallMultipagePs" /> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcCommandGffCallMultipagePs(LantavoGffCommandParameterMultipagePsSeparation command, Guid info)
            : this(info)
        {
            // Rejects a null parameter object before any of its members are read.
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // Only these three values cross the pipe; anything else on the parameter object is not
            // sent to the engine.
            PrintObject = command.PrintObject;
            IccSetting = command.IccSetting;
            FileFormatSetting = command.FileFormatSetting;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandGffCallMultipagePs"/> class.
        /// </summary>
        [JsonConstructor]
        private LantavoIpcCommandGffCallMultipagePs(Guid info)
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
            // Adds nothing to the base text, so the print object and settings never appear in
            // traces.
            return base.ToString();
        }

        #endregion
    }
}
