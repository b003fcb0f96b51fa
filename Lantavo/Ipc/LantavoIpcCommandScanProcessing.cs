using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using De.Lantavo.GraphicsEngine;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Command scan processing.
    /// </summary>
    [DataContract]
    public class LantavoIpcCommandScanProcessing : LantavoIpcCommandBase
    {
        #region Data members

        /// <summary>
        /// Gets the input file.
        /// </summary>
        /// <value>The input file.</value>
        [DataMember]
        public string InputFile { get; protected set; }

        /// <summary>
        /// Gets the output file.
        /// </summary>
        /// <value>The output file.</value>
        [DataMember]
        public string OutputFile { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether [do append].
        /// </summary>
        /// <value><c>true</c> if [do append]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool DoAppend { get; private set; }

        /// <summary>
        /// Gets the additional border.
        /// </summary>
        /// <value>The additional border.</value>
        [DataMember]
        public LantavoMillimeterBorder AdditionalBorder { get; private set; }

        /// <summary>
        /// Gets the scaling factor.
        /// </summary>
        /// <value>The scaling factor.</value>
        [DataMember]
        public double ScalingFactor { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [do dskew].
        /// </summary>
        /// <value><c>true</c> if [do dskew]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool DoDeskew { get; private set; }

        /// <summary>
        /// Gets the top label.
        /// </summary>
        /// <value>The top label.</value>
        [DataMember]
        public string TopLabel { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [do mirror].
        /// </summary>
        /// <value><c>true</c> if [do mirror]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool DoHorizontalMirroring { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [do invert].
        /// </summary>
        /// <value><c>true</c> if [do invert]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool DoInvert { get; private set; }

        /// <summary>
        /// Gets the margins.
        /// </summary>
        /// <value>The margins.</value>
        [DataMember]
        public LantavoMillimeterBorder Margins { get; private set; }

        /// <summary>
        /// Gets the resolution.
        /// </summary>
        /// <value>The resolution.</value>
        [DataMember]
        public LantavoResolution Resolution { get; private set; }

        /// <summary>
        /// Gets the size of the pixel.
        /// </summary>
        /// <value>The size of the pixel.</value>
        [DataMember]
        public LantavoPixelSize PixelSize { get; private set; }

        /// <summary>
        /// Gets the area of interest.
        /// </summary>
        /// <value>The area of interest.</value>
        [DataMember]
        public LantavoRelativeRectangle AreaOfInterest { get; protected set; }

        /// <summary>
        /// Gets a value indicating whether this instance is preview.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is preview; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IsPreview { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandScanProcessing" /> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcCommandScanProcessing(LantavoGffCommandParameterScanProcessing command, Guid info)
            : this(info)
        {
            // A null parameter object fails here before any member is read.
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // DoAppend and AdditionalBorder are not copied, so they keep their defaults, false and
            // the type's default value, in every command built this way.
            InputFile = command.InputFileName;
            OutputFile = command.OutputFileName;
            // ScalingFactor is copied unchanged; no range check is made on this side.
            ScalingFactor = command.ScalingFactor;
            DoDeskew = command.DoDeskew;
            TopLabel = command.TopLabel;
            DoHorizontalMirroring = command.DoHorizontalMirroring;
            DoInvert = command.DoInvert;
            Margins = command.Margins;
            Resolution = command.Resolution;
            PixelSize = command.PixelSize;
            // AreaOfInterest uses a relative rectangle, not the millimetre rectangle used by the
            // other commands.
            AreaOfInterest = command.AreaOfInterest;
            // The preview flag is passed through unchanged, so any preview handling is left to the
            // receiving side.
            IsPreview = command.IsPreview;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandScanProcessing"/> class.
        /// </summary>
        [JsonConstructor]
        private LantavoIpcCommandScanProcessing(Guid info)
            : base(info)
        {
        }

        #endregion
    }
}
