using System;
using System.Runtime.Serialization;
using De.Lantavo.Common;
using De.Lantavo.Common.Model;
using De.Lantavo.GraphicsEngine;
using Newtonsoft.Json;

namespace De.Lantavo.Ipc
{
    /// <summary>
    /// Ipc command that creates a preview of a page area, as a file or as streamed graphics data.
    /// </summary>
    [DataContract]
    public class LantavoIpcCommandPreview : LantavoIpcCommandArea
    {
        #region Data members

        /// <summary>
        /// Gets the width of the preview.
        /// </summary>
        [DataMember]
        public long PreviewWidth { get; private set; }

        /// <summary>
        /// Gets the height of the preview.
        /// </summary>
        [DataMember]
        public long PreviewHeight { get; private set; }

        /// <summary>
        /// Gets the output file.
        /// </summary>
        [DataMember]
        public string OutputFile { get; private set; }

        /// <summary>
        /// Gets the width in pixels of the streamed graphics data; 0 writes the output file instead.
        /// </summary>
        [DataMember]
        public uint DataWidth { get; private set; }

        /// <summary>
        /// Gets the color space.
        /// </summary>
        [DataMember]
        public LantavoColorManagementColorSpace ColorSpace { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandPreview"/> class.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <param name="info">The info.</param>
        public LantavoIpcCommandPreview(LantavoGffCommandParameterPreview command, Guid info)
            : this(info)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            InputFile = command.InputFile;
            FileType = command.FileType;
            ImageDataFormat = command.ImageDataFormat;
            PageIndex = command.PageIndex;
            Rectangle = command.Rectangle;
            Resolution = command.Resolution;
            FullImageSize = command.FullImageSize;
            PreviewWidth = command.PreviewWidth;
            PreviewHeight = command.PreviewHeight;
            OutputFile = command.OutputFile;
            DataWidth = command.GraphicsDataWidth;
            ColorSpace = command.ColorSpace;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoIpcCommandPreview"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        [JsonConstructor]
        private LantavoIpcCommandPreview(Guid info)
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
            return base.ToString() + LantavoNewToolsPortable.InvariantGuardedFormat(", PreviewWidth={0}, PreviewHeight={1}, OutputFile={2}, InputFile={3}, PageIndex={4}, Rectangle={5}, DataWidth={6}", PreviewWidth, PreviewHeight, OutputFile, InputFile, PageIndex, Rectangle, DataWidth);
        }

        #endregion
    }
}
