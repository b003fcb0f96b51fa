using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using De.Lantavo.Engine.JobDefinition;
using De.Lantavo.GraphicsEngine;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Command histogram.
    /// </summary>
    [DataContract]
    public class LantavoIpcCommandHistogram : LantavoIpcCommandArea
    {
        /// <summary>
        /// Gets the color space.
        /// </summary>
        /// <value>The color space.</value>
        [DataMember]
        public LantavoColorManagementColorSpace ColorSpace { get; protected set; }

        /// <summary>
        /// Gets or sets the color management settings.
        /// </summary>
        /// <value>The color management settings.</value>
        [DataMember]
        public LantavoIccContainer IccContainer { get; protected set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandHistogram"/> class.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="fileType">Type of the file.</param>
        /// <param name="imageDataFormat">The image data format.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="resolution">The resolution.</param>
        /// <param name="info">The info.</param>
        /// <param name="colorSpace">The color space.</param>
        /// <param name="iccContainer">The ICC container.</param>
        /// <param name="fullImageSize">Size of the full image, output-side.</param>
        public LantavoIpcCommandHistogram(string fileName, LantavoFileType fileType, LantavoImageDataFormat imageDataFormat, int pageIndex, LantavoMillimeterRectangle rectangle, LantavoResolution resolution, Guid info, LantavoColorManagementColorSpace colorSpace, LantavoIccContainer iccContainer, LantavoMillimeterSize fullImageSize)
            : base(fileName, fileType, imageDataFormat, pageIndex, rectangle, resolution, info, fullImageSize)
        {
            // These two are the only fields set here; every other field comes from the area base
            // constructor.
            this.ColorSpace = colorSpace;
            this.IccContainer = iccContainer;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandHistogram" /> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcCommandHistogram(LantavoGffCommandParameterHistogram command, Guid info)
            : this(info)
        {
            // Checked before any copy so a null parameter object fails with a clear argument error
            // instead of a null reference on the first property read.
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // The fields are copied one by one because the base constructor is bypassed through
            // the Guid-only constructor; a field added to the parameter class must also be added
            // here or it stays at its default.
            InputFile = command.InputFile;
            FileType = command.FileType;
            PageIndex = command.PageIndex;
            Rectangle = command.Rectangle;
            Resolution = command.Resolution;
            ImageDataFormat = command.ImageDataFormat;
            // ColorSpace and IccContainer travel with the command so the engine can build the
            // histogram in the same space the reply later reports.
            ColorSpace = command.ColorSpace;
            IccContainer = command.IccContainer;
            FullImageSize = command.FullImageSize;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandHistogram"/> class.
        /// </summary>
        [JsonConstructor]
        private LantavoIpcCommandHistogram(Guid info)
            : base(info)
        {
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // ColorSpace, IccContainer and FullImageSize are left out of the text form, so logs do
            // not show them.
            return base.ToString() + LantavoNewToolsPortable.InvariantGuardedFormat(", InputFile={0}, FileType={1}, PageIndex={2}, Rectangle={3}, Resolution={4}, ImageDataFormat={5}", InputFile, FileType, PageIndex, Rectangle, Resolution, ImageDataFormat);
        }

        #endregion
    }
}
