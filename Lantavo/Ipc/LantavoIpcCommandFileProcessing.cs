using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using De.Lantavo.GraphicsEngine;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Command file processing.
    /// </summary>
    [DataContract]
    public class LantavoIpcCommandFileProcessing : LantavoIpcCommandBase
    {
        #region Data members

        /// <summary>
        /// Gets the input file.
        /// </summary>
        /// <value>The input file.</value>
        [DataMember]
        public string InputFile { get; protected set; }

        /// <summary>
        /// Gets or sets the output file.
        /// </summary>
        /// <value>The output file.</value>
        [DataMember]
        public string OutputFile { get; protected set; }

        /// <summary>
        /// Gets the file format.
        /// </summary>
        /// <value>The file format.</value>
        [DataMember]
        public LantavoFileFormatOutputSetting FileFormatOutputSettings { get; private set; } = new LantavoFileFormatOutputSetting();

        /// <summary>
        /// Gets the stamp settings.
        /// </summary>
        /// <value>The stamp settings.</value>
        [DataMember]
        public LantavoStampSetting StampSettings { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [do demo stamp].
        /// </summary>
        /// <value><c>true</c> if [do demo stamp]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool DoDemoStamp { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [do append].
        /// </summary>
        /// <value><c>true</c> if [do append]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool DoAppend { get; private set; }

        /// <summary>
        /// Gets the resolution.
        /// </summary>
        /// <value>The resolution.</value>
        [DataMember]
        public LantavoResolution Resolution { get; private set; }

        /// <summary>
        /// Gets the rectangle.
        /// </summary>
        /// <value>The rectangle.</value>
        [DataMember]
        public LantavoMillimeterRectangle Aoi { get; private set; }

        /// <summary>
        /// Gets the rotation.
        /// </summary>
        /// <value>The rotation.</value>
        [DataMember]
        public LantavoRotation Rotation { get; private set; }

        /// <summary>
        /// Gets the filter chain.
        /// </summary>
        /// <value>
        /// The filter chain.
        /// </value>
        [DataMember]
        public LantavoFilterChain FilterChain { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandFileProcessing" /> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcCommandFileProcessing(LantavoGffCommandParameterFileProcessing command, Guid info)
            : this(info)
        {
            // A null parameter object fails here rather than with a null reference on the first
            // copy.
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // The parameter object's InputFileName and OutputFileName map to InputFile and
            // OutputFile; renaming either side must keep this mapping.
            InputFile = command.InputFileName;
            OutputFile = command.OutputFileName;
            // This replaces the default instance the initializer created, so a null from the
            // parameter object leaves the property null, not empty.
            FileFormatOutputSettings = command.FileFormatOutputSettings;
            DoAppend = command.DoAppend;
            // Values are copied in a fixed order, but none depends on another, so the order
            // carries no meaning.
            Resolution = command.Resolution;
            StampSettings = command.StampSettings;
            DoDemoStamp = command.DoDemoStamp;
            // The parameter Aoi is kept under the same name here, unlike the scan command, which
            // uses AreaOfInterest.
            Aoi = command.Aoi;
            Rotation = command.Rotation;
            FilterChain = command.FilterChain;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandFileProcessing"/> class.
        /// </summary>
        [JsonConstructor]
        private LantavoIpcCommandFileProcessing(Guid info)
            : base(info)
        {
        }

        #endregion
    }
}
